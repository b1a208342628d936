/*
 * Sets up screen, random seed and shared services once, keeps itself alive across level loads,
 * then loads the Gameplay level and starts the music.
 */
using peldador.Utils;
using peldador.Utils.LayerSystem;
using peldador.M2HLocalization;
using UnityEngine;
using System;

public class Main : MonoBehaviour
{
    public Main()
    {
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Casting the tick count to int keeps only its low 32 bits, so each launch gets a
        // different seed.
        UnityEngine.Random.seed = (int)DateTime.Now.Ticks;

        LocalizationManager.LoadWithoutFallback<M2HLocalizationParser>();
        LayerManager.Initialize(640, 1136, 1f);
        CodeAnimationManager.Initialize();

        Application.LoadLevel("Gameplay");
    }

    private void Start()
    {
        Sound.PlayMusic();
    }
}
