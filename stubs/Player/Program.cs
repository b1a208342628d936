// Stand-in only: the console host that plays the engine's part for the game. It starts the
// game, then reads one command a line (1, 2, 3, ok, retry, quit) and prints the screen.
using System;

namespace Player
{
    /// <summary>
    /// Starts the game and plays the typed commands.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the game until quit or the end of the input.
        /// </summary>
        public static void Main()
        {
            Console.WriteLine(GamePlayer.Start());
            string wLine;
            while ((wLine = Console.ReadLine()) != null && wLine.Trim() != "quit")
            {
                Console.WriteLine("> " + wLine.Trim());
                Console.WriteLine(GamePlayer.Run(wLine.Trim()));
            }
        }
    }
}
