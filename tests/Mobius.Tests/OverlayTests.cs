/*
 * Tests pausing, focus-loss pausing, the escape menu overlay and the camera's follow rule. Each
 * level test starts from InLevel, then drives the game through GameDriver key presses, clicks and
 * frames. Every check compares the game's currentLayout by reference against one of its layout
 * fields.
 */
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Mobius.Tests
{
    public class OverlayTests
    {
        /// <summary>
        /// Starts level 1 with the window active or not, then advances two frames. Setting
        /// currentLayout before StartLevel means the following frames update the game layout
        /// instead of the splash.
        /// </summary>
        static GameDriver InLevel(bool active = true)
        {
            GameDriver driver = new GameDriver(active);
            driver.Game.currentLayout = driver.Game.gameLayout;
            driver.GameLayout.StartLevel(1);
            driver.Frames(2);
            return driver;
        }

        [Fact]
        public void PPausesTheLevelAndPResumesIt()
        {
            using (GameDriver driver = InLevel())
            {
                driver.Press(Keys.P);
                Assert.Same(driver.Game.pauseLayout, driver.Game.currentLayout);
                // Left is held for five frames while paused, and the player's position must not
                // change. This shows the paused layout stops the level's updates, not just its
                // drawing.
                Vector2 player = driver.Level.player.Position;
                driver.KeyDown(Keys.Left);
                driver.Frames(5);
                driver.KeyUp(Keys.Left);
                Assert.Equal(player, driver.Level.player.Position);
                driver.Press(Keys.P);
                Assert.Same(driver.Game.gameLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void TheLevelPausesWhenTheWindowLosesFocusAfterItsFirstTwoSeconds()
        {
            using (GameDriver driver = InLevel(false))
            {
                // The driver starts with the window inactive, so the pause arrives by itself once
                // the level's opening time has passed. RunUntil allows 3 for it and names the
                // awaited event in its message.
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.pauseLayout, 3, "the pause");
                driver.SetActive(true);
                driver.Press(Keys.P);
                Assert.Same(driver.Game.gameLayout, driver.Game.currentLayout);
                // Past the opening time, losing focus pauses on the very next frame.
                driver.SetActive(false);
                driver.Frames(1);
                Assert.Same(driver.Game.pauseLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void EscapeShowsTheMenuOverTheLevelWhoseButtonsResumeOrExit()
        {
            using (GameDriver driver = InLevel())
            {
                driver.Press(Keys.Escape);
                Assert.Same(driver.Game.gameEscapeMenu, driver.Game.currentLayout);
                // The menu keeps a reference to the layout beneath it, which is what a second
                // Escape or a resume returns to.
                Assert.Same(driver.Game.gameLayout, driver.Game.gameEscapeMenu.overlayedLayout);
                driver.Press(Keys.Escape);
                Assert.Same(driver.Game.gameLayout, driver.Game.currentLayout);

                driver.Press(Keys.Escape);
                // Per the assertions, the click at (164, 379) resumes the level and the click at
                // (318, 379) leaves for the title. Both buttons share a row.
                driver.Click(164, 379);
                Assert.Same(driver.Game.gameLayout, driver.Game.currentLayout);

                driver.Press(Keys.Escape);
                driver.Click(318, 379);
                Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void TheCameraFollowsASpritePastTheThirdsInsideItsBoundsAndGivesItsTransform()
        {
            using (GameDriver driver = new GameDriver())
            {
                // A 480x640 viewport over a 2000x2000 world, starting at its top-left.
                Camera camera = new Camera(driver.Game, new Vector2(240, 320), new Rectangle(0, 0, 2000, 2000));
                Assert.Equal(Vector2.Zero, camera.Position);
                Sprite ship = new Sprite(driver.Game, driver.Game.textureManager.life, new Vector2(232, 312));

                // Inside the middle third the camera stays.
                camera.Update(ship);
                Assert.Equal(Vector2.Zero, camera.Position);

                // Past the right and bottom two-thirds lines it keeps the centre on them.
                ship.Position = new Vector2(592, 792);
                camera.Update(ship);
                // The expected values are the sprite's centre (position plus 8) minus two-thirds
                // of the viewport. That is 600 − 320 and 800 − 426 for a 480x640 view.
                Assert.Equal(new Vector2(600 - 320, 800 - 426), camera.Position);

                // It stops a viewport short of the far edges.
                ship.Position = new Vector2(1992, 1992);
                camera.Update(ship);
                Assert.Equal(new Vector2(600 - 320, 800 - 426), camera.Position);

                // Back before the one-third lines it follows, but not past the near edges.
                ship.Position = new Vector2(392, 492);
                camera.Update(ship);
                // Here the centre (400, 500) sits on the one-third lines: 400 − 160 and 500 − 213.
                Assert.Equal(new Vector2(400 - 160, 500 - 213), camera.Position);
                ship.Position = new Vector2(0, 0);
                camera.Update(ship);
                Assert.Equal(new Vector2(400 - 160, 500 - 213), camera.Position);

                // Transformation maps world to screen by subtracting Position, and
                // InverseTransformation adds it back. Both are checked at the world point (1000,
                // 1000).
                Assert.Equal(new Vector2(1000, 1000) - camera.Position, Vector2.Transform(new Vector2(1000, 1000), camera.Transformation()));
                Assert.Equal(new Vector2(1000, 1000), Vector2.Transform(new Vector2(1000, 1000) - camera.Position, camera.InverseTransformation()));
            }
        }
    }
}
