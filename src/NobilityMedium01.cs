/*
 * Defines a Medium-influence Nobility request letter about naming a general. Although
 * RelatedAttribute is Nobility, every choice changes the Family attribute, paired with one
 * indicator. Each response is created with the inherited Sender and RelatedAttribute as they stand
 * when GetChoices is called.
 */
using System.Collections.Generic;

public class NobilityMedium01 : RequestLetter
{
	public NobilityMedium01()
	{}

	protected override string GetTextBody()
	{
		return "A new general must be named to command the troops guarding the eastern post of Calamere. Three men have shown interest in the position: Henry, owner of the richest vineyards of the kingdom; William, a talented knight lord; and Fred, dearest friend of your oldest son.";
	}
	
	protected override string GetSender()
	{
		return "Lord Amaranth";
	}
	
	protected override Attributes GetRelatedAttribute()
	{
		return Attributes.Nobility;
	}

	protected override AttributeInfluenceLevel GetInfluenceLevelRequired ()
	{
		return AttributeInfluenceLevel.Medium;
	}

	protected override List<Choice> GetChoices()
	{
		// Rebuilt on every call, so changes made to a returned list do not carry over to the next
		// call.
		List<Choice> choices = new List<Choice> ();
		
		// Henry: Wealthy +0.1, Family -0.1.
		choices.Add (new Choice ("Choose Henry", new ResponseLetter("Choosing Henry was a dubious decision, sire. I'm not sure if his wealth will be of any use to our armies.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float>() {{Indicators.Wealthy, 0.1f}}, new Dictionary<Attributes, float>() {{Attributes.Family, -0.1f}})));

		// William: Warpower +0.1, also at Family -0.1, so Henry and William differ only in which
		// indicator rises.
		choices.Add (new Choice ("Choose William", new ResponseLetter ("Naming William was a wise choice, my lord. Our troops have already begun to grow stronger.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> { { Indicators.Warpower, 0.1f } }, new Dictionary<Attributes, float>() {{Attributes.Family, -0.1f}})));

		// Fred reverses William's effects: Warpower -0.1, Family +0.1.
		choices.Add (new Choice ("Choose Fred", new ResponseLetter ("Nepotism will only get you so far, my liege. The troops needed a real leader.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> { { Indicators.Warpower, -0.1f } }, new Dictionary<Attributes, float> { { Attributes.Family, 0.1f } })));

		return choices;
	}
}
