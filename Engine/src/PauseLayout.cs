/*
 * Shows a pause overlay on top of the game layout and hands play back to it when P is pressed.
 */
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Engine
{ // Class for the pause overlay
    public class PauseLayout : Layout
    {
        string pauseText = "Press 'p' to Resume";
        public PauseLayout(Game game) : base(game) 
        {
            // Semi-transparent black, stretched over the whole viewport in Draw to dim the game
            // behind the text.
            backGround = new PixelTexture(game, new Color(0, 0, 0, 0.5f)).Texture;
        }

        public override void Update(GameTime gameTime)
        {
            if (((EngineGame)game).input.Click(Keys.P))
            {
                ((EngineGame)game).currentLayout = ((EngineGame)game).gameLayout;
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            ((EngineGame)game).gameLayout.Draw(sb, gameTime);
            // Restarts the batch with default settings so the overlay and text use screen
            // coordinates even if the game layout left a camera matrix in place.
            sb.End();
            sb.Begin();
            sb.Draw(backGround, new Rectangle(0, 0, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height), Color.White);
            SpriteFontHelper.DrawCenteredText(sb, ((EngineGame)game).font, "Paused", new Vector2(game.GraphicsDevice.Viewport.Width/2, game.GraphicsDevice.Viewport.Height/2), Color.White);
            // Places the resume hint one text line height below the centered Paused label.
            SpriteFontHelper.DrawCenteredText(sb, ((EngineGame)game).font, pauseText, new Vector2(game.GraphicsDevice.Viewport.Width / 2, game.GraphicsDevice.Viewport.Height / 2 + ((EngineGame)game).font.MeasureString(pauseText).Y), Color.White);
        }
    }
}
