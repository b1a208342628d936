using System;
using System.IO;
using peldador.Utils;
using peldador.Utils.Review;
using UnityEngine;
using Xunit;

/// <summary>
/// Opening URLs, loading a texture from a URL, and window positions.
/// </summary>
public class OutsideTests : EngineTest
{
    /// <summary>
    /// Runs the coroutines of the test.
    /// </summary>
    private class Host : MonoBehaviour
    {
    }

    private static string Output(Action action)
    {
        TextWriter original = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(original);
        }
        return writer.ToString();
    }

    /// <summary>
    /// The review opens the formatted URL; the profile opens the web URL, or the app URL on Android.
    /// </summary>
    [Fact]
    public void ReviewAndProfileOpenTheirUrls()
    {
        ReviewManager.SetReviewMethod(new WebsiteReviewMethod("https://example.com/review?id={0}", "42"));
        Assert.Contains("OpenURL: https://example.com/review?id=42", Output(ReviewManager.OpenIntent));

        Assert.Contains("OpenURL: https://twitter.com/#!/someone", Output(() => TwitterExtensions.OpenProfilePage("someone")));
        EngineHost.Platform = RuntimePlatform.Android;
        string android = Output(() => TwitterExtensions.OpenProfilePage("someone"));
        Assert.Contains("OpenURL: twitter://user?screen_name=someone", android);
        Assert.DoesNotContain("https://", android);
    }

    /// <summary>
    /// The LoadFromUrl coroutine gives the texture the size of a file:// PNG once the download is over, and the URL-only overload at once.
    /// </summary>
    [Fact]
    public void TextureLoadsFromFileUrl()
    {
        string path = Path.GetTempFileName();
        // PNG signature, then the IHDR chunk: a 3x2 image, 8-bit RGBA.
        File.WriteAllBytes(path, new byte[]
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52,
            0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0,
        });
        try
        {
            Texture2D texture = new Texture2D(1, 1, TextureFormat.DXT1, false);
            Host host = new GameObject("host").AddComponent<Host>();
            host.StartCoroutine(texture.LoadFromUrl("file://" + path));
            Assert.Equal(1, texture.width);

            Step(1);
            Assert.Equal(3, texture.width);
            Assert.Equal(2, texture.height);

            // The overload without a texture loads it before returning it.
            Assert.Equal(3, Texture2DExtensions.LoadFromUrl("file://" + path).width);
        }
        finally
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// A window position (y from the top) places the object at that point of the main camera, and is found back.
    /// </summary>
    [Fact]
    public void WindowTransformPlacesFromTheTop()
    {
        Camera camera = new GameObject("camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
        WindowTransform window = new GameObject("window").AddComponent<WindowTransform>();
        window.transform.position = new Vector3(0f, 0f, 3f);

        // A quarter across and a quarter down the 640x1136 screen; the view is 10 units high.
        window.WindowPosition = new Vector3(160f, 284f, 0f);
        Vector3 placed = window.transform.position;
        Assert.Equal(-5f * 640f / 1136f / 2f, placed.x, 4);
        Assert.Equal(2.5f, placed.y, 4);
        Assert.Equal(3f, placed.z);

        window.transform.position = new Vector3(0f, -5f, 3f);
        window.CalculateCurrentWindowPosition();
        Assert.Equal(320f, window.WindowPosition.x, 3);
        Assert.Equal(1136f, window.WindowPosition.y, 3);
    }
}
