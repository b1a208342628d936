using peldador.Utils;
using UnityEngine;

namespace peldador.tk2d
{
	/// <summary>
	/// A tk2d text mesh, as the text tools see it.
	/// </summary>
	public class Tk2dTextMeshContainer : ITextMesh
	{
		private tk2dTextMesh mTextMesh;

		/// <summary>
		/// Wraps the given tk2d text mesh.
		/// </summary>
		public Tk2dTextMeshContainer(tk2dTextMesh textMesh)
		{
			mTextMesh = textMesh;
		}

		#region ITextMesh implementation
		/// <summary>
		/// The text shown.
		/// </summary>
		public string Text
		{
			get
			{
				return mTextMesh.text;
			}
			set
			{
				mTextMesh.text = value;
			}
		}

		/// <summary>
		/// The most characters the mesh holds.
		/// </summary>
		public int MaxChars
		{
			get
			{
				return mTextMesh.maxChars;
			}
			set
			{
				mTextMesh.maxChars = value;
			}
		}

		/// <summary>
		/// The bounds the given string would have with the current scale.
		/// </summary>
		public Bounds GetEstimatedMeshBoundsForString(string text)
		{
			return mTextMesh.GetEstimatedMeshBoundsForString(text);
		}
		#endregion

		#region IScaleContainer implementation
		/// <summary>
		/// The scale of the text mesh.
		/// </summary>
		public Vector3 Scale
		{
			get
			{
				return mTextMesh.scale;
			}
			set
			{
				mTextMesh.scale = value;
			}
		}
		#endregion
	}
}
