/// <summary>
/// Maps each Attributes value to the stamp and the letter background that share its theme, with
/// Nobility going to Noble and Religion to Church. A value outside the five cases gets
/// default(Stamps) for the stamp but LetterBackgrounds.People for the background, so the two
/// methods do not fall back to the same theme.
/// </summary>
public static class AttributesExtensions
{
	public static Stamps GetStamp(this Attributes attribute)
	{
		Stamps wStamp = default(Stamps);
		switch(attribute)
		{
		case Attributes.Diplomacy:
			wStamp = Stamps.Diplomacy;
			break;
		case Attributes.Family:
			wStamp = Stamps.Family;
			break;
		case Attributes.Nobility:
			wStamp = Stamps.Noble;
			break;
		case Attributes.People:
			wStamp = Stamps.People;
			break;
		case Attributes.Religion:
			wStamp = Stamps.Church;
			break;
		}
		return wStamp;
	}
	
	public static LetterBackgrounds GetLetterBackground(this Attributes attribute)
	{
		LetterBackgrounds wLetterBackground = LetterBackgrounds.People;
		switch(attribute)
		{
		case Attributes.Diplomacy:
			wLetterBackground = LetterBackgrounds.Diplomacy;
			break;
		case Attributes.Family:
			wLetterBackground = LetterBackgrounds.Family;
			break;
		case Attributes.Nobility:
			wLetterBackground = LetterBackgrounds.Noble;
			break;
		case Attributes.People:
			wLetterBackground = LetterBackgrounds.People;
			break;
		case Attributes.Religion:
			wLetterBackground = LetterBackgrounds.Church;
			break;
		}
		return wLetterBackground;
	}
}
