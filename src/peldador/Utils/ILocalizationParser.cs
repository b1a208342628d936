using System.Collections.Generic;

namespace peldador.Utils
{
	/// <summary>
	/// Reads the texts of the current language from a localization plug-in's data.
	/// </summary>
	public interface ILocalizationParser
	{
		/// <summary>
		/// The current language's texts, by session (sheet) and then by key.
		/// </summary>
		Dictionary<string, Dictionary<string, string>> ParseTexts();
	}
}
