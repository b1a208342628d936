using System;
using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// An animation run from code over keyframes: each keyframe time is how long the step from the
	/// previous value (the start value for the first step) to the keyframe's value lasts. Values
	/// are applied to every target on each update.
	/// </summary>
	public abstract class AbstractCodeAnimation
	{
		/// <summary>
		/// Data of the AnimationEnded event.
		/// </summary>
		public class AnimationEndedEventArgs : EventArgs
		{
		}

		/// <summary>
		/// Raised once the last step ends, after its exact value has been applied. A looping
		/// animation never raises it.
		/// </summary>
		public event EventHandler<AnimationEndedEventArgs> AnimationEnded;

		private float[] mKeyframeTimes;
		private ValueType[] mValues;
		private ValueType mStartValue;
		private bool mLoop;

		private object[] mTargets;
		private int mCurrentStep;
		private float mStepElapsedTime;

		/// <summary>
		/// keyframeTimes and values go in pairs; loop starts over after the last step instead of
		/// ending.
		/// </summary>
		protected AbstractCodeAnimation(float[] keyframeTimes, ValueType[] values, ValueType startValue, bool loop)
		{
			mKeyframeTimes = keyframeTimes;
			mValues = values;
			mStartValue = startValue;
			mLoop = loop;
		}

		/// <summary>
		/// The value between two keyframe values at the given progress, from 0 to 1; the values are
		/// Vector3s.
		/// </summary>
		protected virtual ValueType Interpolate(ValueType from, ValueType to, float progress)
		{
			return Vector3.Lerp((Vector3)from, (Vector3)to, progress);
		}

		/// <summary>
		/// Reads what the targets need before the animation runs on them.
		/// </summary>
		protected abstract void PrepareTargets(object[] targets);

		/// <summary>
		/// Applies a value to the target.
		/// </summary>
		protected abstract void ApplyValue(object target, int targetIndex, ValueType value);

		/// <summary>
		/// Starts the animation from its start value on the given targets, which replace any
		/// earlier ones, and applies the start value to them.
		/// </summary>
		public void ActivateAnimation(object[] targets)
		{
			mTargets = targets;
			mCurrentStep = 0;
			mStepElapsedTime = 0f;
			PrepareTargets(mTargets);
			ApplyToTargets(mStartValue);
		}

		/// <summary>
		/// Advances the animation by delta seconds and applies the reached value to every target.
		/// Returns true when the animation has ended.
		/// </summary>
		public bool Update(float delta)
		{
			mStepElapsedTime += delta;
			while (mCurrentStep < mKeyframeTimes.Length && mStepElapsedTime >= mKeyframeTimes[mCurrentStep])
			{
				mStepElapsedTime -= mKeyframeTimes[mCurrentStep];
				mCurrentStep++;
			}

			if (mCurrentStep >= mKeyframeTimes.Length)
			{
				if (mLoop)
				{
					mCurrentStep = 0;
					mStepElapsedTime = 0f;
					ApplyToTargets(mStartValue);
					return false;
				}

				ApplyToTargets(mValues[mValues.Length - 1]);
				if (AnimationEnded != null)
				{
					AnimationEnded(this, new AnimationEndedEventArgs());
				}
				return true;
			}

			ValueType from = mCurrentStep == 0 ? mStartValue : mValues[mCurrentStep - 1];
			ApplyToTargets(Interpolate(from, mValues[mCurrentStep], mStepElapsedTime / mKeyframeTimes[mCurrentStep]));
			return false;
		}

		private void ApplyToTargets(ValueType value)
		{
			for (int i = 0; i < mTargets.Length; i++)
			{
				ApplyValue(mTargets[i], i, value);
			}
		}
	}
}
