using System;
using System.Collections.Generic;
using System.Linq;

namespace graph2.New.Nodes{
    /// <summary>
    /// Start cell. Only Type and the ToString colour set it apart from Node and EndNode.
    /// </summary>
    public class StartNode : INode{
        public int Id { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public (int x, int y) Position { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public List<Edge> Edges{get; set;}
        /// <summary>
        /// Reads neighbour Ids at call time. A neighbour not yet added to a graph still has Id 0.
        /// </summary>
        public List<int> NeighbourIds{get{return Edges.Select(n => n.to.Id).ToList();}}

                [System.Text.Json.Serialization.JsonIgnore]
        public GridGraph Graph{get; set;}

        public string Type{get; set;}


        public StartNode((int, int) pos){
            Position = pos;
            X = pos.Item1;
            Y = pos.Item2;
            Edges = new List<Edge>();
            Type = "Start Node";
        }

        //to create a node object from existing node without invoking reference
        public StartNode(INode node) : this(node.Position){
            Graph = node.Graph;
        }


        //add this node to a graph
        public void AddToGraph(GridGraph graph){
            // graph must not be null, since there is no null check here.
            this.Graph = graph;
            Graph.AddNode(this);
        }

        //Adds an edge between both nodes to represent a connection
        public void Connect(INode node){
            Edge e = new Edge(this, node);

            //exactly 1 manhattan distance means the node is adjacent;
            //if already connected to other nodes, add connection as well
            if (this.ManhattanDistance(node.Position) == 1 && !this.Edges.Any(x => x.to.Position == node.Position)){
                this.Edges.Add(e);
                node.Connect(this);
            }          
        }
        
        public void Disconnect(INode node){
            // Matches by position and removes only this side's edge.
            if(this.Edges.Any(x => x.to.Position == node.Position)){
                this.Edges.Remove(this.Edges.Find(x => x.to.Position == node.Position));
            }
        }

        //calculate distance
        public int ManhattanDistance((int x, int y) to){
            return Math.Abs(this.Position.Item1 - to.Item1) + Math.Abs(this.Position.Item2 - to.Item2);
        }

        public (int x, int y) VectorDistance((int x, int y) to){
            return (Math.Abs(this.Position.Item1 - to.Item1), Math.Abs(this.Position.Item2 - to.Item2));
        }

        //prints node position and attached edges
        public override string ToString(){
            // This sets the console colour as a side effect.
            Console.ForegroundColor = ConsoleColor.Yellow;
            string MyString = "";
            MyString = MyString + Position.Item1 + ", " + Position.Item2 + ":";
            foreach(var e in Edges){
                MyString = MyString + e.to.Position.Item1 + ", " + e.to.Position.Item2 + "  "; 
            }
            return MyString;
        }
    }
}
