/*
 * Defines a High-influence Nobility request letter about an outlaw archer. Each of its three
 * choices raises one value while lowering another, weighing Nobility, People, Popularity and
 * Warpower. Responses take Sender and RelatedAttribute from the inherited properties as they stand
 * when GetChoices runs, and all of them pass the value 3.
 */
using System.Collections.Generic;

public class NobilityHigh01 : RequestLetter
{
	public NobilityHigh01()
	{}

	protected override string GetTextBody()
	{
		return "I speak today not only for myself, but in the name of all the noble members of Tanglewood county. A criminal which calls himself the hero of the people has been stealing from our caravans and distributing our goods amongst the poor. We need your help to get rid of this threat.";
	}
	
	protected override string GetSender()
	{
		return "Count Randolf";
	}
	
	protected override Attributes GetRelatedAttribute()
	{
		return Attributes.Nobility;
	}

	protected override AttributeInfluenceLevel GetInfluenceLevelRequired ()
	{
		return AttributeInfluenceLevel.High;
	}

	protected override List<Choice> GetChoices()
	{
		// A new list on each call, and the choices keep the order they are added in.
		List<Choice> choices = new List<Choice> ();
		
		// Cutting his hands off raises nobility by 0.2 and lowers people by 0.2.
		choices.Add (new Choice ("Cut his hands off", new ResponseLetter("My gratitude for getting rid of that pesky archer. He disappeared after his hands were cut off. The nobles of Tanglewood will stand by you whenever you need.", Sender, 3, RelatedAttribute, new Dictionary<Attributes, float> { { Attributes.Nobility, 0.2f }, { Attributes.People, -0.2f } })));

		// Hanging costs 0.1 Popularity and 0.2 People, without the Nobility gain that cutting his
		// hands off brings.
		choices.Add (new Choice ("Hang him", new ResponseLetter ("A nice try, Your Highness, but killing the archer ended up turning him into a martyr for the people, who are now atacking us even worse than he used to.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> () { { Indicators.Popularity, -0.1f } }, new Dictionary<Attributes, float> { { Attributes.People, -0.2f } })));

		// Hiring him is the only option that raises an indicator (Warpower +0.1), but it costs 0.2
		// Nobility.
		choices.Add (new Choice ("Hire him to your personal army", new ResponseLetter ("You are now allied with that criminal? I'm sorry, my liege, but you won't have our support as long as you have that archer within your ranks.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> { { Indicators.Warpower, 0.1f } }, new Dictionary<Attributes, float> { { Attributes.Nobility, -0.2f } })));

		return choices;
	}
}
