// Stands in for Unity's vector, rotation, colour and number types: only what the game's scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        /// <summary>
        /// Every vector hashes to 0 in this stub, unlike Unity, whose Vector3 hash comes from its
        /// components.
        /// </summary>
        public override int GetHashCode() { return 0; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return $"({x}, {y}, {z})"; }

        // Turns the vector by a z angle in degrees; quarter turns stay exact.
        internal Vector3 Turned(float angle)
        {
            double r = angle * Math.PI / 180;
            double c = Math.Round(Math.Cos(r), 12), s = Math.Round(Math.Sin(r), 12);
            return new Vector3((float)(x * c - y * s), (float)(x * s + y * c), z);
        }
    }

    // Only a rotation about z is kept.
    public struct Quaternion
    {
        internal float z;
        internal Quaternion(float z) { this.z = z; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Random
    {
        static System.Random dice = new System.Random();
        /// <summary>
        /// Seeds System.Random, so a given seed gives different numbers than it would in Unity.
        /// </summary>
        public static void InitState(int seed) { dice = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : dice.Next(min, max); }
    }
}
