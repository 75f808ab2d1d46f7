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
                driver.RunFor(2);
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

        [Fact]
        public void AnEffectHoldsItsChannelForItsLengthThroughTheNullSoundOutput()
        {
            using (GameDriver driver = new GameDriver())
            {
                SoundManager sounds = driver.Game.soundManager;
                sounds.PlayEffect(sounds.pew1, 0f);
                driver.Frames(2);
                Assert.True(GameDriver.Get<bool>(sounds, "isPlaying1"));
                driver.RunUntil(() => !GameDriver.Get<bool>(sounds, "isPlaying1"), 1, "the channel to free");
            }
        }
    }
}
