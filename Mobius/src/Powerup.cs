/*
 * A collectible sprite worth points (1 by default) that falls one pixel per Update, whatever the
 * elapsed time, before the base Sprite update runs.
 */
using Engine;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius {
    class Powerup:Sprite {
        public int points = 1;
        public Powerup(Game game, Texture2D tex, Vector2 pos):base(game, tex, pos) {
            
        }

        public override void Update(GameTime gameTime) {
            this.Position += new Vector2(0, 1);
            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime) {
            base.Draw(sb, gameTime);
        }
    }
}
