using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// Game object helpers.
	/// </summary>
	public static class GameObjectExtensions
	{
		/// <summary>
		/// The Camera on the game object or, failing that, on its nearest parent that has one; null
		/// when none has.
		/// </summary>
		public static Camera GetParentCamera(this GameObject gameObject)
		{
			Transform current = gameObject.transform;
			while (current != null)
			{
				Camera camera = current.GetComponent<Camera>();
				if (camera != null)
				{
					return camera;
				}
				current = current.parent;
			}
			return null;
		}

		/// <summary>
		/// The world size of the bounds that hold the meshes of the game object and, when
		/// includeChildren is set, of its descendants (inactive ones too when includeInactive is
		/// set). Zero when there is no mesh.
		/// </summary>
		public static Vector3 GetSize(this GameObject gameObject, bool includeChildren, bool includeInactive)
		{
			Transform[] transforms;
			if (includeChildren)
			{
				transforms = gameObject.GetComponentsInChildren<Transform>(includeInactive);
			}
			else
			{
				transforms = new Transform[] { gameObject.transform };
			}

			bool found = false;
			Bounds combined = new Bounds();
			foreach (Bounds bounds in transforms.GetBounds())
			{
				if (found)
				{
					combined.Encapsulate(bounds.min);
					combined.Encapsulate(bounds.max);
				}
				else
				{
					combined = bounds;
					found = true;
				}
			}
			return combined.size;
		}
	}
}
