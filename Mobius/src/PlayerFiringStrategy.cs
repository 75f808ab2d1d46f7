/*
 * Fires the player's bullets straight up at a fixed rate from the position the caller passes each
 * frame. fire adds up elapsed milliseconds until they reach 1000/frequency, which is 200 ms at the
 * default 5. It then takes a reusable bullet from the shared manager, fires it upward as friendly
 * at speed 12, and resets the counter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Mobius {
    internal class PlayerFiringStrategy
    {
        public Texture2D bulletTexture;
        public int spriteWidth;
        public Game1 game;
        public BulletCollectionManager bulletManager;
        public float velocity = 8;
        public float frequency = 5;
        public Vector2 direction = new Vector2(0, 1);
        public int elapsedTime = 0;

        public PlayerFiringStrategy(BulletCollectionManager bulletManager, Texture2D sprite, int textureWidth, Game game)
        {
            this.bulletManager = bulletManager;
            this.bulletTexture = sprite;
            this.spriteWidth = textureWidth;
            this.game = (Game1)game;
        }
        public virtual void fire(GameTime gameTime, Vector2 position)
        {
            elapsedTime += gameTime.ElapsedGameTime.Milliseconds;
            // The counter is reset to zero, not reduced, so any overshoot past the interval is
            // discarded.
            if (elapsedTime >= 1000 / frequency)
            {
                bulletManager.GetUsableItem().fire(position, 12, new Vector2(0, -1), true, bulletTexture, spriteWidth);
                elapsedTime = 0;
            }
        }
    }
}
