/*
 * An empty class: GameNode declares no fields, methods or base type.
 */
namespace graph2.New.Nodes{
    public class GameNode{
    }
}
