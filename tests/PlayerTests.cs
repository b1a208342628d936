using System;
using System.Collections.Generic;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

/// <summary>
/// The game played through the console host, with its own levels and prefabs.
/// </summary>
public class PlayerTests
{
    private static readonly string[] sHud = { "PopularityText: ", "WarpowerText: ", "WealthyText: " };

    /// <summary>
    /// The start opens the first request with three choices on turn 1, with the HUD full; a
    /// button that is not shown is not pressed.
    /// </summary>
    [Fact]
    public void StartShowsTheFirstRequestAndTheHud()
    {
        string screen = GamePlayer.Start();

        Assert.Contains("TurnText: TURN 1\n", screen);
        Assert.Contains("LetterText: " + ShownLetter(screen).TextBody, Flat(screen));
        Assert.Contains("ChoiceText3: ", screen);
        Assert.DoesNotContain("OkLabel", screen);
        Assert.All(sHud, text => Assert.Contains(text + "100%", screen));
        Assert.Equal("The button for 'ok' is not shown.", GamePlayer.Run("ok"));
    }

    /// <summary>
    /// A choice plays the button's sound and the trumpet, moves to turn 2 and brings the next
    /// request.
    /// </summary>
    [Fact]
    public void ChoiceMovesToTheNextTurnWithItsSounds()
    {
        RequestLetter first = ShownLetter(GamePlayer.Start());
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        string screen;
        try
        {
            Console.SetOut(output);
            screen = GamePlayer.Run("1");
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("AudioController.Play: sfx-button", output.ToString());
        Assert.Contains("AudioController.Play: sfx-trumpet", output.ToString());
        Assert.Contains("TurnText: TURN 2\n", screen);
        Assert.NotEqual(first.GetType(), ShownLetter(screen).GetType());
        Assert.Contains("ChoiceText3: ", screen);
    }

    /// <summary>
    /// The reply to the choice of turn 1 arrives on turn 4 with OK and no choices; OK applies it
    /// to the HUD and the next request comes on the same turn.
    /// </summary>
    [Fact]
    public void ReplyArrivesInItsTurnAndOkUpdatesTheHud()
    {
        RequestLetter first = ShownLetter(GamePlayer.Start());
        int index = first.Choices.FindIndex(c => new List<float>(c.ResponseLetter.ChangedIndicators.Values).Exists(v => v < 0f));
        ResponseLetter reply = first.Choices[index].ResponseLetter;
        GamePlayer.Run((index + 1).ToString());
        GamePlayer.Run("1");
        string screen = GamePlayer.Run("1");

        Assert.Contains("TurnText: TURN 4\n", screen);
        Assert.Contains("LetterText: " + reply.TextBody, Flat(screen));
        Assert.Contains("OkLabel: OK", screen);
        Assert.DoesNotContain("ChoiceText", screen);

        screen = GamePlayer.Run("ok");
        Assert.Contains("TurnText: TURN 4\n", screen);
        Assert.Contains("ChoiceText3: ", screen);
        foreach (Indicators indicator in Enum.GetValues(typeof(Indicators)))
        {
            float change;
            reply.ChangedIndicators.TryGetValue(indicator, out change);
            float value = Math.Clamp(1f + change * (indicator == Indicators.Popularity ? 1f : 2.5f), 0f, 1f);
            Assert.Contains(sHud[(int)indicator] + Math.Round(value * 100f) + "%", screen);
        }
    }

    /// <summary>
    /// Playing on until an indicator is at 0 shows its game over message; Retry starts a new match
    /// on turn 1, whose screen takes taps.
    /// </summary>
    [Fact]
    public void GameOverShowsItsMessageAndRetryStartsAgain()
    {
        string screen = GamePlayer.Start();
        for (int i = 0; i < 60 && !screen.Contains("GameOverText"); i++)
        {
            screen = GamePlayer.Run(screen.Contains("OkLabel") ? "ok" : "2");
        }

        string[] messages = { "Hated by your people", "no armies left", "Drowned in debts" };
        int over = Array.FindIndex(sHud, text => screen.Contains(text + "0%"));
        Assert.True(over >= 0, screen);
        Assert.Contains(messages[over], Flat(screen));
        Assert.Contains("RetryLabel: RETRY", screen);

        screen = GamePlayer.Run("retry");
        Assert.DoesNotContain("GameOverText", screen);
        Assert.Contains("TurnText: TURN 1\n", screen);
        Assert.All(sHud, text => Assert.Contains(text + "100%", screen));

        // A tap on no button after Retry changes nothing.
        EngineHost.SetMouse(new Vector3(5f, 5f, 0f), true);
        EngineHost.Step(1f / 30f);
        EngineHost.SetMouse(new Vector3(5f, 5f, 0f), false);
        EngineHost.Step(1f / 30f);
        Assert.Contains("TurnText: TURN 2\n", GamePlayer.Run("1"));
    }

    /// <summary>
    /// The screen with the wrapped lines joined again.
    /// </summary>
    private static string Flat(string screen)
    {
        return screen.Replace("\n    ", " ");
    }

    /// <summary>
    /// The request letter whose text the screen shows.
    /// </summary>
    private static RequestLetter ShownLetter(string screen)
    {
        foreach (Type type in SubclassGetter.GetSubclasses<RequestLetter>(true))
        {
            RequestLetter letter = (RequestLetter)Activator.CreateInstance(type);
            if (Flat(screen).Contains("LetterText: " + letter.TextBody))
            {
                return letter;
            }
        }
        throw new ArgumentException("No request letter shown:\n" + screen);
    }
}
