using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    public static class SpriteFontHelper
    {
        /// <summary>
        /// Centres text on position by shifting it half its measured size up and left.
        /// </summary>
        public static void DrawCenteredText(SpriteBatch sb, SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            // Find the size of the text
            Vector2 size = spriteFont.MeasureString(text);

            // subtract half of the size from the position so it centers on the position
            sb.DrawString(spriteFont, text, position - size / 2, color);
        }
    }
}
