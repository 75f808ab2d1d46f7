/*
 * Builds a 1x1 texture of a single colour, white by default, that can be stretched over any
 * rectangle to fill it with that colour.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Engine
{
    public class PixelTexture
    {
        Texture2D texture;
        public Texture2D Texture
        {
            get { return texture; }
        }
        
        Color[] pixel = new Color[1];

        public PixelTexture(Game game)
        {
            pixel[0] = Color.White;
            
            texture = new Texture2D(game.GraphicsDevice, 1, 1);
            // SetData copies the one-element array into the texture's only pixel.
            texture.SetData(pixel);
        }

        public PixelTexture(Game game, Color color)
        {
            pixel[0] = color;

            texture = new Texture2D(game.GraphicsDevice, 1, 1);
            texture.SetData(pixel);
        }
    }
}
