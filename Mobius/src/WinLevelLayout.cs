/*
 * Shows the level-win image full screen. Confirmation or escape input returns to the level select
 * layout. GameLayout's win timer opens this layout after most levels end.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius {
    public class WinLevelLayout : Engine.Layout {
        public WinLevelLayout(Game game) : base(game) {
            backGround = ((Game1)game).textureManager.win;
        }

        public override void Update(GameTime gameTime) {


            if (((Game1)game).input.ConfirmationInput ()
                || ((Game1)game).input.EscapeInput()) {
                ((Game1)game).currentLayout = ((Game1)game).levelSelectLayout;
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime) {
            sb.Draw(backGround, Vector2.Zero, Color.White);
        }
    }
}
