// Stand-in for UnityEngine's 2D physics queries: point, circle and ray tests over box, circle and polygon colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        public Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0), max = new Vector3(float.MinValue, float.MinValue, 0);
                foreach (var p in Outline())
                {
                    Vector3 w = transform.TransformPoint(p);
                    min = new Vector3(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y), 0);
                    max = new Vector3(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y), 0);
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        public bool OverlapPoint(Vector2 point) { return ContainsLocal(Local(point)); }

        internal Vector2 Local(Vector2 world) { return transform.InverseTransformPoint(new Vector3(world.x, world.y, transform.position.z)); }
        /// <summary>
        /// Dividing by the larger scale axis makes the query a local circle, not the world one:
        /// with lossyScale (2, 1) a radius of 1 becomes 0.5 on both local axes. Unity tests the
        /// true world circle.
        /// </summary>
        internal float LocalRadius(float r)
        {
            Vector3 s = transform.lossyScale;
            float scale = Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            return scale == 0 ? 0 : r / scale;
        }
        internal abstract bool ContainsLocal(Vector2 p);
        internal abstract float LocalDistance(Vector2 p);
        /// <summary>Corners (or a circle's bounding box) in local space.</summary>
        internal abstract IEnumerable<Vector2> Outline();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override bool ContainsLocal(Vector2 p)
        {
            return Mathf.Abs(p.x - offset.x) <= size.x / 2 && Mathf.Abs(p.y - offset.y) <= size.y / 2;
        }
        internal override float LocalDistance(Vector2 p)
        {
            float dx = Mathf.Max(0, Mathf.Abs(p.x - offset.x) - size.x / 2), dy = Mathf.Max(0, Mathf.Abs(p.y - offset.y) - size.y / 2);
            return Mathf.Sqrt(dx * dx + dy * dy);
        }
        internal override IEnumerable<Vector2> Outline()
        {
            float x = size.x / 2, y = size.y / 2;
            return new[] { offset + new Vector2(-x, -y), offset + new Vector2(x, -y), offset + new Vector2(x, y), offset + new Vector2(-x, y) };
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool ContainsLocal(Vector2 p) { return Vector2.Distance(p, offset) <= radius; }
        internal override float LocalDistance(Vector2 p) { return Mathf.Max(0, Vector2.Distance(p, offset) - radius); }
        internal override IEnumerable<Vector2> Outline()
        {
            // Only two opposite corners stand for the circle, so bounds turn with them under
            // rotation: at 45 degrees both land on one vertical line and the box has zero width.
            // Unity's circle bounds do not shrink with rotation.
            return new[] { offset + new Vector2(-radius, -radius), offset + new Vector2(radius, radius) };
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
        internal override bool ContainsLocal(Vector2 p)
        {
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i] + offset, b = points[j] + offset;
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }
        internal override float LocalDistance(Vector2 p)
        {
            if (ContainsLocal(p)) return 0;
            float best = float.MaxValue;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[j] + offset, ab = points[i] + offset - a;
                float len = ab.x * ab.x + ab.y * ab.y;
                float t = len == 0 ? 0 : Mathf.Clamp01(((p.x - a.x) * ab.x + (p.y - a.y) * ab.y) / len);
                best = Mathf.Min(best, Vector2.Distance(p, a + ab * t));
            }
            return best;
        }
        internal override IEnumerable<Vector2> Outline() { return points.Select(x => x + offset); }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public float distance { get; set; }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>Enabled colliders of active objects in the mask, nearest z first, the newest first among equals.</summary>
        static IEnumerable<Collider2D> Colliders(int mask)
        {
            return Engine.LiveObjects().Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
                .SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled)
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.GetInstanceID()).ToList();
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask) { return OverlapPointAll(point, layerMask).FirstOrDefault(); }
        public static Collider2D[] OverlapPointAll(Vector2 point) { return OverlapPointAll(point, DefaultRaycastLayers); }
        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask)
        {
            return Colliders(layerMask).Where(c => c.OverlapPoint(point)).ToArray();
        }
        public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results, int layerMask) { return Fill(OverlapPointAll(point, layerMask), results); }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) { return OverlapCircleAll(point, radius, layerMask).FirstOrDefault(); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Colliders(layerMask).Where(c => c.LocalDistance(c.Local(point)) <= c.LocalRadius(radius)).ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Cast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers).FirstOrDefault();
        }
        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance)
        {
            return Fill(Cast(origin, direction, distance, DefaultRaycastLayers).ToArray(), results);
        }
        public static int LinecastNonAlloc(Vector2 start, Vector2 end, RaycastHit2D[] results, int layerMask)
        {
            return Fill(Cast(start, end - start, Vector2.Distance(start, end), layerMask).ToArray(), results);
        }

        /// <summary>A zero direction is a point query; otherwise the segment is walked in small steps.</summary>
        static IEnumerable<RaycastHit2D> Cast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            if (direction.x == 0 && direction.y == 0)
                return OverlapPointAll(origin, layerMask).Select(c => new RaycastHit2D { collider = c, point = origin });
            // An infinite distance is cut to 1000 units here; Unity's ray has no such limit.
            float length = float.IsInfinity(distance) ? 1000 : distance;
            Vector2 dir = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (var c in Colliders(layerMask))
            {
                const float step = 0.01f;
                // Each collider is sampled every 0.01 units, so a hit point and distance can lie
                // up to one step past the edge, and a part thinner than a step can be missed.
                // Unity computes the exact crossing.
                for (float d = 0; d <= length; d += step)
                {
                    Vector2 p = origin + dir * d;
                    if (c.OverlapPoint(p)) { hits.Add(new RaycastHit2D { collider = c, point = p, distance = d }); break; }
                }
            }
            return hits.OrderBy(h => h.distance);
        }

        static int Fill<T>(T[] found, T[] results)
        {
            int n = Mathf.Min(found.Length, results.Length);
            for (int i = 0; i < n; i++) results[i] = found[i];
            return n;
        }
    }
}
