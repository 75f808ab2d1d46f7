/*
 * Tests the level rules on LevelLayout and its managers, built straight from config text in
 * temporary files instead of through the menus. Each test opens a GameDriver for its Game1 and
 * content, then reads private managers with GameDriver.Get. It steps them by calling Update with
 * made-up frame times from Ms, so timers move by exact milliseconds. The cases cover parsing the
 * config, wave timing, hits, rams and powerups, the drawn HUD, and when bullets are retired; Ms is
 * also used by the other test classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Mobius.Tests
{
    public class LevelRuleTests
    {
        /// <summary>
        /// Only the elapsed time is set, with the total left at zero; the tests count on each
        /// Update moving timers by that elapsed span.
        /// </summary>
        internal static GameTime Ms(int milliseconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliseconds));
        }

        static string ConfigFile(string text)
        {
            // A fresh Guid in the name gives each call its own file, so no two tests share a
            // config.
            string path = Path.Combine(Path.GetTempPath(), "mobius-test-" + Guid.NewGuid() + ".cfg");
            File.WriteAllText(path, text);
            return path;
        }

        static List<WaveEvent> Waves(LevelLayout level)
        {
            // Copies the wave manager's private queue into a list, front first, so index 0 is the
            // next wave to come.
            return GameDriver.Get<Queue<WaveEvent>>(GameDriver.Get<WaveManager>(level, "waveManager"), "waveEvents").ToList();
        }

        [Fact]
        public void TheConfigMapsCharactersAndReadsRowsPausesTimeScaleAndBackground()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The config has a comment line, a %-marked background, a time scale of 1.5 and
                // three mappings, one spaced and upper-cased and one unknown. An & ends the
                // mappings, followed by three rows: A...b, a lone number 2, and a padded c.A.
                LevelLayout level = new LevelLayout(driver.Game, ConfigFile(
                    "# a comment\n%Starfield1\n1.5\nA=zigSimpleEasy\nb = BOSS1\nc=noSuchEnemy\n&\nA...b\n2\n  c.A  \n"));

                BackgroundManager background = GameDriver.Get<BackgroundManager>(level, "backgroundManager");
                Assert.Same(driver.Game.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Backgrounds/Starfield1"), background.BackgroundTexture);
                Assert.False(background.Scrolls);

                List<WaveEvent> waves = Waves(level);
                // Each wave row waits 1.5 s = 1500 ms, and the number row is a pause of 2 × 1500 =
                // 3000 ms with no enemies.
                Assert.Equal(new uint[] { 1500, 3000, 1500 }, waves.Select(w => w.RemainingMilliseconds));
                // The spaces around = and the upper case in BOSS1 still map b to boss1.
                Assert.Equal(new[] { EnemyFactory.Type.zigSimpleEasy, EnemyFactory.Type.boss1 }, waves[0].Enemies.Select(e => e.Type));
                // Column over row length gives the share of the window width.
                Assert.Equal(new[] { new Vector2(0, -50), new Vector2(384, -50) }, waves[0].Enemies.Select(e => e.Position));
                Assert.Empty(waves[1].Enemies);
                // The row is trimmed; an unknown name is the easiest enemy.
                Assert.Equal(new[] { EnemyFactory.Type.forwardSimpleEasy, EnemyFactory.Type.zigSimpleEasy }, waves[2].Enemies.Select(e => e.Type));
                // c.A trims to length 3, so A at column 2 is at 2 / 3 × 480 = 320, and c at column
                // 0 is at 0.
                Assert.Equal(new[] { 0f, 320f }, waves[2].Enemies.Select(e => e.Position.X));
                // With waves still queued, the level is not over.
                Assert.False(level.IsOver());
            }
        }

        [Fact]
        public void TheConfigRejectsACharacterMappedTwiceAndAMissingFileHasNoWaves()
        {
            using (GameDriver driver = new GameDriver())
            {
                // Mapping A twice makes the constructor throw ArgumentException.
                Assert.Throws<ArgumentException>(() => new LevelLayout(driver.Game, ConfigFile("$Starfield1\nA=boss1\nA=boss2\n&\nA\n")));
                // A path with no file gives an empty wave queue instead of an error, and such a
                // level counts as over at once.
                LevelLayout missing = new LevelLayout(driver.Game, "Content/levels/none.cfg");
                Assert.Empty(Waves(missing));
                Assert.True(missing.IsOver());
            }
        }

        [Fact]
        public void WavesWaitTwoSecondsThenComeOnTheirTimerOrAtOnceWhenNoEnemyIsLeft()
        {
            using (GameDriver driver = new GameDriver())
            {
                // A 0.5 time scale gives each of the four one-enemy waves a 500 ms timer.
                LevelLayout level = new LevelLayout(driver.Game, ConfigFile("$Starfield1\n0.5\nA=zigSimpleEasy\n&\nA\nA\nA\nA\n"));
                WaveManager waves = GameDriver.Get<WaveManager>(level, "waveManager");
                EnemyManager enemies = GameDriver.Get<EnemyManager>(level, "enemyManager");

                // 999 + 999 = 1998 ms is still inside the two-second wait, so no enemy has come
                // yet.
                waves.Update(Ms(999));
                waves.Update(Ms(999));
                Assert.Equal(0, enemies.NumberOfEnemies());
                // The 2 ms more reach 2000 ms; the wait is over, but all four waves are still
                // queued.
                waves.Update(Ms(2));
                Assert.Equal(4, waves.WavesToGo());

                // No enemy alive: the first wave comes before its timer runs out.
                waves.Update(Ms(10));
                Assert.Equal(1, enemies.NumberOfEnemies());
                Assert.Equal(3, waves.WavesToGo());

                // With an enemy alive the next wave keeps its 500 ms.
                waves.Update(Ms(400));
                Assert.Equal(3, waves.WavesToGo());
                // Time left over from one wave runs on into the next.
                waves.Update(Ms(700));
                // Trace: the second wave had 100 ms left after the 400 ms. The 700 ms spend those
                // 100, then 500 on the third wave, and the last 100 come off the fourth, leaving
                // it 400.
                Assert.Equal(1, waves.WavesToGo());
                Assert.Equal(400u, Waves(level)[0].RemainingMilliseconds);
            }
        }

        [Fact]
        public void HitsRamsAndPowerupsCostAndRaiseAsTheRulesSay()
        {
            using (GameDriver driver = new GameDriver())
            {
                // A config with only a background has no waves, so the only enemies and bullets on
                // the field are the ones placed here.
                LevelLayout level = new LevelLayout(driver.Game, ConfigFile("$Starfield1\n"));
                EnemyManager enemies = GameDriver.Get<EnemyManager>(level, "enemyManager");
                BulletCollectionManager bullets = GameDriver.Get<BulletCollectionManager>(level, "bulletManager");
                List<Powerup> powerups = GameDriver.Get<List<Powerup>>(level, "powerups");
                Player player = level.player;
                // Shots and the powerup are placed on this point so that they overlap the ship.
                Vector2 centre = player.GetBounds(10).Center.ToVector2();
                var tm = driver.Game.textureManager;

                // An enemy bullet costs health and is spent.
                Bullet shot = bullets.GetUsableItem();
                // Speed 0.01 keeps the bullet on the ship's centre through the 16 ms update, so it
                // still overlaps the ship when hits are checked.
                shot.fire(centre, 0.01f, new Vector2(0, 1), false, tm.enemybullet1, 11);
                level.Update(Ms(16));
                Assert.Equal(player.MAX_HEALTH - 1, player.health);
                Assert.False(shot.isActive);

                // A friendly bullet costs an enemy one health; the killing one drops a powerup.
                Enemy enemy = EnemyFactory.CreateEnemy(driver.Game, bullets, EnemyFactory.Type.forwardSimpleEasy, new Vector2(200, 100));
                enemies.AddEnemy(enemy);
                // forwardSimpleEasy takes two friendly hits: one enemy is left after the first hit
                // and none after the second.
                for (int hit = 1; hit <= 2; hit++)
                {
                    bullets.GetUsableItem().fire(enemy.Bounds().Center.ToVector2(), 0.01f, new Vector2(0, -1), true, tm.playerbullet1, 5);
                    level.Update(Ms(16));
                    Assert.Equal(2 - hit, enemies.NumberOfEnemies());
                }
                // Exactly one powerup was dropped, by the killing hit.
                Powerup powerup = Assert.Single(powerups);

                // The powerup falls; the ship picks it up for a point.
                powerup.Position = centre;
                level.Update(Ms(16));
                Assert.Empty(powerups);
                Assert.Equal(1, player.pointsInThisLevel);

                // A ram kills a plain enemy and costs a life; the dead enemy goes in the same frame.
                enemies.AddEnemy(EnemyFactory.CreateEnemy(driver.Game, bullets, EnemyFactory.Type.forwardSimpleEasy, centre - new Vector2(26, 28)));
                // The offset puts this enemy over the ship; losing one of the ship's three lives
                // leaves 2.
                level.Update(Ms(16));
                Assert.Equal(2, player.numLives);
                Assert.Equal(0, enemies.NumberOfEnemies());

                // A boss rammed loses 5 health and stays.
                player.isDead = player.isInvuln = false;
                Enemy boss = EnemyFactory.CreateEnemy(driver.Game, bullets, EnemyFactory.Type.boss1, centre - new Vector2(60, 60));
                enemies.AddEnemy(boss);
                level.Update(Ms(16));
                // 115 left means the boss had 120 before the ram took 5, and the ship loses one
                // more life, down to 1.
                Assert.Equal(115, GameDriver.Get<int>(boss, "health"));
                Assert.Equal(1, enemies.NumberOfEnemies());
                Assert.Equal(1, player.numLives);

                // An enemy far off the screen is dropped.
                boss.Position = new Vector2(200, 1200);
                level.Update(Ms(16));
                Assert.Equal(0, enemies.NumberOfEnemies());
            }
        }

        /// <summary>
        /// Draws the level into a picture of the window and reads its pixels.
        /// </summary>
        static Color[] Picture(GameDriver driver, LevelLayout level)
        {
            GraphicsDevice device = driver.Game.GraphicsDevice;
            // The target has the window's 480 × 640 size, so pixel coordinates match window
            // coordinates.
            using (RenderTarget2D target = new RenderTarget2D(device, 480, 640))
            using (SpriteBatch sb = new SpriteBatch(device))
            {
                device.SetRenderTarget(target);
                device.Clear(Color.Black);
                sb.Begin();
                level.Draw(sb, Ms(16));
                sb.End();
                // Drawing goes back to the back buffer before the target's pixels are read.
                device.SetRenderTarget(null);
                Color[] pixels = new Color[480 * 640];
                target.GetData(pixels);
                return pixels;
            }
        }

        static Color At(Color[] pixels, int x, int y)
        {
            // Pixels are stored row by row, so (250, 622) is index 622 × 480 + 250 = 298810.
            return pixels[y * 480 + x];
        }

        [Fact]
        public void TheHudShowsLivesHealthAndPoints()
        {
            using (GameDriver driver = new GameDriver())
            {
                LevelLayout level = new LevelLayout(driver.Game, ConfigFile("$Starfield1\n"));
                Player player = level.player;
                Color[] full = Picture(driver, level);
                // The health bar starts green along the meter; no points, no point bar.
                Assert.Equal(Color.Green, At(full, 250, 622));
                Assert.NotEqual(Color.Fuchsia, At(full, 2, 638));

                // With health 5 and 2 points, the bar is expected to turn yellow and shorten, and
                // a fuchsia point bar to start at the left edge without reaching x = 300.
                player.health = 5;
                player.IncrementPoints(2);
                Color[] hurt = Picture(driver, level);
                Assert.Equal(Color.Yellow, At(hurt, 20, 622));
                Assert.NotEqual(Color.Yellow, At(hurt, 250, 622));
                Assert.Equal(Color.Fuchsia, At(hurt, 2, 638));
                Assert.NotEqual(Color.Fuchsia, At(hurt, 300, 638));
                // Health 2 turns the bar red.
                player.health = 2;
                Assert.Equal(Color.Red, At(Picture(driver, level), 20, 622));

                // The third life's mark is the leftmost; it goes with that life.
                player.numLives = 2;
                // Compares the same pixel before and after the third life is lost.
                Assert.NotEqual(At(full, 420, 630), At(Picture(driver, level), 420, 630));
            }
        }

        [Fact]
        public void BulletsRetireAboveAndBelowTheScreenButNotAtItsSides()
        {
            using (GameDriver driver = new GameDriver())
            {
                // This pool sits outside any level, so only these four bullets move.
                BulletCollectionManager bullets = new BulletCollectionManager(driver.Game);
                var tm = driver.Game.textureManager;
                Bullet up = bullets.GetUsableItem();
                // Each bullet moves 40 px in the 100 ms update at speed 10, as inside does from
                // 300 to 340. So up leaves the top from y 5, and down passes 640 from 690. Side
                // passes the 480-pixel width from x 470 yet stays active.
                up.fire(new Vector2(100, 5), 10, new Vector2(0, -1), true, tm.playerbullet1, 5);
                Bullet down = bullets.GetUsableItem();
                down.fire(new Vector2(100, 690), 10, new Vector2(0, 1), false, tm.enemybullet1, 11);
                Bullet inside = bullets.GetUsableItem();
                inside.fire(new Vector2(100, 300), 10, new Vector2(0, 1), false, tm.enemybullet1, 11);
                Bullet side = bullets.GetUsableItem();
                side.fire(new Vector2(470, 300), 10, new Vector2(1, 0), false, tm.enemybullet1, 11);

                bullets.Update(Ms(100));

                Assert.False(up.isActive);
                Assert.False(down.isActive);
                Assert.True(inside.isActive);
                Assert.True(side.isActive);
                Assert.Equal(new Vector2(100, 340), inside.Position);
                // A retired bullet is handed out again before the pool grows.
                Assert.Same(up, bullets.GetUsableItem());
            }
        }
    }
}
