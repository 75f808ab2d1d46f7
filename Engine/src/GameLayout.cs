/*
 * Advances the game's physics world one step per update and draws nothing itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input.Touch;

namespace Engine
{
    public class GameLayout : Layout
    {
        public GameLayout(Game game) : base(game) { }

        /// <summary>
        /// Steps by a fixed 1.0 whatever gameTime says, and needs game to be an EngineGame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            ((EngineGame)game).physicWorld.Step(1.0f);
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime)
        {
        }
    }
}
