/*
 * Checks GridGraph and node rules on small grids. AddNode keeps only the first node at a place and
 * none outside the bounds. Replace puts a new node at an existing node's position and moves that
 * node's edges to it on both ends. The copy constructors of Node, StartNode and EndNode keep the
 * position and report their own Type name. Rewriter.Rewrite on a node with no free neighbour
 * returns null and leaves that node out of PotentialNodes.
 */
using graph2.New;
using graph2.New.Nodes;

public class GraphRuleTests
{
    [Fact]
    public void AddNodeRefusesATakenPlaceAndOneOutOfBounds()
    {
        var graph = new GridGraph(3, 3);
        var first = new Node((1, 1));

        graph.AddNode(first);
        graph.AddNode(new Node((1, 1)));
        // A 3×3 grid has columns 0 to 2, so x = 3 is out of bounds, as is y = -1 on the next line.
        graph.AddNode(new Node((3, 0)));
        graph.AddNode(new Node((0, -1)));

        Assert.Same(first, Assert.Single(graph.Nodes));
    }

    [Fact]
    public void ReplaceKeepsTheReplacedNodesConnections()
    {
        var graph = new GridGraph(3, 3);
        var centre = new Node((1, 1));
        var left = new Node((0, 1));
        var below = new Node((1, 2));
        graph.AddNode(centre);
        graph.AddNode(left);
        graph.AddNode(below);
        centre.Connect(left);
        centre.Connect(below);

        var end = new EndNode((1, 1));
        graph.Replace(end);

        Assert.Same(end, graph.GetNode((1, 1)));
        // The moved edges keep their order, left before below, which is the order Connect was
        // called in.
        Assert.Equal(new[] { left, below }, end.Edges.Select(e => e.to));
        // On the far side too, the single edge now ends at the replacement rather than the old
        // centre.
        Assert.Same(end, Assert.Single(left.Edges).to);
        Assert.Same(end, Assert.Single(below.Edges).to);
    }

    /// <summary>
    /// Each entry pairs a copy constructor with the Type string that its result must report.
    /// </summary>
    public static TheoryData<Func<INode, INode>, string> Copies => new()
    {
        { n => new Node(n), "Generic Node" },
        { n => new StartNode(n), "Start Node" },
        { n => new EndNode(n), "End Node" },
    };

    [Theory]
    [MemberData(nameof(Copies))]
    public void ACopyOfANodeTakesItsPlaceAndReplaceConnectsIt(Func<INode, INode> copy, string type)
    {
        var graph = new GridGraph(3, 3);
        var old = new Node((1, 2));
        var left = new Node((0, 2));
        graph.AddNode(old);
        graph.AddNode(left);
        old.Connect(left);

        var replacement = copy(old);
        graph.Replace(replacement);

        Assert.Equal((1, 2, type), (replacement.X, replacement.Y, replacement.Type));
        Assert.Same(left, Assert.Single(replacement.Edges).to);
        Assert.Same(replacement, Assert.Single(left.Edges).to);
    }

    [Fact]
    public void RewriteOfANodeWithNoFreeNeighbourReturnsNullAndDropsIt()
    {
        // Both cells of a 2×1 grid are taken, so the left node has no free neighbour.
        var graph = new GridGraph(2, 1);
        var left = new Node((0, 0));
        var right = new Node((1, 0));
        graph.AddNode(left);
        graph.AddNode(right);

        Assert.Null(new Rewriter(graph).Rewrite(left));
        // The refused node is dropped from PotentialNodes, leaving only the right node.
        Assert.Equal(new[] { right }, graph.PotentialNodes);
    }
}
