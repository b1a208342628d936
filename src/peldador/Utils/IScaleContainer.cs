using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// Something whose scale can be read and changed.
	/// </summary>
	public interface IScaleContainer
	{
		/// <summary>
		/// The scale.
		/// </summary>
		Vector3 Scale { get; set; }
	}
}
