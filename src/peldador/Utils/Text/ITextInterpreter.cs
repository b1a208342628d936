namespace peldador.Utils.Text
{
	/// <summary>
	/// Reads a text in the fragments it is typed in, e.g. one character, or a colour tag with the
	/// character after it.
	/// </summary>
	public interface ITextInterpreter
	{
		/// <summary>
		/// Starts reading the text from its beginning.
		/// </summary>
		void Begin(string text);

		/// <summary>
		/// The number of visible characters in the text.
		/// </summary>
		int GetTextSize();

		/// <summary>
		/// The next fragment to write, or null once the text is over.
		/// </summary>
		string GetNextFragmentToWrite();
	}
}
