/*
 * Fires an evenly spread fan of bullets from the bullet pool each time a millisecond counter
 * passes the set interval.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Mobius {
    class ShotgunFiringStrategy:FiringStrategy {
        float seconds;
        int elapsedCounter = 0;
        int num;
        float deg;
        public override bool fire(GameTime gameTime) {
            elapsedCounter += gameTime.ElapsedGameTime.Milliseconds;
            if (elapsedCounter / 1000f > seconds) {
                // Resetting to zero drops any overshoot, so each period runs slightly past
                // seconds.
                elapsedCounter = 0;
                return true;
            } else return false;
        }

        public ShotgunFiringStrategy(BulletCollectionManager bulletManager, Texture2D sprite, int textureWidth, 
                               float secs, int number, float degrees):base(bulletManager, sprite, textureWidth) {
            bulletTexture = sprite;
            spriteWidth = textureWidth;
            seconds = secs;
            num = number;
            deg = degrees;
        }

        public override void pattern(Game1 game, Vector2 position, float enemyVelocity) {
            // Angles are in degrees centred on 90, which points along +Y; e.g. 5 bullets over 60
            // degrees are 15 apart, at 60, 75, 90, 105 and 120.
            float sep = deg / (num - 1);
            float cur = -deg / 2 + 90;
            for (int i = 0; i < num; i++) {
                // Speed is the strategy's velocity plus the enemy's, but never below 3.
                bulletManager.GetUsableItem().fire(position, Math.Max(velocity + enemyVelocity, 3), new Vector2((float) Math.Cos(cur * (Math.PI/180)), (float) Math.Sin(cur * (Math.PI / 180))),  false, bulletTexture, spriteWidth);
                cur += sep;
            }
        }
    }

}
