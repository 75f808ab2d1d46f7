/*
 * Runs the title menu: four mouse rectangles each swap the background to a highlighted image, and
 * a left-button release on one plays the select sound and acts. Start, credits and options go
 * through TransitionLayout, which only records the target and starts a black fade; Update switches
 * currentLayout once the fade reports hasFaded, then builds a new fade for the next transition.
 * Escape and exit act at once, without fading.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Mobius{
    public class TitleLayout:Layout{
        /// <summary>
        /// The rectangles share x 194 and size 269 × 67 and are stacked by y; they are tested in
        /// this order, so only the first one holding the mouse is highlighted.
        /// </summary>
        Rectangle startRect = new Rectangle(194, 58, 269, 67);
        Rectangle creditRect = new Rectangle(194, 145, 269, 67);
        Rectangle optionsRect = new Rectangle(194, 239, 269, 67);
        Rectangle exitRect = new Rectangle(194, 325, 269, 67);

        bool isFading = false;
        Layout newLayout = null;

        FadeLayout fadeLayout;

        int activeSelection = 0;
        
        public TitleLayout(Game game): base(game){
            backGround = ((Game1)game).textureManager.titleNoSelections;
            
            fadeLayout = new FadeLayout(game, Color.Black, 500f);
        }

        private void TransitionLayout(Layout newLayout, GameTime gameTime)
        {
            isFading = true;
            // Hover and clicks are still handled while fading, so another click replaces the
            // target and the last one wins.
            this.newLayout = newLayout;
        }

        public override void Update(GameTime gameTime){
            Game1 currentGame = (Game1)game;
            
            if (isFading)
            {
                fadeLayout.Update(gameTime);
            
            }

            if (fadeLayout.hasFaded)
            {
                isFading = false;
                // Replacing the finished fade lets the next transition start from a new one.
                fadeLayout = new FadeLayout(game, Color.Black, 500f);
                Layout tempLayout = newLayout;
                newLayout = null;
                currentGame.currentLayout = tempLayout;
            }

            if (currentGame.input.EscapeInput())
            {
                // This check runs after the fade handling, so Escape in the same frame overrides a
                // transition that just finished.
                currentGame.currentLayout = currentGame.splashLayout;
            }

            if (startRect.Contains(currentGame.input.mousePoint))
            {
                backGround = currentGame.textureManager.titleStart;

                if (currentGame.input.LeftRelease())
                {
                    currentGame.soundManager.select.Play(0.3f, 0f, 0f);
                    // start
                    if (((GameLayout)currentGame.gameLayout).LevelIsCompleted(0))
                    {
                        // Once level 0 is completed, Start opens level select instead.
                        TransitionLayout(currentGame.levelSelectLayout, gameTime);
                    }
                    else
                    {
                        // StartLevel(0) runs right away, while the title is still fading, not when
                        // the layout switches.
                        TransitionLayout(currentGame.gameLayout, gameTime);
                        ((GameLayout)currentGame.gameLayout).StartLevel(0);
                    }
                   
                }
            }
            else
            {
                if (creditRect.Contains(currentGame.input.mousePoint))
                {
                    backGround = currentGame.textureManager.titleCredits;

                    if (currentGame.input.LeftRelease())
                    {
                        currentGame.soundManager.select.Play(0.3f,0f,0f);
                        TransitionLayout(currentGame.creditsLayout, gameTime);
                    }
                }
                else
                {
                    if (optionsRect.Contains(currentGame.input.mousePoint))
                    {
                        backGround = currentGame.textureManager.titleOptions;

                        if (currentGame.input.LeftRelease())
                        {
                            currentGame.soundManager.select.Play(0.3f, 0f, 0f);
                            TransitionLayout(currentGame.optionsLayout, gameTime);
                        }
                    }
                    else
                    {
                        if (exitRect.Contains(currentGame.input.mousePoint))
                        {
                            backGround = currentGame.textureManager.titleExit;

                            if (currentGame.input.LeftRelease())
                            {
                                currentGame.soundManager.select.Play(0.3f, 0f, 0f);
                                // Exit skips the fade entirely.
                                currentGame.Exit();
                            }   
                        }
                        else
                        {
                            backGround = currentGame.textureManager.titleNoSelections;
                        }
                    }
                }
            }

        }

        public override void Draw(SpriteBatch sb, GameTime gameTime) {
            // The fade is drawn over the background only while a transition is pending.
            sb.Draw(this.backGround, Vector2.Zero, Color.White);
            if (isFading)
            {
                fadeLayout.Draw(sb, gameTime);
            }
        }

    }
}
