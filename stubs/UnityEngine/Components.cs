// Stand-in for UnityEngine's built-in components (Camera, Renderer, Material, MeshFilter,
// Mesh, TextMesh, Rigidbody, TrailRenderer, ParticleSystem, Animator): a plain replacement
// of the engine's. Nothing is drawn and no physics runs; each keeps the state the game reads.
using System;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera (the only kind the game uses): maps between world and screen points.
    /// </summary>
    public class Camera : Behaviour
    {
        private Rect mRect = new Rect(0f, 0f, 1f, 1f);

        /// <summary>
        /// Half the view height in world units.
        /// </summary>
        public float orthographicSize = 5f;

        /// <summary>
        /// Drawing order; higher draws on top.
        /// </summary>
        public float depth;

        /// <summary>
        /// What the camera clears.
        /// </summary>
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

        /// <summary>
        /// The viewport, normalized to the screen.
        /// </summary>
        public Rect rect
        {
            get { return mRect; }
            set { mRect = value; }
        }

        /// <summary>
        /// The viewport's height in pixels.
        /// </summary>
        public int pixelHeight
        {
            get { return (int)(mRect.height * Screen.height); }
        }

        /// <summary>
        /// The viewport's width in pixels.
        /// </summary>
        public int pixelWidth
        {
            get { return (int)(mRect.width * Screen.width); }
        }

        /// <summary>
        /// The first enabled camera on an active object.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera wCamera in FindObjectsOfType<Camera>())
                {
                    if (wCamera.enabled)
                    {
                        return wCamera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A world point in pixels; z is the distance from the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 wCamera = transform.position;
            float wHalfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(mRect.x * Screen.width + (position.x - wCamera.x + wHalfWidth) / (2f * wHalfWidth) * pixelWidth,
                mRect.y * Screen.height + (position.y - wCamera.y + orthographicSize) / (2f * orthographicSize) * pixelHeight,
                position.z - wCamera.z);
        }

        /// <summary>
        /// A pixel point in the world; z is the distance from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 wCamera = transform.position;
            float wHalfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(wCamera.x - wHalfWidth + (position.x - mRect.x * Screen.width) / pixelWidth * 2f * wHalfWidth,
                wCamera.y - orthographicSize + (position.y - mRect.y * Screen.height) / pixelHeight * 2f * orthographicSize,
                wCamera.z + position.z);
        }
    }

    /// <summary>
    /// A material: only its colour.
    /// </summary>
    public class Material : Object
    {
        /// <summary>
        /// The main colour.
        /// </summary>
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Draws an object; here it only holds its own material.
    /// </summary>
    public class Renderer : Component
    {
        [NonSerialized]
        private Material mMaterial;

        /// <summary>
        /// This renderer's own material.
        /// </summary>
        public Material material
        {
            get { return mMaterial ?? (mMaterial = new Material()); }
            set { mMaterial = value; }
        }
    }

    /// <summary>
    /// A mesh: only its vertices.
    /// </summary>
    public class Mesh : Object
    {
        /// <summary>
        /// The vertices, in local space.
        /// </summary>
        public Vector3[] vertices;
    }

    /// <summary>
    /// Holds the mesh of an object.
    /// </summary>
    public class MeshFilter : Component
    {
        /// <summary>
        /// The mesh.
        /// </summary>
        public Mesh sharedMesh;
    }

    /// <summary>
    /// A text.
    /// </summary>
    public class TextMesh : Component
    {
        /// <summary>
        /// The text shown.
        /// </summary>
        public string text = string.Empty;
    }

    /// <summary>
    /// A physics body: its velocity and state, no simulation.
    /// </summary>
    public class Rigidbody : Component
    {
        /// <summary>
        /// The velocity.
        /// </summary>
        public Vector3 velocity;

        /// <summary>
        /// Moved only by code, not by physics.
        /// </summary>
        public bool isKinematic;

        /// <summary>
        /// The frozen axes.
        /// </summary>
        public RigidbodyConstraints constraints;
    }

    /// <summary>
    /// A trail behind a moving object.
    /// </summary>
    public class TrailRenderer : Renderer
    {
        /// <summary>
        /// How long a segment lasts, in seconds.
        /// </summary>
        public float time = 5f;
    }

    /// <summary>
    /// A particle system: whether it plays.
    /// </summary>
    public class ParticleSystem : Component
    {
        /// <summary>
        /// Playing.
        /// </summary>
        public bool isPlaying = true;

        /// <summary>
        /// Paused.
        /// </summary>
        public bool isPaused;

        /// <summary>
        /// Pauses it.
        /// </summary>
        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }

        /// <summary>
        /// Plays it, from where it paused.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }
    }

    /// <summary>
    /// A clip: a length and the events it sends.
    /// </summary>
    public class AnimationClip : Object
    {
        /// <summary>
        /// Length in seconds (stand-in: set by the host).
        /// </summary>
        public float length;

        /// <summary>
        /// The events, by time.
        /// </summary>
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    /// <summary>
    /// A method called by name when a clip reaches a time.
    /// </summary>
    public class AnimationEvent
    {
        /// <summary>
        /// The time in the clip, in seconds.
        /// </summary>
        public float time;

        /// <summary>
        /// The method called on the animated object.
        /// </summary>
        public string functionName;
    }

    /// <summary>
    /// Plays clips by name and sends their events while enabled; nothing is animated.
    /// </summary>
    public class Animator : Behaviour
    {
        /// <summary>
        /// The controller's clips (stand-in: set by the host).
        /// </summary>
        public AnimationClip[] clips = new AnimationClip[0];

        [NonSerialized]
        private AnimationClip mPlaying;
        [NonSerialized]
        private float mTime;

        /// <summary>
        /// Plays the clip of that name from its start.
        /// </summary>
        public void Play(string stateName)
        {
            mPlaying = Array.Find(clips, wClip => wClip.name == stateName);
            mTime = 0f;
        }

        private void Update()
        {
            AnimationClip wClip = mPlaying;
            if (wClip == null)
            {
                return;
            }
            float wPrevious = mTime;
            mTime += Time.deltaTime;
            foreach (AnimationEvent wEvent in wClip.events)
            {
                if (wEvent.time >= wPrevious && (wEvent.time < mTime || mTime >= wClip.length))
                {
                    SendMessage(wEvent.functionName);
                    if (mPlaying != wClip || !enabled)
                    {
                        return;
                    }
                }
            }
            if (mTime >= wClip.length)
            {
                mPlaying = null;
            }
        }
    }
}
