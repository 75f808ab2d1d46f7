/*
 * Pools Bullet objects on top of CollectionManager, reusing any bullet whose isActive flag is
 * false. When SetInactive retires a bullet, it also starts a short hit animation at the bullet's
 * position, blue for friendly bullets and the default texture otherwise. Update advances those
 * animations and drops each one once it pauses, then updates only the active bullets. Draw expects
 * the caller to have already begun the SpriteBatch. It switches the batch to additive blending,
 * draws every hit animation and active bullet several times for a glow, then hands back a batch
 * begun with default settings.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Timers;
using Engine;

namespace Mobius
{
    public class BulletCollectionManager : CollectionManager<Bullet>
    {
        /*
         * Extension on the CollectionManager class, includes a List of AnimatedSprites to play for deaths of Bullets (playerBullets or enemyBullets).
         */

        List<AnimatedSprite> explosions;

        public BulletCollectionManager(Game game) : base(game)
        {
            explosions = new List<AnimatedSprite>();
        }

        public void ResetProjectiles()
        {
            // Swapping in a new list empties the pool at once, so bullets still in flight
            // disappear from both Update and Draw.
            itemList = new List<Bullet>();
        }

        protected override Bullet NewItem()
        {
            // Factory the base pool uses to build a new Bullet; every pooled bullet starts out
            // with the enemy bullet texture.
            return new Bullet(game, ((Game1)game).textureManager.enemybullet1, new Vector2(), 11, 0.25f, true, false, false);
        }

        protected override bool Usable(Bullet item)
        {
            // A bullet becomes reusable as soon as its isActive flag is cleared, for example by
            // SetInactive.
            return !item.isActive;
        }

        public void FireProjectile(Vector2 position, float magnitude, Vector2 direction)
        {
            Bullet bullet = GetUsableItem();
        }

        public override void SetInactive(Bullet item)
        {
            item.isActive = false;

            Texture2D hitTexture;

            if (item.friendly)
            {
                hitTexture = ((Game1)game).textureManager.bulletHitBlue;
            }
            else
            {
                hitTexture = ((Game1)game).textureManager.bulletHit;
            }

            // The hit animation is left in the explosions list until Update sees IsPaused return
            // true and removes it.
            explosions.Add(new AnimatedSprite(game, hitTexture, item.Position, 16, 0.1f, false, false));
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.End();
            sb.Begin(SpriteSortMode.BackToFront, BlendState.Additive);

            foreach (AnimatedSprite explosion in explosions)
            {
                explosion.Draw(sb, gameTime);
                // The extra passes draw the same frame at a small offset, a larger scale and
                // reduced opacity, which stacks into a glow.
                explosion.Draw(sb, gameTime, new Vector2(0, 0), 1.5f, 0.5f);
                explosion.Draw(sb, gameTime, new Vector2(.1f, .1f), 1.5f, 0.5f);
                explosion.Draw(sb, gameTime, new Vector2(-.1f, -.1f), 2.5f, 0.2f);
            }

            foreach (Bullet bullet in itemList)
            {
                if (bullet.isActive)
                {
                    bullet.Draw(sb, gameTime);

                    //Add glow to the bullet
                    bullet.Draw(sb, gameTime, new Vector2(0, 0), 1.5f, 0.5f);
                    // The four passes together give a bright core surrounded by soft halos up to
                    // 3.5 times the bullet's size.
                    bullet.Draw(sb, gameTime, new Vector2(.1f, .1f), 1.5f, 0.5f);
                    bullet.Draw(sb, gameTime, new Vector2(-.1f, -.1f), 2.5f, 0.2f);
                    bullet.Draw(sb, gameTime, new Vector2(0, 0), 3.5f, 0.4f);
                }
            }

            sb.End();
            sb.Begin();
        }

        public override void Update(GameTime gameTime)
        {
            // Walking backwards lets RemoveAt delete an entry without skipping the element that
            // would shift into its slot.
            for (int exp = explosions.Count - 1; exp >= 0; exp--)
            {
                AnimatedSprite explosion = explosions[exp];
                explosion.Update(gameTime);
                if (explosion.IsPaused())
                    explosions.RemoveAt(exp);
            }

            // Inactive bullets are skipped but stay in the list so the pool can hand them out
            // again.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].isActive)
                    itemList[i].Update(gameTime);
            }
        }
    }
}
