using System.Collections.Generic;
using peldador.Utils.LayerSystem;
using UnityEngine;
using Xunit;

/// <summary>
/// A button sound that logs its alias.
/// </summary>
public class TestSound : AbstractSoundEffect
{
    public List<string> Log;

    protected override void PlayEffect(string alias)
    {
        Log.Add("sound " + alias);
    }
}

/// <summary>
/// Input: routing by priority, blocking, and buttons by name.
/// </summary>
public class InputTests : LayerTest
{
    /// <summary>
    /// A touch goes to the newest receiver first, then down while none takes it; Escape goes to
    /// OnEscapeKeyDown.
    /// </summary>
    [Fact]
    public void RoutesTouchesAndEscapeNewestFirst()
    {
        TestReceiver a = Layer("A");
        TestReceiver b = Layer("B");
        Manager.RegisterInputReceivableOnTop(a, false);
        Manager.RegisterInputReceivableOnTop(b, false);
        Click(Centre);
        b.Takes = true;
        EngineHost.SetKey(KeyCode.Escape, true);
        Step(1);
        Assert.Equal(new[] { "B Began", "A Began", "B Ended", "A Ended", "B Escape" }, Log);
    }

    /// <summary>
    /// inputShallNotPass stops lower receivers, unregistering removes every entry of a receiver,
    /// and listenOnEffects gets input while an effect blocks it.
    /// </summary>
    [Fact]
    public void StopsUnregistersAndListensOnEffects()
    {
        TestReceiver a = Layer("A");
        TestReceiver b = Layer("B");
        Manager.RegisterInputReceivableOnTop(a, false, true);
        Manager.RegisterInputReceivableOnTop(b, true);
        Manager.RegisterInputReceivableOnTop(b, true);
        Click(Centre);
        Manager.UnregisterInputReceivable(b);
        Click(Centre);
        Manager.AddLayerOnTop(Layer("C", slice => Fade(slice, 0f, 5f, 0f)).gameObject, false);
        Click(Centre);
        Assert.Equal(new[] { "B Began", "B Ended", "A Began", "A Ended", "A Began", "A Ended" }, Log);
    }

    /// <summary>
    /// A touch that begins on a registered button presses it and plays its sound; a release on
    /// it releases it, one elsewhere does not.
    /// </summary>
    [Fact]
    public void PressesAndReleasesButtonsByName()
    {
        Vector3 away = new Vector3(10f, 10f, 0f);
        TestReceiver a = Layer("A");
        GameObject button = new GameObject("Ok");
        button.transform.parent = a.transform;
        button.AddComponent<MeshFilter>().sharedMesh = Square(0.1f);
        Set(button.AddComponent<TestSound>(), "_alias", "click").Log = Log;
        a.RegisterButtonAction("Ok", pressed => Log.Add("press " + pressed.name), released => Log.Add("release " + released.name));
        Manager.RegisterInputReceivableOnTop(a, false);

        Click(Centre);
        Click(away);
        EngineHost.SetMouse(Centre, true);
        Step(1);
        EngineHost.SetMouse(away, false);
        Step(1);
        Assert.Equal(new[] { "A Began", "press Ok", "sound click", "A Ended", "release Ok", "A Began", "A Ended", "A Began", "press Ok", "sound click", "A Ended" }, Log);
    }
}
