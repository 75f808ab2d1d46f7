/*
 * Keeps a world-space camera position that follows a sprite and turns it into a translation matrix
 * for SpriteBatch. Update moves the position only when the sprite's center leaves the middle third
 * of the viewport, and Draw restarts the open batch with that matrix so later draws are shifted by
 * the camera.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Engine
{ // Camera class that controls where the game space is rendered on the screen
    public class Camera
    {
        /// <summary>
        /// A field rather than a property, so Update can assign its X and Y separately.
        /// </summary>
        public Vector2 Position;
        Game game;

        Rectangle cameraBounds;

        int CameraMoveOffset = 3;

        public Camera(Game game, Vector2 startPos, Rectangle cameraBounds)
        {
            this.game = game;
            // Subtracting half the viewport puts startPos at the screen center before clamping.
            SetBounds(startPos - new Vector2(game.GraphicsDevice.Viewport.Width/2, game.GraphicsDevice.Viewport.Height/2), cameraBounds);
        }

        public void SetBounds(Vector2 startPos, Rectangle cameraBounds)
        {
            this.cameraBounds = cameraBounds;
            Position = new Vector2(MathHelper.Clamp(startPos.X, cameraBounds.X, cameraBounds.X + cameraBounds.Width),
                MathHelper.Clamp(startPos.Y, cameraBounds.Y, cameraBounds.Y + cameraBounds.Height));
        }

        public void Update(Sprite following)
        {
            // With CameraMoveOffset 3 the threshold is two thirds of the viewport in integer math:
            // for an 800 wide view at camera X 0 it is 533, so a sprite center at 600 gives target
            // X 67, taken only if it stays left of the bounds' right edge less one viewport width.
            if (following.Position.X + following.Texture.Width / 2 > Position.X + (CameraMoveOffset - 1) *game.GraphicsDevice.Viewport.Width/CameraMoveOffset)
            {
                var target = following.Position + new Vector2(following.Texture.Width / 2, 0) - new Vector2((CameraMoveOffset - 1) * game.GraphicsDevice.Viewport.Width / CameraMoveOffset, 0);
                if (target.X < cameraBounds.X + cameraBounds.Width - game.GraphicsDevice.Viewport.Width)
                    Position.X = target.X;
            }

            if (following.Position.Y + following.Texture.Height / 2 > Position.Y + (CameraMoveOffset - 1) * game.GraphicsDevice.Viewport.Height / CameraMoveOffset)
            {
                var target = following.Position + new Vector2(0, following.Texture.Height / 2) - new Vector2(0, (CameraMoveOffset - 1) * game.GraphicsDevice.Viewport.Height / CameraMoveOffset);
                if (target.Y < cameraBounds.Y + cameraBounds.Height - game.GraphicsDevice.Viewport.Height)
                    Position.Y = target.Y;
            }

            // Mirror test for the left third; the target is taken only while it stays right of
            // cameraBounds.X, so following to the left stops at the bounds.
            if (following.Position.X + following.Texture.Width / 2 < Position.X + game.GraphicsDevice.Viewport.Width/CameraMoveOffset)
            {
                var target = following.Position + new Vector2(following.Texture.Width / 2, 0) - new Vector2(game.GraphicsDevice.Viewport.Width / CameraMoveOffset, 0);
                if (target.X > cameraBounds.X)
                    Position.X = target.X;
            }

            if (following.Position.Y + following.Texture.Height / 2 < Position.Y + game.GraphicsDevice.Viewport.Height / CameraMoveOffset)
            {
                var target = following.Position + new Vector2(0, following.Texture.Height / 2) - new Vector2(0, game.GraphicsDevice.Viewport.Height / CameraMoveOffset);
                if (target.Y > cameraBounds.Y)
                    Position.Y = target.Y;
            }
        }

        public void Translate (Vector2 moveVector)
        {
            Position += moveVector;
        }

        public Matrix Transformation()
        {
            // Negated position: the world point at Position maps to the screen's top left corner,
            // and InverseTransformation maps screen points back into the world.
            return Matrix.CreateTranslation(new Vector3(-Position, 0));
        }

        public Matrix InverseTransformation()
        {
            return Matrix.Invert(Transformation());
        }

        public void Draw(SpriteBatch sb, GameTime gameTime)
        {
            // Must be called inside an open batch; it ends that batch and begins an immediate one
            // carrying the camera matrix, so draws until the next End are shifted.
            sb.End();
            sb.Begin(SpriteSortMode.Immediate, null, null, null, null, null, Transformation());
        }
    }
}
