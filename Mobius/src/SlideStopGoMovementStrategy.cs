/*
 * Moves an enemy down while easing its speed to a stop at a set distance, holds it there for a set
 * time, then moves on at full speed, upward if rev is set, with a constant sideways delta.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Mobius {
    class SlideStopGoMovementStrategy:MovementStrategy {
        public float vel;
        private float stoptime;
        private int stopdist;
        private bool rev;
        private bool stopped = false;
        private float ydist=0;
        public SlideStopGoMovementStrategy(float velocity, int stopdistance, float stopTime, bool reverse, float xvel = 0) : base(velocity) {
            vel = velocity;
            stopdist = stopdistance;
            stoptime = stopTime;
            rev = reverse;
            this.delta.X = xvel;
        }

        public override void move(GameTime gameTime) {
            ydist += this.delta.Y;
            if (ydist < stopdist && !stopped) {
                // Speed falls linearly from vel toward 0.1 × vel; e.g. vel 4, stopdist 200 and
                // ydist 100 give 4 − 0.9 × 4 × 0.5 = 2.2.
                delta.Y = (float) (vel - 0.9 * vel * (ydist/stopdist));
            }else if( stoptime>0) {
                this.delta.Y = 0;
                // The stopped flag keeps a reversed enemy, whose ydist drops below stopdist again,
                // from going back to easing.
                stopped = true;
                stoptime -= gameTime.ElapsedGameTime.Milliseconds / 1000f;
            }else if( rev ) {
                this.delta.Y = -vel;
            }else {
                delta.Y = vel;
            }
        }
    }
}
