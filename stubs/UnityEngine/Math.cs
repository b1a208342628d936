// Stand-in for UnityEngine's value types and maths (Vector2, Vector3, Quaternion, Color,
// Bounds, Rect, Mathf, Random): a plain replacement of the engine's, with the members the
// game calls.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A 2D vector.
    /// </summary>
    [Serializable]
    public struct Vector2
    {
        /// <summary>
        /// X component.
        /// </summary>
        public float x;
        /// <summary>
        /// Y component.
        /// </summary>
        public float y;

        /// <summary>
        /// Makes a vector.
        /// </summary>
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Drops z.
        /// </summary>
        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        /// <summary>
        /// Adds z = 0.
        /// </summary>
        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }
    }

    /// <summary>
    /// A 3D vector.
    /// </summary>
    [Serializable]
    public struct Vector3
    {
        /// <summary>
        /// X component.
        /// </summary>
        public float x;
        /// <summary>
        /// Y component.
        /// </summary>
        public float y;
        /// <summary>
        /// Z component.
        /// </summary>
        public float z;

        /// <summary>
        /// Makes a vector.
        /// </summary>
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// (0, 0, 0).
        /// </summary>
        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        /// <summary>
        /// (1, 1, 1).
        /// </summary>
        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        internal static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        /// <summary>
        /// Linear interpolation, t clamped to [0, 1].
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }

        /// <summary>
        /// Sum.
        /// </summary>
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        /// <summary>
        /// Difference.
        /// </summary>
        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>
        /// Scaled by a number.
        /// </summary>
        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        /// <summary>
        /// "(x, y, z)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation; kept, never applied.
    /// </summary>
    [Serializable]
    public struct Quaternion
    {
        /// <summary>
        /// Components.
        /// </summary>
        public float x, y, z, w;

        /// <summary>
        /// No rotation.
        /// </summary>
        public static Quaternion identity
        {
            get { return new Quaternion { w = 1f }; }
        }
    }

    /// <summary>
    /// An RGBA colour.
    /// </summary>
    [Serializable]
    public struct Color
    {
        /// <summary>
        /// Components.
        /// </summary>
        public float r, g, b, a;

        /// <summary>
        /// Makes a colour.
        /// </summary>
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Linear interpolation, t clamped to [0, 1].
        /// </summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    /// <summary>
    /// An axis-aligned box.
    /// </summary>
    public struct Bounds
    {
        /// <summary>
        /// Makes a box from its centre and size.
        /// </summary>
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        /// <summary>
        /// The centre.
        /// </summary>
        public Vector3 center { get; set; }

        /// <summary>
        /// The size.
        /// </summary>
        public Vector3 size { get; set; }

        /// <summary>
        /// The lowest corner.
        /// </summary>
        public Vector3 min
        {
            get { return center - size * 0.5f; }
        }

        /// <summary>
        /// The highest corner.
        /// </summary>
        public Vector3 max
        {
            get { return center + size * 0.5f; }
        }

        /// <summary>
        /// Grows the box to hold the point.
        /// </summary>
        public void Encapsulate(Vector3 point)
        {
            SetMinMax(new Vector3(Math.Min(min.x, point.x), Math.Min(min.y, point.y), Math.Min(min.z, point.z)), new Vector3(Math.Max(max.x, point.x), Math.Max(max.y, point.y), Math.Max(max.z, point.z)));
        }

        private void SetMinMax(Vector3 min, Vector3 max)
        {
            size = max - min;
            center = min + size * 0.5f;
        }
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    [Serializable]
    public struct Rect
    {
        /// <summary>
        /// Makes a rectangle.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Left.
        /// </summary>
        public float x { get; set; }
        /// <summary>
        /// Bottom.
        /// </summary>
        public float y { get; set; }
        /// <summary>
        /// Width.
        /// </summary>
        public float width { get; set; }
        /// <summary>
        /// Height.
        /// </summary>
        public float height { get; set; }
    }

    /// <summary>
    /// Float maths.
    /// </summary>
    public static class Mathf
    {
        /// <summary>
        /// The value within [min, max].
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        internal static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }

        /// <summary>
        /// Linear interpolation, t clamped to [0, 1].
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        /// <summary>
        /// Nearest integer; halves go to the even one.
        /// </summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        /// <summary>
        /// Absolute value.
        /// </summary>
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        /// <summary>
        /// Power.
        /// </summary>
        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        /// <summary>
        /// Angle in radians of the point (x, y) from the x axis, from -PI to PI.
        /// </summary>
        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }
    }

    /// <summary>
    /// Seeded random numbers.
    /// </summary>
    public static class Random
    {
        private static System.Random sRandom = new System.Random(0);
        private static int sSeed;

        /// <summary>
        /// The seed; setting it restarts the sequence.
        /// </summary>
        public static int seed
        {
            get { return sSeed; }
            set
            {
                sSeed = value;
                sRandom = new System.Random(value);
            }
        }

        /// <summary>
        /// An integer in [min, max).
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? sRandom.Next(min, max) : min;
        }

        /// <summary>
        /// A float in [min, max].
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (sRandom.Next(0, 16777217) / 16777216f);
        }
    }
}
