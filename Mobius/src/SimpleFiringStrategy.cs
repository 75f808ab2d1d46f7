/*
 * Firing timer for enemies. fire adds up elapsed milliseconds and returns true once the total
 * passes seconds plus a random jitter, then resets the total and draws a new jitter. pattern
 * launches one non-friendly bullet downward with a small random sideways drift.
 */
using System;
using System.Linq;
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
    class SimpleFiringStrategy: FiringStrategy
    {
        float seconds;
        int elapsedCounter = 0;
        int variability;
        Random rand;
        float secvar;
        float timevar;

        public SimpleFiringStrategy(BulletCollectionManager bulletManager, Texture2D sprite, int textureWidth, float secs, int variance, float timeVariance) : base(bulletManager, sprite, textureWidth)
        {
            this.bulletTexture = sprite;
            this.spriteWidth = textureWidth;
            this.seconds = secs;
            this.variability = variance;
            this.rand = Game1.rand;
            this.timevar = timeVariance;
            // The jitter falls between −timevar/2 and +timevar/2; with timevar 0.4, that is −0.2
            // to 0.2 seconds.
            this.secvar = (float)rand.NextDouble() * timevar - timevar/2;
        }

        public override bool fire(GameTime gameTime)
        {
            elapsedCounter += gameTime.ElapsedGameTime.Milliseconds;

            // Example: with seconds 1 and secvar −0.1, the strategy fires once more than 900 ms
            // have built up.
            if (elapsedCounter / 1000.0f > seconds + secvar)
            {
                elapsedCounter = 0;
                secvar = (float)rand.NextDouble() * timevar - timevar / 2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Bullet speed is at least 3. The sideways part is (Next(0, v) − v/2)/45, so v = 20 gives
        /// −0.22 to 0.2, and v = 0 gives 0, which means straight down.
        /// </summary>
        public override void pattern(Game1 game, Vector2 position, float enemyVelocity)
        {
            //create a bullet, find which one has an isActive status of false, is not friendly, set up the shot
            bulletManager.GetUsableItem().fire(
                position,
                Math.Max(velocity + enemyVelocity, 3),
                new Vector2((rand.Next(0, variability) - variability/2) / 45.0f, 1),
                false,
                bulletTexture,
                spriteWidth); //new bullet heading straight down
        }
    }
}
