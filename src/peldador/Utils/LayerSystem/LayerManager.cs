/*
 * Runs a stack of UI layers on one persistent instance made by Initialize. Each layer is a
 * GameObject with a Camera, an IInputReceivable and child LayerSlices. AddLayerOnTop sets the
 * layer's camera depth and height from its place in mLayerStack, registers its receiver above all
 * others and starts its add transition. RemoveLayer unregisters the receiver and starts the remove
 * transition, or queues the removal if the layer is still being added. Update advances every
 * running transition group by group, finishes removals by turning the camera off (destroying the
 * layer if asked), runs one queued removal per finished transition, and keeps InputManager blocked
 * while any transition runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace peldador.Utils.LayerSystem
{
    public class LayerManager : MonoBehaviour
    {
        // Types 

        // ------------------------------
        
        // Constants --------------------
        const float BASE_HEIGHT = 200f;
        const float HEIGHT_INC = 10f;

        // -------------------

        InputManager mInputManager = new InputManager();
        /// <summary>
        /// Layers now shown, in the order they were added; the last one is treated as the top.
        /// </summary>
        private List<GameObject> mLayersList = new List<GameObject>();
        private int mCurrentDepth;
        private float mCurrentHeight = BASE_HEIGHT;


        /// <summary>
        /// Keyed by layer and direction, with true meaning removing. The value holds the slices
        /// still playing, sorted so that the group to advance is at the front.
        /// </summary>
        private Dictionary<KeyValuePair<GameObject, bool>, List<LayerSlice>> mTransitioningLayers = new Dictionary<KeyValuePair<GameObject, bool>, List<LayerSlice>>();
        // Just to take removal calls on mid-effect from main thread, each with its unstackPrevious
        // flag
        List<KeyValuePair<GameObject, bool>> mRemovalQueue = new List<KeyValuePair<GameObject, bool>>();


        /// <summary>
        /// Every layer added and not yet dropped, in stack order. A layer's index here is its
        /// camera depth and sets its height, and hidden layers stay in this list so they can be
        /// shown again at the same place.
        /// </summary>
        List<GameObject> mLayerStack = new List<GameObject>();


        private static int _sEditorWidth;
        private bool _mListenInputs = true;

        // PROPERTIES

        public static LayerManager Instance { get; private set; }

        /// <summary>
        /// Camera size that keeps the whole target resolution visible; set by Initialize.
        /// </summary>
        public static float RequiredOrtographicSize { get; private set; }

        public static int ScreenWidth
        {
            get
            {
                // Outside play mode the stored editor width is returned instead of the Screen
                // value.
                if (UnityEngine.Application.isPlaying)
                    return UnityEngine.Screen.width;
                else
                    return _sEditorWidth; 
            }
        }


        private static int _sEditorHeight;
        public static int ScreenHeight
        {
            get
            {
                if (UnityEngine.Application.isPlaying)
                    return UnityEngine.Screen.height;
                else
                    return _sEditorHeight;
            }
        }


        public static float NormalizedScreenHeight { get; private set; }
        public static float NormalizedScreenWidth { get; private set; }
        /// <summary>
        /// World units per screen pixel, vertically and horizontally.
        /// </summary>
        public static float ScreenHeightNormalizer { get; private set; }
        public static float ScreenWidthNormalizer { get; private set; }

        public delegate void LayerHandler(GameObject layer);
        public event LayerHandler OnLayerAdd;
        public bool ListenInputs
        {
            get
            {
                return _mListenInputs;
            }
            set
            {
                _mListenInputs = value;
            }
			
        }

        // METHODS


        public static void Initialize(int targetWidth, int targetHeight, float targetOrtographicSize)
        {
            // Must run before any other use. It creates the one instance, kept across scene loads,
            // and computes the size values once from the current screen size. The two calculations
            // must run in this order, because the second reads RequiredOrtographicSize.
            GameObject layerManagerObj = new GameObject("LayerManager");
            DontDestroyOnLoad(layerManagerObj);
            Instance = layerManagerObj.AddComponent<LayerManager>();

            CalculateRequiredOrtographicSize(targetWidth, targetHeight, targetOrtographicSize);
            CalculateNormalizedValues();
        }


        private static void CalculateRequiredOrtographicSize(int targetWidth, int targetHeight, float ortographicSize)
        {
            // These are ratios of screen size to target size for each axis: W holds the height
            // ratio and H holds the width ratio.
            float wantedAspectRatioW = (float)ScreenHeight / (float)targetHeight;
            float wantedAspectRatioH = (float)ScreenWidth / (float)targetWidth;

            RequiredOrtographicSize = ortographicSize;
            // A screen that is relatively taller than the target gets a larger size, so the full
            // target width still fits. Example: a 1920x1080 target at size 5 on a 1080x1080 screen
            // gives ratios 1 and 0.5625, so the size becomes 5 / 0.5625 ≈ 8.89, showing about 17.8
            // units across, the same as the target. A relatively wider screen keeps size 5.
            if (wantedAspectRatioW > wantedAspectRatioH)
            {
                RequiredOrtographicSize *= wantedAspectRatioW / wantedAspectRatioH;
            }
        }

        
        /// <summary>
        /// Based on initial size and aspect ratio, starting at 0,0
        /// This will give you the equivalent of plane size in pixels
        /// </summary>
        private static void CalculateNormalizedValues()
        {
            float currentAspectRatio = (float)ScreenWidth / (float)ScreenHeight;

            // Continuing the example: the height is 2 x 8.89 ≈ 17.8 units and the width is 17.8 x
            // 1 ≈ 17.8, so one pixel is about 0.0165 units on each axis.
            NormalizedScreenHeight = 2f * RequiredOrtographicSize;
            NormalizedScreenWidth = NormalizedScreenHeight * currentAspectRatio;

            ScreenWidthNormalizer = NormalizedScreenWidth / ScreenWidth;
            ScreenHeightNormalizer = NormalizedScreenHeight / ScreenHeight;
        }




        public void RegisterInputReceivableOnTop(IInputReceivable receivable, bool inputShallNotPass, bool listenOnEffects = false)
        {
            mInputManager.RegisterInputReceivableOnTop(receivable, inputShallNotPass, listenOnEffects);
        }


        public void UnregisterInputReceivable(IInputReceivable receivable)
        {
            mInputManager.UnregisterInputReceivable(receivable);
        }


        public GameObject GetCurrentTopLayer()
        {
            // This is the last layer added that is still shown, even if it is still transitioning;
            // null when no layer is shown.
            int currentTopIndex = mLayersList.Count - 1;
            if (currentTopIndex >= 0)
                return mLayersList[currentTopIndex];

            return null;
        }


        public int GetCurrentMaxDepth()
        {
            // Counts stacked layers, hidden ones included, which is also the depth the next new
            // layer gets.
            return mLayerStack.Count;
        }


        public GameObject AddLayerOnTop(GameObject newLayerObj, bool inputShallNotPass, object dataPack = null, bool unstacking = false, bool listenOnEffects = false)
        {
            // The layer needs a Camera and an IInputReceivable. The camera is turned back on
            // because finishing a removal turns it off.
            Camera newLayerCamera = newLayerObj.GetComponent<Camera>();
            newLayerCamera.enabled = true;

            IInputReceivable inputReceivable = newLayerObj.GetComponent<IInputReceivable>();

            // Scaling by the viewport height keeps world units per pixel the same for a camera
            // that covers part of the screen; a rect half the screen high gets half the size.
            newLayerCamera.orthographicSize = LayerManager.RequiredOrtographicSize * newLayerCamera.rect.height;

            // Only depth is cleared, so the layers below stay visible under this one.
            newLayerCamera.clearFlags = CameraClearFlags.Depth;
            // Depth and height come from the layer's place in the stack, so later layers draw over
            // earlier ones and sit 10 units higher in the world.
            int stackPlace = mLayerStack.Contains(newLayerObj) ? mLayerStack.IndexOf(newLayerObj) : mLayerStack.Count;
            newLayerCamera.depth = stackPlace;
            newLayerObj.transform.position = new Vector3(0, BASE_HEIGHT + HEIGHT_INC * stackPlace, 0);

            // A layer unstacked or shown again is already stacked, and keeps its place.
            if (stackPlace == mLayerStack.Count)
                mLayerStack.Add(newLayerObj);

            // The data reaches the receiver before the anchors commit and before the OnLayerAdd
            // message, so both can use it.
            if (dataPack != null)
                inputReceivable.OnDataPackReceived(dataPack);

            newLayerObj.GetComponentsInChildren<AnchoredPositioningBehaviour>(true).ForEach(
                (anchor) =>
                {
                    anchor.Commit();
                }
            );

            newLayerObj.BroadcastMessage("OnLayerAdd", SendMessageOptions.DontRequireReceiver);

            // Each direct child is taken as a slice, and its LayerSlice is called without a null
            // check.
            GameObject[] slices = newLayerObj.transform.GetChildren().Select((transf) => transf.gameObject).ToArray();

            List<LayerSlice> sliceScripts = new List<LayerSlice>();
            sliceScripts.AddRange(slices.Select((sliceObj) => sliceObj.GetComponent<LayerSlice>()));
            // -------------

            sliceScripts.ForEach(
                (sliceScript) =>
                {
                    sliceScript.OnLayerPositionSet();
                }
            );

            mLayersList.Add(newLayerObj);

            // Registered above every current receiver, so the newest layer gets input first.
            mInputManager.RegisterInputReceivableOnTop(inputReceivable, inputShallNotPass, listenOnEffects);

            // For two-effect slices, the unstacking flag makes LayerSlice pick the fade instead of
            // the movement.
            OrganizeEffects(newLayerObj, false, unstacking);

            // The event fires as the transition starts, not when it ends.
            if (OnLayerAdd != null)
                OnLayerAdd(newLayerObj);

            return newLayerObj;
        }


        private bool IsLayerUnderAdding(GameObject layer)
        {
            // True from AddLayerOnTop until Update finishes the layer's add transition.
            return mTransitioningLayers.Keys.Any((key) => key.Key == layer && key.Value == false);
        }


        public void ClearAllLayers()
        {
            // The layers are gathered first because RemoveLayer changes mLayersList, which must
            // not change during the foreach.
            List<GameObject> itemsToRemove = new List<GameObject>();
            foreach (GameObject itemToRemove in mLayersList)
            {
                IInputReceivable receivable = itemToRemove.GetComponent<IInputReceivable>();
                if (receivable.ShouldRemoveOnClean)
                {
                    itemsToRemove.Add(itemToRemove);
                }
            }

            foreach (GameObject itemToRemove in itemsToRemove)
            {
                // Each removal plays a transition and adds a transitioning entry; those entries
                // for clean-removable layers are dropped below, so their effects stop where they
                // are and the removals end at once. A layer still fading in is removed now too, not
                // queued, and a removal queued before goes.
                mTransitioningLayers.Remove(new KeyValuePair<GameObject, bool>(itemToRemove, false));
                mRemovalQueue.RemoveAll((queued) => queued.Key == itemToRemove);
                // Passing true as removeAndDestroy marks the layer for destruction and takes it
                // off mLayerStack.
                RemoveLayer(itemToRemove, false, true);
            }


            List<KeyValuePair<GameObject, bool>> animingItemsToRemove = new List<KeyValuePair<GameObject, bool>>();
            // This also finds the removal entries just started above, plus transitions of
            // clean-removable layers that are no longer shown.
            foreach (KeyValuePair<GameObject, bool> entry in mTransitioningLayers.Keys)
            {
                IInputReceivable receivable = entry.Key.GetComponent<IInputReceivable>();
                if (receivable.ShouldRemoveOnClean)
                {
                    animingItemsToRemove.Add(entry);
                }
            }

            foreach (KeyValuePair<GameObject, bool> itemToRemove in animingItemsToRemove)
            {
                // An add transition cut off here leaves its slices wherever their effects had
                // reached.
                mTransitioningLayers.Remove(itemToRemove);
                // A cut-off removal ends as a finished one does: destroyed if asked, camera off.
                if (itemToRemove.Value)
                {
                    if (itemToRemove.Key.GetComponent<IInputReceivable>().RemoveAndDestroy)
                        GameObject.Destroy(itemToRemove.Key);
                    itemToRemove.Key.GetComponent<Camera>().enabled = false;
                }
            }
            // Entries were dropped outside Update, so the block flag is worked out again here.
            mInputManager.IsInputBlocked = !(mTransitioningLayers.Count == 0);
        }


        public void RemoveLayer(GameObject layer, bool unstackPrevious = false, bool removeAndDestroy = false)
        {
            // A layer that is not shown gives index -1, and the list indexer then throws.
            int index = mLayersList.IndexOf(layer);
            RemoveLayer(index, unstackPrevious, removeAndDestroy);
        }


        public void RemoveTopLayer(bool unstackPrevious = false, bool destroy = false)
        {
            // NOTE: this is a dangerous method to be used, currentTop might not be who you think it is.
            int currentTopIndex = mLayersList.Count - 1;
            RemoveLayer(currentTopIndex, unstackPrevious, destroy);
        }


        public void RemoveLayer(int index, bool unstackPrevious = false, bool removeAndDestroy = false)
        {
            // The index must be inside mLayersList; RemoveTopLayer on an empty list passes -1 and
            // throws here.
            GameObject removedLayerObj = mLayersList[index];
            IInputReceivable removedInputLayer = removedLayerObj.GetComponent<IInputReceivable>();
            // Stored on the receiver so that a queued removal and the end of the transition in
            // Update use the same choice.
            removedInputLayer.RemoveAndDestroy = removeAndDestroy;

            // A layer still fading in is not removed now. It is queued and removed when some
            // transition finishes; the unstacking and the leaving of the stack wait with it.
            if (IsLayerUnderAdding(removedLayerObj))
            {
                mRemovalQueue.Add(new KeyValuePair<GameObject, bool>(removedLayerObj, unstackPrevious));
            }
            else
            {
                // Input stops going to the layer at once, even though its remove transition still
                // plays.
                mLayersList.RemoveAt(index);
                mInputManager.UnregisterInputReceivable(removedInputLayer);

                if (removeAndDestroy)
                {
                    mCurrentDepth--;
                    mCurrentHeight -= HEIGHT_INC;
                }

                // removeAndDestroy is passed as the unstacking flag. For two-effect slices, a
                // destroying removal therefore plays the movement and a plain removal plays the
                // fade.
                OrganizeEffects(removedLayerObj, true, removeAndDestroy);
            }

            // The layer below in mLayerStack is shown again, as InputShallNotPass and as
            // unstacking. If the removed layer is first in the stack, the index is -1 and the call
            // throws.
            if (unstackPrevious && !mLayersList.Contains(removedLayerObj))
                AddLayerOnTop(mLayerStack[mLayerStack.IndexOf(removedLayerObj) - 1], true, null, true);

            // A layer removed without destroying stays stacked, so showing it again keeps its
            // depth and height.
            if(removedInputLayer.RemoveAndDestroy && !mLayersList.Contains(removedLayerObj))
                mLayerStack.Remove(removedLayerObj);
        }


        public void DestroyHiddenStackedLayers()
        {
            // Destroys hidden layers from the bottom of the stack up to the first shown one,
            // always keeping at least one entry. Example: stack [A, B, C] with only C shown
            // destroys A and B; with B shown, only A goes. The remaining layers move down in
            // mLayerStack, so a layer added again later takes its new, lower index as depth.
            while (mLayerStack.Count > 1)
            {
                if (mLayersList.Contains(mLayerStack[0]))
                    break;

                GameObject.Destroy(mLayerStack[0]);
                mLayerStack.RemoveAt(0);
            }
        }


        private void OrganizeEffects(GameObject layerObj, bool removing, bool unstacking)
        {
            // The receiver hears of the start before any slice is set up.
            layerObj.GetComponent<IInputReceivable>().OnLayerEffectStarted(removing);

            GameObject[] slices = layerObj.transform.GetChildren().Select((transf) => transf.gameObject).ToArray();

            List<LayerSlice> sliceScripts = new List<LayerSlice>();
            sliceScripts.AddRange(slices.Select((sliceObj) => sliceObj.GetComponent<LayerSlice>()));
            // Adding plays slices in rising InsertionOrder, and removing plays them in falling
            // order.
            sliceScripts.Sort(
                (layer1, layer2) =>
                {
                    if (layer1.InsertionOrder < layer2.InsertionOrder)
                        return removing ? 1 : -1;
                    else if (layer1.InsertionOrder == layer2.InsertionOrder)
                        return 0;
                    else
                        return removing ? -1 : 1;
                }
            );

            sliceScripts.ForEach(
                (slice) =>
                {
                    slice.Init(removing, unstacking);
                }
            );

            // After this, every slice has order 1. Update then plays all removal slices at once,
            // and any later sort of this layer sees them all as equal.
            if(removing)
                sliceScripts.ForEach(
                    (slice) =>
                    {
                        slice.InsertionOrder = 1;
                    }
                );

            // Dictionary.Add throws if the same layer already has a running transition in the same
            // direction.
            mTransitioningLayers.Add(new KeyValuePair<GameObject, bool>(layerObj, removing), sliceScripts);
            mInputManager.IsInputBlocked = !(mTransitioningLayers.Count == 0);
        }


        private void Update()
        {
            if (ListenInputs)
                mInputManager.Update(Time.deltaTime);

            // A copy of the keys is walked because entries are removed here and a queued
            // RemoveLayer can add new ones.
            foreach (KeyValuePair<GameObject, bool> entry in mTransitioningLayers.Keys.ToArray())
            {
                List<LayerSlice> effectSliceScripts = mTransitioningLayers[entry];
                GameObject layerObj = entry.Key;
                bool removing = entry.Value;

                // Example: orders [1, 1, 2] advance the two 1s each frame. Once both finish and
                // leave the list, the 2 leads and starts playing.
                int updatedInsertionOrder = effectSliceScripts[0].InsertionOrder;
                // Only the leading group with the same InsertionOrder advances. The index steps
                // back after RemoveAt, so the next slice is not skipped.
                for (int i = 0; i < effectSliceScripts.Count && effectSliceScripts[i].InsertionOrder == updatedInsertionOrder; i++)
                    if (effectSliceScripts[i].UpdateSlice(Time.deltaTime))
                        effectSliceScripts.RemoveAt(i--);

                if (effectSliceScripts.Count == 0)
                {
                    layerObj.GetComponent<IInputReceivable>().OnLayerEffectFinished(removing);

                    if (removing)
                    {
                        // Destroy takes effect at the end of the frame, so the camera can still be
                        // reached on the next line.
                        if (layerObj.GetComponent<IInputReceivable>().RemoveAndDestroy)
                            GameObject.Destroy(layerObj);

                        layerObj.GetComponent<Camera>().enabled = false;
                    }

                    mTransitioningLayers.Remove(entry);
                    mInputManager.IsInputBlocked = !(mTransitioningLayers.Count == 0);

                    // Only one queued removal is run per finished transition, with the flags it was
                    // asked with.
                    if (mRemovalQueue.Count > 0)
                    {
                        KeyValuePair<GameObject, bool> layerToBeRemoved = mRemovalQueue[0];
                        mRemovalQueue.RemoveAt(0);
                        // A queued layer that is still being added is queued again at the end by
                        // RemoveLayer and waits for another transition to finish.
                        RemoveLayer(layerToBeRemoved.Key, layerToBeRemoved.Value, layerToBeRemoved.Key.GetComponent<IInputReceivable>().RemoveAndDestroy);
                    }
                }
            }
        }
    }
}
