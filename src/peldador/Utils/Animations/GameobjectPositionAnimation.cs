using System;
using UnityEngine;

namespace peldador.Utils.Animations
{
	/// <summary>
	/// Moves each target game object through world positions (Vector3 values).
	/// </summary>
	public class GameobjectPositionAnimation : AbstractCodeAnimation
	{
		/// <summary>
		/// Values and the start value are world positions.
		/// </summary>
		public GameobjectPositionAnimation(float[] keyframeTimes, ValueType[] values, ValueType startValue, bool loop = false) : base(keyframeTimes, values, startValue, loop)
		{
		}

		protected override void PrepareTargets(object[] targets)
		{
		}

		protected override void ApplyValue(object target, int targetIndex, ValueType value)
		{
			((GameObject)target).transform.position = (Vector3)value;
		}
	}
}
