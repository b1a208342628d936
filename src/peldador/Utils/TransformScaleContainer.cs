/*
 * Exposes a Transform's local scale, not its world scale, through IScaleContainer.
 */
using UnityEngine;

namespace peldador.Utils
{
	public class TransformScaleContainer : IScaleContainer
	{
		private Transform mTransform;
		
		public TransformScaleContainer(Transform transform)
		{
			mTransform = transform;
		}
		
		#region IScaleContainer implementation
		public Vector3 Scale 
		{
			get 
			{
				return mTransform.localScale;
			}
			set
			{
				mTransform.localScale = value;
			}
		}
		#endregion
	}
}
