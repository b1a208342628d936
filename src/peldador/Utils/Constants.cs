namespace peldador.Utils
{
	/// <summary>
	/// Characters the text tools look for.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// The line break that splits text into lines.
		/// </summary>
		public const char NewLine = '\n';

		/// <summary>
		/// The blank where a line may be broken.
		/// </summary>
		public const char Blank = ' ';
	}
}
