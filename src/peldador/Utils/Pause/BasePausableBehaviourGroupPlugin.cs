using UnityEngine;

namespace peldador.Utils.Pause
{
    /// <summary>
    /// Pauses components of one type for PausableBehaviourGroup.
    /// </summary>
    public abstract class BasePausableBehaviourGroupPlugin
    {
        /// <summary>
        /// Pauses or resumes the component.
        /// </summary>
        public abstract void SetPauseState(Component component, bool isPaused);
    }
}
