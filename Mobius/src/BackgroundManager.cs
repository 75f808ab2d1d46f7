using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
	/**
	 * Manages the background scrolling and textures for each world
	 * */
	class BackgroundManager
	{
		private Boolean scrolls;
		private Texture2D backgroundTexture;
		private int pixelsPerSecond;

		private float seam = 0; // seam is going to be the initial point that is being repainted to create the scroll effect
		// basically, we paint the second background to the top of the seam, and the first background from the seam

		public Boolean Scrolls { get { return scrolls; } set { scrolls = value; } }
		public Texture2D BackgroundTexture { get { return backgroundTexture; } set { backgroundTexture = value; } }
		public int PixelsPerSecond { get { return pixelsPerSecond; } set { pixelsPerSecond = value; } }

		/**
		 * default constructor
		 */
		public BackgroundManager()
		{
			seam = 0;
			pixelsPerSecond = 40;
			scrolls = true;

		}

		/**
		 * Updates the background scrolling based on how much time has passed
		 * @param gameTime the time for animations to be updated
		 */
		public void Update(GameTime gameTime)
		{
			if (Scrolls)
			{
				// At 40 pixels per second, a 16 ms frame moves the seam 0.64 pixels.
				seam += (gameTime.ElapsedGameTime.Milliseconds / 1000.0f) * pixelsPerSecond;
				// Wrapping by the height keeps seam in 0..Height so the two copies always cover
				// the screen; it needs a texture set before the first update.
				if (seam > backgroundTexture.Height) seam -= backgroundTexture.Height;
			}
		}

		/**
		 * Draws the background on the screen on a scrolling manner
		 * @param sb SpriteBatch to be used to draw to the screen
		 * @param gameTime the time for animations to be updated
		 */
		public void Draw(SpriteBatch sb, GameTime gameTime)
		{
			// One copy from the seam downward and one directly above it, joined at the seam for a
			// seamless vertical loop.
			sb.Draw(backgroundTexture, new Vector2(0f, seam), Color.White);
			sb.Draw(backgroundTexture, new Vector2(0f, seam - backgroundTexture.Height), Color.White);
		}
	}
}
