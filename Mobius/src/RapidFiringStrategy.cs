/*
 * Decides when an enemy fires in bursts and shapes each shot. fire adds up milliseconds until the
 * wait of seconds plus a random jitter passes, then enters a burst. During the burst it returns
 * true once every milisecondsBetween until bulletCount shots are counted. pattern fires one
 * reusable enemy bullet downward with a random sideways slant.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius {
    internal class RapidFiringStrategy : FiringStrategy
    {
        private float seconds;
        private int bulletCount;
        private bool firing;
        private int currentFiringCount;
        private int milisecondsBetween;
        private int variability;
        private float secvar;
        private float timevar;
        private System.Random rand;

        private int elapsedCounter = 0;
        public RapidFiringStrategy(BulletCollectionManager bulletManager,Texture2D sprite, int textureWidth, float secs, int number, int milisecsBetween, int anglevariance, float timeVairance)
            : base(bulletManager, sprite, textureWidth)
        {
            this.bulletTexture = sprite;
            this.spriteWidth = textureWidth;
            this.seconds = secs;
            this.bulletCount = number;
            firing = false;
            currentFiringCount = 0;
            this.milisecondsBetween = milisecsBetween;
            this.variability = anglevariance;
            this.rand = Game1.rand;
            timevar = timeVairance;
            // The jitter is uniform within plus or minus half of timevar; with timevar 1 the wait
            // shifts by up to 0.5 seconds.
            secvar = (float)rand.NextDouble() * timevar - timevar / 2;
        }
        public override bool fire(GameTime gameTime)
        {
            
            elapsedCounter += gameTime.ElapsedGameTime.Milliseconds;
            // During a burst the counter restarts at 0 after every shot, so only the firing flag
            // keeps this branch open.
            if (firing || elapsedCounter / 1000f > seconds + secvar)
            {
                firing = true;
                
                // Reaching bulletCount clears the burst state, but the interval check below still
                // runs in this same call.
                if (currentFiringCount >= bulletCount)
                {
                    firing = false;
                    currentFiringCount = 0;
                }
                if (elapsedCounter > milisecondsBetween)
                {
                   
                    elapsedCounter = 0;

                    this.currentFiringCount++;
                    // A new jitter is drawn after every shot, so the next wait uses a fresh value.
                    this.secvar = (float)rand.NextDouble() * timevar - timevar / 2;
                    return true;

                }
                else
                {
                    return false;
                }

            }
            return false;
        }

        public override void pattern(Game1 game, Vector2 position, float enemyVelocity)
        {
            // Speed is the strategy's velocity plus the enemy's, with a minimum of 3. The sideways
            // component is a random integer minus variability/2, divided by 45. With variability
            // 30 that is -15 to 14, about -0.33 to 0.31.
            bulletManager.GetUsableItem().fire(position, Math.Max(velocity + enemyVelocity, 3), new Vector2(((float)(rand.Next(0, variability) - variability / 2)) / 45, 1), false, bulletTexture, spriteWidth);
        }
    }
}
