using System.Collections.Generic;

namespace peldador.Utils
{
	/// <summary>
	/// Keeps the current language's texts by session and key.
	/// </summary>
	public static class LocalizationManager
	{
		private static Dictionary<string, Dictionary<string, string>> sTexts;

		/// <summary>
		/// Loads the current language's texts through a new parser; a text missing there is not
		/// taken from another language.
		/// </summary>
		public static void LoadWithoutFallback<TParser>() where TParser : ILocalizationParser, new()
		{
			TParser parser = new TParser();
			sTexts = parser.ParseTexts();
		}

		/// <summary>
		/// The texts of those keys in that session, in order, joined with line breaks.
		/// </summary>
		public static string GetConcatenatedTexts(string session, string[] keys)
		{
			Dictionary<string, string> sessionTexts = sTexts[session];
			string[] texts = new string[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				texts[i] = sessionTexts[keys[i]];
			}
			return StringExtensions.ConcatenateWithLineBreaks(texts);
		}
	}
}
