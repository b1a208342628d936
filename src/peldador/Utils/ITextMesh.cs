using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// A text mesh of any text plug-in, as the text tools see it.
	/// </summary>
	public interface ITextMesh : IScaleContainer
	{
		/// <summary>
		/// The text shown.
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// The most characters the mesh holds.
		/// </summary>
		int MaxChars { get; set; }

		/// <summary>
		/// The bounds the given string would have with the current scale.
		/// </summary>
		Bounds GetEstimatedMeshBoundsForString(string text);
	}
}
