/// <summary>
/// Request letter for Religion at Low influence whose choices trade Religion against Family in
/// mirrored steps, each response carrying a MonthsToArrive of 3 and the same sender and attribute.
/// Burning the heretic gives Religion +0.2 and Family -0.2, at a cost of 0.1 Popularity.
/// Confiscating is the mild version: Religion +0.1 and Family -0.1, with no indicator change.
/// Financing the studies reverses the first option: Religion -0.2, Family +0.2 and Popularity +0.1.
/// The base constructor has already set Sender and RelatedAttribute when GetChoices reads them.
/// </summary>
public class ReligionLow01 : RequestLetter
{
    protected override string GetTextBody()
    {
        return "It has come to our knowledge that a member of the royal court has been secretly researching the unholy science of eastern civilizations. This kind of behaviour is unacceptable and we demand justice is brought to the heretic.";
    }

    protected override string GetSender()
    {
        return "High Inquisitor Seraph";
    }

    protected override Attributes GetRelatedAttribute()
    {
        return Attributes.Religion;
    }

    protected override AttributeInfluenceLevel GetInfluenceLevelRequired()
    {
        return AttributeInfluenceLevel.Low;
    }

    protected override System.Collections.Generic.List<Choice> GetChoices()
    {
        var choices = new System.Collections.Generic.List<Choice>();

        choices.Add(new Choice("Burn the heretic", new ResponseLetter("Congratulations for the wise decision, sire. Nothing burns higher than the purifying flames.", Sender, 3, RelatedAttribute, new System.Collections.Generic.Dictionary<Indicators, float> { { Indicators.Popularity, -0.1f } }, new System.Collections.Generic.Dictionary<Attributes, float> { { Attributes.Religion, 0.2f }, { Attributes.Family, -0.2f }})));
        choices.Add(new Choice("Confiscate his unholy materials", new ResponseLetter("I hope you are going to burn that unholy texts you've confiscated, my lord.", Sender, 3, RelatedAttribute, new System.Collections.Generic.Dictionary<Attributes, float> { { Attributes.Religion, 0.1f }, { Attributes.Family, -0.1f } })));
        choices.Add(new Choice("Encourage and finance his studies", new ResponseLetter("God's eyes are watching you closely, oh foolish king. Your unholy studies will bring ruin of this empire.", Sender, 3, RelatedAttribute, new System.Collections.Generic.Dictionary<Indicators, float> { { Indicators.Popularity, 0.1f } }, new System.Collections.Generic.Dictionary<Attributes, float> { { Attributes.Religion, -0.2f }, { Attributes.Family, 0.2f } })));

        return choices;
    }
}
