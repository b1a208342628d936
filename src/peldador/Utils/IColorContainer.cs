using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// Something whose colour can be read and changed.
	/// </summary>
	public interface IColorContainer
	{
		/// <summary>
		/// The colour.
		/// </summary>
		Color Color { get; set; }
	}
}
