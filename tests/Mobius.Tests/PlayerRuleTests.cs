/*
 * Tests a standalone Player's rules for points, weapon level, health, lives and respawn. Each
 * player gets its own BulletCollectionManager and the fixed spawn (150, 400). The private
 * currentWeapon field is read through GameDriver.Get. Elapsed time comes from Ms, imported from
 * LevelRuleTests.
 */
using Microsoft.Xna.Framework;
using Xunit;
using static Mobius.Tests.LevelRuleTests;

namespace Mobius.Tests
{
    public class PlayerRuleTests
    {
        /// <summary>
        /// The spawn point here is what the respawn assertion later expects the ship to return to.
        /// </summary>
        static Player NewPlayer(GameDriver driver)
        {
            return new Player(driver.Game, new BulletCollectionManager(driver.Game), driver.Game.textureManager.baseShip, new Vector2(150, 400));
        }

        /// <summary>
        /// Reads the private field by its name, so renaming currentWeapon breaks these tests.
        /// </summary>
        static int Weapon(Player player)
        {
            return GameDriver.Get<int>(player, "currentWeapon");
        }

        [Fact]
        public void PointsRaiseTheWeaponLevelOnceAThresholdIsReachedAndALostLifeLowersIt()
        {
            using (GameDriver driver = new GameDriver())
            {
                Player player = NewPlayer(driver);
                player.IncrementPoints(4);
                Assert.Equal(0, player.numLevel);
                // The fifth point reaches the first threshold of 5. The level becomes 1, the
                // counter restarts at 0, the next threshold is 15 and the weapon becomes 1.
                player.IncrementPoints(1);
                Assert.Equal(new[] { 1, 0, 15, 1 }, new[] { player.numLevel, player.pointsInThisLevel, player.POINTS_PER_LEVEL, Weapon(player) });
                // Points past two thresholds still give one level.
                player.IncrementPoints(40);
                Assert.Equal(new[] { 2, 25, 25, 2 }, new[] { player.numLevel, player.pointsInThisLevel, player.POINTS_PER_LEVEL, Weapon(player) });

                // One lost life, from the starting count, leaves 2 lives. It drops the weapon back
                // to 1 and restores the threshold of 15.
                player.DecrementLife();
                Assert.Equal(new[] { 2, 1, 15 }, new[] { player.numLives, Weapon(player), player.POINTS_PER_LEVEL });

                // The opening level's ship has one weapon, so its level cannot rise.
                driver.GameLayout.activeLevel = 0;
                Player start = NewPlayer(driver);
                start.IncrementPoints(5);
                Assert.Equal(1, start.numLevel);
                Assert.Equal(0, Weapon(start));
            }
        }

        [Fact]
        public void HealthRunsOutIntoALifeAndTheShipRespawnsThenStaysInvulnerableForASecond()
        {
            using (GameDriver driver = new GameDriver())
            {
                Player player = NewPlayer(driver);
                // Health starts at 10. Losing 3 leaves 7, and losing the other 7 costs a life,
                // refills health to 10 and marks the ship dead and invulnerable.
                player.DecrementHealth(3);
                Assert.Equal(7, player.health);
                player.DecrementHealth(7);
                Assert.Equal(2, player.numLives);
                Assert.Equal(10, player.health);
                Assert.True(player.isDead && player.isInvuln);

                // Dead or invulnerable, the ship takes no damage and loses no life.
                player.Position = new Vector2(0, 0);
                player.DecrementHealth(3);
                player.DecrementLife();
                Assert.Equal(new[] { 2, 10 }, new[] { player.numLives, player.health });

                // 7 × 150 ms = 1050 ms ends the dead state and puts the ship back at its spawn,
                // still invulnerable. Another 1050 ms ends the invulnerability.
                for (int i = 0; i < 7; i++)
                    player.Update(Ms(150));
                Assert.False(player.isDead);
                Assert.True(player.isInvuln);
                Assert.Equal(new Vector2(150, 400), player.Position);
                for (int i = 0; i < 7; i++)
                    player.Update(Ms(150));
                Assert.False(player.isInvuln);

                // The last life lost leaves the ship where it is, for the lose screen to come.
                player.numLives = 1;
                player.DecrementLife();
                Assert.Equal(0, player.numLives);
                Assert.False(player.isDead);
            }
        }
    }
}
