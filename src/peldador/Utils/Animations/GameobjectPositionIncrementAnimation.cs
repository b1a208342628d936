using System;
using UnityEngine;

namespace peldador.Utils.Animations
{
	/// <summary>
	/// Moves each target game object by increments (Vector3 values) added to the world position it
	/// had when the animation was activated.
	/// </summary>
	public class GameobjectPositionIncrementAnimation : AbstractCodeAnimation
	{
		private Vector3[] mInitialPositions;

		/// <summary>
		/// Values and the start value are increments over the targets' positions at activation.
		/// </summary>
		public GameobjectPositionIncrementAnimation(float[] keyframeTimes, ValueType[] values, ValueType startValue, bool loop = false) : base(keyframeTimes, values, startValue, loop)
		{
		}

		protected override void PrepareTargets(object[] targets)
		{
			mInitialPositions = new Vector3[targets.Length];
			for (int i = 0; i < targets.Length; i++)
			{
				mInitialPositions[i] = ((GameObject)targets[i]).transform.position;
			}
		}

		protected override void ApplyValue(object target, int targetIndex, ValueType value)
		{
			((GameObject)target).transform.position = mInitialPositions[targetIndex] + (Vector3)value;
		}
	}
}
