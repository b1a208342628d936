// Stand-in for the attributes and enums of UnityEngine that the game names: a plain
// replacement of the engine's.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A private field that is serialized (copied on Instantiate).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>
    /// AddComponent adds the required component first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type.
        /// </summary>
        public Type m_Type0;

        /// <summary>
        /// Requires the type.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    /// <summary>
    /// At most one such component on an object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    /// <summary>
    /// Whether SendMessage needs a receiver.
    /// </summary>
    public enum SendMessageOptions
    {
        /// <summary>
        /// An error is logged without one.
        /// </summary>
        RequireReceiver,
        /// <summary>
        /// Nothing happens without one.
        /// </summary>
        DontRequireReceiver
    }

    /// <summary>
    /// Screen orientations.
    /// </summary>
    public enum ScreenOrientation
    {
        /// <summary>Unknown.</summary>
        Unknown,
        /// <summary>Portrait.</summary>
        Portrait,
        /// <summary>Portrait upside down.</summary>
        PortraitUpsideDown,
        /// <summary>Landscape left.</summary>
        LandscapeLeft,
        /// <summary>Landscape right.</summary>
        LandscapeRight,
        /// <summary>Turns with the device.</summary>
        AutoRotation
    }

    /// <summary>
    /// What a camera clears.
    /// </summary>
    public enum CameraClearFlags
    {
        /// <summary>The skybox.</summary>
        Skybox = 1,
        /// <summary>A colour.</summary>
        SolidColor = 2,
        /// <summary>Only depth.</summary>
        Depth = 3,
        /// <summary>Nothing.</summary>
        Nothing = 4
    }

    /// <summary>
    /// Keys.
    /// </summary>
    public enum KeyCode
    {
        /// <summary>No key.</summary>
        None = 0,
        /// <summary>Escape, the back key on phones.</summary>
        Escape = 27
    }

    /// <summary>
    /// Platforms.
    /// </summary>
    public enum RuntimePlatform
    {
        /// <summary>Linux.</summary>
        LinuxPlayer = 13,
        /// <summary>Android.</summary>
        Android = 11
    }

    /// <summary>
    /// Texture formats.
    /// </summary>
    public enum TextureFormat
    {
        /// <summary>Compressed RGB.</summary>
        DXT1 = 10
    }

    /// <summary>
    /// Frozen axes of a rigidbody.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints
    {
        /// <summary>Nothing frozen.</summary>
        None = 0,
        /// <summary>Z position frozen.</summary>
        FreezePositionZ = 8,
        /// <summary>X rotation frozen.</summary>
        FreezeRotationX = 16,
        /// <summary>Y rotation frozen.</summary>
        FreezeRotationY = 32
    }
}
