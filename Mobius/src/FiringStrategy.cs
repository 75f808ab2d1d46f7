using System;
using System.Linq;

using Microsoft.Xna.Framework;

namespace Mobius
{
	//operates Bullet Collection Manager, using the pattern methods from the various strategies we need to make various bullet patterns
	class FiringStrategy
	{
		public Microsoft.Xna.Framework.Graphics.Texture2D bulletTexture;
		public int spriteWidth;

		public BulletCollectionManager bulletManager;

		/// <summary>
		/// Speed is this plus the enemy's velocity but never below 3.
		/// </summary>
		public float velocity = 4f; // base velocity, bullets speed will be enemy velocity + this, at least 3
		public Microsoft.Xna.Framework.Vector2 direction = new Vector2(0, 1); // vector/float
	
		public FiringStrategy(BulletCollectionManager bulletManager, Microsoft.Xna.Framework.Graphics.Texture2D sprite, int textureWidth)
		{
			this.bulletManager = bulletManager;
			bulletTexture = sprite;
			spriteWidth = textureWidth;
		}
		/// <summary>
		/// The base never fires; subclasses override both fire and pattern.
		/// </summary>
		public virtual bool fire(GameTime gameTime) // this is kind of silly but it serves for each firing pattern to develop their own time intervals.
		{
			return false;

		}
		public virtual void pattern(Game1 game, Vector2 position, float enemyVelocity) // can have additional vars passed as well to determine firing parameters
		{
			// Enemy bullets are always marked unfriendly; direction (0,1) points straight down the
			// screen.
			bulletManager.GetUsableItem().fire(position, Math.Max(velocity + enemyVelocity, 3), direction, false, bulletTexture, spriteWidth); // the enemy velocity is passed over from the enemy as a param.


		}
	}
}
