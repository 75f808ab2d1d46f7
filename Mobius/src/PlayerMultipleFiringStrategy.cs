/*
 * Combines several player firing strategies into one. Each fire call is forwarded, with the same
 * time and position, to every strategy in the array, so each strategy keeps its own timer. The
 * base class gets the enemybullet3 texture, but this class overrides its firing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Mobius
{
    class PlayerMultipleFiringStrategy:PlayerFiringStrategy
    {
        PlayerFiringStrategy[] strategies;
        public PlayerMultipleFiringStrategy(BulletCollectionManager bulletManager, Game game)
            : base(bulletManager, ((Game1)game).textureManager.enemybullet3, ((Game1)game).textureManager.enemybullet3.Width,game)
        {
            // The default set holds two spread strategies: one with enemybullet2, width 5 and
            // extra settings, and one with enemybullet3 at width 11.
            this.strategies = new PlayerFiringStrategy[] { new SpreadPlayerFiringStrategy(bulletManager, ((Game1)game).textureManager.enemybullet2, 5, game,0,5,2,12,20), new SpreadPlayerFiringStrategy(bulletManager, ((Game1)game).textureManager.enemybullet3, 11, game) };
        }
        public PlayerMultipleFiringStrategy(BulletCollectionManager bulletManager, Game game, PlayerFiringStrategy[] strategySet)
            : base(bulletManager, ((Game1)game).textureManager.enemybullet3, ((Game1)game).textureManager.enemybullet3.Width, game)
        {
            this.strategies = strategySet;
        }
        public override void fire(GameTime gameTime, Vector2 position)
        {
            for (int i = 0; i < strategies.Length; i++)
            {
                strategies[i].fire(gameTime,position);
            }
        }
    }
}
