// Stand-in for Unity's physics and cameras: world-aligned boxes that overlap (trigger and
// collision messages), bodies that move by their velocity, ray casts and perspective camera rays.
// No real physics engine: no gravity, no pushing apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();

        static bool On(Component c) =>
            !c.destroyed && c.gameObject.activeInHierarchy && (c is Collider c3 ? c3.enabled : c is Collider2D c2 && c2.enabled);

        static bool Trigger(Component c) => c is Collider c3 ? c3.isTrigger : ((Collider2D)c).isTrigger;

        /// <summary>The collider's world-aligned box; a 2D box has no depth.</summary>
        static void Box(Component c, out Vector3 min, out Vector3 max)
        {
            // The box follows only the position: rotation and scale are ignored and center is
            // added along world axes, while Unity's BoxCollider turns and scales with its
            // transform. Any other collider counts as a unit cube.
            Vector3 p = c.transform.position, half;
            if (c is BoxCollider b) { p += b.center; half = b.size * 0.5f; }
            else if (c is BoxCollider2D b2) half = new Vector3(b2.size.x / 2, b2.size.y / 2, float.PositiveInfinity);
            else half = Vector3.one * 0.5f;
            min = p - half;
            max = p + half;
        }

        static Rigidbody Body(Component c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
            return null;
        }

        static bool Overlap(Component a, Component b)
        {
            Box(a, out Vector3 amin, out Vector3 amax);
            Box(b, out Vector3 bmin, out Vector3 bmax);
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        /// <summary>Moves bodies and agents, then sends Enter, Stay and Exit for each pair of boxes.</summary>
        internal static void Step()
        {
            List<Component> all = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
            foreach (Rigidbody rb in all.OfType<Rigidbody>())
                if (!rb.isKinematic) rb.transform.position += rb.velocity * Time.deltaTime;
            foreach (AI.NavMeshAgent agent in all.OfType<AI.NavMeshAgent>())
                if (agent.enabled) agent.Step();
            List<Component> colliders = all.Where(c => (c is Collider || c is Collider2D) && On(c)).ToList();
            List<(Component, Component)> now = new List<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Component a = colliders[i], b = colliders[j];
                    if ((a is Collider) != (b is Collider) || a.gameObject == b.gameObject) continue;
                    Rigidbody body = Body(a);
                    if (body != null && body == Body(b)) continue;
                    // Pairs are reported here whether or not a Rigidbody is present. Unity sends
                    // trigger and collision messages only when one of the pair has a Rigidbody
                    // (Rigidbody2D for 2D), and collision messages need a non-kinematic one.
                    if (Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in now) Send(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList()) Send(pair, "Exit");
            contacts = new HashSet<(Component, Component)>(now);
        }

        static void Send((Component a, Component b) pair, string phase)
        {
            bool trigger = Trigger(pair.a) || Trigger(pair.b), flat = pair.a is Collider2D;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + (flat ? "2D" : "");
            Deliver(pair.a, pair.b, message, trigger, flat);
            Deliver(pair.b, pair.a, message, trigger, flat);
        }

        static void Deliver(Component to, Component other, string message, bool trigger, bool flat)
        {
            if (to.destroyed || !to.gameObject.activeInHierarchy) return;
            object arg = trigger ? other
                : flat ? new Collision2D { gameObject = other.gameObject, collider = (Collider2D)other }
                : (object)new Collision { gameObject = other.gameObject, collider = (Collider)other };
            foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Call(mb, message, arg);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        /// <summary>The nearest box that the ray enters within the distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(On).ToList())
            {
                Box(c, out Vector3 min, out Vector3 max);
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                    float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Math.Abs(v) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (miss || enter > exit || enter < 0 || enter > maxDistance || enter >= best) continue;
                best = enter;
                hitInfo = new RaycastHit { collider = c, point = origin + d * enter, distance = enter };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>A perspective camera at its transform, for the 1280 x 720 screen.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        float TanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360);
        static float Aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));

        public Ray ViewportPointToRay(Vector3 v) =>
            new Ray(transform.position, transform.rotation * new Vector3((2 * v.x - 1) * TanHalf * Aspect, (2 * v.y - 1) * TanHalf, 1));

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(0.5f + l.x / (l.z * TanHalf * Aspect) / 2, 0.5f + l.y / (l.z * TanHalf) / 2, l.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v) =>
            transform.position + transform.rotation * new Vector3((2 * v.x - 1) * TanHalf * Aspect * v.z, (2 * v.y - 1) * TanHalf * v.z, v.z);
    }
}
