using UnityEngine;

namespace peldador.Utils.Pause
{
    /// <summary>
    /// A behaviour that a PausableBehaviourGroup pauses and resumes.
    /// </summary>
    public abstract class PausableBehaviour : MonoBehaviour
    {
        private bool _mIsPaused;

        /// <summary>
        /// Whether the behaviour is paused.
        /// </summary>
        public bool IsPaused
        {
            get { return _mIsPaused; }
        }

        /// <summary>
        /// Sets the pause state and tells the behaviour.
        /// </summary>
        public void Pause(bool isPaused)
        {
            _mIsPaused = isPaused;
            OnPauseStateChanged();
        }

        /// <summary>
        /// Called after each Pause call, with IsPaused already set.
        /// </summary>
        protected abstract void OnPauseStateChanged();
    }
}
