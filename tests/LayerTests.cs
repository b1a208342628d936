using System;
using System.Collections.Generic;
using peldador.Utils;
using peldador.Utils.LayerSystem;
using UnityEngine;
using Xunit;

/// <summary>
/// A layer's receiver that logs the touches, Escape keys and effect ends it gets.
/// </summary>
public class TestReceiver : IInputReceivable
{
    public List<string> Log;
    public bool Takes;
    public bool Kept;
    public object Pack;

    public override bool ShouldRemoveOnClean
    {
        get
        {
            return !Kept;
        }
    }

    public override void OnDataPackReceived(object dataPack)
    {
        Pack = dataPack;
    }

    public override bool OnTouch(Vector3 screenPosition, InputManager.TouchPhases phase, int fingerId)
    {
        Log.Add(name + " " + phase);
        return base.OnTouch(screenPosition, phase, fingerId) || Takes;
    }

    public override bool OnEscapeKeyDown()
    {
        Log.Add(name + " Escape");
        return Takes;
    }

    public override void OnLayerEffectFinished(bool removing)
    {
        Log.Add(name + (removing ? " removed" : " added"));
    }
}

/// <summary>
/// Base of the layer and input tests: a fresh layer manager and a shared log.
/// </summary>
public abstract class LayerTest : EngineTest
{
    /// <summary>
    /// Seconds a frame lasts here: exact in binary, so effect times end on a frame.
    /// </summary>
    protected const float Frame = 0.25f;

    protected static readonly Vector3 Centre = new Vector3(320f, 568f, 0f);

    protected List<string> Log = new List<string>();

    protected LayerTest()
    {
        LayerManager.Initialize(640, 1136, 1f);
    }

    protected static LayerManager Manager
    {
        get
        {
            return LayerManager.Instance;
        }
    }

    /// <summary>
    /// A layer root (camera and receiver) with one LayerSlice child a builder, woken once
    /// whole, as a prefab is.
    /// </summary>
    protected TestReceiver Layer(string name, params Action<GameObject>[] slices)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        root.AddComponent<Camera>();
        TestReceiver receiver = root.AddComponent<TestReceiver>();
        receiver.Log = Log;
        foreach (Action<GameObject> build in slices)
        {
            GameObject slice = new GameObject(name + " slice");
            slice.transform.parent = root.transform;
            slice.AddComponent<LayerSlice>();
            build(slice);
        }
        root.SetActive(true);
        return receiver;
    }

    protected static void Click(Vector3 at, float deltaTime = Frame)
    {
        EngineHost.SetMouse(at, true);
        Step(1, deltaTime);
        EngineHost.SetMouse(at, false);
        Step(1, deltaTime);
    }

    protected static Mesh Square(float half)
    {
        Mesh mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(-half, -half, 0f), new Vector3(half, half, 0f) };
        return mesh;
    }

    /// <summary>
    /// A fade slice over its own renderer, coloured at alpha 0.8.
    /// </summary>
    protected static void Fade(GameObject slice, float begin, float time, float next)
    {
        slice.AddComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 0.8f);
        Set(Set(Set(slice.AddComponent<UnityLayerSliceEffectFade>(), "_time", time), "_timeToBegin", begin), "_timeToPassToNext", next);
    }
}

/// <summary>
/// Layers: stacking, removal, cleaning, slice effects and anchors.
/// </summary>
public class LayerTests : LayerTest
{
    /// <summary>
    /// Adding on top sets depth, height and size from the stack, hands the data pack over and
    /// commits anchors; a taller screen grows the size.
    /// </summary>
    [Fact]
    public void AddsLayersOnTop()
    {
        EngineHost.SetScreenSize(640, 1278);
        LayerManager.Initialize(640, 1136, 1f);
        GameObject anchored = null;
        TestReceiver a = Layer("A", slice =>
        {
            anchored = slice;
            slice.transform.position = new Vector3(0f, 0f, 3f);
            Set(Set(slice.AddComponent<AnchoredPositioningBehaviour>(), "_anchor", new Vector2(1f, 0f)), "_pixelOffset", new Vector2(-32f, 64f));
        });
        TestReceiver b = Layer("B", slice => { });
        b.camera.rect = new Rect(0f, 0f, 1f, 0.5f);

        Manager.AddLayerOnTop(a.gameObject, false);
        Manager.AddLayerOnTop(b.gameObject, false, "pack");

        Assert.Equal(new[] { 0f, 200f, 1.125f, 1f, 210f, 0.5625f }, new[] { a.camera.depth, a.transform.position.y, a.camera.orthographicSize, b.camera.depth, b.transform.position.y, b.camera.orthographicSize });
        Assert.Equal("pack", b.Pack);
        Assert.Same(b.gameObject, Manager.GetCurrentTopLayer());
        Vector3 screen = a.camera.WorldToScreenPoint(anchored.transform.position);
        Assert.Equal(new[] { 608f, 64f, 3f }, new[] { (float)Math.Round(screen.x, 1), (float)Math.Round(screen.y, 1), anchored.transform.position.z });
    }

