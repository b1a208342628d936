/*
 * Wraps text in a text mesh at word blanks and shrinks the mesh scale until the text fits a line
 * count and line width. Widths come from measuring each known character on its own at the current
 * scale. FormatTextMeshFollowingTemplate derives both limits from the text already on the mesh and
 * then formats the new text.
 */
using UnityEngine;
using System.Collections.Generic;

namespace peldador.Utils.Text
{
    public static class TextMeshFormatter
    {   
		public static Dictionary<char, float> CreateCharactersLengthDictionary(ITextMesh textMesh)
		{
			Dictionary<char, float> charactersLength = new Dictionary<char, float>();
			"abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZäàáâãçéêíöóôõüúñÄÀÁÂÃÇÉÊÍÖÓÔÕÜÚ !'(),-.:;?¿¡0123456789".ForEach(c => {
				// Each character is measured alone. Characters missing from this list are counted
				// with no width and logged as a warning.
				charactersLength[c] = textMesh.GetEstimatedMeshBoundsForString(c.ToString()).size.x;
			});
			return charactersLength;
		}

        public static string FormatTextMesh(ITextMesh textMesh, int maxLines, float maxLineLength, bool setText) {
			string formattedText = textMesh.Text;
			// The step is 5% of the starting scale and is computed once, so each pass shrinks by
			// the same absolute amount.
			Vector3 reductionSize = textMesh.Scale * 0.05f;
			
			int j = 0;
            int i = 0;
			float totalLength = 0;
			int numberOfLines = int.MaxValue;
			int lastBlankIdx = -1;
			var charactersLength = CreateCharactersLengthDictionary(textMesh);
            // After the first pass, shrinking stops before the scale reaches zero, as it cannot undo
            // explicit line breaks nor fit any text in no width.
            while ((numberOfLines > maxLines || totalLength > maxLineLength) && (j == 0 || textMesh.Scale.x > reductionSize.x))
            {
                if (j > 0)
                {
					// Each shrink pass starts again from the unwrapped text and re-measures the
					// characters at the new scale.
					formattedText = textMesh.Text;
                    textMesh.Scale -= reductionSize;
                }
                i = 0;
                totalLength = 0;
                numberOfLines = 1;
               	lastBlankIdx = -1;
				charactersLength = CreateCharactersLengthDictionary(textMesh);
               	for (; i < formattedText.Length; i++)
               	{
					// The blank is recorded before any wrap check, so the blank that pushes a line
					// over the limit can itself become the break.
					if (formattedText[i] == Constants.Blank)
					{
						lastBlankIdx = i;
					}
					if (formattedText[i] == Constants.NewLine)
					{
						totalLength = 0;
                    	numberOfLines++;
					}
					else if (charactersLength.ContainsKey(formattedText[i]))
					{
						totalLength += charactersLength[formattedText[i]];	
					}
					else
					{
						Debug.LogWarning("Length not found for the character: " + formattedText[i]);	
					}
                    // Width 1 per character and limit 10: in "aaaa bbbbbbb" the line passes 10 at
                    // the eighth "b"-column. The blank at index 4 becomes a newline, scanning
                    // resumes after it, and the result is 2 lines.
                    if (totalLength > maxLineLength)
                    {
						if (lastBlankIdx != -1)
						{
							i = lastBlankIdx;
							formattedText = formattedText.Substring(0, i) + Constants.NewLine + formattedText.Substring(i + 1, formattedText.Length - i - 1);
							totalLength = 0;
							numberOfLines++;
							lastBlankIdx = -1;
						}
						else
						{
                        	// A word with no earlier blank cannot wrap. The for loop stops with
                        	// the width still over the limit, so the outer loop shrinks again.
                        	break;
						}
                    }
               }
               j++;
            }
            // MaxChars is set to the length of the formatted text, including inserted newlines.
            textMesh.MaxChars = formattedText.Length;
            if (setText)
            {
                textMesh.Text = formattedText;
            }
            return formattedText;
        }
		
        public static string FormatTextMeshFollowingTemplate(ITextMesh textMesh, string newText, bool setText)
        {    
            string currentText = textMesh.Text;
            // The old text's measured width and its count of non-empty lines become the limits.
            float maxLineLength = textMesh.GetEstimatedMeshBoundsForString(currentText).size.x;
            int maxLines = currentText.GetNumberOfLines();
			// The new text must be on the mesh because FormatTextMesh reads textMesh.Text. This
			// assignment happens even when setText is false, and any scale change also stays on
			// the mesh.
			textMesh.Text = newText;
            return FormatTextMesh(textMesh, maxLines, maxLineLength, setText);
        }
    }
}
