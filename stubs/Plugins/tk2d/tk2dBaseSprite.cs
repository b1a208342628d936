// Stand-in for the tk2d (2D Toolkit) plug-in's sprite: written from the game's calls
// (spriteId); nothing is drawn.
using UnityEngine;

/// <summary>
/// A sprite showing one sprite of its collection, chosen by id.
/// </summary>
public class tk2dBaseSprite : MonoBehaviour
{
	/// <summary>
	/// The id of the sprite shown.
	/// </summary>
	public int spriteId;
}
