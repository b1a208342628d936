using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// Camera helpers.
	/// </summary>
	public static class CameraExtensions
	{
		/// <summary>
		/// The world size an orthographic camera draws: x is the width, y the height and z is 0.
		/// The height is twice the orthographic size and the width follows the aspect of the
		/// camera's pixel rect.
		/// </summary>
		public static Vector3 GetOrtographicDrawingSize(this Camera camera)
		{
			float height = 2f * camera.orthographicSize;
			float aspect = (float)camera.pixelWidth / (float)camera.pixelHeight;
			return new Vector3(height * aspect, height, 0f);
		}
	}
}
