/*
 * Drives the menus of a real Game1 with GameDriver. It covers the title's hover images and click
 * areas, the level select's back area, the options screen, and the credits with their songs and
 * scroll. It also tests the Exit option in a separately started program. Most tests start at the
 * title by pressing Enter, move or click with xdotool, and give the layout real time before
 * checking the current layout and private fields such as the shown background.
 */
using System.Diagnostics;
using System.IO;
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Mobius.Tests
{
    public class MenuTests
    {
        // Window points inside the title's Start, Credits, Options and Exit areas.
        static readonly Point start = new Point(300, 90), credits = new Point(300, 180), options = new Point(300, 270), exit = new Point(300, 360);

        static GameDriver AtTitle()
        {
            GameDriver driver = new GameDriver();
            // Enter leaves the first screen for the title.
            driver.Press(Keys.Enter);
            return driver;
        }

        static Texture2D Background(Layout layout)
        {
            // Reads the layout's private backGround field, which shows which title option is
            // highlighted.
            return GameDriver.Get<Texture2D>(layout, "backGround");
        }

        static void Release(GameDriver driver, Point at)
        {
            driver.Click(at.X, at.Y);
            // Gives the layout 0.7 s of real time after the release before the caller checks where
            // it went.
            driver.RunFor(0.7);
        }

        [Fact]
        public void TheTitleShowsTheHoveredOptionAndEscapeGoesBackToTheSplash()
        {
            using (GameDriver driver = AtTitle())
            {
                TextureManager tm = driver.Game.textureManager;
                // The last point is outside every option and shows the image with no selection.
                Point[] points = { start, credits, options, exit, new Point(100, 600) };
                Texture2D[] shown = { tm.titleStart, tm.titleCredits, tm.titleOptions, tm.titleExit, tm.titleNoSelections };
                for (int i = 0; i < points.Length; i++)
                {
                    driver.MoveMouse(points[i].X, points[i].Y);
                    Assert.Same(shown[i], Background(driver.Game.titleLayout));
                }
                // A press alone does nothing; the release acts.
                driver.MoveMouse(start.X, start.Y);
                driver.MouseDown();
                // Even after 0.7 s with the button held down, the title stays.
                driver.RunFor(0.7);
                Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
                driver.MouseUp();
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.gameLayout, 2, "the opening level");
                Assert.Equal(0, driver.GameLayout.activeLevel);

                // Once the opening level is completed, Start opens the level select.
                driver.Completed(0);
                // The title is set back directly, because the opening level started above is still
                // the current layout.
                driver.Game.currentLayout = driver.Game.titleLayout;
                Release(driver, start);
                Assert.Same(driver.Game.levelSelectLayout, driver.Game.currentLayout);

                driver.Game.currentLayout = driver.Game.titleLayout;
                driver.Press(Keys.Escape);
                Assert.Same(driver.Game.splashLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void TheLevelSelectsBackAreaAndEscapeReturnToTheTitle()
        {
            using (GameDriver driver = AtTitle())
            {
                driver.Game.currentLayout = driver.Game.levelSelectLayout;
                // (240, 600) is in the back area; (100, 100) is outside it and changes nothing.
                driver.Click(240, 600);
                Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
                driver.Game.currentLayout = driver.Game.levelSelectLayout;
                driver.Click(100, 100);
                Assert.Same(driver.Game.levelSelectLayout, driver.Game.currentLayout);
                driver.Press(Keys.Escape);
                Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void OptionsShowTheControlsUntilEscape()
        {
            using (GameDriver driver = AtTitle())
            {
                Release(driver, options);
                Assert.Same(driver.Game.optionsLayout, driver.Game.currentLayout);
                Assert.Same(driver.Game.textureManager.options, Background(driver.Game.optionsLayout));
                // Enter does nothing on the options screen; only Escape leaves it.
                driver.Press(Keys.Enter);
                Assert.Same(driver.Game.optionsLayout, driver.Game.currentLayout);
                driver.Press(Keys.Escape);
                Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void CreditsScrollWhileTheIntroAndThenTheLoopPlayAndReturnToTheTitle()
        {
            using (GameDriver driver = AtTitle())
            {
                CreditsLayout creditsLayout = driver.Game.creditsLayout;
                MusicManager music = GameDriver.Get<MusicManager>(creditsLayout, "mm");
                Release(driver, credits);
                Assert.Same(creditsLayout, driver.Game.currentLayout);
                // The intro song plays first, and once the scroll has moved, the loop song becomes
                // the active one.
                Assert.Same(music.creditStart, MediaPlayer.Queue.ActiveSong);
                driver.RunUntil(() => GameDriver.Get<float>(creditsLayout, "accumulatedHeightDelta") > 0, 6, "the scroll");
                Assert.Same(music.creditLoop, MediaPlayer.Queue.ActiveSong);

                driver.Press(Keys.Enter);
                Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
                // Leaving the credits resets the scroll distance to 0.
                Assert.Equal(0, GameDriver.Get<float>(creditsLayout, "accumulatedHeightDelta"));

                // At the end of the scroll the credits go back by themselves.
                driver.Game.currentLayout = creditsLayout;
                // Skipping the first wait and moving the scroll distance far ahead brings the end
                // within the 2 s limit.
                GameDriver.Set(creditsLayout, "prelimWaitDelta", 0f);
                GameDriver.Set(creditsLayout, "accumulatedHeightDelta", 10990f);
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.titleLayout, 2, "the title");
            }
        }

        [Fact]
        public void ExitOnTheTitleEndsTheProgram()
        {
            // The program itself, started as the README says.
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "Mobius.dll") { WorkingDirectory = System.AppContext.BaseDirectory, UseShellExecute = false };
            // The built program runs in its own process, so Exit ends that process and not the
            // test host.
            using (Process game = Process.Start(info))
            {
                try
                {
                    // Waits for a visible window named exactly Mobius, then moves the pointer to
                    // the Exit point inside it.
                    GameDriver.XDoTool("search --sync --onlyvisible --name ^Mobius$ mousemove --window %1 " + exit.X + " " + exit.Y);
                    // The title comes some 3 s after the start; until then a click does nothing.
                    for (int tries = 0; tries < 15 && !game.HasExited; tries++)
                    {
                        // Each try presses, holds for 300 ms and releases, then waits up to 1 s
                        // for the program to end; 15 tries cover the delay before the title
                        // appears.
                        GameDriver.XDoTool("mousedown 1" + GameDriver.Jiggle);
                        System.Threading.Thread.Sleep(300);
                        GameDriver.XDoTool("mouseup 1" + GameDriver.Jiggle);
                        game.WaitForExit(1000);
                    }
                    Assert.True(game.HasExited, "the program did not end");
                }
                finally
                {
                    // A program that is still running is killed so that it does not outlive the
                    // test.
                    if (!game.HasExited)
                        game.Kill();
                }
            }
        }
    }
}
