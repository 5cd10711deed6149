// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }

        public Transform transform
        {
            // This always gives the collider's transform, while Unity gives the transform of the
            // attached Rigidbody when there is one.
            get { return collider == null ? null : collider.transform; }
        }
    }

    /// <summary>
    /// Every enabled collider on an active object is an axis-aligned box: a BoxCollider's center and
    /// size (any other collider a unit box) scaled by the transform, rotation ignored.
    /// </summary>
    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        /// <summary>
        /// The nearest box the ray enters within maxDistance on a layer in layerMask; a box the ray
        /// starts inside is not hit, as in Unity.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            if (d.x == 0f && d.y == 0f && d.z == 0f)
            {
                return false;
            }
            float[] o = { origin.x, origin.y, origin.z };
            float[] dir = { d.x, d.y, d.z };
            bool hit = false;
            float nearest = maxDistance;
            foreach (Collider c in ActiveColliders())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0)
                {
                    continue;
                }
                Vector3 center;
                Vector3 half;
                Box(c, out center, out half);
                float[] min = { center.x - half.x, center.y - half.y, center.z - half.z };
                float[] max = { center.x + half.x, center.y + half.y, center.z + half.z };
                float enter = float.NegativeInfinity;
                float exit = float.PositiveInfinity;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    if (dir[axis] == 0f)
                    {
                        miss = o[axis] < min[axis] || o[axis] > max[axis];
                        continue;
                    }
                    float t1 = (min[axis] - o[axis]) / dir[axis];
                    float t2 = (max[axis] - o[axis]) / dir[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (miss || enter > exit || enter < 0f || enter > nearest)
                {
                    continue;
                }
                hit = true;
                nearest = enter;
                hitInfo.collider = c;
                hitInfo.distance = enter;
                hitInfo.point = origin + d * enter;
            }
            return hit;
        }

        static List<Collider> ActiveColliders()
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject g in Host.objects)
            {
                if (!g.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in g.components)
                {
                    Collider collider = c as Collider;
                    if (collider != null && collider.enabled)
                    {
                        found.Add(collider);
                    }
                }
            }
            return found;
        }

        static void Box(Collider c, out Vector3 center, out Vector3 half)
        {
            Vector3 scale = c.transform.lossyScale;
            BoxCollider box = c as BoxCollider;
            Vector3 offset = box == null ? new Vector3(0f, 0f, 0f) : box.center;
            Vector3 size = box == null ? new Vector3(1f, 1f, 1f) : box.size;
            center = c.transform.position + Vector3.Scale(scale, offset);
            half = new Vector3(Math.Abs(size.x * scale.x) * 0.5f, Math.Abs(size.y * scale.y) * 0.5f, Math.Abs(size.z * scale.z) * 0.5f);
        }

        /// <summary>
        /// Called after each frame's Updates: overlapping pairs of boxes (touching faces don't count)
        /// send OnTriggerEnter to both objects when they start to overlap and OnTriggerExit when they
        /// stop, or when one side is disabled, deactivated or destroyed. Colliders of one object, or of
        /// an object and one below it, never trigger each other.
        /// </summary>
        internal static void UpdateTriggers()
        {
            // Any two overlapping enabled colliders send trigger messages here, with no check of
            // isTrigger or of a Rigidbody, unlike Unity, which needs a trigger collider and a
            // Rigidbody on one side; overlapping non-trigger pairs get no OnCollision messages
            // either, and in Unity these messages come from the fixed-timestep physics step rather
            // than once a frame.
            List<Collider> colliders = ActiveColliders();
            Vector3[] centers = new Vector3[colliders.Count];
            Vector3[] halves = new Vector3[colliders.Count];
            for (int i = 0; i < colliders.Count; i++)
            {
                Box(colliders[i], out centers[i], out halves[i]);
            }
            const float slack = 1e-4f;
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Math.Abs(centers[i].x - centers[j].x) >= halves[i].x + halves[j].x - slack
                        || Math.Abs(centers[i].y - centers[j].y) >= halves[i].y + halves[j].y - slack
                        || Math.Abs(centers[i].z - centers[j].z) >= halves[i].z + halves[j].z - slack)
                    {
                        continue;
                    }
                    Transform a = colliders[i].transform;
                    Transform b = colliders[j].transform;
                    if (a.IsChildOf(b) || b.IsChildOf(a))
                    {
                        continue;
                    }
                    now.Add(colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
                }
            }
            HashSet<(Collider, Collider)> current = new HashSet<(Collider, Collider)>(now);
            List<(Collider, Collider)> ended = new List<(Collider, Collider)>();
            foreach ((Collider, Collider) pair in touching)
            {
                if (!current.Contains(pair))
                {
                    ended.Add(pair);
                }
            }
            List<(Collider, Collider)> started = now.FindAll(pair => !touching.Contains(pair));
            touching = current;
            foreach ((Collider, Collider) pair in ended)
            {
                Send(pair.Item1, pair.Item2, false);
                Send(pair.Item2, pair.Item1, false);
            }
            // No OnTriggerStay is ever sent while a pair keeps overlapping, unlike Unity, which
            // sends it on every physics step.
            foreach ((Collider, Collider) pair in started)
            {
                Send(pair.Item1, pair.Item2, true);
                Send(pair.Item2, pair.Item1, true);
            }
        }

        /// <summary>To every script on the receiver's object, enabled or not, as Unity does.</summary>
        static void Send(Collider receiver, Collider other, bool enter)
        {
            GameObject g = receiver.gameObject;
            if (g.destroyed || !g.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in g.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.destroyed)
                {
                    continue;
                }
                Host.MessageMethods messages = Host.Messages(b);
                System.Reflection.MethodInfo method = enter ? messages.OnTriggerEnter : messages.OnTriggerExit;
                if (method != null)
                {
                    Host.Call(b, method, method.GetParameters().Length == 0 ? null : new object[] { other });
                }
            }
        }

        internal static void ResetTriggers()
        {
            touching.Clear();
        }
    }
}
