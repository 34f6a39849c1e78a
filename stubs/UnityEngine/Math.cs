// Stand-in for the Unity engine (not the real one): vectors, rotations, curves and rects.
using System;
using Numerics = System.Numerics;

namespace UnityEngine {
    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 one = new Vector3(1, 1, 1);
        public static readonly Vector3 up = new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            return a + (b - a) * Mathf.Clamp01(t);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 v, float f) {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public static Vector3 operator *(float f, Vector3 v) {
            return v * f;
        }

        internal Numerics.Vector3 ToNumerics() {
            return new Numerics.Vector3(x, y, z);
        }
    }

    public struct Quaternion {
        private Numerics.Quaternion value;

        public static Quaternion identity {
            get { return new Quaternion { value = Numerics.Quaternion.Identity }; }
        }

        /// <summary>
        /// The rotation that turns +z to forward, keeping +y as close to upwards as it can.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
            // A zero forward, or a forward parallel to upwards, normalizes a zero vector into NaN
            // here; Unity returns the identity.
            Numerics.Vector3 f = Numerics.Vector3.Normalize(forward.ToNumerics());
            Numerics.Vector3 r = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(upwards.ToNumerics(), f));
            Numerics.Vector3 u = Numerics.Vector3.Cross(f, r);
            Numerics.Matrix4x4 m = new Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion { value = Numerics.Quaternion.CreateFromRotationMatrix(m) };
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
            return new Quaternion { value = Numerics.Quaternion.Lerp(a.value, b.value, Mathf.Clamp01(t)) };
        }
    }

    public static class Mathf {
        public static float Clamp01(float value) {
            return Math.Clamp(value, 0f, 1f);
        }
    }

    public struct Keyframe {
        public float time;
        public float value;

        public Keyframe(float time, float value) {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>
    /// Linear between its keys, and clamped to the first and last.
    /// </summary>
    public class AnimationCurve {
        private readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) {
            this.keys = keys;
        }

        /// <summary>
        /// Throws with no keys, where Unity returns 0; Unity also follows the keys' tangents, zero
        /// from Keyframe(time, value), so it eases where this stays straight.
        /// </summary>
        public float Evaluate(float time) {
            for (int i = 1; i < keys.Length; i++) {
                if (time < keys[i].time) {
                    Keyframe a = keys[i - 1];
                    float t = Mathf.Clamp01((time - a.time) / (keys[i].time - a.time));
                    return a.value + (keys[i].value - a.value) * t;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public struct Rect {
        /// <summary>
        /// Keeps nothing it is given, unlike Unity's Rect, which stores position and size.
        /// </summary>
        public Rect(float x, float y, float width, float height) { }
    }
}
