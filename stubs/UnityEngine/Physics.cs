// A stand-in for the Unity engine: the camera's screen points and plain box physics, no real physics engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>The Camera on the active object tagged "MainCamera".</summary>
        public static Camera main =>
            Engine.Live().Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Screen points are world units from the camera centre.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3(transform.position.x + p.x, transform.position.y + p.y, transform.position.z + p.z);

        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p), direction = new Vector3(0, 0, 1) };
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box centred on the object, size times localScale.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// Size uses scale but ignores rotation, so a spinning body keeps an axis-aligned box,
        /// unlike Unity.
        /// </summary>
        internal float Half(int axis) => (axis == 0 ? size.x * transform.localScale.x : size.y * transform.localScale.y) / 2;

        internal float Centre(int axis) => axis == 0 ? transform.position.x : transform.position.y;

        /// <summary>How far the two boxes overlap along the axis; 0 when they just touch.</summary>
        internal float Overlap(BoxCollider2D other, int axis) =>
            Half(axis) + other.Half(axis) - System.Math.Abs(Centre(axis) - other.Centre(axis));
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        internal Vector2 force;
        internal float torque, spin;

        public void AddForce(Vector2 force)
        {
            this.force.x += force.x;
            this.force.y += force.y;
        }

        public void AddTorque(float torque) => this.torque += torque;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        const float Gravity = -9.81f, Touch = 0.01f;
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Boxes() => Engine.Live().Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null).ToList();

        /// <summary>The box under the point, the one nearest the camera where boxes overlap.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Boxes().Where(b => System.Math.Abs(origin.x - b.Centre(0)) <= b.Half(0) && System.Math.Abs(origin.y - b.Centre(1)) <= b.Half(1))
                .OrderBy(b => b.transform.position.z).FirstOrDefault()
        };

        /// <summary>Moves the bodies (mass 1), pushes them out of solid boxes with no body, then sends the contacts.</summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var boxes = Boxes();
            // Bodies are pushed out only from boxes without a Rigidbody2D, so two bodies pass
            // through each other, unlike Unity.
            var solids = boxes.Where(b => !b.isTrigger && b.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (var body in Engine.Live().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic))
            {
                body.velocity.x += body.force.x * dt;
                body.velocity.y += (Gravity + body.force.y) * dt;
                body.spin += body.torque * dt;
                body.force = Vector2.zero;
                body.torque = 0;
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
                body.transform.Rotate(0, 0, body.spin * dt);

                var box = body.GetComponent<BoxCollider2D>();
                if (box == null || box.isTrigger) continue;
                foreach (var solid in solids)
                {
                    float ox = box.Overlap(solid, 0), oy = box.Overlap(solid, 1);
                    if (ox <= 0 || oy <= 0) continue;
                    int axis = ox < oy ? 0 : 1;
                    float side = System.Math.Sign(box.Centre(axis) - solid.Centre(axis)), push = side * System.Math.Min(ox, oy);
                    p = body.transform.position;
                    body.transform.position = axis == 0 ? new Vector3(p.x + push, p.y, p.z) : new Vector3(p.x, p.y + push, p.z);
                    if (axis == 0 && body.velocity.x * side < 0) body.velocity.x = 0;
                    if (axis == 1 && body.velocity.y * side < 0) body.velocity.y = 0;
                }
            }

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].GetComponent<Rigidbody2D>() != null || boxes[j].GetComponent<Rigidbody2D>() != null)
                        && boxes[i].Overlap(boxes[j], 0) > -Touch && boxes[i].Overlap(boxes[j], 1) > -Touch)
                        now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Union(contacts).ToList())
            {
                bool began = !contacts.Contains((a, b)), ended = !now.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    // Triggers get only the Enter message, with no OnTriggerStay2D or
                    // OnTriggerExit2D as Unity sends.
                    if (began) Meet(a, b, "OnTriggerEnter2D", b, a);
                }
                else
                    Meet(a, b, began ? "OnCollisionEnter2D" : ended ? "OnCollisionExit2D" : "OnCollisionStay2D",
                        new Collision2D { gameObject = b.gameObject }, new Collision2D { gameObject = a.gameObject });
            }
            contacts = now;
        }

        static void Meet(BoxCollider2D a, BoxCollider2D b, string message, object toA, object toB)
        {
            Engine.Send(a.gameObject, message, toA);
            Engine.Send(b.gameObject, message, toB);
        }
    }
}
