// Stand-in for the Unity engine's Vector3 and Quaternion, handing the arithmetic on to System.Numerics.
using System;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 zero => default;
        public static Vector3 one => new Vector3(1, 1, 1);

        internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal Numerics.Vector3 numerics => new Numerics.Vector3(x, y, z);
        public float magnitude => numerics.Length();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.numerics + b.numerics);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.numerics - b.numerics);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.numerics);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.numerics * f);
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => new Vector3(Numerics.Vector3.Lerp(a.numerics, b.numerics, t));

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        const float Deg2Rad = MathF.PI / 180;
        internal static readonly Quaternion identity = new Quaternion(Numerics.Quaternion.Identity);
        internal Numerics.Quaternion numerics;

        internal Quaternion(Numerics.Quaternion q) => numerics = q;
        internal Quaternion inverse => new Quaternion(Numerics.Quaternion.Inverse(numerics));
        internal Vector3 Rotate(Vector3 v) => new Vector3(Numerics.Vector3.Transform(v.numerics, numerics));

        // Turns about z, then x, then y, by angles in degrees.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.numerics * b.numerics);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(Numerics.Quaternion.Slerp(a.numerics, b.numerics, Math.Clamp(t, 0, 1)));

        // The angles that Euler turns back into this rotation, each in 0..360.
        public Vector3 eulerAngles
        {
            get
            {
                var (x, y, z, w) = (numerics.X, numerics.Y, numerics.Z, numerics.W);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
                    Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
                    Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
            }
        }

        static float Degrees(float radians) => (radians / Deg2Rad + 360) % 360;
    }
}
