using System;
using System.Collections.Generic;
using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    /// <summary>
    /// The behaviour on a layer's root that receives the layer's data pack and input. Buttons are
    /// descendants registered by name: a touch hits one when, turned into a world point by the
    /// layer's camera, it lies in x and y inside the bounds of the button's meshes.
    /// </summary>
    public abstract class IInputReceivable : MonoBehaviour
    {
        private class ButtonActions
        {
            public Action<GameObject> OnPress;
            public Action<GameObject> OnRelease;

            public ButtonActions(Action<GameObject> onPress, Action<GameObject> onRelease)
            {
                OnPress = onPress;
                OnRelease = onRelease;
            }
        }

        private Dictionary<string, ButtonActions> mButtonActionsByName = new Dictionary<string, ButtonActions>();
        /// <summary>
        /// The button each finger pressed, until that touch ends.
        /// </summary>
        private Dictionary<int, GameObject> mPressedButtonsByFingerId = new Dictionary<int, GameObject>();

        /// <summary>
        /// Whether the layer is destroyed once its removal effect ends.
        /// </summary>
        public bool RemoveAndDestroy { get; set; }

        /// <summary>
        /// Whether clearing all layers removes this one.
        /// </summary>
        public virtual bool ShouldRemoveOnClean
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Receives the data the layer was added with.
        /// </summary>
        public abstract void OnDataPackReceived(object dataPack);

        /// <summary>
        /// Handles the escape key; returns whether it was taken. Not taken by default.
        /// </summary>
        public virtual bool OnEscapeKeyDown()
        {
            return false;
        }

        /// <summary>
        /// Called when the layer's adding or removing effect starts.
        /// </summary>
        public virtual void OnLayerEffectStarted(bool removing)
        {
        }

        /// <summary>
        /// Called when the layer's adding or removing effect ends.
        /// </summary>
        public virtual void OnLayerEffectFinished(bool removing)
        {
        }

        /// <summary>
        /// Registers the actions of the descendant buttons with the given name, replacing earlier
        /// ones for that name: onPress runs when a touch begins on a button and onRelease when a
        /// touch that began on it ends on it, each with the button.
        /// </summary>
        public void RegisterButtonAction(string buttonName, Action<GameObject> onPress, Action<GameObject> onRelease)
        {
            mButtonActionsByName[buttonName] = new ButtonActions(onPress, onRelease);
        }

        /// <summary>
        /// Presses the registered button a beginning touch hits, playing its sound effect if it
        /// has one, and releases it when that touch ends on it. Returns whether a button took the
        /// touch.
        /// </summary>
        public virtual bool OnTouch(Vector3 screenPosition, InputManager.TouchPhases phase, int fingerId)
        {
            Vector3 worldPosition = GetComponent<Camera>().ScreenToWorldPoint(screenPosition);

            if (phase == InputManager.TouchPhases.Began)
            {
                foreach (Transform child in GetComponentsInChildren<Transform>())
                {
                    GameObject button = child.gameObject;
                    if (mButtonActionsByName.ContainsKey(button.name) && IsHit(button, worldPosition))
                    {
                        mPressedButtonsByFingerId[fingerId] = button;
                        mButtonActionsByName[button.name].OnPress(button);

                        AbstractSoundEffect soundEffect = button.GetComponent<AbstractSoundEffect>();
                        if (soundEffect != null)
                        {
                            soundEffect.Play();
                        }
                        return true;
                    }
                }
            }
            else if (phase == InputManager.TouchPhases.Ended && mPressedButtonsByFingerId.ContainsKey(fingerId))
            {
                GameObject button = mPressedButtonsByFingerId[fingerId];
                mPressedButtonsByFingerId.Remove(fingerId);
                if (IsHit(button, worldPosition))
                {
                    mButtonActionsByName[button.name].OnRelease(button);
                    return true;
                }
            }

            return false;
        }

        private static bool IsHit(GameObject button, Vector3 worldPosition)
        {
            foreach (Bounds bounds in button.GetComponentsInChildren<Transform>().GetBounds())
            {
                if (worldPosition.x >= bounds.min.x && worldPosition.x <= bounds.max.x &&
                    worldPosition.y >= bounds.min.y && worldPosition.y <= bounds.max.y)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
