using System.Collections.Generic;
using peldador.Utils;
using peldador.Utils.LayerSystem;
using UnityEngine;
using Xunit;

/// <summary>
/// The small helpers of the library and of the game.
/// </summary>
public class HelperTests : EngineTest
{
    private static string[] Names(IEnumerable<System.Type> types)
    {
        List<string> names = new List<string>();
        foreach (System.Type type in types)
        {
            names.Add(type.Name);
        }
        names.Sort();
        return names.ToArray();
    }

    /// <summary>
    /// The handler runs on the first lock and the last unlock only, and extra unlocks do nothing.
    /// </summary>
    [Fact]
    public void SemaphoreSignalsFirstLockAndLastUnlock()
    {
        List<bool> states = new List<bool>();
        Semaphore semaphore = new Semaphore(s => states.Add(s.IsLocked));

        semaphore.AddLock();
        semaphore.AddLock();
        semaphore.RemoveLock();
        Assert.Equal(new[] { true }, states);
        semaphore.RemoveLock();
        semaphore.RemoveLock();
        Assert.Equal(new[] { true, false }, states);
        Assert.Equal(0u, semaphore.NumberOfLocks);
    }

    /// <summary>
    /// Range draws within its bounds, Set2DMode freezes the 3D axes, and the vector helpers measure.
    /// </summary>
    [Fact]
    public void RangeRigidbodyAndVectors()
    {
        peldador.Utils.Range range = new peldador.Utils.Range { Minimum = 2f, Maximum = 3f };
        for (int i = 0; i < 100; i++)
        {
            Assert.InRange(range.RandomInsideInterval(), 2f, 3f);
        }

        Rigidbody body = new GameObject("body").AddComponent<Rigidbody>();
        body.Set2DMode();
        Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, body.constraints);

        Assert.Equal(25f, VectorExtensions.GetDistanceSquared(new Vector2(1f, 1f), new Vector2(4f, 5f)));
        Assert.Equal(4f, VectorExtensions.GetDistanceSquared(new Vector3(1f, 2f, 3f), new Vector3(1f, 2f, 5f)));
        Assert.Equal((float)System.Math.PI / 2f, new Vector2(0f, 2f).GetAngle(), 5);
        Assert.Equal((float)System.Math.PI, new Vector2(-3f, 0f).GetAngle(), 5);
        Assert.Equal(-(float)System.Math.PI / 2f, new Vector2(0f, -2f).GetAngle(), 5);
        Assert.Equal(0f, new Vector2(0f, 0f).GetAngle());
    }

    /// <summary>
    /// The string helpers of the library and the game's XML unescaping.
    /// </summary>
    [Fact]
    public void StringHelpers()
    {
        Assert.Equal("icon.png", "icon".WithExtension("png"));
        Assert.Equal("icon.png", "icon".WithExtension(".png"));
        Assert.Equal("a.b/file.tar", "a.b/file.tar.gz".RemoveExtension());
        Assert.Equal("Hello", "hELLO".FirstLetterCapital());
        Assert.Equal("A", "a".FirstLetterCapital());
        Assert.Equal(2, "one\n\ntwo\n".GetNumberOfLines());
        Assert.Equal("a\nb\nc", peldador.Utils.StringExtensions.ConcatenateWithLineBreaks("a", "b", "c"));
        Assert.Equal("&lt; < \" ' > &", "&amp;lt; &lt; &quot; &apos; &gt; &amp;".UnescapeXML());
    }

    /// <summary>
    /// Children in order, mesh bounds in world space, the root, and a recursive search by name.
    /// </summary>
    [Fact]
    public void TransformHelpers()
    {
        Transform root = new GameObject("root").transform;
        root.position = new Vector3(1f, 0f, 0f);
        Transform meshChild = new GameObject("mesh").transform;
        meshChild.parent = root;
        meshChild.localPosition = new Vector3(2f, 0f, 0f);
        meshChild.localScale = new Vector3(2f, 1f, 1f);
        meshChild.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { new Vector3(-1f, -1f, 0f), new Vector3(1f, 1f, 0f) } };
        Transform plain = new GameObject("plain").transform;
        plain.parent = root;
        Transform target = new GameObject("target").transform;
        target.parent = plain;

        Assert.Equal(new[] { meshChild, plain }, root.GetChildren().ToArray());
        Bounds[] bounds = root.GetChildren().GetBounds().ToArray();
        Assert.Single(bounds);
        Assert.Equal(new Vector3(3f, 0f, 0f), bounds[0].center);
        Assert.Equal(new Vector3(4f, 2f, 0f), bounds[0].size);
        Assert.Same(root, target.GetRoot());
        Assert.Same(target, root.FindChild("target", true));
        Assert.Null(root.FindChild("target", false));
    }

    /// <summary>
    /// Subclasses (all, concrete, direct) and implementors of an interface in the type's assembly.
    /// </summary>
    [Fact]
    public void SubclassGetterFindsTypes()
    {
        Assert.Equal(new[] { "LayerSliceEffectMovement", "LayerSliceEffectRealMovement", "LayerSliceEffectScale", "UnityLayerSliceEffectFade" },
            Names(SubclassGetter.GetSubclasses<LayerSliceEffect>(true)));
        Assert.Equal(new[] { "BaseLayerSliceEffectFade", "LayerSliceEffectMovement", "LayerSliceEffectRealMovement", "LayerSliceEffectScale" },
            Names(SubclassGetter.GetDirectSubclasses<LayerSliceEffect>(false)));
        Assert.Equal(new[] { "ITextMesh", "Tk2dTextMeshContainer", "TransformScaleContainer" }, Names(SubclassGetter.GetImplementing<IScaleContainer>(false)));
        Assert.Equal(new[] { "Tk2dTextMeshContainer", "TransformScaleContainer" }, Names(SubclassGetter.GetImplementing<IScaleContainer>(true)));
    }

    /// <summary>
    /// WP8 char parsing, the keyframe getters, and ResourceLoader paths.
    /// </summary>
    [Fact]
    public void ParsingKeyframesAndResourceLoader()
    {
        Assert.Equal('x', WP8Extensions.Parse("x"));
        Assert.Equal('\0', WP8Extensions.Parse("xy"));

        TimeAndScale[] scales = { new TimeAndScale(0.5f, Vector3.one), new TimeAndScale(1f, Vector3.zero) };
        Assert.Equal(new[] { 0.5f, 1f }, scales.GetTimes());
        Assert.Equal(new System.ValueType[] { Vector3.one, Vector3.zero }, scales.GetScales());
        Assert.Equal(Vector3.one, scales.GetFirstScale());
        TimeAndValue<float>[] values = { new TimeAndValue<float>(0f, 2f), new TimeAndValue<float>(2f, 4f) };
        Assert.Equal(new[] { 0f, 2f }, values.GetTimes());
        Assert.Equal(new System.ValueType[] { 2f, 4f }, values.GetValues());
        Assert.Equal(2f, values.GetFirstValue());

        Mesh mesh = new Mesh();
        EngineHost.RegisterResource("Meshes/Sub/Mesh", mesh);
        EngineHost.RegisterResource("Other", mesh);
        Assert.Same(mesh, ResourceLoader.Load<Mesh>("Meshes\\Sub"));
        Assert.Same(mesh, ResourceLoader.Load<Mesh>(string.Empty, "Other"));
    }
}
