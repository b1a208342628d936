// Stand-in for the tk2d (2D Toolkit) plug-in's text mesh: written from the game's calls
// (text, scale, maxChars, GetEstimatedMeshBoundsForString); nothing is drawn.
using UnityEngine;

/// <summary>
/// A text mesh whose size is estimated from its characters, its lines and its scale.
/// </summary>
public class tk2dTextMesh : MonoBehaviour
{
	/// <summary>
	/// The width of one character at scale one.
	/// </summary>
	public const float CharWidth = 0.5f;

	/// <summary>
	/// The height of one line at scale one.
	/// </summary>
	public const float LineHeight = 1f;

	/// <summary>
	/// The text shown.
	/// </summary>
	public string text = string.Empty;

	/// <summary>
	/// The scale of the mesh (not of its transform).
	/// </summary>
	public Vector3 scale = Vector3.one;

	/// <summary>
	/// The most characters the mesh holds.
	/// </summary>
	public int maxChars;

	/// <summary>
	/// The bounds the given string would have with the current scale: the longest line's
	/// characters make the width and the lines make the height, centred on the mesh's origin.
	/// </summary>
	public Bounds GetEstimatedMeshBoundsForString(string str)
	{
		string[] lines = str.Split('\n');
		int longestLineChars = 0;
		foreach (string line in lines)
		{
			if (line.Length > longestLineChars)
			{
				longestLineChars = line.Length;
			}
		}
		Vector3 size = new Vector3(longestLineChars * CharWidth * scale.x, lines.Length * LineHeight * scale.y, 0f);
		return new Bounds(Vector3.zero, size);
	}
}
