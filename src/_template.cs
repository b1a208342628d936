/// <summary>
/// Abstract request-letter stub for Religion at High influence. Its first choice changes Wealthy by
/// +0.1 and Diplomacy by +0.2, and the other two change nothing; each response has a MonthsToArrive
/// of 3. Being abstract, it cannot be constructed itself, and a concrete subclass takes on these
/// returned values unless it overrides the getters.
/// </summary>
public abstract class _template : RequestLetter
{
    protected override string GetTextBody()
    {
        return string.Empty;
    }

    protected override string GetSender()
    {
        return string.Empty;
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

        choices.Add(new Choice(string.Empty, new ResponseLetter(string.Empty, Sender, 3, RelatedAttribute, new System.Collections.Generic.Dictionary<Indicators, float> { { Indicators.Wealthy, 0.1f } }, new System.Collections.Generic.Dictionary<Attributes, float> { { Attributes.Diplomacy, 0.2f } })));
        choices.Add(new Choice(string.Empty, new ResponseLetter(string.Empty, Sender, 3, RelatedAttribute)));
        choices.Add(new Choice(string.Empty, new ResponseLetter(string.Empty, Sender, 3, RelatedAttribute)));

        return choices;
    }
}
