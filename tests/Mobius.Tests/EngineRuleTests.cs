/*
 * Checks input edges and fade timing on a real Game1 run by GameDriver. The input tests turn off
 * the fixed time step so each driver frame runs exactly one update. They then press keys or the
 * mouse and read Input and a UIButton frame by frame: a press or release shows on one frame only,
 * while the held state lasts. The fade test calls FadeLayout.Update directly with made-up frame
 * times from LevelRuleTests.Ms.
 */
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static Mobius.Tests.LevelRuleTests;

namespace Mobius.Tests
{
    public class EngineRuleTests
    {
        /// <summary>
        /// A fixed time step runs two updates in a frame that came late, and the second one
        /// already ends an edge; these tests look at the input after each update.
        /// </summary>
        static void OneUpdateAFrame(GameDriver driver)
        {
            driver.Game.IsFixedTimeStep = false;
        }

        [Fact]
        public void InputSeesAKeyPressAndTheConfirmAndEscapeKeysOnTheFrameTheyGoDownOnly()
        {
            using (GameDriver driver = new GameDriver())
            {
                OneUpdateAFrame(driver);
                Input input = driver.Game.input;
                driver.Game.currentLayout = driver.Game.optionsLayout;
                Keys[] keys = { Keys.Z, Keys.Enter, Keys.Escape };
                foreach (Keys key in keys)
                {
                    driver.KeyDown(key);
                    // One frame after KeyDown the press is new, so Click is true; only Enter
                    // counts as confirming and only Escape as escaping.
                    driver.Frames(1);
                    Assert.True(input.Click(key));
                    Assert.Equal(key == Keys.Enter, input.ConfirmationInput());
                    Assert.Equal(key == Keys.Escape, input.EscapeInput());
                    // A second frame with the key still held ends the edge, though IsKeyDown stays
                    // true until KeyUp.
                    driver.Frames(1);
                    Assert.False(input.Click(key));
                    Assert.False(input.ConfirmationInput() || input.EscapeInput());
                    Assert.True(input.IsKeyDown(key));
                    driver.KeyUp(key);
                    driver.Frames(1);
                    Assert.True(input.IsKeyUp(key));
                }
            }
        }

        [Fact]
        public void InputAndButtonsSeeTheLeftButtonGoDownAndComeUpOnce()
        {
            using (GameDriver driver = new GameDriver())
            {
                OneUpdateAFrame(driver);
                Input input = driver.Game.input;
                // The button covers 100 to 149 on both axes, so (10, 10) is outside it and (120,
                // 120) inside.
                UIButton button = new UIButton(driver.Game, Color.White, Color.Black, new Rectangle(100, 100, 50, 50), "", driver.Game.soundManager.hover, driver.Game.soundManager.select);

                driver.MoveMouse(10, 10);
                Assert.False(button.Hovered());
                driver.MoveMouse(120, 120);
                Assert.True(button.Hovered());

                // XDoToolUntil stops on the first frame where LeftClick is true, so Clicked is
                // checked on that same frame before the next frame ends the edge.
                driver.XDoToolUntil("mousedown 1", input.LeftClick);
                Assert.True(button.Clicked());
                Assert.False(button.Released());
                driver.Frames(1);
                Assert.False(input.LeftClick());
                Assert.False(button.Clicked());

                driver.XDoToolUntil("mouseup 1", input.LeftRelease);
                Assert.True(button.Released());
                driver.Frames(1);
                Assert.False(input.LeftRelease());
                Assert.False(button.Released());

                // A release away from the button is not its release.
                driver.MouseDown();
                driver.MoveMouse(10, 10);
                driver.XDoToolUntil("mouseup 1", input.LeftRelease);
                Assert.False(button.Released());
            }
        }

        [Fact]
        public void AFadeRisesOverItsMillisecondsThenReportsItHasFaded()
        {
            using (GameDriver driver = new GameDriver())
            {
                // A 500 ms fade: 250 ms brings alpha to 250 / 500 = 0.5, and the next 250 ms
                // brings it to 1.
                FadeLayout fade = new FadeLayout(driver.Game, Color.Black, 500f);
                fade.Update(Ms(250));
                Assert.Equal(0.5f, GameDriver.Get<float>(fade, "alpha"));
                fade.Update(Ms(250));
                Assert.Equal(1f, GameDriver.Get<float>(fade, "alpha"));
                // Reaching full alpha is not yet faded; hasFaded is set by the next update, and
                // alpha stays at 1 rather than going past it.
                Assert.False(fade.hasFaded);
                fade.Update(Ms(1));
                Assert.True(fade.hasFaded);
                Assert.Equal(1f, GameDriver.Get<float>(fade, "alpha"));
            }
        }
    }
}
