/*
 * Horizontal zigzag movement. tempwidth tracks the position inside a band from 0 to width and
 * moves by vel on each call; when it leaves the band, vel and delta.X reverse and a new width is
 * drawn.
 */
using System;
using Microsoft.Xna.Framework;

namespace Mobius
{
    class ZigMovementStrategy : MovementStrategy
    {
        public float vel;
        public int width = 0;
        float tempwidth;
        Random rand;
        int minzig;
        int maxzig;

        public ZigMovementStrategy(float velocity, int zigwidth, bool startleft, float yspeed) : base(yspeed)
        {
            rand = new Random();
            // When startleft is true, movement begins at the band's far edge heading left.
            vel = startleft ? -velocity : velocity;
            width = zigwidth;
            minzig = zigwidth;
            maxzig = zigwidth;
            delta.X = vel;
            tempwidth = startleft ? zigwidth : 0;
        }

        public ZigMovementStrategy(float velocity, int minzigwidth, int maxzigwidth, bool startleft, float yspeed)
            : base(yspeed)
        {
            rand = new Random();
            vel = startleft ? -velocity : velocity;
            minzig = minzigwidth;
            maxzig = maxzigwidth;
            // Random.Next excludes its upper bound, so width falls in [min, max); when min equals
            // max, as in the other constructor, the width stays at that value.
            width = rand.Next(minzigwidth, maxzigwidth);
            delta.X = vel;
            tempwidth = startleft ? width : 0;
        }

        public override void move(GameTime gameTime)
        {
            // tempwidth is not clamped back into the band; if the new width is smaller than
            // tempwidth, the next call just flips direction again while vel keeps its sign.
            tempwidth += vel;
            if (tempwidth < 0)
            {
                vel = Math.Abs(vel);
                delta.X = vel;
                width = rand.Next(minzig, maxzig);
            }
            else if (tempwidth > width)
            {
                vel = -Math.Abs(vel);
                delta.X = vel;
                width = rand.Next(minzig, maxzig);
            }
        }
    }
}
