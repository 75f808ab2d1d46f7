/*
 * Wraps the game's content manager so that assets of one type T can be loaded by asset name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    public class AssetFactory<T>
    {
        protected Game game;

        public AssetFactory(Game game)
        {
            this.game = game;
        }

        public T LoadAsset(string name)
        {
            return game.Content.Load<T>(name);
        }
    }
}
