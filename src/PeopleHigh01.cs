/*
 * Defines a High-influence People request letter that invites the king to a fair. Its three
 * choices scale with involvement: going in person gives the largest gains, sending a son gives
 * half of them, and staying away turns them negative. Responses draw on the inherited Sender and
 * RelatedAttribute when GetChoices runs.
 */
using System.Collections.Generic;

public class PeopleHigh01: RequestLetter
{
	public PeopleHigh01()
	{}

	protected override string GetTextBody()
	{
		return "The popular and traditional Millenial Fair will be held in a few days to celebrate the coming of Summer, and everyone here in town has started to ask for your presence in the festival! I know this is no suitable place for a king, but the people love you and there's no way I can reason with them.";
	}
	
	protected override string GetSender()
	{
		return "The Millenial Fair Comitee";
	}
	
	protected override Attributes GetRelatedAttribute()
	{
		return Attributes.People;
	}

	protected override AttributeInfluenceLevel GetInfluenceLevelRequired ()
	{
		return AttributeInfluenceLevel.High;
	}

	protected override List<Choice> GetChoices()
	{
		List<Choice> choices = new List<Choice> ();
		
		// Going gives Popularity +0.1 and People +0.2, with no other cost.
		choices.Add (new Choice ("Go to the Fair", new ResponseLetter("We can't express how glad we were to have Your Majesty's presence in our humble fair! The people is still vibrant.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> { { Indicators.Popularity, 0.1f } }, new Dictionary<Attributes, float> { { Attributes.People, 0.2f } })));

		// Gives half the gains of going (Popularity +0.05, People +0.1) at a cost of 0.1 Family.
		// The f suffix is needed because 0.05 alone is a double and would not fit a float value.
		choices.Add (new Choice ("Send your younger son", new ResponseLetter ("The people seemed satisfied with your son's presence in their festival. He, on the other side, didn't seem very happy to have to spend his whole day at a popular party.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> { { Indicators.Popularity, 0.05f } }, new Dictionary<Attributes, float> { { Attributes.People, 0.1f }, { Attributes.Family, -0.1f } })));

		// Staying away mirrors going with negative signs: Popularity -0.1, People -0.2.
		choices.Add (new Choice ("Don't go and don't send anyone", new ResponseLetter ("As much as I respect you, my liege, I must say that your absence was a total let down for everyone. The people grows impatient.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> { { Indicators.Popularity, -0.1f } }, new Dictionary<Attributes, float> { { Attributes.People, -0.2f } })));

		return choices;
	}
}
