/*
 * Tests the opening sequence and the SoundManager's two effect channels. The splash must give way
 * to the title on time or at once on Enter. Each channel's private isPlaying flag must stay set
 * for the sound's length and then clear. The private flags and timers are read by name through
 * GameDriver.Get.
 */
using System.Timers;
using Microsoft.Xna.Framework.Audio;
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
                // Two seconds in, the splash is still shown. The title must then appear within the
                // next 3.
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
                // The first channel's flag is set within two frames of playing and must clear
                // within 1 more.
                sounds.PlayEffect(sounds.pew1, 0f);
                driver.Frames(2);
                Assert.True(GameDriver.Get<bool>(sounds, "isPlaying1"));
                driver.RunUntil(() => !GameDriver.Get<bool>(sounds, "isPlaying1"), 1, "the channel to free");

                // 1.5 s of silence holds both channels past its 500 ms part, and each timer keeps one handler.
                SoundEffect longer = new SoundEffect(new byte[22050 * 3], 22050, AudioChannels.Mono);
                sounds.PlayEffect(longer, 0f);
                sounds.PlayEffect2(longer, 0f, 1f);
                driver.RunFor(0.9);
                Assert.True(GameDriver.Get<bool>(sounds, "isPlaying1"));
                Assert.True(GameDriver.Get<bool>(sounds, "isPlaying2"));
                // _onIntervalElapsed is the runtime's private handler field on
                // System.Timers.Timer. A single entry shows that the earlier play on channel one
                // did not leave a second handler attached.
                foreach (string timer in new[] { "sfxTimer", "sfxTimer2" })
                    Assert.Single(GameDriver.Get<ElapsedEventHandler>(GameDriver.Get<Timer>(sounds, timer), "_onIntervalElapsed").GetInvocationList());
                driver.RunUntil(() => !GameDriver.Get<bool>(sounds, "isPlaying1") && !GameDriver.Get<bool>(sounds, "isPlaying2"), 1, "both channels to free");
            }
        }
    }
}
