/*
 * The path a unit walks: from where it stands to the destination around the colliders on the
 * "Wall" layer, over nodes at their corners (AStar). Without a path (a destination in a wall)
 * distanceMove is -1 and the path is the straight line.
 */
using System.Collections.Generic;
using PolyNav2D;
using UnityEngine;

public class NavAgent
{
    private readonly Transform transform;

    public NavAgent(Transform transform)
    {
        this.transform = transform;
    }

    public float stoppingDistance = 0.05f;

    public float distanceMove { get; private set; }

    public Vector3 endPoint { get; private set; }

    public Vector2[] path { get; private set; }

    public void SetDestination(Vector3 destination)
    {
        int layerWall = LayerMask.GetMask("Wall");
        var nodes = new List<PathNode> { new PathNode { pos = transform.position }, new PathNode { pos = destination } };
        foreach (var col in Object.FindObjectsOfType<Collider2D>())
        {
            if ((layerWall & 1 << col.gameObject.layer) == 0) continue;
            Bounds b = col.bounds;
            for (int i = 0; i < 4; i++)
                nodes.Add(new PathNode { pos = new Vector2(i % 2 == 0 ? b.min.x - 0.1f : b.max.x + 0.1f, i < 2 ? b.min.y - 0.1f : b.max.y + 0.1f) });
        }
        for (int i = 0; i < nodes.Count; i++)
            for (int j = 0; j < nodes.Count; j++)
                if (i != j && !StaticFunc.HasBlocked(nodes[i].pos, nodes[j].pos, layerWall, out _)) nodes[i].links.Add(j);
        Vector2[] found = null;
        AStar.CalculatePath(nodes[0], nodes[1], nodes, p => found = p);
        path = found ?? new Vector2[] { transform.position, destination };
        distanceMove = found == null ? -1 : 0;
        for (int i = 1; found != null && i < found.Length; i++) distanceMove += Vector2.Distance(found[i - 1], found[i]);
        endPoint = destination;
    }
}
