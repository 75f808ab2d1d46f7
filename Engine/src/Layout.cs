/*
 * Base for screens the game switches between: each keeps the game and an optional background
 * texture, and subclasses supply their own Update and Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Engine
{
    public abstract class Layout
    {
        protected Game game;
        protected Texture2D backGround;

        public Layout(Game game)
        {
            this.game = game;
        }

        public abstract void Update(GameTime gameTime);
        public abstract void Draw(SpriteBatch sb, GameTime gameTime);
    }
}
