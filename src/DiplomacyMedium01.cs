/*
 * Defines a Medium-influence Diplomacy request letter that offers three canal decisions. Its
 * responses use two ResponseLetter constructor forms: one takes both indicator and attribute
 * changes, and two take indicator changes alone. Sender and RelatedAttribute are read from the
 * inherited properties at the moment GetChoices runs.
 */
using System.Collections.Generic;

public class DiplomacyMedium01 : RequestLetter
{
	public DiplomacyMedium01()
	{}

	protected override string GetTextBody()
	{
		return "Constant storms have been hurting our empire and the people's well-being. We could build a canal system to solve the problem - either an expensive and safe one, or a cheap and reckless one that would end up harming the water supply of one of our neighbours. What should we do now?";
	}
	
	protected override string GetSender()
	{
		return "Counselor Dimas";
	}
	
	protected override Attributes GetRelatedAttribute()
	{
		return Attributes.Diplomacy;
	}

	protected override AttributeInfluenceLevel GetInfluenceLevelRequired ()
	{
		return AttributeInfluenceLevel.Medium;
	}

	protected override List<Choice> GetChoices()
	{
		List<Choice> choices = new List<Choice> ();

		// The cheap canal costs 0.1 Wealthy and 0.2 Diplomacy. The expensive one costs 0.2 Wealthy
		// and leaves attributes untouched.
		choices.Add (new Choice ("Build the cheaper canal system", new ResponseLetter ("The canal is complete and the problem is solved. You may have saved some gold, but our relationship with the landamorians is now compromised.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> () { { Indicators.Wealthy, -0.1f } }, new Dictionary<Attributes, float>(){{Attributes.Diplomacy, -0.2f}})));

		// No attribute map is passed here, so this response carries only the indicator change.
		choices.Add (new Choice ("Build the expensive canal system", new ResponseLetter ("The canal is complete and the problem is solved, Your Majesty. The royal treasure will never be the same after this quite expensive construction.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> () { { Indicators.Wealthy, -0.2f } })));


		// Doing nothing costs 0.1 Popularity and uses the same indicator-only form as the previous
		// choice.
		choices.Add (new Choice ("Build nothing", new ResponseLetter ("The storms continued to rage on and, without the canal system, they brought destruction with them. It finally seems the storms are coming to an end, but the people has already grown quite uneasy.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> () { { Indicators.Popularity, -0.1f } })));

		return choices;
	}
}
