/*
 * Reads text with color tags in braces. Tags count toward no visible size, and each tag is emitted
 * together with the visible character after it, so a typing effect never shows a partial tag.
 * Begin must be called first. GetNextFragmentToWrite returns null once the text is used up.
 */
namespace peldador.Utils.Text
{
	public class ColoredTextInterpreter : ITextInterpreter
	{
		private const char OPENING_COLOR_IDENTIFIER = '{';
		private const char ENDING_COLOR_IDENTIFIER = '}';
			
		private string mText;
		
		private int mCurrentIdx;
		
		public ColoredTextInterpreter()
		{
			
		}
		
		#region ITextInterpreter implementation
		
		public void Begin (string text)
		{
			mText = text;
			mCurrentIdx = 0;
		}
		
		public int GetTextSize ()
		{
			int size = 0;
			
			bool inBetweenColorTags = false;
			
			// Braces and everything between them are skipped, so "a{red}b" has size 2.
			foreach (char character in mText)
			{
				if (character == OPENING_COLOR_IDENTIFIER)
				{
					inBetweenColorTags = true;		
				}
				else if (character == ENDING_COLOR_IDENTIFIER)
				{
					inBetweenColorTags = false;	
				}
				else if (!inBetweenColorTags)
				{
					size++;	
				}
			}
			return size;
		}
		
		public string GetNextFragmentToWrite ()
		{
			if (mCurrentIdx < mText.Length)
			{
				string fragment = string.Empty;
				
				char currentCharacter = mText[mCurrentIdx];
				if (currentCharacter == OPENING_COLOR_IDENTIFIER)
				{
					bool inBetweenColorTags = false;
					bool foundClosingColorTag = false;
					// Collects from the opening brace up to and including the first character
					// after a closing brace that is not itself a brace. "{red}ab" yields "{red}a"
					// and leaves the index on "b". "{a}{b}c" yields all of "{a}{b}c". A tag at the
					// very end yields just the tag.
					while (!inBetweenColorTags && mCurrentIdx < mText.Length)
					{
						fragment += currentCharacter;
						
						if (currentCharacter == ENDING_COLOR_IDENTIFIER)
						{
							foundClosingColorTag = true;
						}
						else if (currentCharacter == OPENING_COLOR_IDENTIFIER)
						{
							foundClosingColorTag = false;
						}
						else if (foundClosingColorTag)
						{
							inBetweenColorTags = true;	
						}
						if (++mCurrentIdx < mText.Length)
						{
							currentCharacter = mText[mCurrentIdx];
						}
					}
					return fragment;
				}
				else
				{
					return mText[mCurrentIdx++].ToString();
				}
			}
			return null;
		}
		
		#endregion
	}
}
