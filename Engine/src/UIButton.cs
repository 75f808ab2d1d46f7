/*
 * A clickable rectangle that draws a normal or hover texture with its label centered over it.
 * Hover is tested against the live mouse position, while Clicked and Released combine that test
 * with the press and release edges from the game's shared Input, so they need the game to be an
 * EngineGame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Engine
{ // A class to hold Button sprites for UI elements
    public class UIButton
    {
        Game game;
        Texture2D buttonTex;
        Texture2D hoverTex;
        Rectangle buttonBounds;
        public string text;
        SoundEffect hoverSound;
        SoundEffect clickSound;

        public UIButton(Game game, Texture2D buttonTex, Texture2D hoverTex, Vector2 position, string text, SoundEffect hoverSound, SoundEffect clickSound)
        {
            this.game = game;
            this.buttonTex = buttonTex;
            this.hoverTex = hoverTex;
            buttonBounds = new Rectangle((int)position.X, (int)position.Y, buttonTex.Width, buttonTex.Height);
            this.text = text;
            this.hoverSound = hoverSound;
            this.clickSound = clickSound;
        }

        public UIButton(Game game, Color color, Color hoverColor, Rectangle bounds, string text, SoundEffect hoverSound, SoundEffect clickSound)
        {
            // This overload builds flat color textures and uses the given rectangle as-is for
            // position and size.
            PixelTexture tex = new PixelTexture(game, color);
            PixelTexture hoverTex = new PixelTexture(game, hoverColor);
            this.game = game;
            this.buttonTex = tex.Texture;
            this.hoverTex = hoverTex.Texture;
            buttonBounds = bounds;
            this.text = text;
            this.hoverSound = hoverSound;
            this.clickSound = clickSound;
        }

        public bool Hovered()
        {
            // Reads Mouse directly rather than the cached Input state, so it sees the position at
            // the moment of the call.
            return buttonBounds.Contains(new Point(Mouse.GetState().X, Mouse.GetState().Y));
        }

        public bool Clicked()
        {
            if (((EngineGame)game).input.LeftClick())
                return Hovered();
            return false;
        }

        public bool Released()
        {
            // True when the left button comes up while over the button, and the click sound then
            // plays at 0.3 volume with no pitch or pan change.
            if (((EngineGame)game).input.LeftRelease())
            {
                if (Hovered())
                    clickSound.Play(0.3f, 0, 0);
                return Hovered();
            }

            return false;
        }

        public virtual void Update(GameTime gameTime)
        {

        }

        public virtual void Draw(SpriteBatch sb, GameTime gameTime)
        {
            if (Hovered())
                sb.Draw(hoverTex, buttonBounds, Color.White);
            else
                sb.Draw(buttonTex, buttonBounds, Color.White);
            Vector2 textSize = ((EngineGame)game).font.MeasureString(text);
            // Centers the label: button center minus half the measured text size.
            sb.DrawString(((EngineGame)game).font, text, new Vector2(buttonBounds.X, buttonBounds.Y) + new Vector2(buttonBounds.Width / 2, buttonBounds.Height / 2) - textSize / 2, Color.Black);
        }
    }
}
