using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests that run on the engine stand-in: each starts from an empty engine.
/// </summary>
public abstract class EngineTest
{
    /// <summary>
    /// Seconds a frame lasts.
    /// </summary>
    protected const float FrameTime = 1f / 30f;

    protected EngineTest()
    {
        EngineHost.Reset();
        EngineHost.SetScreenSize(640, 1136);
    }

    /// <summary>
    /// Runs frames.
    /// </summary>
    protected static void Step(int frames, float deltaTime = FrameTime)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Step(deltaTime);
        }
    }

    /// <summary>
    /// Sets a serialized field, private ones included, as the engine's serializer does.
    /// </summary>
    protected static T Set<T>(T target, string field, object value) where T : UnityEngine.Object
    {
        EngineHost.SetSerializedField(target, field, value);
        return target;
    }
}
