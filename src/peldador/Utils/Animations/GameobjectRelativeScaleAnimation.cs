using System;
using UnityEngine;

namespace peldador.Utils.Animations
{
	/// <summary>
	/// Scales each target game object by factors (Vector3 values) that multiply, axis by axis, the
	/// local scale it had when the animation was activated.
	/// </summary>
	public class GameobjectRelativeScaleAnimation : AbstractCodeAnimation
	{
		private Vector3[] mInitialScales;

		/// <summary>
		/// Values and the start value are factors over the targets' local scales at activation.
		/// </summary>
		public GameobjectRelativeScaleAnimation(float[] keyframeTimes, ValueType[] values, ValueType startValue, bool loop = false) : base(keyframeTimes, values, startValue, loop)
		{
		}

		protected override void PrepareTargets(object[] targets)
		{
			mInitialScales = new Vector3[targets.Length];
			for (int i = 0; i < targets.Length; i++)
			{
				mInitialScales[i] = ((GameObject)targets[i]).transform.localScale;
			}
		}

		protected override void ApplyValue(object target, int targetIndex, ValueType value)
		{
			Vector3 factor = (Vector3)value;
			Vector3 initialScale = mInitialScales[targetIndex];
			((GameObject)target).transform.localScale = new Vector3(initialScale.x * factor.x, initialScale.y * factor.y, initialScale.z * factor.z);
		}
	}
}
