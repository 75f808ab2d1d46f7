/*
 * Tests firing strategies for their timing and bullet patterns, and movement strategies for the
 * paths they trace. Bullets go into a standalone BulletCollectionManager, and Fired collects the
 * active ones. Each test marks them inactive after checking, so the next pattern counts only its
 * own. Bullet direction and speed are private fields read by name. Path sums a mover's per-step
 * delta over 16 ms steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;
using static Mobius.Tests.LevelRuleTests;

namespace Mobius.Tests
{
    public class StrategyTests
    {
        /// <summary>
        /// Keeps pool order, so indexes follow the order in which a pattern fired its bullets.
        /// </summary>
        static List<Bullet> Fired(BulletCollectionManager bullets)
        {
            return bullets.itemList.Where(b => b.isActive).ToList();
        }

        static Vector2 Direction(Bullet bullet)
        {
            return GameDriver.Get<Vector2>(bullet, "direction");
        }

        static float Speed(Bullet bullet)
        {
            return GameDriver.Get<float>(bullet, "velocity");
        }

        /// <summary>
        /// Gives the unit vector for an angle in screen coordinates, where y points down. So 90 is
        /// straight down and 270 is straight up.
        /// </summary>
        static Vector2 Angle(double degrees)
        {
            return new Vector2((float)Math.Cos(degrees * Math.PI / 180), (float)Math.Sin(degrees * Math.PI / 180));
        }

        /// <summary>
        /// The 0.001 tolerance absorbs float error from the sine and cosine.
        /// </summary>
        static void Near(Vector2 expected, Vector2 actual)
        {
            Assert.True(Vector2.Distance(expected, actual) < 0.001f, expected + " but " + actual);
        }

        [Fact]
        public void EnemyStrategiesFireOnceTheirIntervalHasPassed()
        {
            using (GameDriver driver = new GameDriver())
            {
                BulletCollectionManager bullets = new BulletCollectionManager(driver.Game);
                var tex = driver.Game.textureManager.enemybullet1;
                FiringStrategy[] strategies = {
                    new SimpleFiringStrategy(bullets, tex, 11, 1f, 5, 0f),
                    new ShotgunFiringStrategy(bullets, tex, 11, 1f, 3, 90f),
                    new LastBossFiringStrategy(bullets, tex, 11)
                };
                // Two halves summing exactly to the interval do not fire, and one more millisecond
                // does. After a shot, interval − 1 ms is again too little.
                float[] intervals = { 1000, 1000, 200 };
                for (int i = 0; i < strategies.Length; i++)
                {
                    Assert.False(strategies[i].fire(Ms((int)intervals[i] / 2)));
                    Assert.False(strategies[i].fire(Ms((int)intervals[i] / 2)));
                    Assert.True(strategies[i].fire(Ms(1)));
                    // The count starts again after a shot.
                    Assert.False(strategies[i].fire(Ms((int)intervals[i] - 1)));
                }
                // The plain strategy never fires.
                Assert.False(new FiringStrategy(bullets, tex, 11).fire(Ms(900)));
            }
        }

        [Fact]
        public void EnemyPatternsSendTheirBulletsDownAtTheirAnglesAndSpeeds()
        {
            using (GameDriver driver = new GameDriver())
            {
                BulletCollectionManager bullets = new BulletCollectionManager(driver.Game);
                var tex = driver.Game.textureManager.enemybullet1;
                Vector2 at = new Vector2(100, 100);

                // The base pattern fires one enemy bullet straight down at speed 6.
                new FiringStrategy(bullets, tex, 11).pattern(driver.Game, at, 2);
                Bullet plain = Assert.Single(Fired(bullets));
                Assert.False(plain.friendly);
                Assert.Equal(new Vector2(0, 1), Direction(plain));
                Assert.Equal(6, Speed(plain));
                bullets.SetInactive(plain);

                // A fast rising enemy still fires at speed 3.
                new SimpleFiringStrategy(bullets, tex, 11, 1f, 5, 0f).pattern(driver.Game, at, -10);
                Bullet simple = Assert.Single(Fired(bullets));
                Assert.Equal(3, Speed(simple));
                // With an angle of 0 the shot goes nearly straight down: |X| < 0.05.
                Assert.True(Math.Abs(Direction(simple).X) < 0.05f);
                bullets.SetInactive(simple);

                // A 90° spread of three bullets centred on straight down gives 45°, 90° and 135°.
                new ShotgunFiringStrategy(bullets, tex, 11, 1f, 3, 90f).pattern(driver.Game, at, 0);
                List<Bullet> fan = Fired(bullets);
                Assert.Equal(3, fan.Count);
                Near(Angle(45), Direction(fan[0]));
                Near(Angle(90), Direction(fan[1]));
                Near(Angle(135), Direction(fan[2]));
                fan.ForEach(bullets.SetInactive);

                // The last boss: two fast shots beside it and a fan of three.
                new LastBossFiringStrategy(bullets, tex, 11).pattern(driver.Game, at, 0);
                List<Bullet> last = Fired(bullets);
                // The fast pair starts 15 and 25 to the right of the boss at speed 6. The fan of
                // three starts at the boss's x at speed 4 and spans 45° to 135°.
                Assert.Equal(new[] { 115f, 125f, 100f, 100f, 100f }, last.Select(b => b.Position.X));
                Assert.Equal(new[] { 6f, 6f, 4f, 4f, 4f }, last.Select(Speed));
                Near(Angle(45), Direction(last[2]));
                Near(Angle(135), Direction(last[4]));
            }
        }

        [Fact]
        public void RapidStrategiesFireBurstsThenWait()
        {
            using (GameDriver driver = new GameDriver())
            {
                BulletCollectionManager bullets = new BulletCollectionManager(driver.Game);
                var tex = driver.Game.textureManager.enemybullet2;

                RapidFiringStrategy rapid = new RapidFiringStrategy(bullets, tex, 11, 1f, 3, 100, 5, 0f);
                // 999 ms does not fire, and 1001 ms in total does.
                Assert.False(rapid.fire(Ms(999)));
                Assert.True(rapid.fire(Ms(2)));
                // Inside a burst the shots are spaced by the given milliseconds.
                Assert.False(rapid.fire(Ms(50)));
                // The second shot needs more than 100 ms since the first: 50 does not fire, 101
                // does.
                Assert.True(rapid.fire(Ms(51)));
                int shots = 2;
                while (rapid.fire(Ms(101)))
                    shots++;
                // Shots every 101 ms continue until the burst ends, giving 3 or 4 in all.
                Assert.InRange(shots, 3, 4);
                // Then it waits its seconds again.
                Assert.False(rapid.fire(Ms(500)));

                // The boss fires its first burst as pairs, then switches to fans.
                BossRapidFiringStrategy boss = new BossRapidFiringStrategy(bullets, tex, 11);
                // The boss's first burst starts within 999 ms. Its pairs appear 20 either side of
                // its x.
                Assert.True(boss.fire(Ms(999)));
                boss.pattern(driver.Game, new Vector2(100, 100), 0);
                Assert.Equal(new[] { 80f, 120f }, Fired(bullets).Select(b => b.Position.X));
                int pairs = 1;
                // At 126 ms steps the first burst gives 10 pairs, counting the one already fired.
                while (boss.fire(Ms(126)))
                    pairs++;
                Assert.Equal(10, pairs);
                Fired(bullets).ForEach(bullets.SetInactive);
                Assert.True(boss.fire(Ms(999)));
                boss.pattern(driver.Game, new Vector2(100, 100), 0);
                // The second burst's fan has between 3 and 9 bullets, all starting at the boss's
                // x.
                Assert.InRange(Fired(bullets).Count, 3, 9);
                Assert.All(Fired(bullets), b => Assert.Equal(100f, b.Position.X));
            }
        }

        [Fact]
        public void PlayerStrategiesFireUpAtTheirRate()
        {
            using (GameDriver driver = new GameDriver())
            {
                BulletCollectionManager bullets = new BulletCollectionManager(driver.Game);
                var tex = driver.Game.textureManager.playerbullet1;
                Vector2 at = new Vector2(200, 500);

                PlayerFiringStrategy single = new PlayerFiringStrategy(bullets, tex, 5, driver.Game);
                // 200 ms in total is enough here, whereas the enemy strategies needed one
                // millisecond past their interval.
                single.fire(Ms(199), at);
                Assert.Empty(Fired(bullets));
                single.fire(Ms(1), at);
                Bullet shot = Assert.Single(Fired(bullets));
                // Player bullets are friendly and go straight up at speed 12.
                Assert.True(shot.friendly);
                Assert.Equal(new Vector2(0, -1), Direction(shot));
                Assert.Equal(12, Speed(shot));
                bullets.SetInactive(shot);

                // Three bullets from points 40 apart, at 255, 270 and 285 degrees.
                new SpreadPlayerFiringStrategy(bullets, tex, 5, driver.Game).fire(Ms(200), at);
                List<Bullet> spread = Fired(bullets);
                Assert.Equal(new[] { 160f, 200f, 240f }, spread.Select(b => b.Position.X));
                Near(Angle(255), Direction(spread[0]));
                Near(Angle(285), Direction(spread[2]));
                spread.ForEach(bullets.SetInactive);

                // The start ship's strategy fires both of its spreads: two bullets and three.
                new PlayerMultipleFiringStrategy(bullets, driver.Game).fire(Ms(200), at);
                // The two spreads give 2 + 3 = 5 bullets from one call.
                Assert.Equal(5, Fired(bullets).Count);
            }
        }

        /// <summary>
        /// Calls move with 16 ms and then adds delta each step. path[0] is therefore the position
        /// after the first step, not the start.
        /// </summary>
        static List<Vector2> Path(MovementStrategy mover, Vector2 start, int steps)
        {
            List<Vector2> path = new List<Vector2>();
            Vector2 position = start;
            for (int i = 0; i < steps; i++)
            {
                mover.move(Ms(16));
                position += mover.delta;
                path.Add(position);
            }
            return path;
        }

        [Fact]
        public void ZigAndStopGoMovesTurnStopAndLeave()
        {
            // The base mover goes down 3 a step, so step i is at y = 3(i + 1).
            Assert.All(Path(new MovementStrategy(3), Vector2.Zero, 5).Select((p, i) => p.Y - 3 * (i + 1)), d => Assert.Equal(0, d));

            // Sideways by 2 a step; the step that takes the zig past 10, or past 0, turns back.
            List<float> xs = Path(new ZigMovementStrategy(2f, 10, false, 1f), Vector2.Zero, 14).Select(p => p.X).ToList();
            Assert.Equal(new float[] { 2, 4, 6, 8, 10, 8, 6, 4, 2, 0, -2, -4, -2, 0 }, xs);
            // With the reversing flag the zig starts leftward.
            Assert.Equal(-2, new ZigMovementStrategy(2f, 10, true, 1f).delta.X);

            // Slows to a stop at 100, waits a second, then goes on down, or back up when reversing.
            SlideStopGoMovementStrategy go = new SlideStopGoMovementStrategy(4f, 100, 1f, false);
            List<Vector2> path = Path(go, Vector2.Zero, 200);
            // The first point at or past 96 moved less than 0.5, which shows the slide slowing
            // before its stop.
            int stop = path.FindIndex(p => p.Y >= 96);
            Assert.True(path[stop].Y - path[stop - 1].Y < 0.5f);
            // 1 s in 16 ms steps.
            Assert.Equal(path[stop + 1].Y, path[stop + 62].Y);
            Assert.True(path[stop + 64].Y > path[stop + 63].Y);
            // On leaving, it moves 4 a step.
            Assert.Equal(4, path[199].Y - path[198].Y);
            // With −1 as the last argument the path also drifts 1 left a step, reaching −200 after
            // 200 steps, and it leaves upward at 4 a step.
            SlideStopGoMovementStrategy back = new SlideStopGoMovementStrategy(4f, 100, 1f, true, -1f);
            path = Path(back, Vector2.Zero, 200);
            Assert.Equal(-4, path[199].Y - path[198].Y);
            Assert.Equal(-200, path[199].X);
        }

        [Fact]
        public void BossesComeDownSlowingThenWanderInsideTheirArea()
        {
            MovementStrategy[] bosses = { new Boss1MovementStrategy(new Vector2(100, -50)), new Boss2MovementStrategy(new Vector2(100, -50)) };
            float[] entries = { 150, 350 };
            float[] bottoms = { 250, 350 };
            for (int b = 0; b < 2; b++)
            {
                // 3000 steps of 16 ms cover 48 s from (100, −50).
                List<Vector2> path = Path(bosses[b], new Vector2(100, -50), 3000);
                // The first step off x = 100 marks the start of wandering. The step before it must
                // be within 2 of the boss's entry height and must move less than the first step of
                // the descent.
                int started = path.FindIndex(p => p.X != 100);
                Assert.InRange(path[started - 1].Y, entries[b] - 2, entries[b] + 2);
                Assert.True(path[started - 1].Y - path[started - 2].Y < path[1].Y - path[0].Y);
                // Each edge is crossed by at most a step of 5 before the boss turns; the boss counts
                // its height from one step ahead of where it starts.
                Assert.All(path.Skip(started), p => Assert.InRange(p.X, -5.5f, 385.5f));
                // Height is checked only after a further 200 steps, once the boss has settled
                // inside its area.
                Assert.All(path.Skip(started + 200), p => Assert.InRange(p.Y, 25 - 6.5f, bottoms[b] + 5.5f));
            }
        }
    }
}