    /// <summary>
    /// A hidden layer stays stacked: removing the one above with unstack brings it back, and
    /// RemoveAndDestroy destroys the removed one once its effect ends; A stays stacked once, in its place.
    /// </summary>
    [Fact]
    public void UnstacksAndDestroys()
    {
        TestReceiver a = Layer("A", slice => { });
        TestReceiver b = Layer("B", slice => Fade(slice, 0f, 0.5f, 0f));
        Manager.AddLayerOnTop(a.gameObject, false);
        Step(1, Frame);
        Manager.RemoveLayer(a.gameObject);
        Manager.AddLayerOnTop(b.gameObject, false);
        Step(4, Frame);
        Assert.False(a.camera.enabled);

        Manager.RemoveLayer(b.gameObject, true, true);
        Assert.Same(a.gameObject, Manager.GetCurrentTopLayer());
        Assert.True(a.camera.enabled);
        Step(1, Frame);
        Assert.True(b != null);
        Step(1, Frame);
        Assert.True(b == null);
        Assert.Equal(1, Manager.GetCurrentMaxDepth());
        Assert.Equal(0f, a.camera.depth);
        Assert.Equal(new[] { "A added", "A removed", "B added", "A added", "B removed" }, Log);
    }

    /// <summary>
    /// A layer removed while its adding effect plays goes once that effect ends, destroyed as asked.
    /// </summary>
    [Fact]
    public void QueuesRemovalWhileAdding()
    {
        TestReceiver a = Layer("A", slice => Fade(slice, 0f, 0.5f, 0f));
        Manager.AddLayerOnTop(a.gameObject, false);
        Manager.RemoveLayer(a.gameObject, false, true);
        Step(3, Frame);
        Assert.Same(a.gameObject, Manager.GetCurrentTopLayer());
        Step(3, Frame);
        Assert.Null(Manager.GetCurrentTopLayer());
        Assert.Equal(new[] { "A added", "A removed" }, Log);
        Step(1, Frame);
        Assert.True(a == null);
    }

    /// <summary>
    /// Input is blocked while a slice effect plays and passes again once it ends.
    /// </summary>
    [Fact]
    public void BlocksInputWhileEffectsPlay()
    {
        TestReceiver a = Layer("A", slice => Fade(slice, 0f, 0.5f, 0f));
        Manager.AddLayerOnTop(a.gameObject, false);
        Click(Centre);
        Step(2, Frame);
        Click(Centre);
        Assert.Equal(new[] { "A added", "A Began", "A Ended" }, Log);
    }

    /// <summary>
    /// ClearAllLayers removes the layers whose receiver should go on clean, keeps the others and
    /// leaves them their input; the removed ones, one still fading in too, are destroyed.
    /// </summary>
    [Fact]
    public void ClearsRemovableLayers()
    {
        TestReceiver a = Layer("A", slice => { });
        a.Kept = true;
        TestReceiver b = Layer("B", slice => { });
        TestReceiver c = Layer("C", slice => Fade(slice, 0f, 0.5f, 0f));
        Manager.AddLayerOnTop(a.gameObject, false);
        Manager.AddLayerOnTop(b.gameObject, false);
        Step(1, Frame);
        Manager.AddLayerOnTop(c.gameObject, false);

        Manager.ClearAllLayers();
        Assert.False(b.camera.enabled || c.camera.enabled);
        Click(Centre);
        Assert.True(b == null && c == null);
        Assert.Same(a.gameObject, Manager.GetCurrentTopLayer());
        Assert.Equal(new[] { "A added", "B added", "A Began", "A Ended" }, Log);
    }

