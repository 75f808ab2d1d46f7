/*
 * Defines an animated enemy that moves by a MovementStrategy, shoots by a FiringStrategy and
 * tracks its health. Each Update applies the mover's delta to Position and asks the firer whether
 * to spawn its pattern at the enemy's lower centre. DecrementHealth plays the hit and death sounds
 * and reports the kill, while Dead and IsBoss are flags for callers to read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius {
    class Enemy : Engine.AnimatedSprite {
        private MovementStrategy mover;
        private FiringStrategy firer;
        private int health;
        SoundEffect enterSound;
        SoundEffect deathSound;
        public SoundEffect DeathSound {
            get {
                return deathSound;
            }
        }

        bool dead = false;
        
        public bool Dead {
            get { return dead; }
            set { dead = value; }
        }

        private bool isBoss;
        public bool IsBoss {
            get {
                return isBoss;
            }
        }

        public Enemy(Game game, Texture2D texture, Rectangle newBounds, Vector2 position, 
            float frameWidth, float frameTime, bool PlayLooped, bool StartPaused, int health, MovementStrategy movement, FiringStrategy fireplan) :
                base(game, texture, position, frameWidth, frameTime, PlayLooped, StartPaused){
            this.health = health;
            this.mover = movement;
            this.firer = fireplan; 
            // Offsets the base sprite's bounds by the X and Y of newBounds and takes its size;
            // e.g. bounds at (10, 20) and newBounds (4, 6, 30, 40) give (14, 26, 30, 40).
            this.bounds = new Rectangle(bounds.X + newBounds.X, bounds.Y + newBounds.Y, newBounds.Width, newBounds.Height);
            isBoss = false;
        }

        public Enemy(Game game, Texture2D texture, Rectangle newBounds, Vector2 position,
            float frameWidth, float frameTime, bool PlayLooped, bool StartPaused, int health, MovementStrategy movement, FiringStrategy fireplan,
            SoundEffect enterSound, SoundEffect deathSound) : this(game, texture, newBounds, position,
            frameWidth, frameTime, PlayLooped, StartPaused, health, movement, fireplan)
        {
            this.enterSound = enterSound;
            this.deathSound = deathSound;
            if (this.enterSound != null)
            {
                // The entry sound plays as soon as the enemy is constructed.
                enterSound.Play();
            }
        }

        public Enemy(Game game, Texture2D texture, Rectangle newBounds, Vector2 position,
            float frameWidth, float frameTime, bool PlayLooped, bool StartPaused, int health, MovementStrategy movement, FiringStrategy fireplan,
            SoundEffect enterSound, SoundEffect deathSound, bool isBoss) : this(game, texture, newBounds, position,
            frameWidth, frameTime, PlayLooped, StartPaused, health, movement, fireplan, enterSound,
            deathSound)
        {
            this.isBoss = isBoss;
        }

        public override void Update(GameTime gameTime) {
            base.Update(gameTime);

            this.mover.move(gameTime);
            // delta is read after move, so the position uses this frame's step.
            this.Position += new Vector2(mover.delta.X, mover.delta.Y);

            if (firer.fire(gameTime)){
                // Bullets start centred on the frame and 10 px above the texture's bottom; e.g.
                // frameWidth 64 and spriteWidth 8 put them 28 px in from the left. The mover's
                // vertical speed is passed on for the pattern to use.
                firer.pattern((Game1)game, this.Position + new Vector2(this.frameWidth/2 - firer.spriteWidth/2, this.Texture.Height - 10), mover.delta.Y);
            }
            
        }

        public bool DecrementHealth(int val) {
            ((Game1) this.game).soundManager.PlayEffect2(((Game1) this.game).soundManager.hit, (float) Game1.rand.NextDouble(), 0.1f);
            health-= val;
            // Nothing here raises health again unless val is negative, so later calls keep
            // returning true; Dead is not set here, and callers act on the result.
            if (health<=0)
            {
                // The explosion effect also depends on deathSound, so enemies built without sounds
                // die silently.
                if (deathSound != null)
                {
                    (game as Game1).soundManager.PlayAsyncEffect((game as Game1).soundManager.explosion, (float)Game1.rand.NextDouble(), 0.3f);
                    deathSound.Play();
                }

                return true;
            }
            return false;
        }
    }
}
