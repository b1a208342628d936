// Stand-in for UnityEngine.Transform: position, scale and the hierarchy, without rotation
// (nothing in the game rotates), a plain replacement of the engine's.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position, scale and parent of a game object.
    /// </summary>
    public class Transform : Component
    {
        private Vector3 mLocalPosition;
        private Vector3 mLocalScale = Vector3.one;
        private Quaternion mLocalRotation = Quaternion.identity;
        [System.NonSerialized]
        private Transform mParent;
        [System.NonSerialized]
        private List<Transform> mChildren = new List<Transform>();

        /// <summary>
        /// The position relative to the parent.
        /// </summary>
        public Vector3 localPosition
        {
            get { return mLocalPosition; }
            set { mLocalPosition = value; }
        }

        /// <summary>
        /// The scale relative to the parent.
        /// </summary>
        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; }
        }

        /// <summary>
        /// The rotation relative to the parent (kept, not applied).
        /// </summary>
        public Quaternion localRotation
        {
            get { return mLocalRotation; }
            set { mLocalRotation = value; }
        }

        private Vector3 lossyScale
        {
            get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
        }

        /// <summary>
        /// The position in the world.
        /// </summary>
        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        /// <summary>
        /// The parent; setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 wPosition = position;
                if (mParent != null)
                {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (value != null)
                {
                    value.mChildren.Add(this);
                }
                position = wPosition;
                if (gameObject.activeInHierarchy)
                {
                    EngineHost.Wake(gameObject);
                }
            }
        }

        /// <summary>
        /// The number of children.
        /// </summary>
        public int childCount
        {
            get { return mChildren.Count; }
        }

        /// <summary>
        /// The child at the index.
        /// </summary>
        public Transform GetChild(int index)
        {
            return mChildren[index];
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform FindChild(string name)
        {
            return mChildren.Find(wChild => wChild.name == name);
        }

        /// <summary>
        /// A local point in world space.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            return position + Vector3.Scale(lossyScale, point);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 wScale = lossyScale;
            Vector3 wOffset = point - position;
            return new Vector3(wOffset.x / wScale.x, wOffset.y / wScale.y, wOffset.z / wScale.z);
        }

        internal void Detach()
        {
            if (mParent != null)
            {
                mParent.mChildren.Remove(this);
                mParent = null;
            }
        }
    }
}
