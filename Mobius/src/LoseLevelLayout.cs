/*
 * Shows the lose image at the screen origin; confirmation or escape input in Update sends the game
 * back to its level-select layout.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;

namespace Mobius
{
    public class LoseLevelLayout : Engine.Layout
    {
        public LoseLevelLayout(Game game) : base(game)
        {
            backGround = ((Game1)game).textureManager.lose;
        }

        public override void Update(GameTime gameTime)
        {
            // Any other input leaves this screen showing.
            if (((Game1)game).input.ConfirmationInput() || ((Game1)game).input.EscapeInput())
            {
                ((Game1)game).currentLayout = ((Game1)game).levelSelectLayout;
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.Draw(backGround, Vector2.Zero, Color.White);
        }
    }
}
