/*
 * Builds a playable maze when the scene starts. A Generator, created with the component from the
 * values in GameSettings, produces a grid graph. Start then instantiates a room for every node,
 * opening its walls from the node's edges, and places the player on the start node and the exit at
 * the goal position. Grid cells map to world space 7.5 units apart, with Y negated so that grid
 * rows grow downward on screen.
 */
using graph2.New;
using graph2.New.Nodes;
using UnityEngine;
using UnityEngine.UI;

public class MazeGenerator : MonoBehaviour
{
    public GameObject PlayerPrefab;
    public GameObject RoomPrefab;
    public GameObject ExitPrefab;

    /// <summary>
    /// This runs when the component is created, so GameSettings must hold the chosen values before
    /// the scene loads; the float difficulty is truncated, so 2.9 becomes 2.
    /// </summary>
    private Generator gen = new Generator((int)GameSettings.difficulty, GameSettings.mode);
    private GridGraph graph
    {
        get { return gen.Graph; }
    }
    public GameObject SpawnPlayer(INode node)
    {
        // A node at (2, 3) lands at world position (15, -22.5).
        var (x, y) = (node.X, -node.Y);

        Vector3 position = new Vector3(x * 7.5f, y * 7.5f);
        GameObject player = Instantiate(PlayerPrefab, position, Quaternion.identity);

        return player;
    }
    public GameObject SpawnExit((int, int) endPos)
    {
        var (x, y) = (endPos.Item1, -endPos.Item2);

        Vector3 position = new Vector3(x * 7.5f, y * 7.5f);
        GameObject exit = Instantiate(ExitPrefab, position, Quaternion.identity);

        return exit;
    }

    public GameObject SpawnRoom(INode node)
    {
        var (x, y) = (node.X, -node.Y);

        Vector3 position = new Vector3(x * 7.5f, y * 7.5f);
        GameObject room = Instantiate(RoomPrefab, position, Quaternion.identity);
        room.GetComponent<Room>().ConfigureWalls(node);
        return room;
    }
    // Start is called before the first frame update
    void Start()
    {
        foreach (INode node in graph.Nodes)
        {
            SpawnRoom(node);
        }
        SpawnPlayer(graph.StartNode);
        // The goal is stored on the graph as a position tuple rather than a node, which is why the
        // exit gets its own tuple-based spawn method.
        SpawnExit(graph.goal);
    }
}
