// Stand-in for Unity's physics, boxes only: 3D boxes for taps, 2D boxes for triggers and
// raycasts, and Rigidbody2D moved by its velocity. Boxes are axis aligned and ignore scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public bool Contains(Vector3 world)
        {
            Vector3 c = transform.position + center;
            return Mathf.Abs(world.x - c.x) <= size.x / 2 && Mathf.Abs(world.y - c.y) <= size.y / 2;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = Vector2.zero;

        internal Vector2 Min { get { Vector2 c = (Vector2)transform.position + offset; return new Vector2(c.x - size.x / 2, c.y - size.y / 2); } }
        internal Vector2 Max { get { Vector2 c = (Vector2)transform.position + offset; return new Vector2(c.x + size.x / 2, c.y + size.y / 2); } }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a0 = Min, a1 = Max, b0 = other.Min, b1 = other.Max;
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        // Force mode over one physics step of 0.02 s.
        public void AddForce(Vector2 force) { velocity = velocity + force * (0.02f / mass); }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class LayerMask
    {
        /// <summary>
        /// Layer names are fixed here rather than read from the project's layer settings as in
        /// Unity.
        /// </summary>
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Sign" };

        public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var best = new RaycastHit2D();
            float bestT = float.MaxValue;
            foreach (Collider2D box in Host.Colliders2D())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                // t counts multiples of direction, so distance is in world units only when
                // direction has length 1; Unity normalizes the direction first.
                float t = Enter(origin, direction, box.Min, box.Max);
                if (t >= 0 && t <= distance && t < bestT)
                {
                    bestT = t;
                    best.collider = box;
                    best.point = origin + direction * t;
                }
            }
            return best;
        }

        // Distance along the ray to the box (0 when the origin is inside), or -1 when it misses.
        static float Enter(Vector2 o, Vector2 d, Vector2 min, Vector2 max)
        {
            float t0 = 0, t1 = float.MaxValue;
            float[] os = { o.x, o.y }, ds = { d.x, d.y }, mins = { min.x, min.y }, maxs = { max.x, max.y };
            for (int i = 0; i < 2; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-6f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                if (a > b) { float s = a; a = b; b = s; }
                t0 = Mathf.Max(t0, a);
                t1 = Mathf.Min(t1, b);
                if (t0 > t1) return -1;
            }
            return t0;
        }
    }
}
