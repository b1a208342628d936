/// <summary>
/// Request letter for Religion at High influence, offering three choices whose responses share its
/// sender and attribute and a MonthsToArrive of 3. Sending the heir and funding the celebrations
/// costs 0.1 Wealthy and gains 0.2 Religion. Sending a priest uses the four-argument constructor,
/// so both change dictionaries are empty and nothing moves. Sending no one lowers Religion by 0.2
/// and leaves the indicators unchanged.
/// </summary>
public class ReligionHigh01 : RequestLetter
{
    protected override string GetTextBody()
    {
        return "Once again, our Lord Almighty has blessed us with yet another important victory in the Holy Land. I would like to personally ask you to fund the celebrations that will be held soon and send the heir to the throne to join us.";
    }

    protected override string GetSender()
    {
        return "His Holiness The Pope";
    }

    protected override Attributes GetRelatedAttribute()
    {
        return Attributes.Religion;
    }

    protected override AttributeInfluenceLevel GetInfluenceLevelRequired()
    {
        return AttributeInfluenceLevel.High;
    }

    protected override System.Collections.Generic.List<Choice> GetChoices()
    {
        var choices = new System.Collections.Generic.List<Choice>();

        choices.Add(new Choice("Send the heir and fund the celebrations", new ResponseLetter("Thanks for sending your son to honor our achievements. Your loyalty to the Holy Church will not be forgotten.", Sender, 3, RelatedAttribute, new System.Collections.Generic.Dictionary<Indicators, float> { { Indicators.Wealthy, -0.1f } }, new System.Collections.Generic.Dictionary<Attributes, float> { { Attributes.Religion, 0.2f }})));
        choices.Add(new Choice("Just send a local priest", new ResponseLetter("It is a pity the heir was not able to honor our celebrations. Thank you for sending a representative.", Sender, 3, RelatedAttribute)));
        choices.Add(new Choice("Don't send anyone", new ResponseLetter("Your Majesty insults our order by ignoring a simple request. Remember that God only helps those who help themselves.", Sender, 3, RelatedAttribute, new System.Collections.Generic.Dictionary<Attributes, float> { { Attributes.Religion, -0.2f } })));

        return choices;
    }
}
