/*
 * Adds frame time until a full firing interval has passed, then takes bullets from the shared pool
 * and launches them as a fan. Launch points step left to right across the separation width while
 * the directions step across the spread, so the leftmost bullet also takes the leftmost angle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Mobius
{
    /// <summary>
    /// Fires amount bullets in a fan spread degrees wide, centered on straight up (270°), from
    /// points spaced across separation pixels.
    /// </summary>
    class SpreadPlayerFiringStrategy:PlayerFiringStrategy
    {
        /// <summary>
        /// The first constructor keeps these defaults, and frequency and velocity stay as the base
        /// class holds them.
        /// </summary>
        private float spread = 30;
        private int amount = 3;
        private float separation = 80;

        public SpreadPlayerFiringStrategy(BulletCollectionManager bulletManager, Texture2D sprite, int textureWidth, Game game)
            : base(bulletManager, sprite, textureWidth, game)
        { }
        public SpreadPlayerFiringStrategy(BulletCollectionManager bulletManager, Texture2D sprite, int textureWidth, Game game,float spread, float frequency, int amount)
            : base(bulletManager, sprite, textureWidth, game)
        {
            this.spread = spread;
            this.frequency = frequency;
            this.amount = amount;
        }
        public SpreadPlayerFiringStrategy(BulletCollectionManager bulletManager, Texture2D sprite, int textureWidth, Game game, float spread, float frequency, int amount, float velocity, float separation)
            : base(bulletManager, sprite, textureWidth, game)
        {
            this.spread = spread;
            this.frequency = frequency;
            this.amount = amount;
            this.velocity = velocity;
            this.separation = separation;
        }
        public override void fire(GameTime gameTime, Vector2 position)
        {
            // Frequency counts shots per second, so 1000 / frequency is the interval in
            // milliseconds. For example, frequency 4 gives 250.
            elapsedTime += gameTime.ElapsedGameTime.Milliseconds;
            if (elapsedTime >= 1000 / frequency)
            {
                // A single bullet fires straight up from the ship, and never uses the steps that
                // divide by zero. For example, spread 30 and amount 3 give angles 255°, 270° and 285°.
                float angle = spread/(amount-1);
                float start = amount > 1 ? -spread / 2 + 270 : 270;
                Vector2 firingPosition = position + new Vector2(amount > 1 ? -(separation/2) : 0,0);
                // For example, separation 80 and amount 3 give launch points at -40, 0 and +40
                // pixels from the ship.
                Vector2 sepVector = new Vector2(separation/(amount-1), 0);
                
                for(int i=0;i<amount;i++){
                    // An angle of 270° gives the direction (0, -1), which points up on screen
                    // because Y grows downward.
                    bulletManager.GetUsableItem().fire(firingPosition, velocity, new Vector2((float) Math.Cos(start * Math.PI / 180f), (float) Math.Sin(start * Math.PI / 180f)), true, bulletTexture, spriteWidth);
                    start+=angle;
                    firingPosition += sepVector;
                }
               
                // Resetting to zero drops any leftover time. With 16 ms frames and a 250 ms
                // interval, a shot fires at 256 ms.
                elapsedTime = 0;
            }
        }
    }
}
