/// <summary>
/// Base for request letters: the constructor fills every property from the abstract getters. It
/// sets Sender and RelatedAttribute before calling GetChoices because subclasses read both to build
/// their response letters, so calling GetChoices earlier would hand them unset values.
/// </summary>
public abstract class RequestLetter : Letter
{
    public RequestLetter()
    {
        TextBody = this.GetTextBody();
        Sender = this.GetSender();
        RelatedAttribute = this.GetRelatedAttribute();
        InfluenceLevelRequired = this.GetInfluenceLevelRequired();

        Choices = GetChoices();
    }

    protected abstract string GetTextBody();
    protected abstract string GetSender();
    protected abstract Attributes GetRelatedAttribute();
    protected abstract AttributeInfluenceLevel GetInfluenceLevelRequired();
    protected abstract System.Collections.Generic.List<Choice> GetChoices();

    public AttributeInfluenceLevel InfluenceLevelRequired { get; private set; }
    public System.Collections.Generic.List<Choice> Choices { get; private set; }
}
