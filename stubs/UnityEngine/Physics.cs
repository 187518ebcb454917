// Plain stand-in for the game engine, not the engine: vectors, bodies, boxes and the character
// controller, moved once a frame by the stand-in's loop with no gravity and no push-back.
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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        /// <summary>A critically damped spring toward target that closes most of the gap in about
        /// smoothTime seconds; currentVelocity carries its speed from frame to frame.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 4f / smoothTime;
            currentVelocity += ((target - current) * (omega * omega) - currentVelocity * (2f * omega)) * Time.deltaTime;
            return current + currentVelocity * Time.deltaTime;
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>A box of the given size centred on its object.</summary>
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 d = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject other) { gameObject = other; }
    }

    /// <summary>A body of the given height standing on its feet, half of it below its position. It
    /// keeps its own position, taken from the transform at each physics step and when turned on.</summary>
    public class CharacterController : Component
    {
        public float height = 2f;
        public bool isGrounded { get; private set; }
        internal Vector3 position;
        bool on = true;

        public bool enabled
        {
            get => on;
            set { on = value; if (value) position = transform.position; }
        }

        /// <summary>Moves by displacement, stopping on the top of a box that the feet would sink into.</summary>
        public void Move(Vector3 displacement)
        {
            Vector3 to = position + displacement;
            float feet = position.y - height / 2;
            isGrounded = false;
            foreach (var o in Loop.objects)
            {
                var box = o.GetComponent<BoxCollider>();
                if (box == null || o == gameObject) continue;
                Vector3 centre = o.transform.position, half = box.size * 0.5f;
                float top = centre.y + half.y;
                if (Math.Abs(to.x - centre.x) <= half.x && Math.Abs(to.z - centre.z) <= half.z
                    && feet >= top - 0.001f && to.y - height / 2 <= top)
                {
                    to.y = top + height / 2;
                    isGrounded = true;
                }
            }
            transform.position = position = to;
        }
    }

    static class Physics
    {
        /// <summary>Moves every body by its velocity, hands each character controller its transform's
        /// position, then tells the scripts of both objects when a body's box starts to overlap another box.</summary>
        internal static void Step()
        {
            foreach (var o in Loop.objects)
            {
                var body = o.GetComponent<Rigidbody>();
                if (body != null) o.transform.position += body.velocity * Time.deltaTime;
                var controller = o.GetComponent<CharacterController>();
                if (controller != null) controller.position = o.transform.position;
            }
            var objects = Loop.objects.ToArray();
            for (int i = 0; i < objects.Length; i++)
                for (int j = i + 1; j < objects.Length; j++)
                {
                    GameObject a = objects[i], b = objects[j];
                    BoxCollider boxA = a.GetComponent<BoxCollider>(), boxB = b.GetComponent<BoxCollider>();
                    if (boxA == null || boxB == null) continue;
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    Loop.Touch(a, b, boxA.Overlaps(boxB));
                }
        }
    }
}
