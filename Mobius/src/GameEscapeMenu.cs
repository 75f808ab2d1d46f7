/*
 * Pause menu shown over gameplay. Each frame, Update switches Game1.currentLayout back to
 * gameLayout on Escape or the resume button, and to titleLayout on the exit button. Draw can first
 * repaint another layout underneath, dim it, then draw the exit panel in the centre and the two
 * buttons on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
    public class GameEscapeMenu : Engine.Layout
    {

        private Engine.UIButton resumeButton;
        private Engine.UIButton exitButton;

        private Engine.PixelTexture pix;

        /// <summary>
        /// When set, Draw renders this layout before anything else, so the menu appears over a
        /// still view of it; when null, only the menu is drawn.
        /// </summary>
        public Engine.Layout overlayedLayout = null;

        public GameEscapeMenu(Game game) : base(game)
        {
            backGround = ((Game1)game).textureManager.escapeMenu;

            resumeButton = new Engine.UIButton(
                game,
                Color.White * 0f, //hidden
                Color.Black * .4f, //shows slightly darker for now
                new Rectangle(101, 352, 126, 54),
                "", // "Resume"
                ((Game1)game).soundManager.hover,
                ((Game1)game).soundManager.select);

            exitButton = new Engine.UIButton(
                game,
                Color.White * 0f, //hidden
                Color.Black * .4f,
                new Rectangle(255, 352, 126, 54),
                "", // "Exit"
                ((Game1)game).soundManager.hover,
                ((Game1)game).soundManager.select);

            pix = new Engine.PixelTexture(game);
        }

        public override void Update(GameTime gameTime)
        {
            if (((Game1)game).input.EscapeInput())
            {
                ((Game1)game).currentLayout = ((Game1)game).gameLayout;
            }
            if (resumeButton.Released())
            {
                ((Game1)game).currentLayout = ((Game1)game).gameLayout;
            }
            // This is tested after the resume checks, so in a frame where it reports a release the
            // switch to the title screen is the one that stands.
            if (exitButton.Released())
            {
                ((Game1)game).currentLayout = ((Game1)game).titleLayout;
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            if (overlayedLayout != null)
            {
                overlayedLayout.Draw(sb, gameTime);
                // Covers the whole viewport with 60% black using the pixel texture, drawn after
                // the overlaid layout so that layout shows darkened behind the menu.
                sb.Draw(pix.Texture, new Rectangle(0, 0, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height), Color.Black * .6f);
            }

            Texture2D exitTexture = ((Game1)game).textureManager.Exit_Screen;

            // Placing the texture at the viewport centre with an origin of half its size centres
            // it at any resolution; the halves use integer division, so a 401-wide texture gets
            // origin 200.
            sb.Draw(exitTexture,
                    new Vector2(game.GraphicsDevice.Viewport.Width / 2f, game.GraphicsDevice.Viewport.Height / 2f),
                    null,
                    Color.White,
                    0f,
                    new Vector2(exitTexture.Width / 2,
                                exitTexture.Height / 2),
                    Vector2.One,
                    SpriteEffects.None,
                    0f);

            // Drawn after the panel so the buttons sit on top of it.
            exitButton.Draw(sb, gameTime);
            resumeButton.Draw(sb, gameTime);

        }
    }
}
