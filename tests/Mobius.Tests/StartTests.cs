using Xunit;

namespace Mobius.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpensOnTheSplashAndReachesTheTitleAfterTheSplashTime()
        {
            using (GameDriver driver = new GameDriver())
            {
                Assert.Same(driver.Game.splashLayout, driver.Game.currentLayout);
                driver.RunFor(2.5);
                Assert.Same(driver.Game.splashLayout, driver.Game.currentLayout);
                driver.RunUntil(() => driver.Game.currentLayout == driver.Game.titleLayout, 3, "the title");
            }
        }

        [Fact]
        public void EnterSkipsTheSplash()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Press(Microsoft.Xna.Framework.Input.Keys.Enter);
                Assert.Same(driver.Game.titleLayout, driver.Game.currentLayout);
            }
        }
    }
}
