// Stand-in for UnityEngine's static services (Debug, Time, Screen, Application, Input,
// Resources, PlayerPrefs, WWW) and assets (TextAsset, Texture2D, ScriptableObject): a plain
// replacement of the engine's. Time moves only when EngineHost steps a frame; the log goes
// to the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    /// <summary>
    /// Writes to the console.
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// Writes a line.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Writes a warning line.
        /// </summary>
        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        /// <summary>
        /// Writes an error line.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// The frame clock, moved by EngineHost.Step.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Seconds the last frame took.
        /// </summary>
        public static float deltaTime { get; internal set; }

        /// <summary>
        /// Seconds between fixed updates.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = 0.02f;

        /// <summary>
        /// Frames since the start.
        /// </summary>
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// The screen.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// Width in pixels.
        /// </summary>
        public static int width { get; internal set; } = 640;

        /// <summary>
        /// Height in pixels.
        /// </summary>
        public static int height { get; internal set; } = 1136;

        /// <summary>
        /// The orientation.
        /// </summary>
        public static ScreenOrientation orientation { get; set; }

        /// <summary>
        /// May turn to landscape left.
        /// </summary>
        public static bool autorotateToLandscapeLeft { get; set; }

        /// <summary>
        /// May turn to landscape right.
        /// </summary>
        public static bool autorotateToLandscapeRight { get; set; }

        /// <summary>
        /// May turn to portrait.
        /// </summary>
        public static bool autorotateToPortrait { get; set; }

        /// <summary>
        /// May turn to portrait upside down.
        /// </summary>
        public static bool autorotateToPortraitUpsideDown { get; set; }

        /// <summary>
        /// Seconds before the screen dims.
        /// </summary>
        public static int sleepTimeout { get; set; }
    }

    /// <summary>
    /// Screen dimming settings.
    /// </summary>
    public static class SleepTimeout
    {
        /// <summary>
        /// Never dims.
        /// </summary>
        public const int NeverSleep = -1;
    }

    /// <summary>
    /// The running application.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// The game is playing (always, on this stand-in).
        /// </summary>
        public static bool isPlaying
        {
            get { return true; }
        }

        /// <summary>
        /// The platform (EngineHost.Platform).
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return EngineHost.Platform; }
        }

        /// <summary>
        /// Loads the level at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            EngineHost.sPendingLevel = name;
        }

        /// <summary>
        /// Opens a URL: writes it to the console.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    /// <summary>
    /// Mouse and keys, as the host set them for this frame.
    /// </summary>
    public static class Input
    {
        internal static Vector3 sMousePosition;
        internal static bool[] sButtons = new bool[3];
        internal static bool[] sPreviousButtons = new bool[3];
        internal static HashSet<KeyCode> sKeys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> sPreviousKeys = new HashSet<KeyCode>();

        /// <summary>
        /// The mouse position in pixels.
        /// </summary>
        public static Vector3 mousePosition
        {
            get { return sMousePosition; }
        }

        /// <summary>
        /// The button is held.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return sButtons[button];
        }

        /// <summary>
        /// The button went down this frame.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return sButtons[button] && !sPreviousButtons[button];
        }

        /// <summary>
        /// The button went up this frame.
        /// </summary>
        public static bool GetMouseButtonUp(int button)
        {
            return !sButtons[button] && sPreviousButtons[button];
        }

        /// <summary>
        /// The key went down this frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return sKeys.Contains(key) && !sPreviousKeys.Contains(key);
        }
    }

    /// <summary>
    /// Assets by path: those the host registered, else the Resources folder's files.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The asset at the path, or null.
        /// </summary>
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>
        /// The asset of type T at the path, or null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        private static Object Load(string path, Type type)
        {
            Object wAsset;
            if (EngineHost.sResources.TryGetValue(path, out wAsset))
            {
                return wAsset;
            }
            string wDirectory = Path.GetDirectoryName(Path.Combine(EngineHost.ResourcesFolder, path));
            if (!Directory.Exists(wDirectory))
            {
                return null;
            }
            foreach (string wFile in Directory.GetFiles(wDirectory, Path.GetFileName(path) + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(wFile) != Path.GetFileName(path) || wFile.EndsWith(".meta"))
                {
                    continue;
                }
                string wText = File.ReadAllText(wFile);
                if (typeof(ScriptableObject).IsAssignableFrom(type))
                {
                    return ScriptableObject.ReadAsset(type, wText);
                }
                return new TextAsset { name = Path.GetFileName(path), text = wText };
            }
            return null;
        }
    }

    /// <summary>
    /// A text file from the Resources folder.
    /// </summary>
    public class TextAsset : Object
    {
        /// <summary>
        /// The file's text.
        /// </summary>
        public string text { get; internal set; }
    }

    /// <summary>
    /// A data asset, read from the lines "name: value" and "- item" of its .asset file into its
    /// public and [SerializeField] fields.
    /// </summary>
    public class ScriptableObject : Object
    {
        internal static ScriptableObject ReadAsset(Type type, string text)
        {
            ScriptableObject wAsset = (ScriptableObject)Activator.CreateInstance(type);
            System.Reflection.FieldInfo wList = null;
            List<string> wItems = new List<string>();
            foreach (string wRawLine in (text + "\nend:").Split('\n'))
            {
                string wLine = wRawLine.Trim();
                if (wLine.StartsWith("- "))
                {
                    wItems.Add(wLine.Substring(2).Trim());
                    continue;
                }
                int wColon = wLine.IndexOf(':');
                if (wColon < 0 || wLine.StartsWith("%") || wLine.StartsWith("---"))
                {
                    continue;
                }
                if (wList != null)
                {
                    Type wElementType = wList.FieldType.GetElementType();
                    Array wArray = Array.CreateInstance(wElementType, wItems.Count);
                    for (int i = 0; i < wItems.Count; i++)
                    {
                        wArray.SetValue(Convert(wItems[i], wElementType), i);
                    }
                    wList.SetValue(wAsset, wArray);
                    wList = null;
                }
                string wName = wLine.Substring(0, wColon);
                string wValue = wLine.Substring(wColon + 1).Trim();
                System.Reflection.FieldInfo wField = EngineHost.SerializedField(type, wName);
                if (wField == null)
                {
                    continue;
                }
                if (wField.FieldType.IsArray && wValue.Length == 0)
                {
                    wList = wField;
                    wItems.Clear();
                }
                else
                {
                    wField.SetValue(wAsset, Convert(wValue, wField.FieldType));
                }
            }
            wAsset.name = type.Name;
            return wAsset;
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(bool))
            {
                return value == "1" || value.ToLowerInvariant() == "true";
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value);
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A texture: only its size.
    /// </summary>
    public class Texture2D : Object
    {
        /// <summary>
        /// Makes a texture.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Width in pixels.
        /// </summary>
        public int width { get; internal set; }

        /// <summary>
        /// Height in pixels.
        /// </summary>
        public int height { get; internal set; }
    }

    /// <summary>
    /// Reads a URL: file:// or http:// on this machine.
    /// </summary>
    public class WWW
    {
        private byte[] mBytes = new byte[0];

        /// <summary>
        /// Reads the URL.
        /// </summary>
        public WWW(string url)
        {
            Uri wUri = new Uri(url);
            try
            {
                if (wUri.IsFile)
                {
                    mBytes = File.ReadAllBytes(wUri.LocalPath);
                }
                else if (wUri.IsLoopback)
                {
                    using (HttpClient wClient = new HttpClient())
                    {
                        mBytes = wClient.GetByteArrayAsync(wUri).GetAwaiter().GetResult();
                    }
                }
                else
                {
                    Debug.LogError("WWW: only file:// and this machine are reached: " + url);
                }
            }
            catch (Exception wException)
            {
                Debug.LogError("WWW: " + wException.Message);
            }
        }

        /// <summary>
        /// Gives the texture the size of the PNG that was read.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            // A PNG starts with an 8-byte signature and the IHDR chunk: width and height are
            // big-endian at bytes 16 and 20.
            if (mBytes.Length < 24 || mBytes[1] != 'P' || mBytes[2] != 'N' || mBytes[3] != 'G')
            {
                Debug.LogError("WWW: not a PNG image");
                return;
            }
            texture.width = mBytes[16] << 24 | mBytes[17] << 16 | mBytes[18] << 8 | mBytes[19];
            texture.height = mBytes[20] << 24 | mBytes[21] << 16 | mBytes[22] << 8 | mBytes[23];
        }
    }

    /// <summary>
    /// Values kept across runs, in the file EngineHost.PlayerPrefsPath on Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> sValues;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (sValues == null)
                {
                    sValues = new Dictionary<string, object>();
                    if (File.Exists(EngineHost.PlayerPrefsPath))
                    {
                        foreach (string wLine in File.ReadAllLines(EngineHost.PlayerPrefsPath))
                        {
                            string[] wParts = wLine.Split(' ');
                            string wValue = Uri.UnescapeDataString(wParts[2]);
                            sValues[Uri.UnescapeDataString(wParts[1])] = wParts[0] == "int" ? int.Parse(wValue, CultureInfo.InvariantCulture) : wParts[0] == "float" ? (object)float.Parse(wValue, CultureInfo.InvariantCulture) : wValue;
                        }
                    }
                }
                return sValues;
            }
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object wValue;
            return Values.TryGetValue(key, out wValue) && wValue is T ? (T)wValue : defaultValue;
        }

        /// <summary>
        /// Whether the key is set.
        /// </summary>
        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        /// <summary>
        /// The int under the key, or the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            return Get(key, defaultValue);
        }

        /// <summary>
        /// The float under the key, or the default.
        /// </summary>
        public static float GetFloat(string key, float defaultValue)
        {
            return Get(key, defaultValue);
        }

        /// <summary>
        /// The string under the key, or the default.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            return Get(key, defaultValue);
        }

        /// <summary>
        /// Sets an int.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Sets a float.
        /// </summary>
        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Sets a string.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Removes the key.
        /// </summary>
        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        /// <summary>
        /// Removes every key.
        /// </summary>
        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Writes the values to the file.
        /// </summary>
        public static void Save()
        {
            List<string> wLines = new List<string>();
            foreach (KeyValuePair<string, object> wEntry in Values)
            {
                string wType = wEntry.Value is int ? "int" : wEntry.Value is float ? "float" : "string";
                wLines.Add(wType + " " + Uri.EscapeDataString(wEntry.Key) + " " + Uri.EscapeDataString(string.Format(CultureInfo.InvariantCulture, "{0}", wEntry.Value)));
            }
            File.WriteAllLines(EngineHost.PlayerPrefsPath, wLines);
        }

        internal static void Reload()
        {
            sValues = null;
        }
    }
}
