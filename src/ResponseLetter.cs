/*
 * Response letter carrying a delay and its effects. The four constructors differ only in which
 * change dictionaries are passed, and any dictionary not passed is created empty, so consumers can
 * iterate both whichever constructor built the letter.
 */
using System.Collections.Generic;

public class ResponseLetter : Letter
{
    public ResponseLetter(string textBody, string sender, int monthsToArrive, Attributes relatedAttribute)
    {
        TextBody = textBody;
        Sender = sender;
        MonthsToArrive = monthsToArrive;
        RelatedAttribute = relatedAttribute;

        ChangedIndicators = new Dictionary<Indicators, float>();
        ChangedAttributes = new Dictionary<Attributes, float>();
    }

    public ResponseLetter(string textBody, string sender, int monthsToArrive, Attributes relatedAttribute, Dictionary<Indicators, float> changedIndicators)
    {
        TextBody = textBody;
        Sender = sender;
        MonthsToArrive = monthsToArrive;
        RelatedAttribute = relatedAttribute;
        // The passed dictionary is stored as the same instance, so later changes made by the
        // caller show through ChangedIndicators.
        ChangedIndicators = changedIndicators;

        ChangedAttributes = new Dictionary<Attributes, float>();
    }

    public ResponseLetter(string textBody, string sender, int monthsToArrive, Attributes relatedAttribute, Dictionary<Attributes, float> changedAttributes)
    {
        TextBody = textBody;
        Sender = sender;
        MonthsToArrive = monthsToArrive;
        RelatedAttribute = relatedAttribute;

        ChangedIndicators = new Dictionary<Indicators, float>();
        ChangedAttributes = changedAttributes;
    }

    public ResponseLetter(string textBody, string sender, int monthsToArrive, Attributes relatedAttribute, Dictionary<Indicators, float> changedIndicators, Dictionary<Attributes, float> changedAttributes)
    {
        TextBody = textBody;
        Sender = sender;
        MonthsToArrive = monthsToArrive;
        RelatedAttribute = relatedAttribute;
        ChangedIndicators = changedIndicators;
        ChangedAttributes = changedAttributes;
    }

    /// <summary>
    /// MonthsToArrive is stored exactly as given; no constructor checks its range.
    /// </summary>
    public int MonthsToArrive { get; private set; }
    public Dictionary<Indicators, float> ChangedIndicators { get; private set; }
    public Dictionary<Attributes, float> ChangedAttributes { get; private set; }
}
