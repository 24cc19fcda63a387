/*
 * Tests the maze graph generator on its own, without the engine. One test runs the GraphGenerator
 * console program's entry point and checks its four printed numbers. Another builds a Generator
 * for three difficulty and mode pairs and checks the square's size, where the start and goal lie,
 * and that the winning path follows edges. The last checks that SerializeLayoutJSON writes the
 * same JSON it returns, with one object per room.
 */
using System.Reflection;
using System.Text.Json;
using graph2.New;
using graph2.New.Nodes;

// The scenes share the engine stand-in's static state, and the console program the Console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GeneratorTests
{
    [Fact]
    public void ConsoleProgramPrintsFourFiguresAndEveryMazeValidates()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // With empty input, any read by the program gets end of input at once instead of waiting
        // on the console.
        Console.SetIn(new StringReader(""));

        // Finds the assembly by name and calls its static entry point, hence the null target and
        // the single empty argument array.
        Assembly.Load("GraphGenerator").EntryPoint.Invoke(null, new object[] { new string[0] });

        // Dropping empty entries keeps a trailing newline from counting as a fifth line.
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(4, lines.Length);
        int rooms = int.Parse(lines[0]);
        // The bounds are 5×5 and 59×59 rooms, the smallest and largest squares that the size
        // ranges in the theory below allow.
        Assert.InRange(rooms, 25, 59 * 59);
        Assert.Equal(1.0, double.Parse(lines[1]));
        Assert.InRange(int.Parse(lines[2]), 1, rooms);
        Assert.InRange(double.Parse(lines[3]), 0.1, 100);
    }

    [Theory]
    [InlineData(1, 1, 5, 9)]
    [InlineData(2, 2, 15, 24)]
    [InlineData(3, 3, 40, 59)]
    public void GeneratorPlacesStartAndGoalByModeAndWinningPathConnectsThem(int difficulty, int mode, int minSize, int maxSize)
    {
        // Each case pairs a difficulty with the same mode number, and the size bounds belong to
        // that difficulty.
        var gen = new Generator(difficulty, mode);

        var (width, height) = gen.Graph.Dimensions;
        Assert.Equal(width, height);
        Assert.InRange(width, minSize, maxSize);
        // The nodes must cover width × height distinct positions, so every cell of the square is
        // filled.
        Assert.Equal(width * height, gen.Nodes.Select(n => n.Position).Distinct().Count());
        var corners = new[] { (0, 0), (width - 1, 0), (0, height - 1), (width - 1, height - 1) };
        var start = gen.Graph.StartNode.Position;
        var goal = gen.Graph.goal;
        Assert.IsType<EndNode>(gen.Graph.GetNode(goal));
        if (mode == 1)
        {
            Assert.Contains(start, corners);
            Assert.Contains(goal, corners);
            Assert.NotEqual(start, goal);
        }
        else if (mode == 2)
        {
            // Integer division is used here, so a width of 15 puts the start at (7, 7).
            Assert.Equal((width / 2, height / 2), start);
            Assert.Contains(goal, corners);
        }
        else
        {
            // Mode 3 only needs the goal far enough away: with width 40, the Manhattan distance
            // must be at least 20.
            Assert.True(gen.Graph.StartNode.ManhattanDistance(goal) >= width / 2);
        }

        List<INode> path = gen.GetWinningPath();
        Assert.Same(gen.Graph.StartNode, path[0]);
        Assert.Equal(goal, path[^1].Position);
        for (int i = 1; i < path.Count; i++)
        {
            // Each step of the path must follow an edge stored on the earlier node that points to
            // the later one.
            Assert.Contains(path[i - 1].Edges, e => e.to == path[i]);
        }
    }

    [Fact]
    public void SerializeLayoutJSONWritesEveryRoomToTheFile()
    {
        var gen = new Generator(1, 2);
        // GetTempFileName creates the file, so SerializeLayoutJSON writes over an existing empty
        // file.
        string file = Path.GetTempFileName();

        string json = gen.Graph.SerializeLayoutJSON(file);

        Assert.Equal(json, File.ReadAllText(file));
        var rooms = JsonDocument.Parse(json).RootElement.EnumerateArray().ToList();
        Assert.Equal(gen.Nodes.Count, rooms.Count);
        foreach (var room in rooms)
        {
            INode node = gen.Graph.GetNode((room.GetProperty("X").GetInt32(), room.GetProperty("Y").GetInt32()));
            Assert.Equal(node.Id, room.GetProperty("Id").GetInt32());
            Assert.Equal(node.Type, room.GetProperty("Type").GetString());
            // This is a sequence comparison, so the neighbour ids must appear in the JSON in the
            // same order as on the node.
            Assert.Equal(node.NeighbourIds, room.GetProperty("NeighbourIds").EnumerateArray().Select(i => i.GetInt32()));
        }
        File.Delete(file);
    }
}
