/*
 * Moves a boss on a bouncing path. It tracks the boss position in xdist and ydist and sets the
 * base class's delta each frame. While entering, the vertical step shrinks as the boss descends.
 * Once ydist passes 150, it picks random speeds and heads toward the far side. After that, each
 * coordinate reverses with a fresh random speed whenever it leaves its band.
 */
using System;
using Microsoft.Xna.Framework;

namespace Mobius{
    class Boss1MovementStrategy:MovementStrategy
    {
        private System.Random rand;
        private float ydist=0;
        private float xdist=0;
        private bool started=false;
        public Boss1MovementStrategy(Vector2 position):base(1f){
            this.rand = new System.Random();
            this.xdist = position.X;
            this.ydist = position.Y;
            
        }
        public override void move(GameTime gameTime)
        {
            this.ydist+=this.delta.Y;
            this.xdist+=this.delta.X;
            if(!started){
                // The entry step slows with depth: at ydist 0 it is 1, at 100 it is 0.5, and at
                // 150 it is 0.25.
                this.delta.Y = (float)(1-.5*(ydist/100));
                if(ydist>150){
                    this.delta.Y=((float)rand.NextDouble()*2.5f+1f);
                    // A boss at X 120 or beyond is sent right, otherwise left, at 2 to 5 pixels
                    // per step.
                    this.delta.X = (xdist>=120?1:-1)*((float)rand.NextDouble()*3+2);
                    started = true;
                }
            }else{
                if(ydist<25){
                    this.delta.Y=((float)rand.NextDouble()*2.5f+1f);
                }
                if(ydist>250){
                    this.delta.Y=-((float)rand.NextDouble()*2.5f+1f);
                }
                if(xdist<0){
                    this.delta.X=((float)rand.NextDouble()*3+2);
                }
                if(xdist>380){
                    this.delta.X=-((float)rand.NextDouble()*3+2);
                }
            }
        }
    }
}
