using System.Reflection;
using graph2.New;
using graph2.New.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class SceneTests
{
    public SceneTests()
    {
        GameSettings.difficulty = 1;
        GameSettings.mode = 2;
        MazeHost.RegisterScenes();
    }

    private static Generator GeneratorOf(MonoBehaviour script)
    {
        return (Generator)script.GetType().GetField("gen", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
    }

    private static (float, float) PlaceOf((int x, int y) position)
    {
        // Each cell is 7.5 world units with y flipped, so grid (2, 3) becomes world (15, -22.5).
        return (position.x * 7.5f, -position.y * 7.5f);
    }

    private static (float, float) PlaceOf(Component component)
    {
        return (component.transform.position.x, component.transform.position.y);
    }

    [Fact]
    public void GameSpawnsTheMazeAndTheExitTriggerEndsIt()
    {
        SceneManager.LoadScene("Game");
        // The first frame starts the scene's scripts, and the assertions below expect the maze to
        // be spawned by then.
        PlayerLoop.Frame();

        Generator gen = GeneratorOf(Object.FindObjectOfType<MazeGenerator>());
        Room[] rooms = GameObject.FindGameObjectsWithTag("Room").Select(o => o.GetComponent<Room>()).ToArray();
        Assert.Equal(gen.Nodes.Count, rooms.Length);
        foreach (INode node in gen.Nodes)
        {
            // Exactly one room must sit at each node's place.
            Room room = Assert.Single(rooms, r => PlaceOf(r) == PlaceOf(node.Position));
            // Here dy = 1 is the next row down, which lies lower in the world, so it pairs with
            // BottomWall.
            bool Open(int dx, int dy) => node.Edges.Any(e => e.to.Position == (node.X + dx, node.Y + dy));
            Assert.Equal(Open(-1, 0), !room.LeftWall.activeSelf);
            Assert.Equal(Open(1, 0), !room.RightWall.activeSelf);
            Assert.Equal(Open(0, -1), !room.TopWall.activeSelf);
            Assert.Equal(Open(0, 1), !room.BottomWall.activeSelf);
        }
        Player player = Object.FindObjectOfType<Player>();
        Exit exit = Object.FindObjectOfType<Exit>();
        Assert.Equal(PlaceOf(gen.Graph.StartNode.Position), PlaceOf(player));
        Assert.Equal(PlaceOf(gen.Graph.goal), PlaceOf(exit));

        // Up holds the vertical axis for one frame, so the velocity is expected to be (0, VelY)
        // and the animator floats are expected to match.
        Assert.True(MazeHost.Run("up"));
        Assert.Equal(new Vector2(0, player.VelY), player.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0, player.animator.GetFloat("SpeedHor"));
        Assert.Equal(player.VelY, player.animator.GetFloat("SpeedVert"));

        LogicScript logic = Object.FindObjectOfType<LogicScript>();
        // A collider that is not the player's must leave the game over screen hidden; only the
        // player's collider, sent by Run's exit command, shows it.
        exit.gameObject.SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<Collider2D>());
        Assert.False(logic.gameOverScreen.activeSelf);
        Assert.True(MazeHost.Run("exit"));
        Assert.True(logic.gameOverScreen.activeSelf);
        // Once the game is over, a move command is expected to leave the player still.
        Assert.True(MazeHost.Run("left"));
        Assert.Equal(new Vector2(0, 0), player.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0, player.animator.GetFloat("SpeedVert"));
    }

    [Fact]
    public void VisualizerSpawnsEachNodesRoomThenOnlyTheWinningPath()
    {
        SceneManager.LoadScene("Visualizer");
        PlayerLoop.Frame();

        Generator gen = GeneratorOf(Object.FindObjectOfType<StepByStepGenScript>());
        int width = gen.Graph.Dimensions.x;
        // For example, width 7 means size 28 and the camera at (22.5, -22.5, -10), the centre of
        // the grid.
        Assert.Equal(width * 4f, Camera.main.orthographicSize);
        Assert.Equal(new Vector3((width - 1) / 2f * 7.5f, -(width - 1) / 2f * 7.5f, -10), Camera.main.transform.position);
        for (int i = 0; i < gen.Nodes.Count; i++)
        {
            MazeHost.Run("key");
            GameObject[] spawned = GameObject.FindGameObjectsWithTag("Room");
            Assert.Equal(i + 2, spawned.Length);
            // FindGameObjectsWithTag keeps creation order, so the last match is the newest room.
            // The test expects i + 2 rooms after the (i + 1)th key, with the newest at node i.
            Assert.Equal(PlaceOf(gen.Nodes[i].Position), PlaceOf(spawned[^1].transform));
        }
        MazeHost.Run("key");
        // One key past the last node leaves only the winning path's rooms, in path order.
        Assert.Equal(gen.GetWinningPath().Select(n => PlaceOf(n.Position)), GameObject.FindGameObjectsWithTag("Room").Select(o => PlaceOf(o.transform)));
    }

    [Fact]
    public void MenuSetsGameSettingsAndButtonsLoadTheirScenes()
    {
        // The difficulty is set before loading, so the menu should show difficulty 3 and dropdown
        // index 1 for the constructor's mode 2.
        GameSettings.difficulty = 3;
        SceneManager.LoadScene("Menu");
        PlayerLoop.Frame();
        MenuLogic menu = Object.FindObjectOfType<MenuLogic>();
        Assert.Equal(3, menu.difficultySlider.value);
        Assert.Equal(1, menu.modeDropdown.value);

        Assert.True(MazeHost.Run("difficulty 1"));
        Assert.True(MazeHost.Run("mode 3"));
        // A value out of range is rejected without a frame, leaving the difficulty at 1.
        Assert.False(MazeHost.Run("difficulty 4"));
        Assert.Equal(1, GameSettings.difficulty);
        Assert.Equal(3, GameSettings.mode);

        string Scene() => SceneManager.GetActiveScene().name;
        MazeHost.Run("play");
        Assert.Equal("Game", Scene());
        MazeGenerator first = Object.FindObjectOfType<MazeGenerator>();
        MazeHost.Run("restart");
        Assert.Equal("Game", Scene());
        // Restart reloads the Game scene, so the generator is a new object.
        Assert.NotSame(first, Object.FindObjectOfType<MazeGenerator>());
        MazeHost.Run("menu");
        Assert.Equal("Menu", Scene());
        MazeHost.Run("visualizer");
        Assert.Equal("Visualizer", Scene());
        MazeHost.Run("menu");
        Assert.Equal("Menu", Scene());
    }
}
