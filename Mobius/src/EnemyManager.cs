/*
 * Owns the live enemies and their explosion sprites and advances them once per frame. Update walks
 * the enemies and applies at most one friendly bullet hit per enemy per frame. It kills enemies
 * that leave an extended screen area or touch the player. On death it adds four explosions and
 * removes the enemy; a bullet kill also drops a powerup. Draw expects an open SpriteBatch: it ends
 * and restarts the batch twice and leaves it open for the caller.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius {
    class EnemyManager {
        private List<Enemy> allEnemies;
        private List<Engine.AnimatedSprite> explosions;
        private Microsoft.Xna.Framework.Game game;
        private Mobius.BulletCollectionManager bulletManager;
        /// <summary>
        /// This list is shared with the level layout, which collects and draws the powerups added
        /// here.
        /// </summary>
        private List<Powerup> powerups;
        Player player;

        public EnemyManager(Microsoft.Xna.Framework.Game game, Player player, BulletCollectionManager bulletManager, List<Powerup> powerups) {
            this.game = game;
            this.bulletManager = bulletManager;
            this.powerups = powerups;
            this.player = player;
            allEnemies = new List<Enemy> ();
            explosions = new List<Engine.AnimatedSprite>();
        }

        public void AddEnemy(Enemy enemy) {
            allEnemies.Add(enemy);
        }

        /// <summary>
        /// Builds the enemy through EnemyFactory with this manager's game and bullet manager, then
        /// adds it.
        /// </summary>
        public void AddEnemy(Mobius.EnemyDescription desc) {
            AddEnemy(Mobius.EnemyFactory.CreateEnemy(game, bulletManager, desc));
        }

        public void RemoveEnemy(Enemy enemy) 
        {
            allEnemies.Remove(enemy);
        }

        public int NumberOfEnemies()
        {
            return allEnemies.Count;
        }

        public void Update(GameTime gameTime)
        {
            // Walking backward keeps the indices valid when RemoveAt drops the current enemy.
            for (int i = allEnemies.Count - 1; i >= 0; --i) {
                Enemy enemy = allEnemies[i];
                enemy.Update(gameTime);
                foreach (Bullet bullet in bulletManager.itemList) {
                    if (bullet.isActive && bullet.friendly && enemy.Bounds().Intersects(bullet.Bounds())) {
                        bulletManager.SetInactive(bullet);
                        // DecrementHealth returning true counts as the kill. The powerup spawns at
                        // the enemy position, offset by half the powerup texture's size.
                        if (enemy.DecrementHealth(bullet.damage)) {

                            powerups.Add(new Powerup(game, ((Game1)game).textureManager.powerup,
                                                           enemy.Position + new Vector2(((Game1)game).textureManager.powerup.Width / 2,
                                                                                        ((Game1)game).textureManager.powerup.Height / 2)));
                            enemy.Dead = true;
                        }
                        // Only the first matching bullet hits this enemy each frame.
                        break;
                    }
                }
                // The kill zone is the viewport grown 100 pixels upward and 150 downward, so
                // enemies entering from above are kept. For example, a 600-pixel-high viewport
                // spans Y -100 to 750.
                Rectangle screenWithoutTopCollision = game.GraphicsDevice.Viewport.Bounds;
                screenWithoutTopCollision.Y -= 100;
                screenWithoutTopCollision.Height += 250;
                if (!enemy.Bounds().Intersects(screenWithoutTopCollision)) {
                    enemy.Dead = true;
                }
                if (!enemy.Dead && !player.isInvuln && !player.isDead)
                {
                    if (enemy.Bounds().Intersects(player.GetBounds(10)))
                    {
                        if (enemy.IsBoss)
                        {
                            // Ramming a boss only takes away 5 health, while a regular enemy dies.
                            // The player always loses a life.
                            enemy.Dead = enemy.DecrementHealth(5);
                        }
                        else
                        {
                            enemy.Dead = true;
                        }
                        if (enemy.DeathSound != null)
                            enemy.DeathSound.Play();
                        player.DecrementLife();
                    }

                }

                if (enemy.Dead)
                {
                    Random rand = Game1.rand;
                    // Four explosions go at random points inside the enemy's bounds. Each gets a
                    // random offset from 0.05 to 0.14, since Next(5, 15) returns 5 to 14.
                    for (int j = 0; j < 4; ++j) {
                        int randX = rand.Next(enemy.Bounds().Left, enemy.Bounds().Right);
                        int randY = rand.Next(enemy.Bounds().Top, enemy.Bounds().Bottom);

                        Vector2 pos = new Vector2 (randX, randY);
                        float offset = rand.Next(5, 15) / 100.0f;
                        explosions.Add(new Engine.AnimatedSprite(game, ((Game1)game).textureManager.explosion, pos, 31, offset, false, false));
                    }
                    allEnemies.RemoveAt(i);
                }
            }
            // An explosion is dropped once its animation reports it is paused.
            for (int i = explosions.Count - 1; i >= 0; --i) {
                Engine.AnimatedSprite explosion = explosions[i];
                explosion.Update(gameTime);
                if (explosion.IsPaused()) explosions.RemoveAt(i);
            }
        }

        public void Draw(SpriteBatch sb, GameTime gameTime)
        {
           
            sb.End();
            // Explosions draw with additive blending, each three times with different extra
            // arguments layered on top of each other.
            sb.Begin(SpriteSortMode.Texture, BlendState.Additive);

            foreach(Engine.AnimatedSprite explosion in explosions) {
                explosion.Draw(sb, gameTime);
                explosion.Draw(sb, gameTime, Vector2.Zero, 5, 0.5f);
                explosion.Draw(sb, gameTime, Vector2.Zero, 3, 0.6f);

            }

            sb.End();
            // The batch is restarted with default settings, so enemies and the caller's later
            // draws use normal blending.
            sb.Begin();
            foreach (Enemy enemy in allEnemies)
            {
                enemy.Draw(sb, gameTime);
            }
        }
    }
}
