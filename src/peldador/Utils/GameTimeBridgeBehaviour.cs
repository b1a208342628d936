using System;
using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// Hands the engine's update and fixed-update ticks, with their delta times, to static code.
	/// </summary>
	public class GameTimeBridgeBehaviour : MonoBehaviour
	{
		private Action<float> mUpdate;
		private Action<float> mFixedUpdate;

		/// <summary>
		/// Sets the callbacks; it must run before the first tick.
		/// </summary>
		public void Initialize(Action<float> update, Action<float> fixedUpdate)
		{
			mUpdate = update;
			mFixedUpdate = fixedUpdate;
		}

		private void Update()
		{
			mUpdate(Time.deltaTime);
		}

		private void FixedUpdate()
		{
			mFixedUpdate(Time.fixedDeltaTime);
		}
	}
}
