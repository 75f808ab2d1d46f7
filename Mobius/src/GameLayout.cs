/*
 * Runs the playable game. It holds the eight level configurations with their completion flags,
 * builds a LevelLayout for the chosen level, and forwards updates and draws to it. StartLevel must
 * be called before anything is drawn: it restarts the level music, arms a six-second timer that
 * begins fading the controls overlay, and grants parts for completed levels. Update handles pause
 * and escape input. When the level reports it is over, Update marks it completed and arms a
 * four-second timer that calls ShowWinScreen. Both timers raise their callbacks through
 * System.Timers, apart from the game loop.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Timers;
using Microsoft.Xna.Framework.Media;

namespace Mobius {
    public class GameLayout : Engine.GameLayout {
        LevelLayout levelLayout;
        public int activeLevel = -1;
        /// <summary>
        /// Indexed by level number; index 7 is the credits level.
        /// </summary>
        private GameLevel[] levels;
        System.Timers.Timer winTimer;

        private Texture2D controlsOverlay;
        private float controlsAlpha = 0.8f;
        private bool shouldFadeControls = false;

        private MusicManager mm;
        Song loop;

        public GameLayout(Microsoft.Xna.Framework.Game game) : base(game) {
            controlsOverlay = ((Game1)game).textureManager.controls;
            
            levels = new GameLevel[] {
                new GameLevel ("Content/levels/level0.cfg"),
                new GameLevel ("Content/levels/level1.cfg"),
                new GameLevel ("Content/levels/level2.cfg"),
                new GameLevel ("Content/levels/level3.cfg"),
                new GameLevel ("Content/levels/level4.cfg"),
                new GameLevel ("Content/levels/level5.cfg"),
                new GameLevel ("Content/levels/level6.cfg"),
                new GameLevel ("Content/levels/credits.cfg")
            };

            mm = ((Game1)game).musicManager;
            loop = mm.levelLoop;
        }

        public void StartLevel(int levelNumber) {
            // Stopping and clearing the timer keeps a level left before its win screen from
            // showing it over this one, and lets Update arm a new win timer when this level ends.
            if (winTimer != null)
                winTimer.Stop();
            winTimer = null;

            // The fade timer is armed only while the overlay is still visible. Once a fade has
            // finished, later levels start without the overlay.
            if (controlsAlpha > 0) {
                System.Timers.Timer controlsTimer = new System.Timers.Timer(6000);
                controlsTimer.Elapsed += new ElapsedEventHandler(FadeControls);
                controlsTimer.AutoReset = false; // This makes the timer for one-time use.
                controlsTimer.Enabled = true;
            }

            MediaPlayer.Volume = 0.3f;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(loop);

            activeLevel = levelNumber;
            levelLayout = new LevelLayout (game, levels[levelNumber].ConfigFile);

            // Level 0 uses the start ship. Any other level gives the player a part for each
            // completed level, by its index, including the credits entry.
            if (levelNumber == 0)
                levelLayout.player.Texture = ((Game1)game).textureManager.startShip;
            else {
                for (int n = 0; n < levels.Count (); ++n) {
                    if (levels[n].Completed)
                        levelLayout.player.AcquirePart(n);
                }
            }
        }

        public override void Update(GameTime gameTime) {
            Game1 game_ = (Game1)game;
            if (game_.input.Click(Microsoft.Xna.Framework.Input.Keys.P))
            {
                game_.currentLayout = game_.pauseLayout;
            }
            if (game_.input.EscapeInput())
            {
                game_.gameEscapeMenu.overlayedLayout = this;
                game_.currentLayout = game_.gameEscapeMenu;
            }

            if (levelLayout != null) {
                levelLayout.Update(gameTime);

                // The null check makes this run once per level, because winTimer stays set until
                // StartLevel clears it.
                if (levelLayout.IsOver() && winTimer == null) {
                    levels[activeLevel].Completed = true;
                    winTimer = new System.Timers.Timer(4000);
                    winTimer.Elapsed += new ElapsedEventHandler(ShowWinScreen);
                    winTimer.AutoReset = false; // This makes the timer for one-time use.
                    winTimer.Enabled = true;
                    game_.levelSelectLayout.CompleteLevel(activeLevel);

                    bool allCompleted = true;
                    // Only levels 0 to 5 are checked. Completing all of them opens the last level
                    // in the level select.
                    for (int i = 0; i < 6; ++i) {
                        if (!levels[i].Completed) {
                            allCompleted = false;
                            break;
                        }
                    }
                    if (allCompleted)
                        game_.levelSelectLayout.OpenLastLevel();
                }
            }

            if (shouldFadeControls) {
                // Fades by elapsed seconds, so starting from 0.8 the overlay disappears in about
                // 0.8 seconds.
                controlsAlpha -= gameTime.ElapsedGameTime.Milliseconds/1000f;
                if (controlsAlpha <= 0) shouldFadeControls = false;
            }

            base.Update(gameTime);
        }

        private void FadeControls(object source, ElapsedEventArgs e) {
            shouldFadeControls = true;
        }

        // Executed via a Timer from the Update method.
        public void ShowWinScreen(object source, ElapsedEventArgs e) {
            MediaPlayer.Stop();

            // Finishing level 0 leads to the explanation layout instead of a win screen. Finishing
            // level 6 leads to the game ending.
            if (activeLevel == 0 && levels[0].Completed) {
                ((Game1)game).soundManager.suddenlyWormhole.Play();
                ((Game1)game).soundManager.wormhole.Play(0.6f, -1, 0);
                // load the explanation level
                ((Game1) game).currentLayout = ((Game1)game).introExplanationLayout;
                

            } else if (activeLevel == 6)
                ((Game1)game).currentLayout = ((Game1)game).winGameLayout;
            else
                ((Game1)game).currentLayout = ((Game1)game).winLevelLayout;

            GC.Collect();
        }

        /// <summary>
        /// An index outside 0 to 7 throws, since it indexes the array directly.
        /// </summary>
        public bool LevelIsCompleted(int levelNum) {
            return levels[levelNum].Completed;
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime) {
            // Nothing is drawn until StartLevel creates a level layout. The overlay is drawn over
            // the level, tinted by controlsAlpha.
            if (levelLayout != null) {
                levelLayout.Draw(sb, gameTime);

                if (controlsAlpha > 0) {
                    sb.Draw(controlsOverlay, Vector2.Zero, Color.White * controlsAlpha);
                }
            }
        }
    }
}
