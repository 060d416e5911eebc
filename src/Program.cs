/*
 * Plays every level inside the Game constructor, then waits for Enter.
 */
using System;

namespace ganme1
{
    public class Program
    {
        static void Main(string[] args)
        {
            new Game();

            Console.ReadLine();
        }
    }
}
