using System;
using System.Collections.Generic;
using graph2.New.Nodes;
using System.Linq;

namespace graph2.New{
    /// <summary>
    /// Grows Graph around a chosen node by connecting free neighbouring cells. How many are added
    /// depends on random rolls per degree.
    /// </summary>
    public class Rewriter{
        //instantiated for a certain Graph
        private GridGraph Graph{get;set;}
        //parameters for probability of connecting new node to an adjacent node depending on number of already adjacent nodes
        //from 0 to 4
        private Dictionary<int, int> AdjRuleSet{get; set;}
        //maximum number of adjacent nodes
        private int AdjacencyLimit{get; set;}
        //chance for additional dist2 Rewrite rule /out of 100
        private int ChanceForDist2Rewrite{get; set;}

        /// <summary>
        /// One generator per instance keeps successive rolls from repeating.
        /// </summary>
        private Random rnd = new Random();

        //two constructors to determine max number of adjacent nodes
        //for perfect square grid: max 4 nodes, 100%, 100%, 80%, 60%
        public Rewriter(GridGraph graph, int chanceForAdj3, int chanceForAdj4, int chanceForDist2){
            this.Graph = graph;
            // The key is the node's current edge count and the value a percent chance to add one
            // more edge. Against rnd.Next(1,101), 100 always passes and 0 never does.
            AdjRuleSet = new Dictionary<int, int>{
                {0, 100},
                {1, 100},
                {2, chanceForAdj3},
                {3, chanceForAdj4}
            };
            // With keys 0 to 3 and a limit of at most 4, AdjRuleSet[i] is always read with a
            // present key.
            AdjacencyLimit = 4;
            ChanceForDist2Rewrite = chanceForDist2;
        }

        //for grid with only little space: max 3 nodes, 100%, 100%, 80%, 0%
        public Rewriter(GridGraph graph, int chanceForAdj3, int chanceForDist2){
            this.Graph = graph;
            AdjRuleSet = new Dictionary<int, int>{
                {0, 100},
                {1, 100},
                {2, chanceForAdj3},
                {3, 0}
            };
            AdjacencyLimit = 3;
            ChanceForDist2Rewrite = chanceForDist2;
        }


        //max 2 nodes, 100%, 100%, 0%, 0%
        public Rewriter(GridGraph graph, int chanceForDist2){
            this.Graph = graph;
            AdjRuleSet = new Dictionary<int, int>{
                {0, 100},
                {1, 100},
                {2, 0},
                {3, 0}
            };
            AdjacencyLimit = 2;
            ChanceForDist2Rewrite = chanceForDist2;
        }


        //linear graph =def
        //max 2 connections, 100%, 100%, 0 %, 0% chance
        public Rewriter(GridGraph graph){
           this.Graph = graph;
            AdjRuleSet = new Dictionary<int, int>{
                {0, 100},
                {1, 100},
                {2, 0},
                {3, 0}
            };
            AdjacencyLimit = 2;
            ChanceForDist2Rewrite = 0;
        }


        /// <summary>
        /// Returns null and drops node from PotentialNodes when it has no free neighbour or is at
        /// full degree. Otherwise it adds the generated shape to Graph and returns it, with node
        /// first.
        /// </summary>
        public List<INode> Rewrite(INode node){      
            
            //add next node (to Graph automatically)
            //first select what kind of graph you want here
            //need to make sure node has unconnected neighbours
            if(Graph.NeighbourhoodSearch(node.Position, 0).Count() == 0 || node.Edges.Count() == AdjacencyLimit){
                 
                Graph.PotentialNodes.Remove(node);
           
                return null;
            }
            else{ 

                var NewGraph = GenerateShape(node);      

                foreach (var node2 in NewGraph){
                    // node itself is rejected here because its cell is occupied. New cells get an
                    // Id and join PotentialNodes.
                    Graph.AddNode(node2);

                    //check if node created through rewrite is same position as the goal node
                    //if yes remove it from PotentialNodes
                    //apparently even in one line between, all points are reached, end chooses other node
                    if(node2.Position == Graph.goal){
                        // The goal cell never becomes a candidate for further growth.
                        Graph.PotentialNodes.Remove(Graph.GetNode(node2.Position));
                    }
                }

                return NewGraph;
                
            }
        }


        public List<INode> GenerateShape(INode node){
            List<INode> resultSet = new List<INode>{node};
            // i tracks node's degree and rises only when node gains an edge.
            int i = node.Edges.Count();
            var neighbours0 = Graph.NeighbourhoodSearch(node.Position, 0);
            var neighbours1 = Graph.NeighbourhoodSearch(node.Position, 1);
            

            //while there are still unconnected neighbours
            //and connections not yet exceeded
            while (neighbours0.Count() > 0 && (i< AdjacencyLimit && AdjRuleSet[i] > rnd.Next(1,101))){
            
                //sometimes, select an unconnected node that has a further away neighbour
                if (ChanceForDist2Rewrite > rnd.Next(1, 101) && neighbours1.Count() > 0 && node.ManhattanDistance(Graph.goal) > 2){

                    //get random one of neighbours of neighbours
                    INode newNode = neighbours1[rnd.Next(neighbours1.Count)];

                    //get shared neighbour between new Node and previous one which is also still unconnected
                    List<INode> disList = resultSet.FindAll(x => x.ManhattanDistance(newNode.Position) == 1);
                    // Bridge candidates are cells adjacent to newNode, either already placed in
                    // this shape or still free next to node. node itself is two steps away and
                    // never qualifies.
                    disList.AddRange(neighbours0.FindAll(x => x.ManhattanDistance(newNode.Position) ==1));
                    INode connectionPoint = disList[rnd.Next(disList.Count())];

                    //if so far not added to the connected graph, add to graph and connect to previous node
                    //add to connectedNeighbours
                    if(!resultSet.Any(x => x.Position == connectionPoint.Position) && i<AdjacencyLimit){
                        neighbours0.Remove(connectionPoint);
                        resultSet.Add(connectionPoint);
                        connectionPoint.Connect(node);
                        i++;
                    }

                    //add newNode to graph by connecting to connectionPoint
                    newNode.Connect(connectionPoint);
                    resultSet.Add(newNode);

                    //remove newNode from Neighbourhood Search
                    neighbours1.Remove(newNode);

                    // Growth stops once the goal cell is placed.
                    if (newNode.Position == Graph.goal){
                        break;
                    }
     
                }

                //if no distance 2 node is available
                //normal new node that is adjacent and unconnected

                else{
                    INode newNode2 = neighbours0[rnd.Next(neighbours0.Count)];                  

                    resultSet.Add(newNode2);
                    neighbours0.Remove(newNode2);
                    // Connecting adds exactly one edge to node, matching the i++ below.
                    node.Connect(newNode2);
                    i++;

                    if (newNode2.Position == Graph.goal){
                        break;
                    }
                }
            }
            
            return resultSet;
        }
    }
}