    /// <summary>
    /// DestroyHiddenStackedLayers destroys the hidden layers at the bottom of the stack, up to
    /// the first one shown.
    /// </summary>
    [Fact]
    public void DestroysHiddenLayersBelowTheFirstShown()
    {
        TestReceiver a = Layer("A", slice => { });
        TestReceiver b = Layer("B", slice => { });
        TestReceiver c = Layer("C", slice => { });
        Manager.AddLayerOnTop(a.gameObject, false);
        Manager.AddLayerOnTop(b.gameObject, false);
        Manager.AddLayerOnTop(c.gameObject, false);
        Step(1, Frame);
        Manager.RemoveLayer(a.gameObject);
        Manager.RemoveLayer(c.gameObject);
        Step(1, Frame);

        Manager.DestroyHiddenStackedLayers();
        Step(1, Frame);
        Assert.True(a == null);
        Assert.True(b != null && c != null);
    }

    /// <summary>
    /// Fade waits _timeToBegin, brings the colours back to their alpha, then waits
    /// _timeToPassToNext; a slice of its group ending first costs it no frame; removing fades
    /// out at once.
    /// </summary>
    [Fact]
    public void FadesWithItsTiming()
    {
        GameObject faded = null;
        TestReceiver a = Layer("A", slice => { }, slice => Fade(faded = slice, 0.5f, 0.5f, 0.5f));
        Manager.AddLayerOnTop(a.gameObject, false);
        Assert.Equal(new[] { 0f, 0f, 0f, 0.4f, 0.8f, 0.8f }, Alphas(faded, 5));
        Assert.Empty(Log);
        Step(1, Frame);
        Assert.Equal(new[] { "A added" }, Log);

        Manager.RemoveLayer(a.gameObject);
        Assert.Equal(new[] { 0.8f, 0.4f, 0f }, Alphas(faded, 2));
        Assert.Equal(new[] { "A added", "A removed" }, Log);
        Assert.False(a.camera.enabled);
    }

    /// <summary>
    /// Movement comes from one screen away and real movement from one own width away back to
    /// where they were; scale, inserted later, starts once they end and brings the children's
    /// scale back.
    /// </summary>
    [Fact]
    public void MovesThenScalesInInsertionOrder()
    {
        GameObject moved = null, real = null, child = null;
        TestReceiver a = Layer("A",
            slice =>
            {
                moved = slice;
                LayerSliceEffectMovement movement = Set(slice.AddComponent<LayerSliceEffectMovement>(), "_timeToExecute", 0.5f);
                movement.MovementType = LayerSliceEffectMovement.MovementTypes.ToUp;
            },
            slice =>
            {
                real = slice;
                slice.AddComponent<MeshFilter>().sharedMesh = Square(0.25f);
                LayerSliceEffectRealMovement movement = Set(slice.AddComponent<LayerSliceEffectRealMovement>(), "_timeToExecute", 0.5f);
                movement.MovementType = LayerSliceEffectRealMovement.MovementTypes.ToLeft;
            },
            slice =>
            {
                slice.GetComponent<LayerSlice>().InsertionOrder = 2;
                Set(slice.AddComponent<LayerSliceEffectScale>(), "_timeAndScales", new[] { new TimeAndScale(0f, Vector3.one * 0.5f), new TimeAndScale(0.5f, Vector3.one) });
                child = new GameObject("child");
                child.transform.parent = slice.transform;
                child.transform.localScale = Vector3.one * 2f;
            });

        Manager.AddLayerOnTop(a.gameObject, false);
        Assert.Equal(new[] { 198f, 0.5f, 1f }, new[] { moved.transform.position.y, real.transform.position.x, child.transform.localScale.x });
        Step(3, Frame);
        Assert.Equal(new[] { 200f, 0f, 1f }, new[] { moved.transform.position.y, real.transform.position.x, child.transform.localScale.x });
        Step(4, Frame);
        Assert.Equal(Vector3.one * 2f, child.transform.localScale);
        Assert.Empty(Log);
        Step(1, Frame);
        Assert.Equal(new[] { "A added" }, Log);
    }

