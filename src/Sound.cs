using System;

/// <summary>
/// Static sound.
/// </summary>
public static class Sound
{
    /// <summary>
    /// Plays the background music.
    /// </summary>
    public static void PlayMusic ()
    {
        // Clip names are keys into the AudioController setup, so a clip renamed there must be
        // renamed here as well.
        AudioController.PlayMusic ("music");
    }

    /// <summary>
    /// Plays the correspondent voice based on the attribute prefix.
    /// </summary>
    /// <param name="attribute">Attribute.</param>
    public static void PlayVoice (Attributes attribute)
    {
        // Each attribute maps to one clip name, and that name must exist in the audio setup.
        String soundName = null;
        switch (attribute)
        {
            case Attributes.Diplomacy:
                soundName = "sfx-diplomacy-voice";
                break;
            case Attributes.Family:
                soundName = "sfx-family-voice";
                break;
            case Attributes.Nobility:
                soundName = "sfx-nobility-voice";
                break;
            case Attributes.People:
                soundName = "sfx-people-voice";
                break;
            case Attributes.Religion:
                soundName = "sfx-religion-voice";
                break;
        }
        AudioController.Play (soundName);
    }

    /// <summary>
    /// Plays the mail arrived voice.
    /// </summary>
    public static void PlayMailArrivedVoice ()
    {
        AudioController.Play ("sfx-mail");
    }

    /// <summary>
    /// Plays the letter opening.
    /// </summary>
    public static void PlayLetterOpening ()
    {
        AudioController.Play ("sfx-carta");
    }

    /// <summary>
    /// Plays the trumpet.
    /// </summary>
    public static void PlayTrumpet ()
    {
        AudioController.Play ("sfx-trumpet");
    }
}
