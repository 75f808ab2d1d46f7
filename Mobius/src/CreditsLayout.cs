/*
 * Shows the credits as twelve images stacked 1000 px apart that scroll upward after a short wait,
 * plays an intro song followed by a repeating loop song, and returns to the title layout when the
 * last image has passed or on confirm or escape input. Draw drives the timing, since every
 * DrawSegment call advances the shared wait and scroll counters, while Update handles music and
 * input. Both ways out reset the counters and musicStarted so the next visit starts over.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Mobius {
    public class CreditsLayout:Layout {
        private const int WAIT_DELTA = 100;
        private TextureManager tm;
        private MusicManager mm;
        Song start;
        Song finish;
        bool musicStarted = false;

        private float accumulatedHeightDelta = 0;
        /// <summary>
        /// Multiplies elapsed seconds on each DrawSegment call, and Draw makes twelve calls, so at
        /// 16 ms frames the scroll moves 12 × 0.016 × 3 ≈ 0.58 px a frame, about 35 px a second.
        /// </summary>
        private int pixelsPerSecond = 3;
        private float prelimWaitDelta;
        /// <summary>
        /// Start height of the last segment, so once the scroll passes it the last image is above
        /// the top edge.
        /// </summary>
        private int maxHeightDelta = 11000;
        public CreditsLayout(Game game) 
            : base(game) {
            this.backGround = ((Game1)game).textureManager.credits;
            tm = new TextureManager(game);
            mm = new MusicManager(game);
            this.prelimWaitDelta = WAIT_DELTA;
            start = mm.creditStart;
            finish = mm.creditLoop;

        }
        public override void Update(GameTime gameTime) {

            if (MediaPlayer.State == MediaState.Stopped || !musicStarted) {
                if (!musicStarted) {
                    musicStarted = true;
                    // With repeating off, each song ends in Stopped, so the outer check plays the
                    // loop song again every time it finishes.
                    MediaPlayer.IsRepeating = false;
                    if(MediaPlayer.State == MediaState.Playing)
                        MediaPlayer.Stop();
                    MediaPlayer.Play(start);
                    
                }
                else {
                    MediaPlayer.Play(finish);
                }
            }
            if (((Game1)game).input.ConfirmationInput() || ((Game1)game).input.EscapeInput()) {
                // Resets the scroll, delay and music so the next visit starts from the top.
                this.accumulatedHeightDelta = 0;
                this.prelimWaitDelta = WAIT_DELTA;
                musicStarted = false;
                MediaPlayer.Stop();
                ((Game1)game).currentLayout = ((Game1)game).titleLayout;
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime) {
            DrawSegment(sb, gameTime, tm.credit1, 0);
            DrawSegment(sb, gameTime, tm.credit2, 1000);
            DrawSegment(sb, gameTime, tm.credit3, 2000);
            DrawSegment(sb, gameTime, tm.credit4, 3000);
            DrawSegment(sb, gameTime, tm.credit5, 4000);
            DrawSegment(sb, gameTime, tm.credit6, 5000);
            DrawSegment(sb, gameTime, tm.credit7, 6000);
            DrawSegment(sb, gameTime, tm.credit8, 7000);
            DrawSegment(sb, gameTime, tm.credit9, 8000);
            DrawSegment(sb, gameTime, tm.credit10, 9000);
            DrawSegment(sb, gameTime, tm.credit11, 10000);
            DrawSegment(sb, gameTime, tm.credit12, 11000);

        }

        private void DrawSegment(SpriteBatch sb, GameTime gameTime, Texture2D tex, float startHeight) {
            if (prelimWaitDelta > 0) {
                // The wait shrinks about 0.58 per frame, so 100 lasts near three seconds; it can
                // run out midway through a Draw, letting the later segments begin scrolling in
                // that frame.
                prelimWaitDelta -= (gameTime.ElapsedGameTime.Milliseconds/1000f) * pixelsPerSecond;
            }
            else {
                if (accumulatedHeightDelta > maxHeightDelta) {
                    accumulatedHeightDelta = 0;
                    prelimWaitDelta = WAIT_DELTA;
                    musicStarted = false;
                    ((Game1)game).currentLayout = ((Game1)game).titleLayout;
                }
                else {
                    accumulatedHeightDelta += (gameTime.ElapsedGameTime.Milliseconds / 1000f) * pixelsPerSecond;
                }
            }

            sb.Draw(tex, new Vector2(0, startHeight - accumulatedHeightDelta), Color.White);
        }


    }
}
