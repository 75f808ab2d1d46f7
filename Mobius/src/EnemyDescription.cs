using System;

using Microsoft.Xna.Framework;

namespace Mobius
{
	/**
	 * Class to be used by EnemyFactory to create new enemies
	 * */
	class EnemyDescription
	{
		private EnemyFactory.Type type;
		private Vector2 position;

		internal EnemyFactory.Type Type { get { return type; } set { type = value; } }
		public Vector2 Position { get { return position; } set { position = value; } }

		/**
		 * Creates an object w/ the enemy type and position for EnemyFactory to create w/ those properties
		 * @param type the type of enemy to create
		 * @param position the position of enemy to create
		 */
		public EnemyDescription(EnemyFactory.Type type, Vector2 position)
		{
			// Stored through the properties; the type is not checked here.
			Type = type;
			Position = position;
		}
	}
}
