// Stand-in for UnityEngine.Bounds (an axis-aligned box), written for this project's callers.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center { get; set; }
        // Half the size.
        public Vector3 extents { get; set; }

        public Bounds(Vector3 center, Vector3 size) : this()
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
    }
}
