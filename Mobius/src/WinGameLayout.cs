using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
	/**
	 * Layout for the win game menu
	 */
    public class WinGameLayout : Engine.Layout
    {
		/**
		 * Creates a WinGameLayout, essensially a UI for after you've won the game, including the texture
		 * @param game the game
		 */
        public WinGameLayout(Game game)
            : base(game)
        {
            // The cast to Game1 assumes this layout is only ever built with a Game1; any other
            // Game subclass throws InvalidCastException here.
            backGround = ((Game1)game).textureManager.winGame;

        }

		/**
		 * Moves on to the credits when confirm or escape is pressed
		 * @param gameTime the current time of the game to update for
		 */
        public override void Update(GameTime gameTime)
        {
            // Either key leaves for the credits; checked every frame, so the same press is also
            // seen by whatever reads input later that frame.
            if (((Game1)game).input.ConfirmationInput() || ((Game1)game).input.EscapeInput())
            {
				((Game1)game).currentLayout = ((Game1)game).creditsLayout;
            }
        }

		/**
		 * Draws the WinGameLayout to the screen
		 * @param sb SpriteBatch to be used to draw to the screen
		 * @param gameTime the current time of the game to update for
		 */
        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            // Drawn unscaled at the origin, so the texture is expected to match the viewport size.
            sb.Draw(backGround, Vector2.Zero, Color.White);
        }
    }
}
