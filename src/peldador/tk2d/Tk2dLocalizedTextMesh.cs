using peldador.Utils;
using peldador.Utils.Text;
using UnityEngine;

namespace peldador.tk2d
{
	/// <summary>
	/// Shows localized texts on the tk2d text mesh of its object.
	/// </summary>
	[RequireComponent(typeof(tk2dTextMesh))]
	public class Tk2dLocalizedTextMesh : ILocalizedTextMesh
	{
		/// <summary>
		/// The object's tk2d text mesh.
		/// </summary>
		protected override ITextMesh GetTargetTextMesh()
		{
			return new Tk2dTextMeshContainer(GetComponent<tk2dTextMesh>());
		}
	}
}
