// Stand-in only: what Unity does for the game here. It loads the first scene (an object with
// Main) and the Gameplay level (an object with Game), registers the view prefabs, steps the
// frames, clicks buttons through Input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using peldador.Utils;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Runs the game on the UnityEngine stand-in.
    /// </summary>
    public static class GamePlayer
    {
        /// <summary>
        /// Seconds a frame lasts.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        private const int QuietFramesToSettle = 30;
        private const int MaxFramesToSettle = 1800;

        private static readonly Dictionary<string, string> sButtonsByCommand = new Dictionary<string, string>
        {
            { "1", "Choice1" }, { "2", "Choice2" }, { "3", "Choice3" }, { "ok", "OkButton" }, { "retry", "RetryButton" }
        };

        /// <summary>
        /// Starts the game as its first scene would, and runs until the first letter is open.
        /// Returns the screen.
        /// </summary>
        public static string Start()
        {
            EngineHost.Reset();
            EngineHost.SetScreenSize(640, 1136);
            EngineHost.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
            EngineHost.RegisterLevel("Gameplay", () => new GameObject("Game").AddComponent<Game>());
            ViewPrefabs.Register();
            new GameObject("Main").AddComponent<Main>();
            Settle();
            return ShowScreen();
        }

        /// <summary>
        /// Clicks the command's button, runs until the animations and transitions are over, and
        /// returns the screen, or says why nothing was done.
        /// </summary>
        public static string Run(string command)
        {
            string wButtonName;
            if (!sButtonsByCommand.TryGetValue(command, out wButtonName))
            {
                return "Unknown command '" + command + "': type 1, 2, 3, ok, retry or quit.";
            }
            Transform wButton = FindShown(wButtonName);
            if (wButton == null)
            {
                return "The button for '" + command + "' is not shown.";
            }
            Vector3 wScreenPoint = wButton.gameObject.GetParentCamera().WorldToScreenPoint(wButton.position);
            EngineHost.SetMouse(wScreenPoint, true);
            EngineHost.Step(FrameTime);
            EngineHost.SetMouse(wScreenPoint, false);
            EngineHost.Step(FrameTime);
            Settle();
            return ShowScreen();
        }

        /// <summary>
        /// Every layer by camera depth, with the text of each text mesh and the id of each sprite
        /// on screen, by object name.
        /// </summary>
        public static string ShowScreen()
        {
            List<Camera> wCameras = new List<Camera>(UnityEngine.Object.FindObjectsOfType<Camera>());
            wCameras.RemoveAll(wCamera => !wCamera.enabled);
            wCameras.Sort((a, b) => a.depth.CompareTo(b.depth));
            StringBuilder wScreen = new StringBuilder();
            foreach (Camera wCamera in wCameras)
            {
                wScreen.AppendLine("[" + wCamera.name.Replace("(Clone)", string.Empty) + "]");
                foreach (Transform wTransform in wCamera.GetComponentsInChildren<Transform>())
                {
                    tk2dTextMesh wText = wTransform.GetComponent<tk2dTextMesh>();
                    tk2dBaseSprite wSprite = wTransform.GetComponent<tk2dBaseSprite>();
                    if (wText != null && IsOnScreen(wTransform))
                    {
                        wScreen.AppendLine("  " + wTransform.name + ": " + wText.text.Replace("\n", "\n    "));
                    }
                    if (wSprite != null && IsOnScreen(wTransform))
                    {
                        wScreen.AppendLine("  " + wTransform.name + ": sprite " + wSprite.spriteId);
                    }
                }
            }
            return wScreen.ToString().TrimEnd();
        }

        private static Transform FindShown(string name)
        {
            foreach (Transform wTransform in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (wTransform.name == name && IsOnScreen(wTransform))
                {
                    return wTransform;
                }
            }
            return null;
        }

        private static bool IsOnScreen(Transform transform)
        {
            Camera wCamera = transform.gameObject.GetParentCamera();
            if (wCamera == null || !wCamera.enabled)
            {
                return false;
            }
            Vector3 wPoint = wCamera.WorldToScreenPoint(transform.position);
            return wPoint.x >= 0f && wPoint.x <= Screen.width && wPoint.y >= 0f && wPoint.y <= Screen.height;
        }

        /// <summary>
        /// Steps frames until nothing has moved or changed on screen for a second.
        /// </summary>
        private static void Settle()
        {
            string wLast = null;
            int wQuietFrames = 0;
            for (int i = 0; i < MaxFramesToSettle && wQuietFrames < QuietFramesToSettle; i++)
            {
                EngineHost.Step(FrameTime);
                StringBuilder wState = new StringBuilder(ShowScreen());
                foreach (Transform wTransform in UnityEngine.Object.FindObjectsOfType<Transform>())
                {
                    wState.Append(wTransform.name).Append(wTransform.position.x).Append(wTransform.position.y).Append(wTransform.localScale.x);
                }
                wQuietFrames = wState.ToString() == wLast ? wQuietFrames + 1 : 0;
                wLast = wState.ToString();
            }
        }
    }
}
