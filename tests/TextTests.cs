using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using peldador.tk2d;
using peldador.Utils;
using peldador.Utils.Text;
using peldador.Utils.Typing;
using UnityEngine;
using Xunit;

/// <summary>
/// Text fitting, text interpreters, typing and marquee, over tk2d text meshes.
/// </summary>
public class TextTests : EngineTest
{
    /// <summary>
    /// Keeps what was typed.
    /// </summary>
    private class Recorder : ITypingMethod
    {
        public readonly StringBuilder Typed = new StringBuilder();

        public void Type(char character)
        {
            Typed.Append(character);
        }

        public void TypeAllString(string text)
        {
            Typed.Append("[" + text + "]");
        }
    }

    private static Tk2dTextMeshContainer Mesh(string text)
    {
        tk2dTextMesh mesh = new GameObject("text").AddComponent<tk2dTextMesh>();
        mesh.text = text;
        return new Tk2dTextMeshContainer(mesh);
    }

    /// <summary>
    /// Following a template wraps at the last blank to its lines, and shrinks the scale when a line cannot wrap, down to above zero.
    /// </summary>
    [Fact]
    public void FormatterWrapsAndShrinksToTheTemplate()
    {
        // Two lines of eight characters (0.5 wide each at scale 1).
        Tk2dTextMeshContainer wrapped = Mesh("xxxxxxxx\nxxxxxxxx");
        string result = TextMeshFormatter.FormatTextMeshFollowingTemplate(wrapped, "aaa bbb ccc ddd", true);
        Assert.Equal("aaa bbb\nccc ddd", result);
        Assert.Equal("aaa bbb\nccc ddd", wrapped.Text);
        Assert.Equal(1f, wrapped.Scale.x);
        Assert.Equal(15, wrapped.MaxChars);

        // Nine characters in the width of seven: the scale drops by 0.05 steps to 0.75.
        Tk2dTextMeshContainer shrunk = Mesh("xxxxxxx");
        Assert.Equal("aaaaaaaaa", TextMeshFormatter.FormatTextMeshFollowingTemplate(shrunk, "aaaaaaaaa", true));
        Assert.Equal(0.75f, shrunk.Scale.x, 3);

        // More explicit lines than the template has cannot be fitted: it ends, shrunk.
        Tk2dTextMeshContainer broken = Mesh("xxxxxxxx");
        Task<string> formatting = Task.Run(() => TextMeshFormatter.FormatTextMeshFollowingTemplate(broken, "a\nb", true));
        Assert.True(formatting.Wait(10000));
        Assert.Equal("a\nb", formatting.Result);
        Assert.True(broken.Scale.x > 0f);
    }

    /// <summary>
    /// The colored interpreter counts only visible characters and hands a tag out with the character after it.
    /// </summary>
    [Fact]
    public void ColoredInterpreterSkipsTags()
    {
        ColoredTextInterpreter interpreter = new ColoredTextInterpreter();
        interpreter.Begin("{red}a{blue}bc");
        List<string> fragments = new List<string>();
        for (string fragment = interpreter.GetNextFragmentToWrite(); fragment != null; fragment = interpreter.GetNextFragmentToWrite())
        {
            fragments.Add(fragment);
        }

        Assert.Equal(3, interpreter.GetTextSize());
        Assert.Equal(new[] { "{red}a", "{blue}b", "c" }, fragments);

        // Tags one after another go out together, with the character after the last.
        interpreter.Begin("{red}{blue}a");
        Assert.Equal("{red}{blue}a", interpreter.GetNextFragmentToWrite());
        Assert.Null(interpreter.GetNextFragmentToWrite());
    }

    /// <summary>
    /// Typing sends one fragment per interval, stops while paused, then finishes; End(false) types all at once; a closing tag does not keep it going.
    /// </summary>
    [Fact]
    public void TypingTypesEveryFragmentThenFinishes()
    {
        GameTimeScheduler.Create();
        Recorder recorder = new Recorder();
        List<bool> finished = new List<bool>();
        TypingBehaviour typing = new GameObject("typing").AddComponent<TypingBehaviour>();
        typing.TypingMethod = recorder;
        typing.TextInterpreter = new NormalTextInterpreter();
        typing.FinishedTyping += canceled => finished.Add(canceled);

        typing.Begin("abc", 0.1f);
        Step(1, 0.1f);
        Assert.Equal("a", recorder.Typed.ToString());
        typing.Pause(true);
        Step(2, 0.1f);
        Assert.Equal("a", recorder.Typed.ToString());
        typing.Pause(false);
        Step(2, 0.1f);
        Assert.Equal("abc", recorder.Typed.ToString());
        Assert.Empty(finished);
        Step(3, 0.1f);
        Assert.Equal(new[] { false }, finished);

        recorder.Typed.Clear();
        typing.Begin("hey", 0.1f);
        typing.End(false);
        Step(5, 0.1f);
        Assert.Equal("[hey]", recorder.Typed.ToString());
        Assert.Equal(new[] { false, false }, finished);

        // A closing tag is a fragment of its own, and typing still ends after it.
        recorder.Typed.Clear();
        typing.TextInterpreter = new ColoredTextInterpreter();
        typing.Begin("{red}a{white}", 0.1f);
        Step(3, 0.1f);
        Assert.Equal("{red}a{white}", recorder.Typed.ToString());
        Assert.Equal(new[] { false, false, false }, finished);
    }

    /// <summary>
    /// The marquee runs the number to its goal in the custom format, then raises OnEnded once; a new goal runs on from the start value.
    /// </summary>
    [Fact]
    public void MarqueeReachesItsGoal()
    {
        Tk2dTextMeshContainer mesh = Mesh(string.Empty);
        MarqueeBehaviour marquee = new GameObject("marquee").AddComponent<MarqueeBehaviour>();
        marquee.CustomFormat = "{0} {1}";
        marquee.AdditionalData = "gold";
        int ended = 0;
        marquee.OnEnded += m => ended++;

        marquee.StartRunning(mesh, 0f, 10f, 1f);
        Assert.Equal("0 gold", mesh.Text);
        Step(1, 0.5f);
        Assert.Equal("5 gold", mesh.Text);
        Assert.Equal(0, ended);
        Step(2, 0.5f);
        Assert.Equal("10 gold", mesh.Text);
        Assert.Equal(1, ended);
        Assert.False(marquee.IsRunning);

        // A new goal set at once runs on from the new start.
        marquee.StartRunning(mesh, 100f, 200f, 1f);
        marquee.SetNewGoal(300f);
        Step(1, 0.5f);
        Assert.Equal("200 gold", mesh.Text);
    }
}
