using Microsoft.Xna.Framework;

namespace Mobius
{
    /*
     * Provides collections of authored movement behavior for enemies
     * Intended to be polymorphic with general movement behavior through virtual method.
     */
    class MovementStrategy
    {
        //Velocity of the enemy in x and y directions
        public Vector2 delta = new Vector2(0.0f, 1.0f);

        //Sets the vertical velocity
        public MovementStrategy(float yvel)
        {
            // Only the vertical speed is set; horizontal velocity starts at 0 from the field's
            // initialiser.
            delta.Y = yvel;
        }

        //Updates the position of the enemy subject to the object's movement rules
        public virtual void move(GameTime gameTime)
        {

        }
    }
}
