/*
 * Intro cutscene between the title and level select. The black hole opening animation plays first;
 * while it reports not paused, Draw adds a spinning black hole and a ship that spirals in as its
 * radius r shrinks. When r reaches zero, the ship swaps to its base texture and the wings spiral
 * outward as radius t grows. Because r and t are advanced in Draw and t is read in Update, the
 * fade only starts once enough frames have been drawn. After t passes 300, Update runs the fade,
 * and when it finishes the game moves to level select; confirm or Escape skips straight there.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
    public class IntroExplanationLayout : Engine.Layout
    {

        //animation
        private Engine.AnimatedSprite blackHoleOpen;
        private Texture2D bh;
        private Texture2D startShip;
        private Texture2D baseShip;
        private Texture2D wings;
        private Vector2 dir;
        private Engine.FadeLayout fadeLayout;

        /// <summary>
        /// The centre coordinates come from the viewport. frameWidth is used to offset the opening
        /// sprite so that its frame is centred; on an 800x600 viewport it sits at (400-91, 300-91)
        /// = (309, 209).
        /// </summary>
        private int bhXloc, bhYloc, frameWidth;
        private Boolean ejectWings = false;

        Random rand;
        /// <summary>
        /// r is the ship's distance from the centre, starting at 200; t is the wings' distance,
        /// starting at 0 and growing only after r is used up.
        /// </summary>
        float r = 200f, t = 0;

        public IntroExplanationLayout(Game game)
            : base(game)
        {
            bhXloc = game.GraphicsDevice.Viewport.Width / 2;
            bhYloc = game.GraphicsDevice.Viewport.Height / 2;

            frameWidth = 183;

            //backgrounds
            backGround = game.Content.Load<Texture2D>("Backgrounds/Starfield1");

            //opening
            Texture2D bhOpen = ((Game1)game).textureManager.BlackHoleOpen;
            bh = ((Game1)game).textureManager.BlackHole;

            startShip = ((Game1)game).textureManager.startShip;
            baseShip = ((Game1)game).textureManager.baseShip;
            wings = ((Game1)game).textureManager.wings;

            blackHoleOpen = new Engine.AnimatedSprite(game, bhOpen, new Vector2(bhXloc - frameWidth / 2, bhYloc - frameWidth / 2), frameWidth, .25f, false, false);
            rand = new Random(DateTime.Now.Second);
            dir = new Vector2((float)rand.NextDouble(), (float)rand.NextDouble());
            fadeLayout = new Engine.FadeLayout(game, Color.Black, 2000);
        }

        public override void Update(GameTime gameTime)
        {
            if (((Game1)game).input.ConfirmationInput() || ((Game1)game).input.EscapeInput())
            {
                ((Game1)game).currentLayout = ((Game1)game).levelSelectLayout;
            }
            blackHoleOpen.Update(gameTime);

            // t grows by half the elapsed milliseconds each drawn frame, so it passes 300 about
            // 600 ms of game time after the wings are ejected.
            if (t>300)
                fadeLayout.Update(gameTime);

            if (fadeLayout.hasFaded)
            {
                
                ((Game1)game).currentLayout = ((Game1)game).levelSelectLayout;
            }

        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
            sb.Draw(backGround, new Vector2(0, -1000), Color.White); //-1000 to account for screen size changes when we use scaling factor

            blackHoleOpen.Draw(sb, gameTime);

            if (!blackHoleOpen.IsPaused())
            {
                // The rotation angle is total milliseconds / 100, about 10 radians per second; the
                // origin at half the texture size keeps it spinning about the viewport centre.
                sb.Draw(bh,
                new Rectangle(bhXloc, bhYloc, bh.Width, bh.Height),
                null,
                Color.White,
                (float)(gameTime.TotalGameTime.TotalMilliseconds / 100),
                new Vector2(bh.Width / 2, bh.Height / 2),
                SpriteEffects.None,
                0f);

                if (r > 0)
                {
                    // r falls by 100 px per second, so 200 reaches zero in about two seconds. In
                    // the frame it crosses zero, the ship swaps textures and the wings start, and
                    // r may be briefly negative until the else branch pins it to 0.
                    r -= gameTime.ElapsedGameTime.Milliseconds / 10f;
                    if (r <= 0)
                    {
                        startShip = baseShip;
                        ejectWings = true;
                    }
                }
                else
                {
                    r = 0;
                    t += gameTime.ElapsedGameTime.Milliseconds / 2f;
                }

                if (ejectWings)
                    sb.Draw(wings,
                    new Vector2(bhXloc, bhYloc) + new Vector2((float)(t * Math.Cos(gameTime.TotalGameTime.TotalSeconds * 10)), (float)(t * Math.Sin(gameTime.TotalGameTime.TotalSeconds * 10))),
                    null,
                    Color.White,
                    (float)gameTime.TotalGameTime.TotalSeconds * 2,
                    new Vector2(wings.Width / 2, wings.Height / 2),
                    Vector2.One,
                    SpriteEffects.None,
                    0f);

                // The ship orbits the centre at radius r and angle 10 × seconds, spinning at 10
                // rad/s, so it spirals inward as r shrinks.
                sb.Draw(startShip,
                    new Vector2(bhXloc, bhYloc) + new Vector2((float)(r * Math.Cos(gameTime.TotalGameTime.TotalSeconds * 10)), (float)(r * Math.Sin(gameTime.TotalGameTime.TotalSeconds * 10))),
                    null,
                    Color.White,
                    (float)gameTime.TotalGameTime.TotalSeconds * 10,
                    new Vector2(startShip.Width / 2, startShip.Height / 2),
                    Vector2.One,
                    SpriteEffects.None,
                    0f);


                // Drawn last so the fade covers everything else, and only while the opening
                // animation reports not paused.
                fadeLayout.Draw(sb, gameTime);
            }
        }
    }
}
