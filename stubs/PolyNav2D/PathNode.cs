// Stands in for PolyNav's PolyNav2D.PathNode: a navigation node for src's AStar (compiled into Game.csproj, as it implements src's IHeapItem).
using System.Collections.Generic;
using UnityEngine;

namespace PolyNav2D
{
    public class PathNode : IHeapItem<PathNode>
    {
        public Vector2 pos;
        /// <summary>Indices of the linked nodes in the list passed to AStar.</summary>
        public List<int> links = new List<int>();
        public float gCost;
        public float hCost;
        public PathNode parent;

        public int heapIndex { get; set; }

        /// <summary>Positive when this node should leave the heap first: the lower fCost, then the lower hCost.</summary>
        public int CompareTo(PathNode other)
        {
            int compare = (gCost + hCost).CompareTo(other.gCost + other.hCost);
            if (compare == 0) compare = hCost.CompareTo(other.hCost);
            return -compare;
        }
    }
}
