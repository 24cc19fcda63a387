/*
 * Node contract shared by GridGraph and Rewriter: JSON output keeps Id, X, Y, Type and neighbour
 * ids, while Position, Edges and Graph are skipped.
 */
using System;
using System.Collections.Generic;

namespace graph2.New.Nodes{
    public interface INode{
        int Id { get; set; }
        int X { get; set; }
        int Y { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        (int x, int y) Position { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        List<Edge> Edges{get; set;}
        /// <summary>
        /// Each shown implementation builds this from Edges, so JSON records links as ids.
        /// </summary>
        List<int> NeighbourIds{get;}

        [System.Text.Json.Serialization.JsonIgnore]
        GridGraph Graph{get; set;}

        string Type{get; set;}

        void Connect(INode node);
        void Disconnect(INode node);
        void AddToGraph(GridGraph graph);

        int ManhattanDistance((int x, int y) to);
        (int x, int y) VectorDistance((int x, int y) to);
        string ToString();
    }
}
