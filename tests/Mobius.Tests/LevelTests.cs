/*
 * Plays whole levels through the real menus with GameDriver, using real keys, xdotool mouse clicks
 * and real time. A test reaches a level either by pressing Enter and clicking Start on the title,
 * or by making the level select current and clicking a button point. Completed marks earlier
 * levels done so that later buttons appear. Each level ends with CompleteLevel, which kills every
 * wave; the test then waits, under time limits, for the win, failed, explanation or credits screen
 * and checks where Enter leads.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Engine;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Mobius.Tests
{
    public class LevelTests
    {
        static void ToTitle(GameDriver driver)
        {
            // Enter is expected to lead from the first screen to the title.
            driver.Press(Keys.Enter);
            Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
        }

        static void FromLevelSelect(GameDriver driver, int x, int y)
        {
            // The level select is set directly, and the click point chooses which level starts.
            driver.Game.currentLayout = driver.Game.levelSelectLayout;
            driver.Click(x, y);
            Assert.Same(driver.Game.gameLayout, driver.Game.currentLayout);
        }

        [Fact]
        public void StartPlaysTheOpeningLevelThenTheExplanationThenTheLevelSelect()
        {
            using (GameDriver driver = new GameDriver())
            {
                ToTitle(driver);
                // (300, 90) lies in the title's Start area; with level 0 not yet completed, Start
                // opens the opening level.
                driver.Click(300, 90);
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.gameLayout, 2, "the level");
                Assert.Equal(0, driver.GameLayout.activeLevel);
                Assert.Same(driver.Game.textureManager.startShip, driver.Level.player.Texture);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);

                // Z fires the start ship's multiple strategy: two spreads, two textures.
                driver.KeyDown(Keys.Z);
                // Half a second of real time with Z held is long enough for both spreads to appear
                // among the active bullets.
                driver.RunFor(0.5);
                driver.KeyUp(Keys.Z);
                Assert.Equal(2, driver.Bullets.itemList.Where(b => b.friendly).Select(b => b.Texture).Distinct().Count());

                // The first wave of level0.cfg: two forwardSimpleEasy at columns 0 and 9 of 10.
                driver.RunUntil(() => driver.Enemies.Count > 0, 3, "the first wave");
                // 9 / 10 of the 480-pixel width is 432.
                Assert.Equal(new[] { 0f, 432f }, driver.Enemies.Select(e => e.Position.X).OrderBy(x => x));
                Assert.All(driver.Enemies, e => Assert.Same(driver.Game.textureManager.enemy1, e.Texture));

                driver.CompleteLevel();
                // One more frame after the last wave is needed before level 0 counts as completed.
                driver.Frames(1);
                Assert.True(driver.GameLayout.LevelIsCompleted(0));
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.introExplanationLayout, 5, "the explanation");
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.levelSelectLayout, 8, "the level select");
            }
        }

        [Fact]
        public void ALevelIsPlayedAndCompletedFromTheLevelSelect()
        {
            using (GameDriver driver = new GameDriver())
            {
                // Marking level 2 completed puts its part on the ship in the level started next.
                driver.Completed(2);
                // (240, 342) is the level select point that starts level 1.
                FromLevelSelect(driver, 240, 342);
                Assert.Equal(1, driver.GameLayout.activeLevel);
                Player player = driver.Level.player;
                Assert.Same(driver.Game.textureManager.baseShip, player.Texture);
                // Level 2 is completed, so its part is on the ship.
                Assert.Single(GameDriver.Get<ShipPart[]>(player, "parts"), p => p.Acquired && p.Level == 2);

                Vector2 start = player.Position;
                driver.KeyDown(Keys.Left);
                driver.KeyDown(Keys.Z);
                // 20 frames with Left and Z held move the ship left and fire.
                driver.Frames(20);
                driver.KeyUp(Keys.Left);
                driver.KeyUp(Keys.Z);
                Assert.True(player.Position.X < start.X);
                Assert.Contains(driver.Bullets.itemList, b => b.friendly && b.isActive);

                // The first wave of level1.cfg moves down and fires.
                driver.RunUntil(() => driver.Enemies.Count == 3, 3, "the first wave");
                Assert.All(driver.Enemies, e => Assert.Same(driver.Game.textureManager.enemy1, e.Texture));
                float y = driver.Enemies[0].Position.Y;
                driver.RunUntil(() => driver.Bullets.itemList.Any(b => !b.friendly && b.isActive), 3, "enemy fire");
                // Compares the first enemy's y with its y from before the enemy fire.
                Assert.True(driver.Enemies[0].Position.Y > y);

                driver.CompleteLevel();
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.winLevelLayout, 6, "the win screen");
                UIButton button = GameDriver.Get<UIButton>(driver.Game.levelSelectLayout, "level1Button");
                // Winning the level changes its button on the level select to the defeated icon.
                Assert.Same(driver.Game.textureManager.icon1Defeated, GameDriver.Get<Texture2D>(button, "buttonTex"));
                driver.Press(Keys.Enter);
                Assert.Same(driver.Game.levelSelectLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void LosingTheLastLifeShowsTheFailedScreenThenTheLevelSelect()
        {
            using (GameDriver driver = new GameDriver())
            {
                FromLevelSelect(driver, 240, 342);
                Player player = driver.Level.player;
                // With one life and one health, a single enemy bullet takes the last life.
                player.numLives = 1;
                player.health = 1;
                // An enemy bullet resting on the ship's centre.
                driver.Bullets.GetUsableItem().fire(player.GetBounds(10).Center.ToVector2(), 0.01f, new Vector2(0, 1), false, driver.Game.textureManager.enemybullet1, 11);
                // One frame applies the hit and takes that life.
                driver.Frames(1);
                Assert.Equal(0, player.numLives);
                // The game layout stays for 3 s, and the failed screen is expected within the 2 s
                // after that.
                driver.RunFor(3);
                Assert.Same(driver.Game.gameLayout, driver.Game.currentLayout);
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.loseLevelLayout, 2, "the failed screen");
                driver.Press(Keys.Enter);
                Assert.Same(driver.Game.levelSelectLayout, driver.Game.currentLayout);
            }
        }

        [Fact]
        public void TheLastLevelOpensAfterTheOthersAndEndsInTheCredits()
        {
            using (GameDriver driver = new GameDriver())
            {
                // With levels 0 to 4 completed, the point (240, 469) starts level 5.
                driver.Completed(0, 1, 2, 3, 4);
                FromLevelSelect(driver, 240, 469);
                Assert.Equal(5, driver.GameLayout.activeLevel);
                // The level 6 button does not exist until level 5 is completed.
                Assert.Null(GameDriver.Get<UIButton>(driver.Game.levelSelectLayout, "level6Button"));
                driver.CompleteLevel();
                driver.Frames(1);
                Assert.NotNull(GameDriver.Get<UIButton>(driver.Game.levelSelectLayout, "level6Button"));
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.winLevelLayout, 6, "the win screen");
                driver.Press(Keys.Enter);

                // After Enter on the win screen, the point (367, 469) starts level 6.
                driver.Click(367, 469);
                Assert.Equal(6, driver.GameLayout.activeLevel);
                driver.RunUntil(() => driver.Enemies.Count > 0, 3, "the first wave");
                driver.CompleteLevel();
                // Completing level 6 leads to the final screen instead of the win screen, and
                // Enter there opens the credits.
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.winGameLayout, 6, "the final screen");
                driver.Press(Keys.Enter);
                Assert.Same(driver.Game.creditsLayout, driver.Game.currentLayout);
            }
        }
    }
}
