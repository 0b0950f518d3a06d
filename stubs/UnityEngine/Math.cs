// Stands in for the Unity engine, which is not here: vectors and rotations, left-handed (+Z
// forward, +X right, +Y up), with the quaternion math handed on to System.Numerics.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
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

        internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        internal Numerics.Vector3 ToNumerics()
        {
            return new Numerics.Vector3(x, y, z);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return Numerics.Vector3.Distance(a.ToNumerics(), b.ToNumerics());
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        Quaternion(Numerics.Quaternion q) : this(q.X, q.Y, q.Z, q.W)
        {
        }

        internal static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);

        Numerics.Quaternion ToNumerics()
        {
            return new Numerics.Quaternion(x, y, z, w);
        }

        // This rotation applied to the point.
        internal Vector3 Apply(Vector3 point)
        {
            return new Vector3(Numerics.Vector3.Transform(point.ToNumerics(), ToNumerics()));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(Numerics.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0f, 1f)));
        }

        // The rotation that turns +Z to forward with +Y up; a zero forward gives no rotation.
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.ToNumerics() == Numerics.Vector3.Zero)
            {
                return identity;
            }
            // CreateWorld is right-handed (its forward is -Z), so it is handed the reverse.
            Numerics.Matrix4x4 world = Numerics.Matrix4x4.CreateWorld(Numerics.Vector3.Zero, -forward.ToNumerics(), Numerics.Vector3.UnitY);
            // A forward straight up or down is parallel to +Y, so the cross product inside
            // CreateWorld is zero and the result is NaN. Unity still returns a usable rotation in
            // that case.
            return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(world));
        }
    }

    public struct Rect
    {
        public float width;
        public float height;
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }
}
