/*
 * Generates a grid maze graph. The constructor first builds a square GridGraph sized by
 * difficulty, with start and goal placed according to mode. It then picks a Rewriter bound to that
 * graph and grows the layout from the start node until the graph reports no potential nodes.
 * Finally the goal cell is replaced by an EndNode. A depth-first search checks that the goal is
 * reachable and extracts a path to it.
 */
using graph2.New.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using static graph2.New.Nodes.GameNode;

namespace graph2.New
{
    public class Generator
    {
        public GridGraph Graph { get; }
        private Rewriter Rewriter { get; }
        public List<INode> Nodes
        {
            get
            {
                return Graph.Nodes;
            }
        }
        public Generator(int difficulty, int mode)
        {

            Graph = GraphGenerator(difficulty, mode);
            // The Rewriter takes the graph, so it can only be created after Graph is assigned.
            Dictionary<int, Rewriter> rewriters = new Dictionary<int, Rewriter>
            {
                { 1, new Rewriter(Graph, 15, 5, 75) },
                { 2, new Rewriter(Graph, 25, 10, 60) },
                { 3, new Rewriter(Graph, 30, 15, 50) },
            };
            Rewriter = rewriters[difficulty];
            GenerateLayout(Graph.StartNode);
        }
        private GridGraph GraphGenerator(int difficulty, int mode)
        {
            Random rnd = new Random();
            // All three sizes are drawn every time, and each upper bound is exclusive, so
            // difficulty 1 gives a side of 5 to 9.
            Dictionary<int, int> difficultys = new Dictionary<int, int>
            {
                { 1, rnd.Next(5,10) },
                { 2, rnd.Next(15,25) },
                { 3, rnd.Next(40,60) },
            };

            // Difficulty must be 1, 2 or 3; any other key throws KeyNotFoundException.
            int dimensions = difficultys[difficulty];
            (int, int) x = (dimensions, dimensions);

            INode start = null;
            INode goal = null;

            // These are the four corners of the grid.
            List<(int, int)> options = new List<(int, int)> { (0, 0), (x.Item1 - 1, 0), (0, x.Item2 - 1), (x.Item1 - 1, x.Item2 - 1) };
            if (mode == 1)
            {
                (int, int) startpos = options[rnd.Next(options.Count())];
                // Removing the start's corner forces the goal into a different corner.
                options.Remove(startpos);
                start = new StartNode(startpos);
                goal = new EndNode(options[rnd.Next(options.Count())]);
            }
            else if (mode == 2)
            {
                // Integer halves give the centre, so a 9-wide grid starts at (4, 4).
                start = new StartNode((x.Item1 / 2, x.Item2 / 2));
                goal = new EndNode(options[rnd.Next(options.Count())]);
            }
            else if (mode == 3)
            {
                start = new StartNode((rnd.Next(x.Item1), rnd.Next(x.Item2)));
                // The goal is redrawn until it is at least half the width away by Manhattan
                // distance; a 9-wide grid needs at least 4. A mode outside 1–3 leaves start and
                // goal null.
                while (goal == null || start.ManhattanDistance(goal.Position) < x.Item1 / 2)
                {
                    goal = new EndNode((rnd.Next(x.Item1), rnd.Next(x.Item2)));
                }
            }

            return new GridGraph(x.Item1, x.Item2, start, goal);
        }

        /// <summary>
        /// Each round rewrites at the current node. With a 1-in-4 chance per pass, it then keeps
        /// extending from a random dead end (a node with one edge that is not the goal) among the
        /// returned nodes. After that it jumps to a random graph node, and it repeats until no
        /// potential nodes remain.
        /// </summary>
        public void GenerateLayout(INode node)
        {
            while (Graph.PotentialNodes.Count() !=0)
            {
                Random rnd = new Random();
                var newGraph = Rewriter.Rewrite(node);
                while (newGraph != null && rnd.Next(4) == 0)
                {
                    var newPaths = newGraph.FindAll(x => x.Edges.Count() == 1 && (x.Position != Graph.goal));
                    if (newPaths.Count() > 0)
                    {
                        node = newPaths[rnd.Next(newPaths.Count())];
                        newGraph = Rewriter.Rewrite(node);
                    }
                }
                node = Graph.GetRandom();
            }
            // Once the layout is finished, the node at the goal position is swapped for a fresh
            // EndNode.
            EndNode goal = new EndNode(Graph.goal);
            Graph.Replace(goal);
        }

        public bool Validate()
        {
            return DFS(Graph.StartNode, Graph.GetNode(Graph.goal), new HashSet<INode>()).success;
        }

        /// <summary>
        /// This returns the path ordered from start to goal, or null when the goal is unreachable;
        /// the search runs twice, once in Validate and once here.
        /// </summary>
        public List<INode> GetWinningPath()
        {
            if (Validate())
            {
                var path = DFS(Graph.StartNode, Graph.GetNode(Graph.goal), new HashSet<INode>()).path;
                path.Reverse();
                return path;
            }
            return null;
        }
        /// <summary>
        /// Recursive depth-first search. The visited set is shared across branches, so each node is
        /// expanded at most once, and the search stops at the first successful branch, so the path
        /// is not necessarily the shortest. The path builds up on the way back out of the
        /// recursion: the goal is added first and each ancestor after it, so the list runs from
        /// goal to start.
        /// </summary>
        public (List<INode> path, bool success) DFS(INode start, INode goal, HashSet<INode> visited)
        {
            visited.Add(start);
            List<INode> path = new List<INode>();
            bool success = false;
            if (start.Position == goal.Position)
            {
                path.Add(start);
                success = true;
            }
            else
            {
                foreach (Edge neighbor in start.Edges)
                {
                    if (!visited.Contains(neighbor.to))
                    {
                        var (newpath, newSuccess) = DFS(neighbor.to, goal, visited);
                        if (newSuccess)
                        {
                            success = true;
                            path.AddRange(newpath);
                            path.Add(start);
                            break;
                        }
                    }
                }
            }
            return (path, success);
        }
    }
}
