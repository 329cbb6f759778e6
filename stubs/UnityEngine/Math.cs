// Stand-in for Unity's math types (not rebuilt): Vector3, Quaternion (Euler angles z, then x, then y), Mathf, Color.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3 (0, 0, 1);
        public float magnitude => (float) Math.Sqrt (x * x + y * y + z * z);
        /// <summary>
        /// A zero-length vector gives NaN components here, as it divides by zero; Unity's
        /// normalized returns the zero vector for very short vectors.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);

        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);

        public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }

        public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion (float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion (0, 0, 0, 1);
        internal Quaternion inverse => new Quaternion (-x, -y, -z, w);

        public static Quaternion Euler (float x, float y, float z) => Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);

        static Quaternion Axis (float ax, float ay, float az, float degrees)
        {
            float s = (float) Math.Sin (degrees * Math.PI / 360);
            return new Quaternion (ax * s, ay * s, az * s, (float) Math.Cos (degrees * Math.PI / 360));
        }

        public static Quaternion LookRotation (Vector3 forward)
        {
            // Returns identity without a log; Unity also returns identity for a zero vector but
            // logs that the viewing vector is zero.
            if (forward.magnitude < 1e-5f) return identity;
            Vector3 f = forward.normalized;
            return Euler (Degrees (-Math.Asin (f.y)), Degrees (Math.Atan2 (f.x, f.z)), 0);
        }

        public Vector3 eulerAngles => new Vector3 (Degrees (Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
            Degrees (Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Degrees (Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

        static float Degrees (double radians)
        {
            float degrees = (float) (radians * 180 / Math.PI);
            return degrees < 0 ? degrees + 360 : degrees;
        }

        public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator * (Quaternion q, Vector3 v)
        {
            Vector3 axis = new Vector3 (q.x, q.y, q.z);
            Vector3 t = Cross (axis, v) * 2;
            return v + t * q.w + Cross (axis, t);
        }

        static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString () => $"({x:F5}, {y:F5}, {z:F5}, {w:F5})";
    }

    public static class Mathf
    {
        public static float Clamp01 (float value) => value < 0 ? 0 : value > 1 ? 1 : value;

        public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);

        public static float LerpAngle (float a, float b, float t)
        {
            float delta = (b - a) % 360;
            if (delta < 0) delta += 360;
            if (delta > 180) delta -= 360;
            return a + delta * Clamp01 (t);
        }

        public static int CeilToInt (float f) => (int) Math.Ceiling (f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }
}
