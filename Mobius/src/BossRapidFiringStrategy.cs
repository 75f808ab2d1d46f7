/*
 * Drives a boss's alternating attack: fire is polled each frame to decide whether a shot happens,
 * and pattern then spawns the bullets for the current mode. The two share the shotgun flag, which
 * fire flips at the end of every burst, so bursts alternate between paired, slightly jittered
 * shots and a fanned spread, starting with paired. A randomised pause separates bursts, and one
 * millisecond counter times both that pause and the spacing between shots.
 */
using System;
using System.Linq;

using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
    class BossRapidFiringStrategy : FiringStrategy
    {
        private float seconds;
        private int bulletCount;
        private bool firing;
        private int currentFiringCount;
        private int milisecondsBetween;
        private int variability;
        /// <summary>
        /// Random offset to the 0.8 s pause, uniform in [-0.2, 0.2) seconds because timevar is 0.4.
        /// </summary>
        private float secvar;
        private float timevar;
        private System.Random rand;
        /// <summary>
        /// Milliseconds since the last shot; it is cleared on each shot, so the pause before a
        /// burst is measured from the previous burst's final shot.
        /// </summary>
        private int elapsedCounter = 0;
        private bool shotgun = false;

        public BossRapidFiringStrategy(BulletCollectionManager bulletManager, Texture2D sprite, int textureWidth)
            : base(bulletManager, sprite, textureWidth)
        {
            bulletTexture = sprite;
            spriteWidth = textureWidth;
            seconds = 800f / 1000f;
            bulletCount = 5; // times 2 on alternating shots
            firing = false;
            currentFiringCount = 0;
            milisecondsBetween = 250; // on alternating shots too
            variability = 25;
            rand = Game1.rand;
            timevar = 400f / 1000f;
            secvar = (float)rand.NextDouble() * timevar - timevar / 2;
        }

        public override bool fire(Microsoft.Xna.Framework.GameTime gameTime)
        {
            elapsedCounter += gameTime.ElapsedGameTime.Milliseconds;
            // Once a burst has started, firing keeps it going without waiting for the pause;
            // otherwise, with secvar at -0.1 for example, a burst starts after 700 ms without a
            // shot.
            if (firing || (elapsedCounter / 1000f) > (seconds + secvar))
            {
                firing = true;
                // Paired mode allows twice as many shots: bulletCount 5 gives 10 paired shots or 5
                // spreads. Reaching the limit ends the burst, flips the mode and draws a new count
                // from 4 to 9.
                if(currentFiringCount >= (shotgun ? bulletCount : bulletCount * 2))
                {
                    firing = false;
                    currentFiringCount = 0;
                    shotgun = !shotgun;
                    bulletCount = rand.Next(4, 10);
                }
                // Shots are 250 ms apart in shotgun mode and 125 ms apart in paired mode.
                if (elapsedCounter > (shotgun ? milisecondsBetween : milisecondsBetween / 2))
                {
                    elapsedCounter = 0;
                    currentFiringCount++;
                    // Rerolled on every shot, so the next burst's pause gets its own jitter.
                    secvar = (float)rand.NextDouble() * timevar - timevar / 2;
                    return true;
                }
                return false;
            }
            return false;
        }

        public override void pattern(Game1 game, Vector2 position, float enemyVelocity)
        {
            if(shotgun)
            {
                // Offset and start angle use integer division. Span 90 with count 4 gives offset
                // 30 and angles 45, 75, 105 and 135, centred on 90 degrees, which is the (0, 1)
                // direction. Span 100 gives offset 33, so the fan covers only 99 degrees.
                int angleSpan = rand.Next(45, 120);
                int count = rand.Next(3, 10);
                float offset = angleSpan / (count - 1);
                float angle = -angleSpan / 2 + 90;
                for (int i = 0; i < count; i++)
                {
                    // Speed is never below 3, however low velocity plus enemyVelocity is.
                    bulletManager.GetUsableItem().fire(position,
                        Math.Max(velocity + enemyVelocity, 3),
                        new Vector2((float)Math.Cos(angle * (Math.PI / 180f)),
                        (float)Math.Sin(angle * (Math.PI / 180f))),
                        false,
                        bulletTexture,
                        spriteWidth);

                    angle += offset;
                }
            }
            else
            {
                // Two bullets sit 20 units either side of position. Each gets a sideways component
                // of (0..24 - 12) / 45, which is roughly -0.27 to 0.27, against a Y of 1.
                bulletManager.GetUsableItem().fire(new Vector2(position.X-20, position.Y),
                Math.Max(velocity + enemyVelocity, 3),
                new Vector2((rand.Next(0, variability) - variability / 2) / 45f, 1),
                false,
                bulletTexture,
                spriteWidth);

                bulletManager.GetUsableItem().fire(new Vector2(position.X+20, position.Y),
                Math.Max(velocity + enemyVelocity, 3),
                new Vector2((rand.Next(0, variability) - variability / 2) / 45f, 1),
                false,
                bulletTexture,
                spriteWidth);
            }
        }
    }
}
