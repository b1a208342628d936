// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain replacement of the engine, written from the game's calls, so the
// game's scripts run without Unity. EngineHost runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        private string mName;

        [NonSerialized]
        internal bool mDestroyed;

        /// <summary>
        /// The object's name.
        /// </summary>
        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            EngineHost.QueueDestroy(obj);
        }

        /// <summary>
        /// Keeps the object's root alive when a level loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject wGameObject = target is Component ? ((Component)target).gameObject : (GameObject)target;
            wGameObject.mKeptOnLoad = true;
        }

        /// <summary>
        /// Clones a game object and its hierarchy; the clone's fields point inside the clone.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return EngineHost.Clone((GameObject)original);
        }

        /// <summary>
        /// The components of type T on the active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> wFound = new List<T>();
            foreach (GameObject wObject in EngineHost.LiveObjects())
            {
                if (wObject.activeInHierarchy)
                {
                    wFound.AddRange(wObject.GetComponents<T>());
                }
            }
            return wFound.ToArray();
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.mDestroyed;
        }

        /// <summary>
        /// Equal when both are the same object or both are null or destroyed.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        /// <summary>
        /// The negation of ==.
        /// </summary>
        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// True while the object exists.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        /// <summary>
        /// Reference equality.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        /// <summary>
        /// Reference hash.
        /// </summary>
        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// The name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// An object in the scene: a transform and a list of components.
    /// </summary>
    public sealed class GameObject : Object
    {
        [NonSerialized]
        internal List<Component> mComponents = new List<Component>();
        [NonSerialized]
        internal bool mActiveSelf = true;
        [NonSerialized]
        internal bool mIsAsset;
        [NonSerialized]
        internal bool mKeptOnLoad;
        private Transform mTransform;

        /// <summary>
        /// Makes an object with a transform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            mIsAsset = EngineHost.sBuildingAsset;
            mTransform = new Transform();
            Attach(mTransform);
            EngineHost.Register(this);
        }

        /// <summary>
        /// Makes an object with a transform and the given components.
        /// </summary>
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type wType in components)
            {
                AddComponent(wType);
            }
        }

        /// <summary>
        /// The object's transform.
        /// </summary>
        public Transform transform
        {
            get { return mTransform; }
        }

        /// <summary>
        /// The object's own active state.
        /// </summary>
        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        /// <summary>
        /// Active itself and under active parents.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Marks the object as static.
        /// </summary>
        public bool isStatic { get; set; }

        /// <summary>
        /// The Camera on this object, or null.
        /// </summary>
        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        /// <summary>
        /// The Renderer on this object, or null.
        /// </summary>
        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        /// <summary>
        /// Activates or deactivates the object; a first activation wakes its components.
        /// </summary>
        public void SetActive(bool value)
        {
            mActiveSelf = value;
            if (value && activeInHierarchy)
            {
                EngineHost.Wake(this);
            }
        }

        internal void Attach(Component component)
        {
            component.mGameObject = this;
            mComponents.Add(component);
        }

        /// <summary>
        /// Adds a component (and the components it requires); it wakes at once if the object is
        /// active.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent wRequire in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(wRequire.m_Type0) == null)
                {
                    AddComponent(wRequire.m_Type0);
                }
            }
            Component wComponent = (Component)Activator.CreateInstance(componentType, true);
            Attach(wComponent);
            if (activeInHierarchy)
            {
                EngineHost.Wake(this);
            }
            return wComponent;
        }

        /// <summary>
        /// Adds a component of type T.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// The first component of the type, or null.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component wComponent in mComponents)
            {
                if (type.IsInstanceOfType(wComponent) && !wComponent.mDestroyed)
                {
                    return wComponent;
                }
            }
            return null;
        }

        /// <summary>
        /// The first component of type T, or null.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        /// <summary>
        /// Every component of type T.
        /// </summary>
        public T[] GetComponents<T>()
        {
            List<T> wFound = new List<T>();
            foreach (Component wComponent in mComponents)
            {
                if (wComponent is T && !wComponent.mDestroyed)
                {
                    wFound.Add((T)(object)wComponent);
                }
            }
            return wFound.ToArray();
        }

        /// <summary>
        /// The components of the type on this object and its descendants.
        /// </summary>
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> wFound = new List<Component>();
            CollectInChildren(type, includeInactive, wFound);
            return wFound.ToArray();
        }

        /// <summary>
        /// The components of type T on this object and its descendants.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), wComponent => (T)(object)wComponent);
        }

        private void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component wComponent in mComponents)
            {
                if (type.IsInstanceOfType(wComponent) && !wComponent.mDestroyed)
                {
                    found.Add(wComponent);
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.CollectInChildren(type, includeInactive, found);
            }
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!EngineHost.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of this object and its active
        /// descendants.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool wReceived = false;
            foreach (Transform wTransform in GetComponentsInChildren<Transform>())
            {
                wReceived |= EngineHost.Send(wTransform.gameObject, methodName, parameter);
            }
            if (!wReceived && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Calls the named method on this object and its active descendants.
        /// </summary>
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }
    }

    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        [NonSerialized]
        internal GameObject mGameObject;
        [NonSerialized]
        internal bool mAwoken;

        /// <summary>
        /// The object this component is on.
        /// </summary>
        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        /// <summary>
        /// The transform of the object.
        /// </summary>
        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        /// <summary>
        /// The name of the object.
        /// </summary>
        public override string name
        {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        /// <summary>
        /// The Camera on the object, or null.
        /// </summary>
        public Camera camera
        {
            get { return mGameObject.camera; }
        }

        /// <summary>
        /// The Renderer on the object, or null.
        /// </summary>
        public Renderer renderer
        {
            get { return mGameObject.renderer; }
        }

        /// <summary>
        /// The first component of type T on the object, or null.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return mGameObject.GetComponent<T>();
        }

        /// <summary>
        /// Every component of type T on the object.
        /// </summary>
        public T[] GetComponents<T>()
        {
            return mGameObject.GetComponents<T>();
        }

        /// <summary>
        /// The components of type T on the object and its descendants.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>
        /// The components of the type on the object and its descendants.
        /// </summary>
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return mGameObject.GetComponentsInChildren(type, includeInactive);
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            mGameObject.SendMessage(methodName, value, options);
        }
    }

    /// <summary>
    /// A component that can be enabled; only enabled ones are updated.
    /// </summary>
    public class Behaviour : Component
    {
        private bool mEnabled = true;
        [NonSerialized]
        internal bool mStarted;

        /// <summary>
        /// Whether the behaviour is updated.
        /// </summary>
        public bool enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }
    }

    /// <summary>
    /// A script: the engine calls its Awake, Start, Update, FixedUpdate and OnDestroy by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs a coroutine: at once up to its first yield, then a step each frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine wCoroutine = new Coroutine(this, routine);
            if (wCoroutine.Step())
            {
                EngineHost.sCoroutines.Add(wCoroutine);
            }
            return wCoroutine;
        }
    }

    /// <summary>
    /// A running coroutine.
    /// </summary>
    public sealed class Coroutine
    {
        private MonoBehaviour mOwner;
        private IEnumerator mRoutine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mRoutine = routine;
        }

        internal bool Step()
        {
            return mOwner != null && mRoutine.MoveNext();
        }
    }
}
