/*
 * Checks pausing on a hierarchy by switching a PausableBehaviourGroup on a root off and on. The
 * test expects rigidbodies, trails, animators, particle systems, PausableBehaviour subclasses and
 * a plug-in registered for TextMesh below the root to change state and then come back. An already
 * kinematic body and a stopped particle system are expected to keep their state. A second test
 * sets PhysicsPauseManager.Instance.IsPaused and expects only the group on an active object to
 * follow. Walker and TextMeshPlugin record the calls they get so the test can count and order
 * them.
 */
using System.Collections.Generic;
using peldador.Utils.Pause;
using UnityEngine;
using Xunit;

/// <summary>
/// PausableBehaviourGroup and PhysicsPauseManager on a hierarchy.
/// </summary>
public class PauseTests : EngineTest
{
    /// <summary>
    /// Counts its pause calls.
    /// </summary>
    private class Walker : PausableBehaviour
    {
        /// <summary>
        /// Goes up once per OnPauseStateChanged call, so one pause plus one resume should leave it
        /// at 2.
        /// </summary>
        public int Calls;

        protected override void OnPauseStateChanged()
        {
            Calls++;
        }
    }

    /// <summary>
    /// Logs the pause states it is given for text meshes.
    /// </summary>
    private class TextMeshPlugin : BasePausableBehaviourGroupPlugin
    {
        /// <summary>
        /// Each entry is the component's object name and the state, e.g. "child:True" when the
        /// child's TextMesh is paused.
        /// </summary>
        public readonly List<string> Log = new List<string>();

        public override void SetPauseState(Component component, bool isPaused)
        {
            Log.Add(component.name + ":" + isPaused);
        }
    }

    /// <summary>
    /// Pausing and resuming a group reaches bodies, trails, animators, particles, pausable behaviours and plug-ins below it; what was still stays still.
    /// </summary>
    [Fact]
    public void GroupPausesAndRestoresItsHierarchy()
    {
        TextMeshPlugin plugin = new TextMeshPlugin();
        // The plug-in is registered for TextMesh, and only "child" has one, so the log should hold
        // exactly one pause and one resume entry.
        PausableBehaviourGroup.AddPlugin<TextMesh>(plugin);
        GameObject root = new GameObject("root");
        PausableBehaviourGroup group = root.AddComponent<PausableBehaviourGroup>();
        GameObject child = new GameObject("child");
        child.transform.parent = root.transform;
        Rigidbody body = child.AddComponent<Rigidbody>();
        body.velocity = new Vector3(1f, 2f, 0f);
        TrailRenderer trail = child.AddComponent<TrailRenderer>();
        trail.time = 3f;
        Animator animator = child.AddComponent<Animator>();
        ParticleSystem particles = child.AddComponent<ParticleSystem>();
        Walker walker = child.AddComponent<Walker>();
        child.AddComponent<TextMesh>();
        GameObject still = new GameObject("still");
        still.transform.parent = root.transform;
        Rigidbody kinematic = still.AddComponent<Rigidbody>();
        kinematic.isKinematic = true;
        ParticleSystem stopped = still.AddComponent<ParticleSystem>();
        // "still" holds a body that is already kinematic and a particle system that is not
        // playing, so resuming must leave both as they were.
        stopped.isPlaying = false;

        group.SetPauseState(true);
        Assert.True(body.isKinematic);
        Assert.Equal(float.PositiveInfinity, trail.time);
        Assert.False(animator.enabled);
        Assert.True(particles.isPaused);
        Assert.True(walker.IsPaused);
        // Zeroing the velocity while paused shows that resuming restores the velocity saved at
        // pause, (1, 2, 0), rather than the current one.
        body.velocity = Vector3.zero;

        group.SetPauseState(false);
        Assert.False(body.isKinematic);
        Assert.Equal(new Vector3(1f, 2f, 0f), body.velocity);
        Assert.Equal(3f, trail.time);
        Assert.True(animator.enabled);
        Assert.True(particles.isPlaying);
        Assert.False(walker.IsPaused);
        Assert.Equal(2, walker.Calls);
        Assert.True(kinematic.isKinematic);
        Assert.False(stopped.isPlaying);
        Assert.Equal(new[] { "child:True", "child:False" }, plugin.Log);
    }

    /// <summary>
    /// PhysicsPauseManager pauses and resumes the groups on active objects only.
    /// </summary>
    [Fact]
    public void PauseManagerReachesActiveGroups()
    {
        PausableBehaviourGroup active = new GameObject("active").AddComponent<PausableBehaviourGroup>();
        GameObject hidden = new GameObject("hidden");
        hidden.SetActive(false);
        PausableBehaviourGroup inactive = hidden.AddComponent<PausableBehaviourGroup>();

        PhysicsPauseManager.Instance.IsPaused = true;
        // Both states are read before resuming, because afterwards the active group is expected to
        // report not paused.
        bool activePaused = active.IsPaused;
        bool inactivePaused = inactive.IsPaused;
        PhysicsPauseManager.Instance.IsPaused = false;

        Assert.True(activePaused);
        Assert.False(inactivePaused);
        Assert.False(active.IsPaused);
    }
}
