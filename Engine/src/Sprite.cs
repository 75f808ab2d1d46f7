/*
 * Draws one texture at a position and gives a screen rectangle for hit tests; bounds holds an
 * offset and size relative to Position, which subclasses such as AnimatedSprite narrow.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;

namespace Engine
{
    public class Sprite
    {
        protected Rectangle bounds;
        public virtual Vector2 Position { set; get; }
        public Texture2D Texture { get; set; }

        protected Game game;

        public Sprite(Game game, Texture2D texture, Vector2 position)
        {
            this.game = game;
            Texture = texture;
            Position = position;
            bounds = Texture.Bounds;
        }

        public virtual void Update(GameTime gameTime) 
        { 
        }

        public Rectangle Bounds()
        {
            // Adds Position to the stored offset and truncates to whole pixels, e.g. position
            // (10.7, 5.2) with bounds at 0,0 gives a rectangle starting at 10,5.
            return new Rectangle((int)(Position.X + bounds.X), (int)(Position.Y + bounds.Y), bounds.Width, bounds.Height); 
        }

        public virtual bool Contains(Vector2 position)
        {
            return Bounds().Contains((int)position.X, (int)position.Y);
        }

        public virtual void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.Draw(Texture, Position, Color.White);
        }

        public virtual void Draw(SpriteBatch sb, GameTime gameTime, SpriteEffects effects)
        {
            // A null source rectangle draws the whole texture; effects can mirror it.
            sb.Draw(Texture, Position, null, Color.White, 0, Vector2.Zero, Vector2.One, effects, 0);
        }
    }
}
