// Stand-in for the tk2d (2D Toolkit) plug-in's animation clip: written from the game's calls
// (name), plus the length the stand-in animator plays.
using System;

/// <summary>
/// A sprite animation clip, known by name.
/// </summary>
[Serializable]
public class tk2dSpriteAnimationClip
{
	/// <summary>
	/// The name the clip is played by.
	/// </summary>
	public string name;

	/// <summary>
	/// How long the clip plays, in seconds.
	/// </summary>
	public float duration;
}
