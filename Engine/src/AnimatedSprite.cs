/*
 * Plays a frame animation from a texture whose frames sit side by side in one row of equal width.
 * Update converts game time to seconds for UpdateFrame, which advances FrameNum, and every Draw
 * overload cuts that frame out of the texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Engine
{
    public class AnimatedSprite : Sprite
    {
        protected bool Paused;
        protected bool PlayLooped;
        protected float TotalElapsed;
        protected float frameWidth;
        protected float frameTime;
        protected int FrameNum;

        public AnimatedSprite(Game game, Texture2D texture, Vector2 position, float frameWidth, float frameTime, bool PlayLooped, bool StartPaused)
            : base(game, texture, position)
        {
            this.frameTime = frameTime;
            this.frameWidth = frameWidth;
            this.PlayLooped = PlayLooped;
            this.Paused = StartPaused;
            this.FrameNum = 0;
            // Narrows the hit box inherited from Sprite to one frame wide, so Bounds and Contains
            // test a single frame rather than the whole strip.
            bounds = new Rectangle(bounds.X, bounds.Y, (int)frameWidth, texture.Height);
        }

        public void PlayAnimation()
        {
            FrameNum = 0;
            Paused = false;
        }

        public bool IsPaused()
        {
            return Paused;
        }

        public void SetLooped(bool isLooped)
        {
            PlayLooped = isLooped;
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            UpdateFrame(elapsed);

            base.Update(gameTime);
        }

        public void UpdateFrame(float elapsed)
        {
            if (Paused)
                return;

            TotalElapsed += elapsed;
            // At most one frame is advanced per call; subtracting frameTime instead of zeroing
            // keeps the leftover seconds for the next call.
            if (TotalElapsed > frameTime)
            {
                FrameNum = (FrameNum + 1);

                // Frame count is strip width over frame width, e.g. 256 / 64 gives frames 0 to 3;
                // a non-looped animation wraps to 0 and pauses there.
                if (FrameNum >= Texture.Width / (int)frameWidth)
                {
                    FrameNum = 0;
                    if (!PlayLooped)
                        Paused = true;
                }
                TotalElapsed -= frameTime;
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.Draw(Texture, Position, new Rectangle((int)(FrameNum * frameWidth), 0, (int)frameWidth, Texture.Height), Color.White);
        }

        public void Draw(SpriteBatch sb, GameTime gameTime, Vector2 offset, float scale, float alpha)
        {
            // The origin at the frame center makes scale act around the middle, and adding the
            // same half size to Position cancels that shift, so at scale 1 the frame lands where
            // the plain Draw puts it.
            sb.Draw(Texture, Position + new Vector2(frameWidth/2, Texture.Height/2) + offset, new Rectangle((int)(FrameNum * frameWidth), 0, (int)frameWidth, Texture.Height), Color.White * alpha, 0, new Vector2(frameWidth/2, Texture.Height/2), scale, SpriteEffects.None, 1);
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime, SpriteEffects effects)
        {
            sb.Draw(Texture, Position, new Rectangle((int)(FrameNum * frameWidth), 0, (int)frameWidth, Texture.Height), Color.White, 0.0f, Vector2.Zero, Vector2.One, effects, 0);
        }

    }
}
