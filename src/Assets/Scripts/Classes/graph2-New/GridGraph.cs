using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using graph2.New.Nodes;
using System.Text.Json;


namespace graph2.New{
    /// <summary>
    /// Grid of nodes. PotentialNodes is the pool of placed nodes that may still be expanded; nodes
    /// leave it when they are removed or can no longer grow.
    /// </summary>
    public class GridGraph{
        public (int x, int y) Dimensions {get;}
        public List<INode> Nodes{get; set;}
        public INode StartNode{get;set;}
        public (int x, int y) goal{get;set;}
        public List<INode> PotentialNodes{get;set;}
        
        public GridGraph(int x, int y){
            Dimensions = (x, y);
            Nodes = new List<INode>();
            PotentialNodes = new List<INode>();
            
        }

        /// <summary>
        /// The end node is not added to Nodes. Only its position is kept as goal.
        /// </summary>
        public GridGraph(int x, int y, INode startNode, INode endNode){
            Dimensions = (x, y);
            StartNode = startNode;
            Nodes = new List<INode>();
            PotentialNodes = new List<INode>();
            AddNode(startNode);
            goal = endNode.Position;
        }

        public string SerializeLayoutJSON(string filePath){
            try{
                // Position, Edges and Graph are ignored in JSON, so each entry holds Id, X, Y,
                // NeighbourIds and Type.
                string s = JsonSerializer.Serialize(Nodes, new JsonSerializerOptions{WriteIndented = true});
                System.IO.File.WriteAllText(filePath, s);
                Console.WriteLine("Nodes successfully serialized to JSON file.");
                return s;
            }

            catch(Exception e){
                Console.WriteLine("Error during serialization: " + e.Message);
                // On failure the exception text is returned in place of the JSON, and no file is
                // written.
                return e.ToString();
            }
        }

        public INode GetNode((int,int) pos){
            // Returns null when no node sits at pos. Tuples compare by value.
            return Nodes.Find(n => n.Position == pos);
        }

        public void AddNode(INode node){
            //only if there is no node at same position already
            if (GetNode(node.Position) == null & InBound(node.Position)){
                // Row-major index plus one, so Ids start at 1. For example, on a 10-wide grid
                // (3,2) gives 2*10+3+1 = 24.
                node.Id = node.Position.y * Dimensions.x + node.Position.x + 1;
                Nodes.Add(node);
                PotentialNodes.Add(node);
                node.Graph = this;
            };
        }

        //Adding nodes from other graphs without adding the graph itself
        public void AddGraph(GridGraph piece){
            // Nodes are shared, not copied, so AddNode makes this graph their Graph.
            foreach (var n in piece.Nodes){
                AddNode(n);
            }
        }

        public void Remove(INode node){
            //only if there is a node at position
            if (GetNode(node.Position) != null){
                // List removal goes by reference, while the guard above goes by position.
                Nodes.Remove(node);
                PotentialNodes.Remove(node);
                // The node keeps its own Edges; only the neighbours drop their edge back to it.
                node.Graph = null;
                //disconnect all nodes connetions with node
                foreach (var e in node.Edges){
                    //disconnect other nodes from this node
                    e.to.Disconnect(node);
                }
            }
        }

        /// <summary>
        /// Unlike the single-node Remove, the neighbours keep their edges to the removed nodes.
        /// </summary>
        public void Remove(List<INode> nodeList){

            foreach (var node in nodeList){
                if (GetNode(node.Position) != null){
                    Nodes.Remove(node);
                    PotentialNodes.Remove(node);
                    node.Graph = null;
                }
            }

        }


        public void Replace(INode node){
            INode toReplace = GetNode(node.Position);

            //save neighbour nodes
            var n = toReplace.Edges;

            // Remove leaves toReplace's own Edges intact, so n still lists its neighbours.
            Remove(toReplace);

            //reconnect inherited neighbours
            foreach (var e in n){
                // Connect needs only Manhattan distance 1, not graph membership, so the new node
                // can be wired before it is added.
                node.Connect(e.to);
            }

            // This succeeds because the old node has left the position, and it gives the new node
            // its Id.
            AddNode(node);
        }

        public INode GetRandom(){
            // Returns null when no node is left to expand.
            if (PotentialNodes.Count() > 0){
                var r1 = new System.Random();
                return PotentialNodes[r1.Next(PotentialNodes.Count)];
            }
            else{
                return null;
            }
        }


        //returns a list of nodes that are within n distance of the current piece
        //n==1 would be pretty much the nodes where you could add a new piece
        public List<INode> NeighbourhoodSearch((int x, int y) nodePosition, int n){
            
            //currently all direct neighbours are considered immediately
            List<INode> resultList = new List<INode>();

            //all immediate neighbours
            List<(int x, int y)> neighbourPositions = new List<(int x, int y)>{
                {(nodePosition.x-1, nodePosition.y)},
                {(nodePosition.x+1, nodePosition.y)},
                {(nodePosition.x, nodePosition.y-1)},
                {(nodePosition.x, nodePosition.y+1)}
            };

            // With n == 0, this returns one fresh Node for each free in-bound orthogonal
            // neighbour. These nodes are not in the graph.
            foreach (var nPos in neighbourPositions){

                if (InBound(nPos) && GetNode(nPos) == null){
                    Node nt = new Node(nPos);
                    // nt is a new object, so reference Contains never finds it.
                    if(!resultList.Contains(nt)){    //should always be true
                        resultList.Add(nt);                     
                    }
                    
                    // With n == 1, the result holds free cells two steps away through a free
                    // middle cell. The direct neighbours are removed again, and duplicates are
                    // dropped by position.
                    if (n>0){
                        var sidescan = NeighbourhoodSearch(nPos, n-1);
                        foreach (var side in sidescan){
                            //only adding if newly checked node isn't in resultList
                            if (!resultList.Any(x => x.Position == side.Position)){     
                                resultList.Add(side);                       
                            }
                        }
                        resultList.Remove(nt);
                    }
                    
                }
            }
            return resultList;
        }



        //~~~~~~~~~a lot of stuff to help the random generator find where to put a piece~~~~~~~~~

        //check if position would be inside of the Graph (not sure if should just be inside or inside & outline)
        public bool InBound((int x, int y) Position){
            // Valid coordinates run from 0 to Dimensions-1 on each axis.
            if (Position.x < 0 | Position.y < 0 | Position.x >= Dimensions.x | Position.y >= Dimensions.y){
                return false;
            }
            else {return true;}
        }
    }
}
