using System;

namespace MonoGame_Test
{
    /// <summary>
    /// The main class.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (Game2 game = new Game2())
            {
                game.Run();
            }
        }
    }
}
