/*
 * Fades a full-screen overlay of one colour from transparent to opaque over fadeTime milliseconds.
 * Update advances the clock, alpha and the hasFaded flag, and Draw then paints the overlay at the
 * current alpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input.Touch;

namespace Engine
{
    public class FadeLayout
    {
        Color fadeColor;
        float fadeTime;
        PixelTexture pix;
        Game game;

        float elapsedTime = 0;
        float alpha = 0;
        public bool hasFaded = false;

        public FadeLayout(Game game, Color fadeColor, float fadeTime)
        {
            this.game = game;
            this.fadeColor = fadeColor;
            this.fadeTime = fadeTime;

            pix = new PixelTexture(game, fadeColor);
        }

        public void Update(GameTime gameTime)
        {
            // Only the milliseconds part of the frame time is added, so fadeTime is read as
            // milliseconds.
            elapsedTime += gameTime.ElapsedGameTime.Milliseconds;

            if(elapsedTime <= fadeTime)
            {
                // For example, 250 ms into a 1000 ms fade gives alpha 0.25, and alpha stays at its
                // last value once the fade is over.
                alpha = elapsedTime / fadeTime;
            }

            if (elapsedTime > fadeTime)
            {
                hasFaded = true;
            }
        }

        public void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.Draw(pix.Texture, new Rectangle(0,0
                , game.GraphicsDevice.Viewport.Width
                , game.GraphicsDevice.Viewport.Height), fadeColor * alpha);
        }
    }
}
