/*
 * Freezes and restores a hierarchy of Unity components so it can be paused. On pause,
 * SetPauseState collects what it will touch into per-kind lists: non-kinematic rigidbodies, trail
 * renderers, enabled animators, PausableBehaviour scripts, playing particle systems, and
 * components of each type registered through AddPlugin. It then freezes each kind, caching
 * velocities and trail times. On resume the same per-kind methods run against the lists stored at
 * pause and restore the cached values, and only after that are the lists and caches cleared. A
 * resume therefore acts only on what the preceding pause gathered, and the plugin table is static,
 * so every group shares it.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

namespace peldador.Utils.Pause
{
    public class PausableBehaviourGroup : MonoBehaviour
    {
        /// <summary>
        /// Static plugin table shared by every group, keyed by component type; each type's plugin
        /// pauses and resumes the components of that type.
        /// </summary>
        private static Dictionary<System.Type, BasePausableBehaviourGroupPlugin> sPlugins =
            new Dictionary<System.Type, BasePausableBehaviourGroupPlugin>();

        private bool _mIsPaused;

        private Dictionary<Rigidbody, Vector3> mRigidBodyVelocityCache = new Dictionary<Rigidbody, Vector3>();
        private Dictionary<TrailRenderer, float> mTrailRendererTimeCache = new Dictionary<TrailRenderer, float>();
        private Dictionary<System.Type, Component[]> mPausedGenericComponents = new Dictionary<System.Type, Component[]>();

        private List<Rigidbody> mPausedRigidBodies = new List<Rigidbody>();
        private List<TrailRenderer> mTrailRenderers = new List<TrailRenderer>();
        private List<Animator> mPausedAnimators = new List<Animator>();
        private List<PausableBehaviour> mPausableBehaviours = new List<PausableBehaviour>();
        private List<ParticleSystem> mPausedParticleSystems = new List<ParticleSystem>();

        /// <summary>
        /// Registers a plugin for components of type T. Dictionary.Add throws if T already has one,
        /// so each type can be registered only once.
        /// </summary>
        public static void AddPlugin<T>(BasePausableBehaviourGroupPlugin plugin)
        {
            System.Type behaviourType = typeof(T);

            sPlugins.Add(behaviourType, plugin);
        }

        public bool IsPaused
        {
            get { return _mIsPaused; }
        }

        /// <summary>
        /// Pause and resume must alternate: a second pause in a row gathers the same components
        /// again, and the caches and the generic-component table, filled with Add, would meet keys
        /// already present. A resume with nothing gathered does nothing.
        /// </summary>
        public void SetPauseState(bool isPaused)
        {
            _mIsPaused = isPaused;

            if (isPaused)
            {
                // Kinematic bodies, disabled animators and stopped particle systems are left out,
                // so resume does not set them moving.
                mPausedRigidBodies.AddRange(GetComponentsInChildren<Rigidbody>().Where((rigidBody) => !rigidBody.isKinematic));
                mTrailRenderers.AddRange(GetComponentsInChildren<TrailRenderer>());
                mPausedAnimators.AddRange(GetComponentsInChildren<Animator>().Where((animator) => animator.enabled));
                mPausableBehaviours.AddRange(GetComponentsInChildren<PausableBehaviour>());
                mPausedParticleSystems.AddRange(GetComponentsInChildren<ParticleSystem>().Where((particleSystem) => particleSystem.isPlaying));

                // Only plugin types registered at pause time are gathered, so a plugin added while
                // paused is not applied on resume.
                foreach (System.Type behaviourType in sPlugins.Keys)
                {
                    mPausedGenericComponents.Add(behaviourType, GetComponentsInChildren(behaviourType));
                }
            }

            // Each per-kind call reads the lists filled above; on resume those lists still hold
            // what was gathered at pause.
            SetPauseStateOnRigidbodies(isPaused);
            SetPauseStateOnTrailRenderers(isPaused);
            SetPauseStateOnAnimators(isPaused);
            SetPauseStateOnPausableBehaviours(isPaused);
            SetPauseStateOnParticleSystems(isPaused);
            SetPauseStateOnGenericComponents(isPaused);

            // Clearing has to come after restoration, because the restore steps read these lists
            // and caches.
            if (!isPaused)
            {
                mPausedRigidBodies.Clear();
                mRigidBodyVelocityCache.Clear();
                mTrailRenderers.Clear();
                mTrailRendererTimeCache.Clear();
                mPausedAnimators.Clear();
                mPausableBehaviours.Clear();
                mPausedParticleSystems.Clear();
                mPausedGenericComponents.Clear();
            }
        }

        private void SetPauseStateOnRigidbodies(bool isPaused)
        {
            foreach (Rigidbody rigidBody in mPausedRigidBodies)
            {
                if (isPaused)
                {
                    // Velocity is cached before the body becomes kinematic, and on resume it is
                    // written back after the body is made non-kinematic again.
                    mRigidBodyVelocityCache.Add(rigidBody, rigidBody.velocity);
                }
                rigidBody.isKinematic = isPaused;
                if (!isPaused)
                {
                    rigidBody.velocity = mRigidBodyVelocityCache[rigidBody];
                }
            }
        }

        private void SetPauseStateOnTrailRenderers(bool isPaused)
        {
            foreach (TrailRenderer trailRenderer in mTrailRenderers)
            {
                if (isPaused)
                {
                    mTrailRendererTimeCache.Add(trailRenderer, trailRenderer.time);
                }
                // An infinite time keeps trail points from expiring while paused. On resume this
                // line still runs, and the cached time then overwrites it.
                trailRenderer.time = float.PositiveInfinity;
                if (!isPaused)
                {
                    trailRenderer.time = mTrailRendererTimeCache[trailRenderer];
                }
            }
        }

        private void SetPauseStateOnAnimators(bool isPaused)
        {
            foreach (Animator animator in mPausedAnimators)
            {
                // Pausing disables the component and resuming enables it again.
                animator.enabled = !isPaused;
            }
        }

        private void SetPauseStateOnPausableBehaviours(bool isPaused)
        {
            foreach (PausableBehaviour pausableBehaviour in mPausableBehaviours)
            {
                pausableBehaviour.Pause(isPaused);
            }
        }

        private void SetPauseStateOnParticleSystems(bool isPaused)
        {
            foreach (ParticleSystem particleSystem in mPausedParticleSystems)
            {
                if (isPaused)
                {
                    // Pause keeps the existing particles in place, and Play continues from that
                    // state.
                    particleSystem.Pause();
                }
                else
                {
                    particleSystem.Play();
                }
            }
        }

        private void SetPauseStateOnGenericComponents(bool isPaused)
        {
            foreach (System.Type behaviourType in mPausedGenericComponents.Keys)
            {
                // Every key here was taken from sPlugins at pause, and plugins are never removed,
                // so this lookup finds its plugin.
                BasePausableBehaviourGroupPlugin plugin = sPlugins[behaviourType];

                foreach (Component component in mPausedGenericComponents[behaviourType])
                {
                    plugin.SetPauseState(component, isPaused);
                }
            }
        }
    }
}
