// Stand-in for the Unity engine (UnityEngine.Vector3 and Quaternion), not Unity itself: the math
// is handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// LookRotation returns identity for a zero vector without any message, while Unity also
    /// returns identity but logs that the look rotation viewing vector is zero.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        internal N.Vector3 numerics => new N.Vector3(x, y, z);

        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => numerics.Length();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.numerics + b.numerics);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.numerics - b.numerics);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.numerics * d);

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.numerics, b.numerics);

        public static Vector3 Reflect(Vector3 inDirection, Vector3 inNormal) => new Vector3(N.Vector3.Reflect(inDirection.numerics, inNormal.numerics));

        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    /// <summary>Rotations as in Unity: +z forward, +y up, Euler angles in degrees applied z, x, y.</summary>
    public struct Quaternion
    {
        private readonly N.Quaternion q;

        private Quaternion(N.Quaternion q)
        {
            this.q = q;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(Vector3 euler)
        {
            const float rad = MathF.PI / 180;
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(euler.y * rad, euler.x * rad, euler.z * rad));
        }

        /// <summary>Faces forward with y up; a zero vector gives no rotation.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            if (length == 0)
                return identity;
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.y / length), 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(N.Vector3.Transform(point.numerics, rotation.q));

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
            }
        }

        private static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
    }
}
