/*
 * Plain interpreter: every character is its own fragment and counts toward the size. It returns
 * null after the last character. Begin must come first.
 */
namespace peldador.Utils.Text
{
	public class NormalTextInterpreter : ITextInterpreter
	{
		private string mText;
		
		private int mCurrentIdx;
		
		public NormalTextInterpreter()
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
			return mText.Length;
		}
		
		public string GetNextFragmentToWrite ()
		{
			if (mCurrentIdx < mText.Length)
			{
				return mText[mCurrentIdx++].ToString();
			}
			return null;
		}
		
		#endregion
	}
}
