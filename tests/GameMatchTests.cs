using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The game's rules, through the match as the views drive it.
/// </summary>
public class GameMatchTests
{
    /// <summary>
    /// A choice moves the month on; its reply arrives MonthsToArrive months later, before that
    /// month's request, and OK applies it (Warpower and Wealthy x2.5) and keeps the month.
    /// </summary>
    [Fact]
    public void ReplyArrivesInItsMonthBeforeTheRequestAndOkAppliesIt()
    {
        List<string> events = new List<string>();
        RequestLetter request = null;
        ResponseLetter arrived = null;
        GameMatch match = null;
        int choice = -1;
        // A first letter with a choice whose reply lowers Warpower or Wealthy shows the factor.
        for (int seed = 0; choice < 0; seed++)
        {
            UnityEngine.Random.seed = seed;
            events.Clear();
            match = new GameMatch();
            match.RequestLetterArrived += (letter, choices) => { request = letter; events.Add("request"); };
            match.ResponseLetterArrived += letter => { arrived = letter; events.Add("reply"); };
            match.MonthChanged += month => events.Add("month " + month);
            match.OnGameOver += indicator => events.Add("over");
            match.Initiate();
            choice = request.Choices.FindIndex(c => c.ResponseLetter.ChangedIndicators.Any(kv => kv.Key != Indicators.Popularity && kv.Value < 0f));
        }
        ResponseLetter reply = request.Choices[choice].ResponseLetter;
        Assert.Equal(3, reply.MonthsToArrive);
        match.HandlePlayerDidChoose(choice);
        match.HandlePlayerDidChoose(0);
        match.HandlePlayerDidChoose(0);
        Assert.Equal(new[] { "request", "month 2", "request", "month 3", "request", "month 4", "reply" }, events);
        Assert.Same(reply, arrived);

        events.Clear();
        match.HandlePlayerDidPressOk();
        Assert.Equal(new[] { "request" }, events);
        Assert.Equal(4, match.CurrentMonth);
        foreach (Indicators indicator in Enum.GetValues(typeof(Indicators)))
        {
            float change;
            reply.ChangedIndicators.TryGetValue(indicator, out change);
            float factor = indicator == Indicators.Popularity ? 1f : 2.5f;
            Assert.Equal(Math.Clamp(1f + change * factor, 0f, 1f), match.AttributeManager.GetIndicator(indicator), 4);
        }
        foreach (Attributes attribute in Enum.GetValues(typeof(Attributes)))
        {
            float change;
            reply.ChangedAttributes.TryGetValue(attribute, out change);
            Assert.Equal(Math.Clamp(0.5f + change, 0f, 1f), match.AttributeManager.GetAttribute(attribute), 4);
        }
    }

    /// <summary>
    /// An indicator near but above 0 plays on; once some are at 0 the first of them in enum order
    /// ends the game, and no month moves and no letter comes.
    /// </summary>
    [Fact]
    public void FirstIndicatorAtZeroEndsTheGame()
    {
        UnityEngine.Random.seed = 1;
        GameMatch match = new GameMatch();
        match.Initiate();
        List<string> events = new List<string>();
        match.RequestLetterArrived += (letter, choices) => events.Add("request");
        match.ResponseLetterArrived += letter => events.Add("reply");
        match.MonthChanged += month => events.Add("month " + month);
        match.OnGameOver += indicator => events.Add("over " + indicator);

        match.AttributeManager.ConsumeResponseLetter(Reply(new Dictionary<Indicators, float> { { Indicators.Popularity, -0.9f } }, new Dictionary<Attributes, float>()));
        match.HandlePlayerDidChoose(0);
        Assert.Equal(new[] { "month 2", "request" }, events);

        events.Clear();
        match.AttributeManager.ConsumeResponseLetter(Reply(new Dictionary<Indicators, float> { { Indicators.Wealthy, -0.4f }, { Indicators.Warpower, -0.5f } }, new Dictionary<Attributes, float>()));
        Assert.Empty(events);
        match.HandlePlayerDidChoose(0);
        Assert.Equal(new[] { "over Warpower" }, events);
        Assert.Equal(2, match.CurrentMonth);
    }

