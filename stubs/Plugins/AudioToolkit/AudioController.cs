// Stand-in for the Audio Toolkit plug-in's AudioController: written from the game's calls
// (Play, PlayMusic); no audio device is rebuilt, each call writes the alias to the console.
using UnityEngine;

/// <summary>
/// Plays the audio items known by alias.
/// </summary>
public static class AudioController
{
	/// <summary>
	/// Plays the sound of that alias.
	/// </summary>
	public static void Play(string alias)
	{
		Debug.Log("AudioController.Play: " + alias);
	}

	/// <summary>
	/// Plays the music of that alias.
	/// </summary>
	public static void PlayMusic(string alias)
	{
		Debug.Log("AudioController.PlayMusic: " + alias);
	}
}
