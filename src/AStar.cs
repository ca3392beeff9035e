/*
 * Runs an A* search over a graph whose nodes link to each other by index into a shared list, then
 * hands the route to a callback as start-to-end positions. Costs and parent links are written onto
 * the node objects themselves. A heap orders the open set, a hash set holds finished nodes, and an
 * unreachable end yields null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class AStar
{
    public static void CalculatePath(PolyNav2D.PathNode startNode, PolyNav2D.PathNode endNode, List<PolyNav2D.PathNode> allNodes, Action<Vector2[]> callback)
    {
        Vector2[] path = Internal_CalculatePath(startNode, endNode, allNodes);

        // The callback runs synchronously on the calling thread and receives null when no route
        // exists.
        callback.Invoke(path);
    }

    private static Vector2[] Internal_CalculatePath(PolyNav2D.PathNode startNode, PolyNav2D.PathNode endNode, List<PolyNav2D.PathNode> allNodes)
    {
        // Capacity equals the node count: a node is added only when absent from the open set, and
        // once removed it is closed and skipped, so the heap cannot overflow.
        Heap<PolyNav2D.PathNode> openSet = new Heap<PolyNav2D.PathNode>(allNodes.Count);
        HashSet<PolyNav2D.PathNode> closedSet = new HashSet<PolyNav2D.PathNode>();

        bool pathSuccess = false;
        {
            openSet.Add(startNode);
            while (openSet.Count > 0)
            {
                PolyNav2D.PathNode currentNode = openSet.RemoveFirst();
                if (currentNode == endNode)
                {
                    pathSuccess = true;
                    break;
                }

                closedSet.Add(currentNode);

                List<int> linkedNodes = currentNode.links;
                for (int i = 0; i < linkedNodes.Count; i++)
                {
                    PolyNav2D.PathNode neighbour = allNodes[linkedNodes[i]];
                    if (closedSet.Contains(neighbour))
                    {
                        continue;
                    }

                    float newMovementCostToNeighbour = currentNode.gCost + GetDistance(currentNode, neighbour);
                    // A neighbour outside the open set always takes the new cost whatever its
                    // stored gCost holds; one already inside is updated only when this route is
                    // cheaper.
                    if (newMovementCostToNeighbour < neighbour.gCost || !openSet.Contains(neighbour))
                    {
                        neighbour.gCost = newMovementCostToNeighbour;
                        neighbour.hCost = GetDistance(neighbour, endNode);
                        neighbour.parent = currentNode;

                        if (!openSet.Contains(neighbour))
                        {
                            openSet.Add(neighbour);
                        }
                        else
                        {
                            openSet.UpdateItem(neighbour);
                        }
                    }
                }
            }
        }

        if (pathSuccess)
        {
            List<Vector2> waypoints = new List<Vector2>();
            // Example: route A→B→C gives [C, B] from the parent walk, then A is appended and the
            // list reversed to [A, B, C]; when start equals end the loop is skipped and the result
            // is the single start position.
            for (PolyNav2D.PathNode currentNode = endNode; currentNode != startNode; currentNode = currentNode.parent)
            {
                waypoints.Add(currentNode.pos);
            }

            waypoints.Add(startNode.pos);
            waypoints.Reverse();

            return waypoints.ToArray();
        }

        return null;
    }

    static float GetDistance(PolyNav2D.PathNode a, PolyNav2D.PathNode b)
    {
        return (a.pos - b.pos).magnitude;
    }
}
