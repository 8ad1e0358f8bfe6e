// A stand-in for the Unity engine: positions, rotations as Euler angles, and the parent chain.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 euler;

        /// <summary>
        /// Position is stored on its own, so moving a parent leaves its children where they are,
        /// unlike Unity, where children follow their parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion rotation => new Quaternion { eulerAngles = euler };
        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Rotate(float x, float y, float z)
        {
            // Adds each angle to the stored Euler angle and wraps it into 0 to 360, unlike Unity,
            // which turns the object about its own local axes.
            euler = new Vector3((euler.x + x + 360) % 360, (euler.y + y + 360) % 360, (euler.z + z + 360) % 360);
        }

        // Moves along the object's own axes: z is its facing.
        public void Translate(float x, float y, float z) => position += Rotated(new Vector3(x, y, z));

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = MathF.Atan2(d.x, d.z) * 180 / MathF.PI;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI;
            euler = new Vector3(0, 0, 0);
            Rotate(pitch, yaw, 0);
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            // Applies only this object's position, rotation and scale and ignores the parent
            // chain, unlike Unity, which applies every ancestor as well.
            return position + Rotated(new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z));
        }

        private Vector3 Rotated(Vector3 v)
        {
            const float toRadians = MathF.PI / 180;
            var turn = System.Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * toRadians, euler.x * toRadians, euler.z * toRadians);
            var turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), turn);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public class RectTransform : Transform
    {
    }

    public static class RectTransformUtility
    {
        // Every canvas here is an overlay: the screen point is taken directly, whatever the camera.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2((screenPoint.x - rect.position.x) / rect.localScale.x, (screenPoint.y - rect.position.y) / rect.localScale.y);
            return true;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }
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

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // Equal within a tiny tolerance, as in the engine.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget * (maxDistanceDelta / distance);
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static int Max(int a, int b) => Math.Max(a, b);
    }
}
