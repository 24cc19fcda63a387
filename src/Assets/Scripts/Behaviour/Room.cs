/*
 * Opens a room prefab's walls to match its graph node. A wall is hidden when the node has an edge
 * to the orthogonally adjacent cell on that side. Because grid Y grows downward, Y - 1 is the top
 * neighbour. With no edges, or null Edges, all four walls stay active.
 */
using graph2.New.Nodes;
using System.Linq;
using UnityEngine;

public class Room : MonoBehaviour
{
    public int X, Y;
    public float Width, Height;
    public GameObject LeftWall;
    public GameObject RightWall;
    public GameObject TopWall;
    public GameObject BottomWall;


    public void ConfigureWalls(INode node)
    {
        if (node.Edges != null)
        {
            // Only the edge target's position is checked, so an edge to a non-adjacent cell opens
            // no wall.
            if (node.Edges.Any(x => (x.to.Position.Item1 == node.X - 1) && (x.to.Position.Item2 == node.Y)))
                LeftWall.SetActive(false);
            if (node.Edges.Any(x => (x.to.Position.Item1 == node.X + 1) && (x.to.Position.Item2 == node.Y)))
                RightWall.SetActive(false);
            if (node.Edges.Any(x => (x.to.Position.Item1 == node.X) && (x.to.Position.Item2 == node.Y - 1)))
                TopWall.SetActive(false);
            if (node.Edges.Any(x => (x.to.Position.Item1 == node.X) && (x.to.Position.Item2 == node.Y + 1)))
                BottomWall.SetActive(false);
        }
    }
}
