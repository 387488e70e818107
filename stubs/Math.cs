// Stand-in for Unity's math value types and helpers (Vector2, Vector3, Quaternion, Mathf, Color, Random, Bounds); not Unity itself.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>A 2D vector (positions, directions, velocities of 2D physics).</summary>
    public struct Vector2 : IEquatable<Vector2>
    {
        public const float kEpsilon = 1e-5f;

        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public static Vector2 one { get { return new Vector2(1f, 1f); } }
        public static Vector2 up { get { return new Vector2(0f, 1f); } }
        public static Vector2 right { get { return new Vector2(1f, 0f); } }

        public float sqrMagnitude { get { return x * x + y * y; } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        /// <summary>This vector with length 1, or zero when it is too short to have a direction.</summary>
        public Vector2 normalized
        {
            get { Vector2 v = this; v.Normalize(); return v; }
        }

        public void Normalize()
        {
            float m = magnitude;
            if (m > kEpsilon) { x /= m; y /= m; }
            else { x = 0f; y = 0f; }
        }

        public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
        public static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
        public static Vector2 Scale(Vector2 a, Vector2 b) { return new Vector2(a.x * b.x, a.y * b.y); }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

        /// <summary>Approximate, as in Unity: equal when the difference is shorter than 1e-5.</summary>
        public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < kEpsilon * kEpsilon; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        /// <summary>Both directions are implicit, as in Unity; z is dropped or set to 0.</summary>
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

        public bool Equals(Vector2 other) { return x.Equals(other.x) && y.Equals(other.y); }
        public override bool Equals(object obj) { return obj is Vector2 v && Equals(v); }
        public override int GetHashCode() { return HashCode.Combine(x, y); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

    /// <summary>A 3D vector (transform positions, scales, offsets).</summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        public const float kEpsilon = 1e-5f;

        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        /// <summary>This vector with length 1, or zero when it is too short to have a direction.</summary>
        public Vector3 normalized
        {
            get { Vector3 v = this; v.Normalize(); return v; }
        }

        public void Normalize()
        {
            float m = magnitude;
            if (m > kEpsilon) { x /= m; y /= m; z /= m; }
            else { x = 0f; y = 0f; z = 0f; }
        }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        /// <summary>Moves current straight towards target by at most maxDistanceDelta, never past it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float dist = d.magnitude;
            if (dist == 0f || (maxDistanceDelta >= 0f && dist <= maxDistanceDelta))
            {
                return target;
            }
            return current + d / dist * maxDistanceDelta;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        /// <summary>Approximate, as in Unity: equal when the difference is shorter than 1e-5.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < kEpsilon * kEpsilon; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public bool Equals(Vector3 other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z); }
        public override bool Equals(object obj) { return obj is Vector3 v && Equals(v); }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation. Euler angles are in degrees and applied as in Unity: z first, then x, then y
    /// (about the fixed axes), so Euler(0, 0, a) turns the xy-plane by a degrees counter-clockwise.
    /// </summary>
    public struct Quaternion : IEquatable<Quaternion>
    {
        public const float kEpsilon = 1e-6f;

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        /// <summary>Angles in degrees, each in [0, 360).</summary>
        public Vector3 eulerAngles
        {
            get { return ToEuler(this); }
            set { this = Euler(value); }
        }

        /// <summary>This rotation scaled to length 1; identity when it has no length.</summary>
        public Quaternion normalized
        {
            get
            {
                float m = (float)Math.Sqrt(Dot(this, this));
                if (m < float.Epsilon) return identity;
                return new Quaternion(x / m, y / m, z / m, w / m);
            }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(1, y) * Axis(0, x) * Axis(2, z);
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float m = axis.magnitude;
            if (m < Vector3.kEpsilon) return identity;
            double h = angle * (Math.PI / 360.0);
            float s = (float)Math.Sin(h) / m;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

        /// <summary>The angle in degrees between two rotations (0 when they are nearly equal).</summary>
        public static float Angle(Quaternion a, Quaternion b)
        {
            float d = Math.Min(Math.Abs(Dot(a, b)), 1f);
            return d > 1f - kEpsilon ? 0f : (float)(Math.Acos(d) * 2.0 * Mathf.Rad2Deg);
        }

        /// <summary>Spherical interpolation along the shorter way; t is clamped to [0, 1].</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return SlerpUnclamped(a, b, Mathf.Clamp01(t)); }

        /// <summary>Straight interpolation along the shorter way, then normalised; t is clamped to [0, 1].</summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            if (Dot(a, b) < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            return q.normalized;
        }

        /// <summary>Turns from towards to by at most maxDegreesDelta degrees, never past it.</summary>
        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = Angle(from, to);
            if (angle == 0f) return to;
            return SlerpUnclamped(from, to, Math.Min(1f, maxDegreesDelta / angle));
        }

        private static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            a = a.normalized;
            b = b.normalized;
            double cos = Dot(a, b);
            if (cos < 0.0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); cos = -cos; }
            double wa, wb;
            if (cos > 0.9995)
            {
                wa = 1.0 - t;
                wb = t;
            }
            else
            {
                double theta = Math.Acos(Math.Min(cos, 1.0));
                double sin = Math.Sin(theta);
                wa = Math.Sin((1.0 - t) * theta) / sin;
                wb = Math.Sin(t * theta) / sin;
            }
            var q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y),
                (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            return q.normalized;
        }

        /// <summary>Applies b first, then a.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>Rotates the point (a zero quaternion leaves it as it is, as Unity's formula does).</summary>
        public static Vector3 operator *(Quaternion q, Vector3 p)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
            float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * p.x + (xy - wz) * p.y + (xz + wy) * p.z,
                (xy + wz) * p.x + (1f - (xx + zz)) * p.y + (yz - wx) * p.z,
                (xz - wy) * p.x + (yz + wx) * p.y + (1f - (xx + yy)) * p.z);
        }

        public bool Equals(Quaternion other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w); }
        public override bool Equals(object obj) { return obj is Quaternion q && Equals(q); }
        public override int GetHashCode() { return HashCode.Combine(x, y, z, w); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
        }

        private static Quaternion Axis(int axis, float degrees)
        {
            double h = degrees * (Math.PI / 360.0);
            float s = (float)Math.Sin(h), c = (float)Math.Cos(h);
            switch (axis)
            {
                case 0: return new Quaternion(s, 0f, 0f, c);
                case 1: return new Quaternion(0f, s, 0f, c);
                default: return new Quaternion(0f, 0f, s, c);
            }
        }

        // Reads the angles back from the rotation matrix R = Ry * Rx * Rz.
        private static Vector3 ToEuler(Quaternion q)
        {
            double n = Dot(q, q);
            if (n < 1e-12) return Vector3.zero;
            double s = 2.0 / n;
            double x = q.x, y = q.y, z = q.z, w = q.w;
            double m00 = 1.0 - s * (y * y + z * z);
            double m02 = s * (x * z + w * y);
            double m10 = s * (x * y + w * z);
            double m11 = 1.0 - s * (x * x + z * z);
            double m12 = s * (y * z - w * x);
            double m20 = s * (x * z - w * y);
            double m22 = 1.0 - s * (x * x + y * y);

            double sinX = Math.Max(-1.0, Math.Min(1.0, -m12));
            double ex = Math.Asin(sinX), ey, ez;
            if (Math.Abs(sinX) < 0.999999)
            {
                ey = Math.Atan2(m02, m22);
                ez = Math.Atan2(m10, m11);
            }
            else
            {
                // Gimbal lock: the z turn folds into y.
                ey = Math.Atan2(-m20, m00);
                ez = 0.0;
            }
            const double r2d = 180.0 / Math.PI;
            return new Vector3(Wrap(ex * r2d), Wrap(ey * r2d), Wrap(ez * r2d));
        }

        private static float Wrap(double degrees)
        {
            float a = (float)(degrees % 360.0);
            if (a < 0f) a += 360f;
            if (a >= 360f) a -= 360f;
            return a;
        }
    }

    /// <summary>Float maths helpers in Unity's spelling.</summary>
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Rad2Deg = (float)(360.0 / (Math.PI * 2.0));

        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }

        public static float Clamp(float value, float min, float max)
        {
            if (value < min) value = min;
            else if (value > max) value = max;
            return value;
        }

        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

        /// <summary>Interpolates from a to b; t is clamped to [0, 1].</summary>
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        /// <summary>Rounds halves to the even neighbour, like Unity (System.Math.Round).</summary>
        public static float Round(float f) { return (float)Math.Round(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    /// <summary>An RGBA colour; channels are stored as given (not clamped), 0..1 is the visible range.</summary>
    public struct Color : IEquatable<Color>
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

        /// <summary>Interpolates every channel; t is clamped to [0, 1].</summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public bool Equals(Color other) { return r.Equals(other.r) && g.Equals(other.g) && b.Equals(other.b) && a.Equals(other.a); }
        public override bool Equals(object obj) { return obj is Color c && Equals(c); }
        public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    /// <summary>
    /// Unity's random numbers, drawn from one System.Random that the host can reseed (Seed) so
    /// runs repeat.
    /// </summary>
    public static class Random
    {
        private const int ValueSteps = 1 << 24;
        private static System.Random rng = new System.Random();

        /// <summary>Host hook (no Unity API): restarts the sequence from the given seed.</summary>
        internal static void Seed(int seed) { rng = new System.Random(seed); }

        /// <summary>A number in [0, 1], both ends included.</summary>
        public static float value { get { return rng.Next(0, ValueSteps + 1) / (float)ValueSteps; } }

        /// <summary>
        /// An int in [min, max): max itself is never returned, except that min == max returns min.
        /// When min &gt; max the result lies in (max, min].
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min < max) return (int)(min + rng.NextInt64((long)max - min));
            if (min > max) return (int)(min - rng.NextInt64((long)min - max));
            return min;
        }
    }

    /// <summary>An axis-aligned box given by its center and extents (half its size).</summary>
    public struct Bounds : IEquatable<Bounds>
    {
        private Vector3 m_Center;
        private Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Extents = size * 0.5f;
        }

        /// <summary>Grows the size by amount, axis by axis (half on each side).</summary>
        public void Expand(Vector3 amount) { m_Extents += amount * 0.5f; }

        public bool Equals(Bounds other) { return m_Center.Equals(other.m_Center) && m_Extents.Equals(other.m_Extents); }
        public override bool Equals(object obj) { return obj is Bounds b && Equals(b); }
        public override int GetHashCode() { return HashCode.Combine(m_Center, m_Extents); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", m_Center, m_Extents);
        }
    }
}
