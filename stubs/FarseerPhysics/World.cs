// Stand-in for Farseer Physics' World, which no package registry here serves.
// It holds only the members the Engine calls: the constructor with gravity and Step.
// The game creates no bodies, so a step has nothing to move.
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    public class World
    {
        Vector2 gravity;

        public World(Vector2 gravity)
        {
            this.gravity = gravity;
        }

        /// <summary>
        /// Advances the bodies by dt seconds under gravity; with no bodies there is nothing to do.
        /// </summary>
        public void Step(float dt)
        {
        }
    }
}
