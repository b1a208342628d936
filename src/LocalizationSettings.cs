/*
 * Stores localization options as an asset. GetLanguageEnum upper-cases a code and matches it
 * against the LanguageCode names, logging an error and returning EN when nothing matches.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizationSettings : ScriptableObject 
{
	public string[]	sheetTitles;
	public bool		useSystemLanguagePerDefault = true;
	public string	defaultLangCode = "EN";
	
	
	public static LanguageCode GetLanguageEnum(string langCode)
	{
		langCode = langCode.ToUpper();
		foreach(LanguageCode wLangCode in Enum.GetValues(typeof(LanguageCode)))
		{
			if(wLangCode.ToString() == langCode)
			{
				return wLangCode;
			}
		}

		Debug.LogError("ERORR: There is no language: [" + langCode + "]");
		return LanguageCode.EN;
	}
}
