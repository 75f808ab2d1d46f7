using Microsoft.Xna.Framework;

namespace Mobius
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (Mobius.Game1 game = new Mobius.Game1()) {
                game.Run();
            }
        }
    }
#endif
}
