/*
 * Holds one directed link from one node to another; both ends are left out of JSON.
 */
namespace graph2.New.Nodes{
    public class Edge{
        [System.Text.Json.Serialization.JsonIgnore]
        public INode from{get;}

        [System.Text.Json.Serialization.JsonIgnore]
        public INode to{get;}

        public Edge(INode from, INode to){
            this.from = from;
            this.to = to;
        }
    }
}
