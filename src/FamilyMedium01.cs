/*
 * Defines a Medium-influence Family request letter about a claimed bastard son. Its three choices
 * use two ResponseLetter forms: one with no change maps at all, and two with identical maps
 * (Popularity -0.1, Family -0.2). Those two outcomes therefore differ only in their text.
 */
using System.Collections.Generic;

public class FamilyMedium01 : RequestLetter
{
	public FamilyMedium01()
	{}

	protected override string GetTextBody()
	{
		return "A strange woman carrying a baby visited the castle this morning, claiming the boy was your son. She is threatening to bring this story to the public if you don't help her. As you already know, my lord, a bastard son is always bad news - for the kingdom and for the family.";
	}
	
	protected override string GetSender()
	{
		return "Beriand, the Servant";
	}
	
	protected override Attributes GetRelatedAttribute()
	{
		return Attributes.Family;
	}

	protected override AttributeInfluenceLevel GetInfluenceLevelRequired ()
	{
		return AttributeInfluenceLevel.Medium;
	}

	protected override List<Choice> GetChoices()
	{
		List<Choice> choices = new List<Choice> ();
		
		// No maps are passed, so this response changes neither indicators nor attributes, and it
		// is the only choice here without a cost.
		choices.Add (new Choice ("Make the woman disappear", new ResponseLetter("Remember that woman that was claiming you were the father of her son? No? Well, me neither.", Sender, 3, RelatedAttribute)));

		// The comma after the last entry is a legal trailing comma in a C# collection initializer
		// and adds no entry.
		choices.Add (new Choice ("Publicly assume your bastard son", new ResponseLetter("The news of you bastard son weren't well received, sire. Neither by your family, nor by the people.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> {{Indicators.Popularity, -0.1f}, }, new Dictionary<Attributes, float> {{Attributes.Family, -0.2f}})));

		choices.Add (new Choice ("Do nothing about this lie", new ResponseLetter("A lie or not, the bastard son story hurt you public image. Your family isn't quite happy about it, too.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> {{Indicators.Popularity, -0.1f}, }, new Dictionary<Attributes, float> {{Attributes.Family, -0.2f}})));

		return choices;
	}
}
