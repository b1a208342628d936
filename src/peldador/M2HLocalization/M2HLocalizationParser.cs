using System.Collections.Generic;
using System.Xml;
using peldador.Utils;
using UnityEngine;

namespace peldador.M2HLocalization
{
	/// <summary>
	/// Reads the M2H localization sheets of the language set in the LocalizationSettings asset.
	/// </summary>
	public class M2HLocalizationParser : ILocalizationParser
	{
		private const string SETTINGS_PATH = "Languages/LocalizationSettings";

		private const string SHEET_PATH_FORMAT = "Languages/{0}/{1}";

		/// <summary>
		/// The default language's texts, by sheet title and then by entry name.
		/// </summary>
		public Dictionary<string, Dictionary<string, string>> ParseTexts()
		{
			LocalizationSettings settings = Resources.Load<LocalizationSettings>(SETTINGS_PATH);
			LanguageCode language = LocalizationSettings.GetLanguageEnum(settings.defaultLangCode);

			Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();
			foreach (string sheetTitle in settings.sheetTitles)
			{
				TextAsset sheet = Resources.Load<TextAsset>(string.Format(SHEET_PATH_FORMAT, language, sheetTitle));
				texts[sheetTitle] = ParseSheet(sheet.text);
			}
			return texts;
		}

		private static Dictionary<string, string> ParseSheet(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);

			// One <entry name="KEY">text</entry> a text; the text is taken as written, escapes
			// included, and unescaped here.
			Dictionary<string, string> sheetTexts = new Dictionary<string, string>();
			foreach (XmlElement entry in document.GetElementsByTagName("entry"))
			{
				sheetTexts[entry.GetAttribute("name")] = entry.InnerXml.UnescapeXML();
			}
			return sheetTexts;
		}
	}
}
