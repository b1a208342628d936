/*
 * Defines a Low-influence Diplomacy request letter whose three choices each lower at least one
 * indicator by 0.1. GetChoices builds fresh Choice objects on every call and passes the inherited
 * Sender and RelatedAttribute into every response, along with the same value 3.
 */
using System.Collections.Generic;

public class DiplomacyLow01 : RequestLetter
{
	public DiplomacyLow01()
	{}

	protected override string GetTextBody()
	{
        return "The aldogoths have invaded our kingdom through our nothern borders that were left undefended after our shameful military campaign. They are threatening to completely destroy us unless we pay them an insurmountable amount of gold. What should we do now?";
	}
	
	protected override string GetSender()
	{
		return "Crostatos, the Wise";
	}
	
	protected override Attributes GetRelatedAttribute()
	{
		return Attributes.Diplomacy;
	}

	protected override AttributeInfluenceLevel GetInfluenceLevelRequired ()
	{
		return AttributeInfluenceLevel.Low;
	}

	protected override List<Choice> GetChoices()
	{
		List<Choice> choices = new List<Choice> ();

		// Paying is the only option here that raises Diplomacy (+0.2), and it lowers Wealthy and
		// Popularity by 0.1 each.
		choices.Add (new Choice ("Pay the requested gold", new ResponseLetter("The aldogoths have accepted your payments, Thy Majestie.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> () { { Indicators.Wealthy, -0.1f}, {Indicators.Popularity, -0.1f} }, new Dictionary<Attributes, float>(){{Attributes.Diplomacy, 0.2f}})));

		choices.Add (new Choice ("Attack the aldogoths", new ResponseLetter ("The royal troops have been moved to the site of the aldogoths invasion. May God bless our fearless knights!", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> () { { Indicators.Warpower, -0.1f } }, new Dictionary<Attributes, float>(){{Attributes.Diplomacy, -0.2f}})));

		// Changes two attributes, with Diplomacy and Religion each dropping by 0.2, and lowers
		// Popularity by 0.1. Collection initializers call Add, so repeating a key in either map
		// would throw ArgumentException when GetChoices runs.
		choices.Add (new Choice ("Ask the church to mediate the peace treaty negotiations", new ResponseLetter ("The church and the aldogoths have refused to negotiate with each other. It's pretty unclear what will happen next.", Sender, 3, RelatedAttribute, new Dictionary<Indicators, float> () { { Indicators.Popularity, -0.1f } }, new Dictionary<Attributes, float>(){{Attributes.Diplomacy, -0.2f}, {Attributes.Religion, -0.2f}})));
		
		return choices;
	}
}
