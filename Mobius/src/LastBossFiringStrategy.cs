using System;
using System.Linq;

using Microsoft.Xna.Framework;

namespace Mobius
{
	//extends firing strategy - shoots like this:
	//
	//   o   o o   o
	//       XXX
	//   o   X O X   o
	//       XXX
	//
	//
	class LastBossFiringStrategy : FiringStrategy
	{
		/// <summary>
		/// Minimum interval in seconds; the next shot waits longer than seconds + secvar.
		/// </summary>
		private float seconds; //amount of time between firing
		private float secvar; //additional time between firing
		private float timevar; //changes the amount of variance between firings

		private Microsoft.Xna.Framework.Graphics.Texture2D bulletTexture2;

		/// <summary>
		/// Kept at 0, so rand.Next(0, 0) always returns 0 and the two straight shots have no
		/// sideways drift.
		/// </summary>
		private int variability ; //use this to change the firing pattern slightly

		private Random rand;

		private int elapsedCounter = 0; //time elapsed

		public LastBossFiringStrategy(BulletCollectionManager bulletManager, Microsoft.Xna.Framework.Graphics.Texture2D sprite, int textureWidth) : 
			base(bulletManager, sprite, textureWidth)
		{
			bulletTexture = sprite;
			spriteWidth = textureWidth;

			seconds = .2f;
			variability = 0;

			rand = Game1.rand;
			timevar = 0;
			secvar = 0;
		}
		//checks if time elapsed is larger than interval
		public override bool fire(GameTime gameTime)
		{
			// Adds only the milliseconds component of the frame time, enough for frames under one
			// second.
			elapsedCounter += gameTime.ElapsedGameTime.Milliseconds;

			if (elapsedCounter / 1000f > seconds + secvar)
			{
				elapsedCounter = 0;
				// secvar is uniform in [-timevar/2, timevar/2); with timevar 0 it stays 0 and
				// shots come every 0.2 s.
				secvar = (float)rand.NextDouble() * timevar - timevar / 2; //change the time randomly
				return true;
			}
			else
				return false;
		}

		//pattern:
		//
		//   o   o o   o 
		//       OOO
		//   o   O O O   o
		//       OOO
		//
		public override void pattern(Game1 game, Vector2 position, float enemyVelocity) // can have additional vars passed as well to determine firing parameters
		{
			// Two faster shots from 15 and 25 pixels right of position, at least speed 5.
			bulletManager.GetUsableItem().fire(new Vector2(position.X + 15, position.Y), Math.Max(velocity + enemyVelocity + 2, 5), new Vector2((rand.Next(0, variability) - variability / 2) / 45f, 1), false, bulletTexture, spriteWidth);
			bulletManager.GetUsableItem().fire(new Vector2(position.X + 25, position.Y), Math.Max(velocity + enemyVelocity + 2, 5), new Vector2((rand.Next(0, variability) - variability / 2) / 45f, 1), false, bulletTexture, spriteWidth);

			int numBullets = 3;
			int arcAngle = 90;
			// Integer division: 90/2 = 45 degrees between shots.
			float angleVar = arcAngle / (numBullets - 1);
			// Starts at 45 degrees, so the three shots go at 45, 90 and 135 degrees, a downward
			// fan since y grows downward.
			float curAngle = -arcAngle / 2 + 90;

			for (int i = 0; i < numBullets; i++)
			{
				bulletManager.GetUsableItem().fire(position, Math.Max(velocity + enemyVelocity, 3), new Vector2((float)Math.Cos(curAngle * (Math.PI / 180)), (float)Math.Sin(curAngle * (Math.PI / 180))), false, bulletTexture, spriteWidth);
				curAngle += angleVar;
			}
		}
	}
}
