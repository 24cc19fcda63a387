/*
 * Replays maze generation one key press at a time. Start fits the orthographic camera to the grid
 * and spawns the start room. Each later key press spawns the next node from the generator's node
 * list. After the last node, a key press clears every object tagged Room and spawns only the
 * winning path, which repeats on every further press.
 */
using graph2.New;
using graph2.New.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static graph2.New.Nodes.GameNode;

public class StepByStepGenScript : MonoBehaviour
{
    public GameObject RoomPrefab;

    private Generator gen = new Generator((int)GameSettings.difficulty, GameSettings.mode);

    private List<INode> steps
    {
        get { return gen.Nodes; }
    }

    public int currentStep;
    // Start is called before the first frame update
    void Start()
    {
        Camera camera = Camera.main;
        // Orthographic size is half the view height, so 4 units per cell gives 8 units of view per
        // 7.5-unit room; a 10-cell grid gets size 40.
        camera.orthographicSize = gen.Graph.Dimensions.Item1 * 4f;
        // This centres on the grid: for 10 cells both offsets are 33.75 units, and z = -10 keeps
        // the camera in front of the rooms.
        camera.transform.position = new Vector3((gen.Graph.Dimensions.Item1-1)/ 2f * 7.5f, -((gen.Graph.Dimensions.Item2-1)/ 2f * 7.5f), -10);
        SpawnRoom(gen.Graph.StartNode);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown)
        {
            if (currentStep < steps.Count())
            {
                SpawnRoom(steps[currentStep]);
                currentStep++;
            }
            else if (currentStep >= steps.Count())
            {
                // The tag search runs before the path rooms are spawned, so only earlier rooms are
                // found; this relies on the room prefab carrying the Room tag.
                DeSpawnRooms();
                foreach (INode node in gen.GetWinningPath())
                {
                    SpawnRoom(node);
                }
            }
        }
    }

    public GameObject SpawnRoom(INode node)
    {
        var (x, y) = (node.X, -node.Y);

        Vector3 position = new Vector3(x * 7.5f, y * 7.5f);
        GameObject room = Instantiate(RoomPrefab, position, Quaternion.identity);
        room.GetComponent<Room>().ConfigureWalls(node);
        return room;
    }

    public void DeSpawnRooms()
    {
        GameObject[] rooms = GameObject.FindGameObjectsWithTag("Room");
        foreach(GameObject room in rooms)
        {
            Destroy(room);
        }
    }
}
