using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace Mobius
{
	/*WaveEvent
	 * Stores a list of EnemyDescription for a wave and the time until the wave should be 
	 * release into the world.*/
	class WaveEvent
	{
		List<EnemyDescription> enemies;
		/// <summary>
		/// Counts down to zero and never goes below it.
		/// </summary>
		uint remainingMilliseconds;

		internal List<EnemyDescription> Enemies { get { return enemies; } }
		public uint RemainingMilliseconds { get { return remainingMilliseconds; } }

		public WaveEvent(uint miliseconds)
		{
			enemies = new List<EnemyDescription>();
			remainingMilliseconds = miliseconds;
		}

		//Call this to update the WaveEvent counter.  An overflow will be returned if 
		// any time is left.
		public uint ElapseTime(uint milliseconds)
		{
			// With 300 ms left, elapsing 500 sets the counter to 0 and returns 200 for the next
			// wave; exactly 300 returns 0.
			if (milliseconds > remainingMilliseconds)
			{
				uint overflow = milliseconds - remainingMilliseconds;
				remainingMilliseconds = 0;
				return overflow; 
			}
			remainingMilliseconds -= milliseconds;
			return 0;
		}

		//This is when the wave is ready to be released
		public bool Ready()
		{
			return remainingMilliseconds == 0;
		}

		//A call to add enemies to this wave
		public void AddEnemy(EnemyFactory.Type type, float x)
		{
			// Enemies start at y = -50, above the top edge, and enter by moving down.
			enemies.Add(new EnemyDescription(type, new Vector2(x, -50f)));
		}

	}
}