    /// <summary>
    /// A slice with a movement and a fade slides in and fades out, and the reverse when
    /// unstacking (removing with destroy counts as unstacking).
    /// </summary>
    [Fact]
    public void PairedSliceSwapsEffectsWhenUnstacking()
    {
        GameObject pair = null;
        TestReceiver a = Layer("A", slice =>
        {
            Fade(pair = slice, 0f, 0.5f, 0f);
            Set(slice.AddComponent<LayerSliceEffectMovement>(), "_timeToExecute", 0.5f);
        });
        TestReceiver b = Layer("B", slice => { });
        List<float> xs = new List<float>();
        Manager.AddLayerOnTop(a.gameObject, false);
        xs.Add(pair.transform.position.x);
        Step(4, Frame);
        Manager.RemoveLayer(a.gameObject);
        Step(2, Frame);
        Assert.Equal(0f, pair.renderer.material.color.a);
        xs.Add(pair.transform.position.x);
        Manager.AddLayerOnTop(b.gameObject, false);
        Step(1, Frame);
        Manager.RemoveLayer(b.gameObject, true);
        xs.Add(pair.transform.position.x);
        Step(4, Frame);
        Manager.RemoveLayer(a.gameObject, false, true);
        Step(1, Frame);
        xs.Add(pair.transform.position.x);
        Assert.Equal(new[] { -1.127f, 0f, 0f, -0.563f }, xs.ConvertAll(x => (float)Math.Round(x, 3)));
        Assert.Equal(new[] { "A added", "A removed", "B added", "B removed", "A added" }, Log);
    }

    /// <summary>
    /// A layer hidden, stacked over and unstacked shows as on its first show: the fade comes
    /// back to the slice's own alpha, both movements overshoot again and end where they rested,
    /// and the scale comes back to the child's own.
    /// </summary>
    [Fact]
    public void ShowsAgainAsOnTheFirstShow()
    {
        GameObject pair = null, moved = null, real = null, scaled = null;
        TestReceiver a = Layer("A",
            slice =>
            {
                Fade(pair = slice, 0f, 0.5f, 0f);
                slice.AddComponent<LayerSliceEffectMovement>();
            },
            slice => Set((moved = slice).AddComponent<LayerSliceEffectMovement>(), "_timeToExecute", 0.5f).Firula = true,
            slice =>
            {
                (real = slice).AddComponent<MeshFilter>().sharedMesh = Square(0.25f);
                Set(slice.AddComponent<LayerSliceEffectRealMovement>(), "_timeToExecute", 0.5f).Firula = true;
            },
            slice =>
            {
                Set(slice.AddComponent<LayerSliceEffectScale>(), "_timeAndScales", new[] { new TimeAndScale(0f, Vector3.zero), new TimeAndScale(0.5f, Vector3.one) });
                (scaled = new GameObject("child")).transform.parent = slice.transform;
            });
        TestReceiver b = Layer("B", slice => { });
        List<float> shown = new List<float>();
        // How far each movement got halfway through a show: its travel plus the overshoot.
        void Show(Action show)
        {
            show();
            float[] start = { moved.transform.position.x, real.transform.position.x };
            Step(2, Frame);
            shown.AddRange(new[] { moved.transform.position.x - start[0], real.transform.position.x - start[1] });
            Step(4, Frame);
        }
        Show(() => Manager.AddLayerOnTop(a.gameObject, false));
        Manager.RemoveLayer(a.gameObject);
        Step(4, Frame);
        Manager.AddLayerOnTop(b.gameObject, false);
        Step(1, Frame);
        Show(() => Manager.RemoveLayer(b.gameObject, true));
        shown.AddRange(new[] { pair.renderer.material.color.a, moved.transform.position.x, real.transform.position.x, scaled.transform.localScale.x });
        Assert.Equal(new[] { 0.592f, 0.262f, 0.592f, 0.262f, 0.8f, 0f, 0f, 1f }, shown.ConvertAll(x => (float)Math.Round(x, 3)));
        Assert.Equal(new[] { "A added", "A removed", "B added", "B removed", "A added" }, Log);
    }

    /// <summary>
    /// The renderer's alpha now and after each of the frames.
    /// </summary>
    private static List<float> Alphas(GameObject faded, int frames)
    {
        List<float> alphas = new List<float> { faded.renderer.material.color.a };
        for (int i = 0; i < frames; i++)
        {
            Step(1, Frame);
            alphas.Add(faded.renderer.material.color.a);
        }
        return alphas;
    }
}
