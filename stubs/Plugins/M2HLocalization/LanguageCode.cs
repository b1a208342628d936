// Stand-in for the M2H localization plug-in's language codes: the codes the game uses.

/// <summary>
/// The languages, named by their codes.
/// </summary>
public enum LanguageCode
{
	EN
}
