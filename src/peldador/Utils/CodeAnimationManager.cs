using System.Collections.Generic;
using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// Runs code animations every frame on one persistent object, dropping each one once it ends.
	/// Initialize must run before Instance is used.
	/// </summary>
	public class CodeAnimationManager : MonoBehaviour
	{
		private class RunningAnimation
		{
			public AbstractCodeAnimation Animation;
			public GameObject[] Targets;

			public RunningAnimation(AbstractCodeAnimation animation, GameObject[] targets)
			{
				Animation = animation;
				Targets = targets;
			}
		}

		private List<RunningAnimation> mRunningAnimations = new List<RunningAnimation>();

		/// <summary>
		/// The manager made by Initialize.
		/// </summary>
		public static CodeAnimationManager Instance { get; private set; }

		/// <summary>
		/// Makes the manager's object, kept across scene loads.
		/// </summary>
		public static void Initialize()
		{
			GameObject managerObject = new GameObject("CodeAnimationManager");
			DontDestroyOnLoad(managerObject);
			Instance = managerObject.AddComponent<CodeAnimationManager>();
		}

		/// <summary>
		/// Activates the animation on the targets and updates it every frame until it ends. With
		/// replaceRunningAnimations, the animations already running on any of these targets are
		/// dropped without ending.
		/// </summary>
		public void ActivateAnimation(AbstractCodeAnimation animation, GameObject[] targets, bool replaceRunningAnimations)
		{
			if (replaceRunningAnimations)
			{
				mRunningAnimations.RemoveAll(running => SharesTarget(running.Targets, targets));
			}

			animation.ActivateAnimation(targets);
			mRunningAnimations.Add(new RunningAnimation(animation, targets));
		}

		private static bool SharesTarget(GameObject[] targets, GameObject[] otherTargets)
		{
			foreach (GameObject target in targets)
			{
				if (otherTargets.IndexOf(target) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		private void Update()
		{
			// Runs over a copy: an animation ending here may activate another, which starts on the
			// next update, or replace one, which is skipped.
			foreach (RunningAnimation running in mRunningAnimations.ToArray())
			{
				if (mRunningAnimations.Contains(running) && running.Animation.Update(Time.deltaTime))
				{
					mRunningAnimations.Remove(running);
				}
			}
		}
	}
}
