/*
 * Entry point that creates a Game1, runs it, then disposes it.
 */
namespace Coursework
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // The using block disposes the game even if Run throws.
            using (var game = new Game1())
                game.Run();
        }
    }
}
