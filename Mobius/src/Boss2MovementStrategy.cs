/*
 * Steers a boss through delta: xdist and ydist start at the spawn point and add delta on each
 * move. The boss sinks more and more slowly to y 350. After that it gets random speeds of 2 to 5,
 * pointed back inward whenever it passes y 25 or 350, or x 0 or 380.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;

namespace Mobius
{
    class Boss2MovementStrategy : MovementStrategy
    {
        Random rand;
        float ydist = 0;
        float xdist = 0;
        bool started = false;

        public Boss2MovementStrategy(Vector2 position) : base(1.0f)
        {
            rand = new Random();
            xdist = position.X;
            ydist = position.Y;
        }

        public override void move(GameTime gameTime)
        {
            ydist += delta.Y;
            xdist += delta.X;
            if (!started)
            {
                // For example, y 0 gives a speed of 1, y 175 gives 0.75 and y 350 gives 0.5.
                delta.Y = (float)(1.0f - .5 * (ydist / 350.0f));
                if (ydist > 350)
                {
                    // This speed is positive even though y is already past 350, so one more move
                    // goes down before the else branch turns it upward.
                    delta.Y = (float)(rand.NextDouble() * 3.0f + 2.0f);
                    delta.X = (float)(rand.NextDouble() * 3.0f + 2.0f);
                    started = true;
                }
            }
            else
            {
                if(ydist < 25)
                {
                    delta.Y = (float)(rand.NextDouble() * 3.0f + 2.0f);
                }
                if(ydist > 350)
                {
                    delta.Y = -(float)(rand.NextDouble() * 3.0f + 2.0f);
                }
                if (xdist < 0)
                {
                    delta.X = (float)(rand.NextDouble() * 3.0f + 2.0f);
                }
                if (xdist > 380)
                {
                    delta.X = -(float)(rand.NextDouble() * 3.0f + 2.0f);
                }
            }
        }
    }

}
