using System;
using System.IO;
using peldador.M2HLocalization;
using peldador.tk2d;
using peldador.Utils;
using UnityEngine;
using Xunit;

/// <summary>
/// Localized texts read from the shipped language files.
/// </summary>
public class LocalizationTests : EngineTest
{
    /// <summary>
    /// A TextMesh gets its key's text; a tk2d text mesh gets its keys' texts joined, upper-cased
    /// and fitted to its template when asked.
    /// </summary>
    [Fact]
    public void LocalizedTextMeshesShowTheShippedTexts()
    {
        EngineHost.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
        LocalizationManager.LoadWithoutFallback<M2HLocalizationParser>();

        GameObject plain = new GameObject("Plain");
        plain.SetActive(false);
        plain.AddComponent<LocalizedTextMesh>().keyValue = "RETRY";
        plain.SetActive(true);
        tk2dTextMesh fitted = Tk2dText("RETRY", "000", true, true);
        tk2dTextMesh joined = Tk2dText("OK|RETRY", "00", false, false);
        Step(1);

        Assert.Equal("Retry", plain.GetComponent<TextMesh>().text);
        Assert.Equal("RETRY", fitted.text);
        Assert.True(fitted.scale.x < 1f);
        Assert.True(fitted.GetEstimatedMeshBoundsForString("RETRY").size.x <= 3 * tk2dTextMesh.CharWidth);
        Assert.Equal("Ok\nRetry", joined.text);
        Assert.Equal(1f, joined.scale.x);
    }

    /// <summary>
    /// A known code maps whatever its case; an unknown one is logged and falls back to EN.
    /// </summary>
    [Fact]
    public void UnknownLanguageCodeFallsBackToEnglish()
    {
        TextWriter console = Console.Out;
        StringWriter known = new StringWriter();
        StringWriter unknown = new StringWriter();
        try
        {
            Console.SetOut(known);
            Assert.Equal(LanguageCode.EN, LocalizationSettings.GetLanguageEnum("en"));
            Console.SetOut(unknown);
            Assert.Equal(LanguageCode.EN, LocalizationSettings.GetLanguageEnum("xx"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(string.Empty, known.ToString());
        Assert.Contains("There is no language: [XX]", unknown.ToString());
    }

    private static tk2dTextMesh Tk2dText(string keys, string template, bool toUpper, bool fit)
    {
        GameObject wObject = new GameObject(keys);
        wObject.SetActive(false);
        tk2dTextMesh wText = wObject.AddComponent<tk2dTextMesh>();
        wText.text = template;
        Tk2dLocalizedTextMesh wLocalized = wObject.AddComponent<Tk2dLocalizedTextMesh>();
        Set(wLocalized, "_session", "Game");
        Set(wLocalized, "_keys", keys.Split('|'));
        Set(wLocalized, "_toUpper", toUpper);
        Set(wLocalized, "_fit", fit);
        wObject.SetActive(true);
        return wText;
    }
}
