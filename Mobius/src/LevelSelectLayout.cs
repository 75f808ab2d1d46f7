/*
 * Level-select screen. The constructor builds five level buttons at fixed positions; a sixth
 * button only appears after OpenLastLevel is called. Update polls each button and starts the
 * chosen level through TransitionLevel, and it returns to the title screen on Escape or on a left
 * release inside the back rectangle. CompleteLevel swaps a level's button for one showing the
 * defeated icon. Draw paints the background, darkens the back area while the mouse is over it, and
 * draws the buttons on top.
 */
using System;
using System.Linq;
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
    public class LevelSelectLayout : Layout
    {
        /// <summary>
        /// Buttons 1 to 5 are created in the constructor; level6Button stays null until
        /// OpenLastLevel runs, which is why Update and Draw both check it.
        /// </summary>
        UIButton level1Button;
        UIButton level2Button;
        UIButton level3Button;
        UIButton level4Button;
        UIButton level5Button;
        UIButton level6Button;

        PixelTexture backButtonTex;
        /// <summary>
        /// Screen-pixel area that acts as the back button; both Update and Draw hit-test it against
        /// the mouse position.
        /// </summary>
        Rectangle backRect = new Rectangle(177, 577, 126, 54);

        public LevelSelectLayout(Game game) : base(game)
        {
            // A single PixelTexture, tinted in Draw, supplies the hover highlight for the back
            // area.
            backButtonTex = new PixelTexture(game);

            backGround = ((Game1)game).textureManager.levelSelect;

            // The buttons sit on a grid with columns at x = 69, 196 and 323 and rows at y = 171,
            // 298 and 425; level 1 takes the centre cell.
            level1Button = new UIButton(game, ((Game1)game).textureManager.icon1, ((Game1)game).textureManager.icon1Hover, new Vector2(196, 298), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
            level2Button = new UIButton(game, ((Game1)game).textureManager.icon2, ((Game1)game).textureManager.icon2Hover, new Vector2(196, 171), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
            level3Button = new UIButton(game, ((Game1)game).textureManager.icon3, ((Game1)game).textureManager.icon3Hover, new Vector2(69, 298), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
            level4Button = new UIButton(game, ((Game1)game).textureManager.icon4, ((Game1)game).textureManager.icon4Hover, new Vector2(323, 298), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
            level5Button = new UIButton(game, ((Game1)game).textureManager.icon5, ((Game1)game).textureManager.icon5Hover, new Vector2(196, 425), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
        }

        public override void Update(GameTime gameTime)
        {
            // Update does not return after this check, so a level button released in the same
            // frame still replaces the title layout with the game layout.
            if (((Game1)game).input.EscapeInput())
            {
                ((Game1)game).currentLayout = ((Game1)game).titleLayout;
            }

            //Level select buttons take us to the gameLayout
            if (level1Button.Released())
            {
                TransitionLevel(1);
            }
            if (level2Button.Released())
            {
                TransitionLevel(2);
            }
            if (level3Button.Released())
            {
                TransitionLevel(3);
            }
            if (level4Button.Released())
            {
                TransitionLevel(4);
            }
            if (level5Button.Released())
            {
                TransitionLevel(5);
            }
            // level6Button is null until OpenLastLevel has been called.
            if (level6Button != null)
            {
                if (level6Button.Released())
                {
                    TransitionLevel(6);
                }
            }

            // The back area responds to the release of the left button, not the press, and only
            // when the mouse is inside backRect at that moment.
            if (((Game1)game).input.LeftRelease())
            {
                if (backRect.Contains(((Game1)game).input.mousePoint))
                {
                    ((Game1)game).currentLayout = ((Game1)game).titleLayout;
                }
            }
        }

        private void TransitionLevel(int levelNum)
        {
            Game1 realGame = (Game1)game;
            // A new SoundManager replaces the shared one before the level starts; from then on,
            // Game1.Update updates the new instance.
            realGame.soundManager = new SoundManager(game);
            // The current layout is switched first and the level is started afterwards, on the
            // same gameLayout object.
            realGame.currentLayout = realGame.gameLayout;
            ((GameLayout)realGame.gameLayout).StartLevel(levelNum);
        }

        public void CompleteLevel(int levelNum)
        {
            // Rebuilds the button at its original position with the defeated icon while keeping
            // the normal hover icon. Any number other than 1 to 5, including 6, leaves every
            // button unchanged.
            switch (levelNum)
            {
                case 1:
                    level1Button = new UIButton(game, ((Game1)game).textureManager.icon1Defeated, ((Game1)game).textureManager.icon1Hover, new Vector2(196, 298), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
                    break;
                case 2:
                    level2Button = new UIButton(game, ((Game1)game).textureManager.icon2Defeated, ((Game1)game).textureManager.icon2Hover, new Vector2(196, 171), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
                    break;
                case 3:
                    level3Button = new UIButton(game, ((Game1)game).textureManager.icon3Defeated, ((Game1)game).textureManager.icon3Hover, new Vector2(69, 298), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
                    break;
                case 4:
                    level4Button = new UIButton(game, ((Game1)game).textureManager.icon4Defeated, ((Game1)game).textureManager.icon4Hover, new Vector2(323, 298), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
                    break;
                case 5:
                    level5Button = new UIButton(game, ((Game1)game).textureManager.icon5Defeated, ((Game1)game).textureManager.icon5Hover, new Vector2(196, 425), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
                    break;
            }
        }

        public void OpenLastLevel()
        {
            // Fills the remaining bottom-right cell of the grid; once this button exists, Update
            // and Draw start handling it.
            level6Button = new UIButton(game, ((Game1)game).textureManager.icon6, ((Game1)game).textureManager.icon6Hover, new Vector2(323, 425), "", ((Game1)game).soundManager.hover, ((Game1)game).soundManager.select);
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.Draw(backGround, Vector2.Zero, Color.White);

            // While the mouse is over the back area, it is shaded with black at 50% opacity.
            if (backRect.Contains(((Game1)game).input.mousePoint))
            {
                sb.Draw(backButtonTex.Texture, backRect, Color.Black * 0.5f);
            }
            
            // The buttons are drawn after the background and the hover shade, so they appear on
            // top of both.
            level1Button.Draw(sb, gameTime);
            level2Button.Draw(sb, gameTime);
            level3Button.Draw(sb, gameTime);
            level4Button.Draw(sb, gameTime);
            level5Button.Draw(sb, gameTime);
            if (level6Button != null)
                level6Button.Draw(sb, gameTime);
        }
    }
}
