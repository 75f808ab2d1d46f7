/*
 * Player ship, driven by the keyboard. The constructor gives level 0 one weapon and every other
 * level a five-step weapon ladder; it also sets up five ship-part overlays. Each Update first runs
 * the death timer or the invulnerability timer, then reads input: the arrow keys move the ship
 * inside the viewport, Z fires the current weapon on every frame it is held, X fires once per
 * click, and Shift and Space use and cycle the specials list. IncrementPoints climbs the weapon
 * ladder, while DecrementHealth and DecrementLife step back down it, spawn explosions, and after
 * the last life start a timer that opens the lose screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Engine;
using System.Timers;


namespace Mobius
{

    /* 
     * "Avatar" of the game, does player input related listening and drawing
     */
    public class Player : AnimatedSprite
    {

        /// <summary>
        /// DEAD_TIME and INVULN_TIME are in milliseconds and are compared against sums of
        /// ElapsedGameTime.Milliseconds.
        /// </summary>
        private const float DEAD_TIME = 1000;
        private const float INVULN_TIME = 1000;
        private const float MOVE_SCALAR = 2000;

        /// <summary>
        /// Overlay textures, each tagged with a level number; AcquirePart marks a part acquired,
        /// and only acquired parts are drawn.
        /// </summary>
        private ShipPart[] parts;

        private List<AnimatedSprite> explosions;
        private Vector2 startPosition;
        private Rectangle movementArea;

        /// <summary>
        /// DecrementLife sets isDead and isInvuln together. Update clears isDead after DEAD_TIME,
        /// then counts INVULN_TIME, so a lost life gives about 2000 ms in total during which no
        /// damage is taken.
        /// </summary>
        public bool isDead = false;
        public bool isInvuln = false;
        private float timeSpentDeadThisTime = 0;
        private float timeSpentInvulnThisTime = 0;
        public int health;
        public int MAX_HEALTH = 10;
        private float move_normal_speed = 5;
        private float move_diag_speed = 3.536f;
        /// <summary>
        /// The threshold grows by 10 with each level-up (5, 15, 25, …) and shrinks by 10 whenever a
        /// life is lost while currentWeapon is above 0.
        /// </summary>
        public int POINTS_PER_LEVEL = 5;
        public int pointsInThisLevel = 0;
        public int numLevel = 0;
        public int numLives = 3;

        /// <summary>
        /// Created only once, when the last life is lost; the null check in DecrementLife stops a
        /// second timer from being made.
        /// </summary>
        private System.Timers.Timer loseTimer;

        /// <summary>
        /// currentWeapon indexes firer and currentSpecial indexes specials; DoSpecial checks Count,
        /// so an empty specials list fires nothing.
        /// </summary>
        List<PlayerFiringStrategy> firer = new List<PlayerFiringStrategy>();
        List<PlayerFiringStrategy> specials = new List<PlayerFiringStrategy>();
        int currentSpecial = 0;
        int currentWeapon = 0;
        
        /**
         * bulletManager is used to fire projectiles.
         * **/
        public Player(Game game, BulletCollectionManager bulletManager, Texture2D texture, Vector2 position) : base(game, texture, position, 164, 1f, false, true)
        {
            startPosition = position;
            health = MAX_HEALTH;

            // Level 0 gets a single combined weapon. The ladder for other levels builds its fifth
            // entry from entries 1 and 3, so those two must already be in the list when it is
            // created.
            if (((GameLayout)((Game1)game).gameLayout).activeLevel == 0)
            {
                firer.Add(new PlayerMultipleFiringStrategy(bulletManager, game));
            }
            else
            {
                firer.Add(new PlayerFiringStrategy(bulletManager, ((Game1)game).textureManager.playerbullet1, 5, game));
                firer.Add(new SpreadPlayerFiringStrategy(bulletManager, ((Game1)game).textureManager.playerbullet1, 5, game, 0, 5, 2, 12, 20));
                firer.Add(new SpreadPlayerFiringStrategy(bulletManager, ((Game1)game).textureManager.playerbullet2, 11, game));
                firer.Add(new SpreadPlayerFiringStrategy(bulletManager, ((Game1)game).textureManager.playerbullet2, 11, game, 20, 5, 5, 10, 10));
                firer.Add(new PlayerMultipleFiringStrategy(bulletManager, game, new PlayerFiringStrategy[] {firer[1], firer[3]}));
            }

            explosions = new List<AnimatedSprite>();

            // Movement is limited to the viewport size as it is at construction time.
            this.movementArea = new Rectangle(0, 0, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height);

            this.parts = new ShipPart[]
            {
                new ShipPart(((Game1)game).textureManager.part3, 3),
                new ShipPart(((Game1)game).textureManager.part1, 1),
                new ShipPart(((Game1)game).textureManager.part2, 2),
                new ShipPart(((Game1)game).textureManager.part5, 5),
                new ShipPart(((Game1)game).textureManager.part4, 4)
            };
        }

        public void AcquirePart(int levelNum)
        {
            // Stops at the first part whose level matches; a level number that matches no part
            // changes nothing.
            foreach (ShipPart part in parts)
            {
                if (part.Level == levelNum)
                {
                    part.Acquired = true;
                    return;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (isDead)
            {
                // If every frame reports 16 ms, 63 frames add up to 1008 > 1000, which ends the
                // dead period.
                timeSpentDeadThisTime += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSpentDeadThisTime > DEAD_TIME)
                {
                    timeSpentDeadThisTime = 0;
                    // The ship respawns at the position it was given at construction.
                    this.Position = startPosition;
                    isDead = false;
                }
            }
            else
            {
                // This timer only runs once isDead is false, so invulnerability starts counting
                // after the dead period has ended.
                if (isInvuln)
                {
                    timeSpentInvulnThisTime += gameTime.ElapsedGameTime.Milliseconds;
                    if (timeSpentInvulnThisTime > INVULN_TIME)
                    {
                        timeSpentInvulnThisTime = 0;
                        isInvuln = false;
                    }
                }
            }
            // This is a separate check rather than an else, so on the frame that clears isDead the
            // player can already move and fire.
            if (!isDead)
            {
                MovePlayer(gameTime);
                if (((Game1)game).input.Click(Keys.LeftShift))
                {
                    DoSpecial(gameTime);
                }

                if (((Game1)game).input.Click(Keys.Space))
                {
                    SwitchSpecial(gameTime);
                }

                if (((Game1)game).input.IsKeyDown(Keys.Z))
                {
                    if (!isDead && numLives > 0)
                    {
                        // Bullets leave from the top edge, half a frame width to the right of
                        // Position. The sound effect's value is 0.25–0.49 plus 0.1 per weapon
                        // index; for example, weapon 2 gives 0.45–0.69.
                        firer[currentWeapon].fire(gameTime, Position + new Vector2(frameWidth/2, 0));
                        ((Game1)game).soundManager.PlayEffect(((Game1)game).soundManager.pew1, ((float)Game1.rand.Next(25, 50)) / 100 + currentWeapon / 10f);
                    }
                }
                // Unlike Z, which fires on every frame it is held, X fires once per click.
                if (((Game1)game).input.Click(Keys.X))
                {
                    DoXThing(gameTime);
                }
            }

            // Explosions keep animating even while the player is dead; the loop runs backwards so
            // RemoveAt skips nothing.
            for (int exp = explosions.Count - 1; exp >= 0; exp--)
            {
                AnimatedSprite explosion = explosions[exp];
                explosion.Update(gameTime);
                if (explosion.IsPaused())
                    explosions.RemoveAt(exp);
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            // Acquired parts are stretched to the sprite bounds and drawn before the ship, so they
            // sit underneath it.
            if (!isDead && numLives > 0)
            {
                foreach (ShipPart part in parts)
                {
                    if (part.Acquired)
                        sb.Draw(part.Texture, Bounds(), Color.White);
                }

                base.Draw(sb, gameTime);
            }

            //Start drawing explosions!
            sb.End();
            // Explosions are drawn whether or not the player is alive, in an additive batch with
            // two enlarged, translucent copies each; the batch is then reopened with default
            // settings for the caller.
            sb.Begin(SpriteSortMode.BackToFront, BlendState.Additive);

            foreach (AnimatedSprite explosion in explosions)
            {
                explosion.Draw(sb, gameTime);
                explosion.Draw(sb, gameTime, Vector2.Zero, 5f, .5f);
                explosion.Draw(sb, gameTime, Vector2.Zero, 3f, .6f);
            }

            sb.End();
            sb.Begin();
        }

        /// <summary>
        /// This overload draws explosions inside the caller's current batch, with no change of
        /// blend state and no glow copies.
        /// </summary>
        public override void Draw(SpriteBatch sb, GameTime gameTime, SpriteEffects effects)
        {
            if (!isDead && numLives > 0)
            {
                foreach (ShipPart part in parts)
                {
                    if (part.Acquired)
                        sb.Draw(part.Texture, Bounds(), Color.White);
                }
                base.Draw(sb, gameTime, effects);
            }

            foreach (AnimatedSprite explosion in explosions)
            {
                explosion.Draw(sb, gameTime);
            }
        }

        public void WeaponUpgrade(int weapon, float duration)
        {
            currentWeapon = weapon;
        }

        private void DoSpecial(GameTime gameTime)
        {
            if (specials.Count > 0)
            {
                specials[currentSpecial].fire(gameTime, Position + new Vector2(frameWidth/2, 0));
            }
        }

        private void SwitchSpecial(GameTime gameTime)
        {
            // Moves to the next special and wraps back to index 0 after the last one.
            currentSpecial++;
            if (currentSpecial == specials.Count)
            {
                currentSpecial = 0;
            }
        }

        private void DoXThing(GameTime gameTime)
        {
            firer[currentWeapon].fire(gameTime, Position + new Vector2(frameWidth / 2, 0));
        }

        

        /// <summary>
        /// Returns a square of side width centred on the sprite; for example, a centre of (100,
        /// 200) with width 20 gives (90, 190, 20, 20), with integer division for odd widths.
        /// </summary>
        public Rectangle GetBounds(int width)
        {
            Rectangle temp = Bounds();
            return new Rectangle(temp.Center.X - width / 2, temp.Center.Y - width / 2, width, width);
        }

        /// <summary>
        /// Example: with a threshold of 5, a score of 0 and val 7, the score becomes 2, the
        /// threshold 15, numLevel rises by one and the weapon steps up. Only one level-up can
        /// happen per call.
        /// </summary>
        public void IncrementPoints(int val)
        {
            pointsInThisLevel += val;
            if (pointsInThisLevel >= POINTS_PER_LEVEL)
            {
                numLevel++;
                pointsInThisLevel -= POINTS_PER_LEVEL;
                POINTS_PER_LEVEL += 10;
                // The weapon index stops at the last entry in firer.
                if (currentWeapon < firer.Count - 1)
                {
                    currentWeapon++;
                }
            }
        }

        /// <summary>
        /// The XOR tests make opposite keys cancel each other. Each Move helper clamps the current
        /// position before this frame's step is added, and the step does not depend on frame time.
        /// </summary>
        private void MovePlayer(GameTime gameTime)
        {
            Vector2 moveAmount = new Vector2(0, 0);
            
            bool upPress = ((Game1)game).input.IsKeyDown(Keys.Up);
            bool downPress = ((Game1)game).input.IsKeyDown(Keys.Down);
            bool rightPress = ((Game1)game).input.IsKeyDown(Keys.Right);
            bool leftPress = ((Game1)game).input.IsKeyDown(Keys.Left);

            bool xDir = rightPress != leftPress;// Using XOR. (if they're different, it's true.)
            bool yDir = upPress != downPress;

            bool diagonal = xDir && yDir;

            if (xDir)
            {
                if (diagonal)
                {
                    if (leftPress)
                        moveAmount = MoveLeft(moveAmount);
                    else
                        moveAmount = MoveRight(moveAmount);
                }
                else
                {
                    if (leftPress)
                        moveAmount = MoveLeft(moveAmount);
                    else
                        moveAmount = MoveRight(moveAmount);
                }
            }
            if (yDir)
            {
                if (diagonal)
                {
                    if (downPress)
                        moveAmount = MoveDown(moveAmount);
                    else
                        moveAmount = MoveUp(moveAmount);
                }
                else
                {
                    if (downPress)
                        moveAmount = MoveDown(moveAmount);
                    else
                        moveAmount = MoveUp(moveAmount);
                }
            }

            this.Position += moveAmount;
        }
        private Vector2 MoveRight(Vector2 moveAmount)
        {
            moveAmount.X += move_diag_speed;
            // Up to a third of the texture width may sit past the right edge before the position
            // is clamped back.
            if (this.Position.X + 2 * Texture.Width / 3 > movementArea.Right)
                this.Position = new Vector2(movementArea.Right - 2 * Texture.Width / 3, this.Position.Y);

            return moveAmount;
        }
        private Vector2 MoveLeft(Vector2 moveAmount)
        {
            moveAmount.X -= move_diag_speed;
            // A third of the texture width may hang past the left edge.
            if (this.Position.X + Texture.Width / 3 < movementArea.Left)
                this.Position = new Vector2(movementArea.Left - Texture.Width / 3, this.Position.Y);

            return moveAmount;
        }
        private Vector2 MoveUp(Vector2 moveAmount)
        {
            moveAmount.Y -= move_normal_speed;
            // The top edge clamps exactly at the top of the area, and the bottom edge keeps the
            // whole texture height inside the area.
            if (this.Position.Y < movementArea.Top)
                this.Position = new Vector2(this.Position.X, movementArea.Top);

            return moveAmount;
        }
        private Vector2 MoveDown(Vector2 moveAmount)
        {
            moveAmount.Y += move_normal_speed;
            if (this.Position.Y + Texture.Height > movementArea.Bottom)
                this.Position = new Vector2(this.Position.X, movementArea.Bottom - Texture.Height);

            return moveAmount;
        }
        public void DecrementHealth(int damage)
        {
            // Damage is ignored while the player is dead or invulnerable; once health reaches 0 or
            // less, a life is lost and health is restored to full.
            if (!isDead && !isInvuln)
            {
                ((Game1)game).soundManager.PlayEffect2(((Game1)game).soundManager.hit, ((float)Game1.rand.NextDouble()), 0.1f);
                this.health -= damage;
                if (health <= 0)
                {
                    DecrementLife();
                }
            }
        }

        public void DecrementLife()
        {
            // Losing a life steps the weapon down one place and takes 10 off the threshold; for
            // example, at weapon 2 with a threshold of 25, the player drops to weapon 1 with a
            // threshold of 15.
            if (!isDead && !isInvuln)
            {
                ((Game1)game).soundManager.PlayAsyncEffect(((Game1)game).soundManager.explosion, ((float)Game1.rand.NextDouble()), 0.3f);
                numLives--;
                if (currentWeapon > 0)
                {
                    currentWeapon--;
                    POINTS_PER_LEVEL -= 10;
                }
                // On the last life, no explosions are spawned and the dead flags are not set; a
                // one-shot 4000 ms timer opens the lose screen instead.
                if (numLives <= 0 && loseTimer == null)
                {
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, so
                    // ShowLoseScreen runs outside the game loop.
                    loseTimer = new System.Timers.Timer(4000.0);
                    loseTimer.Elapsed += new ElapsedEventHandler(ShowLoseScreen);
                    loseTimer.AutoReset = false;
                    loseTimer.Enabled = true;
                }
                else
                {
                    // Ten explosions are placed at random inside the middle third of the sprite
                    // bounds, each randomly blue or green.
                    Random explosionRand = new Random(DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond);
                    for (int i = 0; i < 10; i++)
                    {
                        int xPos = explosionRand.Next(Bounds().Left + Bounds().Width / 3, Bounds().Right - Bounds().Width / 3);
                        int yPos = explosionRand.Next(Bounds().Top + Bounds().Height / 3, Bounds().Bottom - Bounds().Height / 3);
                        Vector2 pos = new Vector2(xPos, yPos);
                        // Next(2, 20) returns 2–19, so each explosion's duration is 0.02–0.19.
                        float duration = ((float)explosionRand.Next(2, 20)) / 100;
                        bool first = (explosionRand.Next() % 2 == 0);
                        Texture2D texture;

                        if (first)
                            texture = ((Game1)game).textureManager.explosionBlue;
                        else
                            texture = ((Game1)game).textureManager.explosionGreen;
                        explosions.Add(new AnimatedSprite(game, texture, pos, 31, duration, false, false));
                    }
                    // Sets the player dead and invulnerable and refills health ready for the
                    // respawn in Update.
                    isDead = true;
                    isInvuln = true;
                    health = MAX_HEALTH;
                }
            }
        }

        /// <summary>
        /// Called by loseTimer's Elapsed event when it fires.
        /// </summary>
        public void ShowLoseScreen(Object source, ElapsedEventArgs e)
        {
            ((Game1)game).currentLayout = ((Game1)game).loseLevelLayout;
        }
    }
}
