/*
 * Console benchmark for the generator. It builds 40 mazes with random difficulty and mode in 1–3,
 * since Next excludes its upper bound. It then prints the average node count, the fraction that
 * are solvable, the average winning-path length, and path nodes as a percentage of all nodes.
 */
using System;
using System.Linq;
using graph2.New;

namespace graph2
{
    internal class Program
    {
        static void Main(string[] args)
        {



            Random rnd = new Random();
            int n = 40;
            int sum = 0;
            int successes = 0;
            int i = 0;
            int sumLength = 0;
            while (i != n)
            {
                Generator gen = new Generator(rnd.Next(1, 4), rnd.Next(1, 4));
                GridGraph grid = gen.Graph;
                sum += grid.Nodes.Count();
                if (gen.Validate())
                {
                    successes++;
                }
                // Unsolvable mazes return a null path and add 0 to the total.
                sumLength += gen.GetWinningPath()?.Count() ?? 0;
                i++;
            }
            // Integer division truncates these averages.
            Console.WriteLine(sum / n);
            Console.WriteLine((double)successes / n);
            Console.WriteLine(sumLength / n);
            Console.WriteLine((((double)sumLength / sum)*100));
            Console.ReadLine();
        }

    }
}
