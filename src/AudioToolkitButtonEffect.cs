/*
 * Plays a button's sound effect by passing its alias to AudioController.
 */
using UnityEngine;

public class AudioToolkitButtonEffect : peldador.Utils.LayerSystem.AbstractSoundEffect
{
	protected override void PlayEffect(string alias)
	{
		AudioController.Play(alias);
	}
}
