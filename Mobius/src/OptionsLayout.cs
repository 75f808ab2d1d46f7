using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
	/**
	 * Layout for the options mneu
	 */
    public class OptionsLayout : Engine.Layout
    {
		/**
		 * Creates a OptionsLayout, essensially a UI for the key combinations for fireing, shooting, pausing, and more,
		 * @param game the game
		 */
        public OptionsLayout(Game game)
            : base(game)
        {
            // Any key layout shown is only the texture; this layout only handles escape.
            backGround = ((Game1)game).textureManager.options;
        }

		/**
		 * Returns to the title screen when escape is pressed
		 * @param gameTime the current time of the game to update for
		 */
        public override void Update(GameTime gameTime)
        {
            // Only escape leaves; confirm does nothing here.
            if (((Game1)game).input.EscapeInput())
            {
                ((Game1)game).currentLayout = ((Game1)game).titleLayout;
            }
        }

		/**
		 * Draws the OptionsLayout to the screen
		 * @param sb SpriteBatch to be used to draw to the screen
		 * @param gameTime the current time of the game to update for
		 */
        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            // Drawn unscaled at the origin, like the other full-screen layouts.
            sb.Draw(backGround, Vector2.Zero, Color.White); //draw background
        }
    }
}
