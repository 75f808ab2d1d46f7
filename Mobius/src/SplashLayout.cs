/*
 * Shows the splash image until 2000 ms of game time have built up, then updates a black FadeLayout
 * each frame and switches to the title layout once it reports hasFaded. Confirmation or escape
 * input switches at once. Both exits reset the timer and fade first, so re-entering this layout
 * replays the splash.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;
using Microsoft.Xna.Framework.Input;

namespace Mobius
{
    public class SplashLayout : Engine.Layout
    {
        private FadeLayout fadeLayout;
        float elapsedTime = 0f;
        float displayTime = 2000f; //Splash displayed for 2 seconds

        public SplashLayout(Game game) : base(game)
        {
            backGround = ((Game1)game).textureManager.splash;
            fadeLayout = new FadeLayout(game, Color.Black, 1000f);
        }

        public override void Update(GameTime gameTime)
        {
            // Adds this frame's whole milliseconds, about 16 at 60 frames per second, so the fade
            // starts after roughly 125 calls.
            elapsedTime += gameTime.ElapsedGameTime.Milliseconds;
            if (elapsedTime >= displayTime)
            {
                fadeLayout.Update(gameTime);
            }
            if (fadeLayout.hasFaded)
            {
                elapsedTime = 0f;
                fadeLayout = new FadeLayout(game, Color.Black, 1000f);
                ((Game1)game).currentLayout = ((Game1)game).titleLayout;
            }

            if (((Game1)game).input.ConfirmationInput() || ((Game1)game).input.EscapeInput())
            {
                elapsedTime = 0f;
                fadeLayout = new FadeLayout(game, Color.Black, 1000f);
                ((Game1)game).currentLayout = ((Game1)game).titleLayout;
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.Draw(backGround, Vector2.Zero, Color.White);
            fadeLayout.Draw(sb, gameTime);
        }
    }
}
