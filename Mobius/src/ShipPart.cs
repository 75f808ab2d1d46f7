/*
 * Holds one ship part's texture and level, plus a settable acquired flag; the constructor sets
 * texture and level only, leaving Acquired false.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius
{
	internal class ShipPart
	{
		private Texture2D texture;
		private int level;
		private Boolean acquired;

		public Texture2D Texture { get { return texture; } set { texture = value; } }
		public int Level { get { return level; } set { level = value; } }
		public Boolean Acquired { get { return acquired; } set { acquired = value; } }

        public ShipPart(Texture2D texture, int level) {
            this.texture = texture;
            this.level = level;

        }
	}
}
