// Stand-in for the tk2d (2D Toolkit) plug-in's sprite animator: written from the game's calls
// (Play(name), AnimationCompleted); a clip only runs for its duration, nothing is drawn.
using System;
using UnityEngine;

/// <summary>
/// Plays the clips of a sprite, one at a time, and tells when one ends.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	/// <summary>
	/// The clips this animator can play.
	/// </summary>
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	/// <summary>
	/// Called when a clip ends, with this animator and the clip.
	/// </summary>
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	private tk2dSpriteAnimationClip mCurrentClip;

	private float mElapsedTime;

	/// <summary>
	/// Plays the clip of that name from its start.
	/// </summary>
	public void Play(string name)
	{
		mCurrentClip = null;
		mElapsedTime = 0f;
		foreach (tk2dSpriteAnimationClip clip in clips)
		{
			if (clip.name == name)
			{
				mCurrentClip = clip;
				return;
			}
		}
		Debug.LogWarning("tk2dSpriteAnimator: no clip named " + name + " on " + base.name);
	}

	private void Update()
	{
		if (mCurrentClip == null)
		{
			return;
		}
		mElapsedTime += Time.deltaTime;
		if (mElapsedTime >= mCurrentClip.duration)
		{
			// Cleared first, so the handler can play the next clip.
			tk2dSpriteAnimationClip endedClip = mCurrentClip;
			mCurrentClip = null;
			if (AnimationCompleted != null)
			{
				AnimationCompleted(this, endedClip);
			}
		}
	}
}
