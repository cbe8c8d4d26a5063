// Stand-in for the Unity engine (not Unity itself): plain box physics. A BoxCollider is an
// axis-aligned box at its object's world position; non-kinematic bodies move by their velocity and
// report the boxes they start or stop overlapping.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { VelocityChange }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool isKinematic;

        public void AddForce(float x, float y, float z, ForceMode mode) { velocity += new Vector3(x, y, z); }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min { get { return transform.position + center - size / 2; } }
        internal Vector3 max { get { return transform.position + center + size / 2; } }

        internal bool Holds(Vector3 p) { return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z; }

        internal bool Overlaps(BoxCollider o)
        {
            Vector3 a = min, b = max, c = o.min, d = o.max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }
    }

    public sealed class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes() { return Engine.Live().SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList(); }

        static Rigidbody Moving(Component c)
        {
            var body = c.GetComponent<Rigidbody>();
            return body != null && !body.isKinematic ? body : null;
        }

        internal static void Simulate()
        {
            foreach (GameObject g in Engine.Live())
            {
                Rigidbody body = Moving(g.transform);
                // Only velocity moves bodies here: drag is never read and no gravity is added,
                // while Unity damps velocity by drag and pulls non-kinematic bodies down by
                // default.
                if (body != null) g.transform.position += body.velocity * Time.deltaTime;
            }
            List<BoxCollider> boxes = Boxes();
            var touching = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (BoxCollider a in boxes)
                if (Moving(a) != null)
                    foreach (BoxCollider b in boxes)
                        if (a.gameObject != b.gameObject && a.Overlaps(b))
                            touching.Add(a.id < b.id ? (a, b) : (b, a));
            foreach (var pair in touching.Where(p => !contacts.Contains(p)).ToList())
                Touch(pair.Item1, pair.Item2, "Enter");
            foreach (var pair in contacts.Where(p => !touching.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)).ToList())
                Touch(pair.Item1, pair.Item2, "Exit");
            contacts = touching;
        }

        static void Touch(BoxCollider a, BoxCollider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Engine.SendTo(a.gameObject, "OnTrigger" + phase, b);
                Engine.SendTo(b.gameObject, "OnTrigger" + phase, a);
            }
            else if (phase == "Enter")
            {
                Vector3 va = Velocity(a), vb = Velocity(b);
                Engine.SendTo(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, relativeVelocity = va - vb });
                Engine.SendTo(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, relativeVelocity = vb - va });
            }
        }

        static Vector3 Velocity(Component c)
        {
            var body = c.GetComponent<Rigidbody>();
            return body == null ? new Vector3() : body.velocity;
        }

        /// <summary>The nearest box the ray meets within maxDistance, ignoring boxes that hold its origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (BoxCollider box in Boxes())
            {
                if (box.Holds(origin)) continue;
                float near = 0, far = best;
                Vector3 lo = box.min, hi = box.max;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(v[i]) < 1e-7f)
                    {
                        if (o[i] < a[i] || o[i] > b[i]) near = far + 1;
                        continue;
                    }
                    float t1 = (a[i] - o[i]) / v[i], t2 = (b[i] - o[i]) / v[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near <= best && (hitInfo.collider == null || near < best))
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
