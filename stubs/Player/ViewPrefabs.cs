// Stand-in only: the view prefabs under Resources/Views/, built in code in place of the
// engine's prefab files. Each holds what its view looks up and nothing else; the art is left
// blank. Fields are set as the engine's serializer would set them.
using peldador.tk2d;
using peldador.Utils;
using peldador.Utils.LayerSystem;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Builds and registers the MainView, HudView and GameOverView prefabs.
    /// </summary>
    public static class ViewPrefabs
    {
        private const float TextScale = 0.02f;

        /// <summary>
        /// Registers the three view prefabs under Views/.
        /// </summary>
        public static void Register()
        {
            EngineHost.RegisterResource("Views/" + Views.MainView, EngineHost.BuildPrefab(BuildMainView));
            EngineHost.RegisterResource("Views/" + Views.HudView, EngineHost.BuildPrefab(BuildHudView));
            EngineHost.RegisterResource("Views/" + Views.GameOverView, EngineHost.BuildPrefab(BuildGameOverView));
        }

        private static GameObject BuildMainView()
        {
            GameObject wRoot = Root("MainView");
            MainView wView = wRoot.AddComponent<MainView>();
            GameObject wHall = Child(wRoot, "Hall", 0f, 0f);
            wHall.AddComponent<LayerSliceEffectMovement>().MovementType = LayerSliceEffectMovement.MovementTypes.ToUp;
            tk2dTextMesh wTurnText = Text(wHall, "TurnText", 0f, 0.9f, "TURN 00");

            // The letter lies one screen (2 units) below the hall; the container slides up to show it.
            GameObject wLetterAndFrame = Child(wHall, "LetterAndFrame", 0f, 0f);
            GameObject wPostman = Child(wLetterAndFrame, "Postman", -0.8f, -0.5f);
            wPostman.AddComponent<tk2dSpriteAnimator>().clips = new tk2dSpriteAnimationClip[] { Clip(PostmanAnimations.Run, 0.4f), Clip(PostmanAnimations.Deliver, 0.4f) };
            Postman wPostmanScript = wPostman.AddComponent<Postman>();
            Set(wPostmanScript, "_startingPosition", Child(wLetterAndFrame, "PostmanStart", -0.8f, -0.5f).transform);
            Set(wPostmanScript, "_endingPosition", Child(wLetterAndFrame, "PostmanEnd", 0f, -0.5f).transform);
            GameObject wLetters = Child(wLetterAndFrame, "LetterContainer", 0f, -2f);

            GameObject wClosed = Child(wLetters, "ClosedLetter", 0f, 0f);
            // In real Unity an Animator gets its clips from an Animator Controller; here the clips
            // are set straight on the component.
            wClosed.AddComponent<Animator>().clips = new AnimationClip[] { AnimatorClip(ClosedLetterAnimations.Opening, "OnOpened"), AnimatorClip(ClosedLetterAnimations.Closing, "OnClosed") };
            ClosedLetter wClosedLetter = wClosed.AddComponent<ClosedLetter>();
            Set(wClosedLetter, "_topPartTransform", Child(wClosed, "TopPart", 0f, 0.3f).transform);
            Set(wClosedLetter, "_stamp", Sprite(wClosed, "Seal", 0f, 0f));

            GameObject wOpened = Child(wLetters, "OpenedLetter", 0f, 0f);
            OpenedLetter wOpenedLetter = wOpened.AddComponent<OpenedLetter>();
            GameObject wBackground = Child(wOpened, "Background", 0f, 0.2f);
            Set(wOpenedLetter, "_backgroundTransform", wBackground.transform);
            Set(wOpenedLetter, "_letterBackground", wBackground.AddComponent<tk2dBaseSprite>());
            Set(wOpenedLetter, "_letterText", Text(wBackground, "LetterText", 0f, 0.4f, "0000000000000000000000000000000000000000"));
            Set(wOpenedLetter, "_signature", Text(wBackground, "Signature", 0f, 0f, "0000000000000000000000000"));
            Set(wOpenedLetter, "_stamp", Sprite(wBackground, "Stamp", 0.3f, -0.1f));
            GameObject wChoices = Child(wOpened, "Choices", 0f, -0.5f);
            Set(wOpenedLetter, "_choicesContainer", wChoices);
            GameObject[] wChoiceButtons = new GameObject[3];
            tk2dTextMesh[] wChoiceTexts = new tk2dTextMesh[3];
            for (int i = 0; i < 3; i++)
            {
                wChoiceButtons[i] = Button(wChoices, "Choice" + (i + 1), 0f, 0.2f - 0.2f * i, 1f, 0.15f);
                wChoiceTexts[i] = Text(wChoiceButtons[i], "ChoiceText" + (i + 1), 0f, 0f, "000000000000000000000000000000000000000000\n0");
            }
            Set(wOpenedLetter, "_choiceText", wChoiceTexts);
            GameObject wOkButton = Button(wOpened, "OkButton", 0f, -0.5f, 0.4f, 0.15f);
            Label(wOkButton, "OkLabel", "OK");
            Set(wOpenedLetter, "_okButton", wOkButton);

            Set(wView, "_postman", wPostmanScript);
            Set(wView, "_turnText", wTurnText);
            Set(wView, "_letterAndFrameContainer", wLetterAndFrame.AddComponent<LetterAndFrameContainer>());
            LetterContainer wLetterContainer = wLetters.AddComponent<LetterContainer>();
            Set(wLetterContainer, "_closedLetter", wClosedLetter);
            Set(wLetterContainer, "_openedLetter", wOpenedLetter);
            Set(wView, "_letterContainer", wLetterContainer);
            Set(wView, "_closedLetter", wClosedLetter);
            Set(wView, "_openedLetter", wOpenedLetter);
            Set(wView, "_choicesButtons", wChoiceButtons);
            Set(wView, "_okButton", wOkButton);
            return wRoot;
        }

        private static GameObject BuildHudView()
        {
            GameObject wRoot = Root("HudView");
            HudView wView = wRoot.AddComponent<HudView>();
            GameObject wBar = Child(wRoot, "Bar", 0f, 0f);
            Set(wBar.AddComponent<UnityLayerSliceEffectFade>(), "_time", 0.5f);
            Set(wView, "_popularityQuantityText", Text(wBar, "PopularityText", -0.35f, 0.8f, "100%"));
            Set(wView, "_warpowerQuantityText", Text(wBar, "WarpowerText", 0f, 0.8f, "100%"));
            Set(wView, "_wealthyQuantityText", Text(wBar, "WealthyText", 0.35f, 0.8f, "100%"));
            return wRoot;
        }

        private static GameObject BuildGameOverView()
        {
            GameObject wRoot = Root("GameOverView");
            GameOverView wView = wRoot.AddComponent<GameOverView>();
            GameObject wPanel = Child(wRoot, "Panel", 0f, 0f);
            Set(wPanel.AddComponent<LayerSliceEffectScale>(), "_timeAndScales", new TimeAndScale[] { new TimeAndScale(0f, new Vector3(0.1f, 0.1f, 1f)), new TimeAndScale(0.3f, Vector3.one) });
            string wTemplateLine = "000000000000000000000000000000000000";
            Set(wView, "_gameOverText", Text(wPanel, "GameOverText", 0f, 0.3f, string.Join("\n", wTemplateLine, wTemplateLine, wTemplateLine, wTemplateLine, wTemplateLine, wTemplateLine, wTemplateLine, wTemplateLine)));
            GameObject wRetryButton = Button(wPanel, "RetryButton", 0f, -0.6f, 0.4f, 0.15f);
            Label(wRetryButton, "RetryLabel", "RETRY");
            Set(wView, "_retryButton", wRetryButton);
            return wRoot;
        }

        private static GameObject Root(string name)
        {
            GameObject wRoot = new GameObject(name);
            wRoot.AddComponent<Camera>().orthographicSize = 1f;
            return wRoot;
        }

        private static GameObject Child(GameObject parent, string name, float x, float y)
        {
            GameObject wChild = new GameObject(name);
            wChild.transform.parent = parent.transform;
            wChild.transform.localPosition = new Vector3(x, y, 0f);
            if (parent.GetComponent<Camera>() != null)
            {
                wChild.AddComponent<LayerSlice>();
            }
            return wChild;
        }

        private static tk2dTextMesh Text(GameObject parent, string name, float x, float y, string placeholder)
        {
            GameObject wObject = Child(parent, name, x, y);
            wObject.AddComponent<Renderer>();
            tk2dTextMesh wText = wObject.AddComponent<tk2dTextMesh>();
            wText.text = placeholder;
            wText.scale = new Vector3(TextScale, TextScale, 1f);
            return wText;
        }

        private static tk2dBaseSprite Sprite(GameObject parent, string name, float x, float y)
        {
            GameObject wObject = Child(parent, name, x, y);
            wObject.AddComponent<Renderer>();
            return wObject.AddComponent<tk2dBaseSprite>();
        }

        /// <summary>
        /// A quad the size of the button, which touches hit, and its press sound.
        /// </summary>
        private static GameObject Button(GameObject parent, string name, float x, float y, float width, float height)
        {
            GameObject wButton = Child(parent, name, x, y);
            // Unlike a real Unity quad mesh, which has four vertices and two triangles, this mesh
            // holds only two opposite corners and no triangles.
            Mesh wQuad = new Mesh();
            wQuad.vertices = new Vector3[] { new Vector3(-width / 2f, -height / 2f, 0f), new Vector3(width / 2f, height / 2f, 0f) };
            wButton.AddComponent<MeshFilter>().sharedMesh = wQuad;
            Set(wButton.AddComponent<AudioToolkitButtonEffect>(), "_alias", "sfx-button");
            return wButton;
        }

        /// <summary>
        /// A label showing the localized text of the key, upper-cased and fitted to its placeholder.
        /// </summary>
        private static void Label(GameObject button, string name, string key)
        {
            GameObject wLabel = Child(button, name, 0f, 0f);
            Tk2dLocalizedTextMesh wLocalized = wLabel.AddComponent<Tk2dLocalizedTextMesh>();
            wLabel.GetComponent<tk2dTextMesh>().text = "00000";
            wLabel.GetComponent<tk2dTextMesh>().scale = new Vector3(TextScale, TextScale, 1f);
            Set(wLocalized, "_session", "Game");
            Set(wLocalized, "_keys", new string[] { key });
            Set(wLocalized, "_toUpper", true);
        }

        private static tk2dSpriteAnimationClip Clip(PostmanAnimations animation, float duration)
        {
            return new tk2dSpriteAnimationClip { name = animation.ToString(), duration = duration };
        }

        private static AnimationClip AnimatorClip(ClosedLetterAnimations animation, string endEvent)
        {
            // In real Unity an AnimationClip's length is read-only and comes from its keyframes;
            // here it is set by hand to 0.5 seconds, with the end event at that same time.
            return new AnimationClip { name = animation.ToString(), length = 0.5f, events = new AnimationEvent[] { new AnimationEvent { time = 0.5f, functionName = endEvent } } };
        }

        private static void Set(UnityEngine.Object target, string field, object value)
        {
            EngineHost.SetSerializedField(target, field, value);
        }
    }
}
