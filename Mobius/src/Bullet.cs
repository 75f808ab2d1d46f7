using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Engine;

namespace Mobius
{
	/* Bullet
	 * Bullets are fired by both the player and the enemies.
	 * */
	public class Bullet : AnimatedSprite
	{
		public Boolean friendly = false;

		private float velocity;
		private Vector2 direction;

		public Boolean isActive = true;

		public int damage = 1;

		public Bullet(Game game, Texture2D texture, Vector2 position, float frameWidth, float frameTime, Boolean PlayLooped, Boolean StartPaused, Boolean friend)
			: base(game, texture, position, frameWidth, frameTime, PlayLooped, StartPaused)
		{
			friendly = friend;
		}

		public override void Update(GameTime gameTime)
		{
			// The factor 40 scales velocity from per-frame units to per-second: velocity 4 over a
			// 16 ms frame moves 4*40*0.016 = 2.56 pixels along the unit direction.
			Position = Position + (direction * velocity * 40 * (float)gameTime.ElapsedGameTime.TotalSeconds);

			// Only the vertical range 0..700 retires a bullet; one leaving sideways stays active.
			if (Position.Y > 700 || Position.Y < 0)
			{
				isActive = false;
				return;
			}
			base.Update(gameTime);
		}

		/* fire
		 * fire -
		 * set's the projectile's position, velocity, and direction. */
		public void fire(Vector2 pos, float vel, Vector2 dir, Boolean friend, Texture2D bulletSprite, int spriteWidth)
		{
			Position = pos;

			velocity = vel;

			// Normalizing makes speed depend on velocity alone. A zero vector gives NaN
			// components, so callers must pass a nonzero direction.
			dir.Normalize();

			direction = dir;

			isActive = true; // Active until the projectile leaves the screen, then it turns inactive.

			friendly = friend; // Only allowing friendly fire from the player.

			Texture = bulletSprite;
			// Texture and frame width are reassigned per shot so one pooled bullet can serve
			// different sprites.
			frameWidth = spriteWidth;
		}
	}
}