    /// <summary>
    /// Attributes and indicators clamp to [0, 1] (the event gets the clamped value); influence is
    /// Low up to 0.33, Medium up to 0.66, then High.
    /// </summary>
    [Fact]
    public void ValuesClampAndInfluenceBoundsAreInclusive()
    {
        AttributeManager manager = new AttributeManager();
        List<float> raised = new List<float>();
        manager.OnIndicatorChanged += (indicator, value) => raised.Add(value);
        manager.ConsumeResponseLetter(Reply(
            new Dictionary<Indicators, float> { { Indicators.Popularity, 0.5f }, { Indicators.Warpower, -0.2f }, { Indicators.Wealthy, -1f } },
            new Dictionary<Attributes, float> { { Attributes.Diplomacy, -1f }, { Attributes.Family, -1f }, { Attributes.Nobility, -1f }, { Attributes.People, -1f }, { Attributes.Religion, 1f } }));
        Assert.Equal(new[] { 1f, 0.5f, 0f }, raised);
        Assert.Equal(0f, manager.GetAttribute(Attributes.Diplomacy));
        Assert.Equal(1f, manager.GetAttribute(Attributes.Religion));

        manager.ConsumeResponseLetter(Reply(new Dictionary<Indicators, float>(),
            new Dictionary<Attributes, float> { { Attributes.Diplomacy, 0.33f }, { Attributes.Family, 0.34f }, { Attributes.Nobility, 0.66f }, { Attributes.People, 0.67f } }));
        AttributeInfluenceLevel[] levels = Enum.GetValues(typeof(Attributes)).Cast<Attributes>().Select(manager.GetAttributeInfluenceLevel).ToArray();
        Assert.Equal(new[] { AttributeInfluenceLevel.Low, AttributeInfluenceLevel.Medium, AttributeInfluenceLevel.Medium, AttributeInfluenceLevel.High, AttributeInfluenceLevel.High }, levels);
    }

    /// <summary>
    /// Every faction comes once per pass of five requests, each with the letter of its current
    /// influence level.
    /// </summary>
    [Fact]
    public void EveryFactionComesOncePerPassWithTheLetterOfItsLevel()
    {
        UnityEngine.Random.seed = 3;
        GameMatch match = new GameMatch();
        match.AttributeManager.ConsumeResponseLetter(Reply(new Dictionary<Indicators, float>(), new Dictionary<Attributes, float> { { Attributes.Diplomacy, -0.4f }, { Attributes.Family, 0.4f } }));
        List<Attributes> factions = new List<Attributes>();
        bool replyShown = false;
        match.RequestLetterArrived += (letter, choices) =>
        {
            Assert.Equal(match.AttributeManager.GetAttributeInfluenceLevel(letter.RelatedAttribute), letter.InfluenceLevelRequired);
            factions.Add(letter.RelatedAttribute);
            replyShown = false;
        };
        match.ResponseLetterArrived += letter => replyShown = true;
        match.Initiate();
        for (int i = 0; i < 40 && factions.Count < 10; i++)
        {
            if (replyShown)
            {
                match.HandlePlayerDidPressOk();
            }
            else
            {
                match.HandlePlayerDidChoose(2);
            }
        }
        Assert.Equal(10, factions.Count);
        Assert.Equal(5, factions.Take(5).Distinct().Count());
        Assert.Equal(5, factions.Skip(5).Distinct().Count());
    }

    /// <summary>
    /// Every faction and level has a letter of its own with three choices whose replies arrive in
    /// 3 months; a bucket of one letter gives it again; a reply tells of its own choice.
    /// </summary>
    [Fact]
    public void EveryBucketHoldsItsLetterAndCycles()
    {
        foreach (Attributes faction in Enum.GetValues(typeof(Attributes)))
        {
            foreach (AttributeInfluenceLevel level in Enum.GetValues(typeof(AttributeInfluenceLevel)))
            {
                RequestLetter letter = RequestLetterManager.GetAndCheckRequestLetter(faction, level);
                Assert.Equal(faction, letter.RelatedAttribute);
                Assert.Equal(level, letter.InfluenceLevelRequired);
                Assert.Equal(3, letter.Choices.Count);
                Assert.All(letter.Choices, c => Assert.Equal(3, c.ResponseLetter.MonthsToArrive));
                Assert.Same(letter, RequestLetterManager.GetAndCheckRequestLetter(faction, level));
            }
        }
        RequestLetter nobility = RequestLetterManager.GetAndCheckRequestLetter(Attributes.Nobility, AttributeInfluenceLevel.High);
        Assert.Contains("killing", nobility.Choices.Find(c => c.TextBody == "Hang him").ResponseLetter.TextBody);
        Assert.Contains("hands were cut off", nobility.Choices.Find(c => c.TextBody == "Cut his hands off").ResponseLetter.TextBody);
    }

    private static ResponseLetter Reply(Dictionary<Indicators, float> indicators, Dictionary<Attributes, float> attributes)
    {
        return new ResponseLetter("Reply", "Sender", 3, Attributes.People, indicators, attributes);
    }
}
