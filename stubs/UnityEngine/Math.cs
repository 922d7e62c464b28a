// A plain stand-in for the Unity engine, which is not rebuilt here: vectors, rotations, colours and random numbers.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (distance <= maxDistanceDelta || distance == 0f)
            {
                return target;
            }
            float k = maxDistanceDelta / distance;
            return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Turns z degrees about z, then x about x, then y about y.
        public static Quaternion Euler(float x, float y, float z) => Multiply(Multiply(AngleAxis(y, new Vector3(0, 1, 0)), AngleAxis(x, new Vector3(1, 0, 0))), AngleAxis(z, Vector3.forward));

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Mathf.Deg2Rad / 2, length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float s = (float)(Math.Sin(half) / length);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        static Quaternion Multiply(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        // The angles of Euler, each from 0 to 360.
        public Vector3 eulerAngles
        {
            get
            {
                double ex = Math.Asin(Math.Clamp(-2.0 * (y * z - w * x), -1.0, 1.0));
                double ey = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
                double ez = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians) => (float)((radians * Mathf.Rad2Deg % 360 + 360) % 360);
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        internal const float Deg2Rad = (float)(Math.PI / 180);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

        public static int RoundToInt(float f) => (int)Math.Round(f);

        public static int FloorToInt(float f) => (int)Math.Floor(f);

        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// A seed gives System.Random's sequence, not the numbers that Unity's generator gives for
        /// the same seed.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);

        // The upper bound is left out.
        public static int Range(int minInclusive, int maxExclusive) => minInclusive >= maxExclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);

        /// <summary>
        /// Never returns b, since NextDouble stays below 1, whereas Unity's float overload includes
        /// its maximum.
        /// </summary>
        public static float Range(float a, float b) => a + (b - a) * (float)generator.NextDouble();
    }
}
