/*
 * Singleton pause manager that forwards each pause-state change to every PausableBehaviourGroup
 * found in the loaded scenes.
 */
using UnityEngine;

namespace peldador.Utils.Pause
{
    public class PhysicsPauseManager : BasePauseManager
    {
        public static PhysicsPauseManager Instance { get; private set; }

        static PhysicsPauseManager()
        {
            Instance = new PhysicsPauseManager();
        }

        protected override void HandlePauseStateChanged(bool isPaused)
        {
            // Groups are looked up again on each change; a group created while paused has gathered
            // nothing, so its resume does nothing.
            foreach (PausableBehaviourGroup pausableBehaviour in UnityEngine.Object.FindObjectsOfType<PausableBehaviourGroup>())
            {
                pausableBehaviour.SetPauseState(isPaused);
            }
        }
    }
}
