using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// The colour of a game object's renderer material.
	/// </summary>
	public class GameObjectColorContainer : IColorContainer
	{
		private GameObject mGameObject;

		/// <summary>
		/// The game object must have a renderer with a material.
		/// </summary>
		public GameObjectColorContainer(GameObject gameObject)
		{
			mGameObject = gameObject;
		}

		#region IColorContainer implementation
		/// <summary>
		/// The renderer's material colour.
		/// </summary>
		public Color Color
		{
			get
			{
				return mGameObject.renderer.material.color;
			}
			set
			{
				mGameObject.renderer.material.color = value;
			}
		}
		#endregion
	}
}
