// Stand-in for the M2H localization plug-in's Language: written from the game's calls (Get);
// the texts are read through the project's M2HLocalizationParser, so the format is parsed there.
using System.Collections.Generic;
using peldador.M2HLocalization;
using UnityEngine;

/// <summary>
/// The texts of the current language, by key.
/// </summary>
public static class Language
{
	private static Dictionary<string, Dictionary<string, string>> sTexts;

	/// <summary>
	/// The text of that key, looked up in every sheet; a missing key is logged and returned as is.
	/// </summary>
	public static string Get(string key)
	{
		if (sTexts == null)
		{
			sTexts = new M2HLocalizationParser().ParseTexts();
		}
		foreach (Dictionary<string, string> sheet in sTexts.Values)
		{
			string text;
			if (sheet.TryGetValue(key, out text))
			{
				return text;
			}
		}
		Debug.LogError("Language: no text for the key [" + key + "]");
		return key;
	}
}
