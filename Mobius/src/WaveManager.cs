using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Engine;

namespace Mobius
{
	/*WaveManager
	 * Contains a queue of wave events that can be called over the course of
	 * a level in a wave by wave basis. This way, the level designer can keep
	 * track of the order that waves are released on already available enemies
	 * and deeper, more difficult, enemies that may be contained later in the 
	 * configuration file.*/
	class WaveManager
	{
		Queue<WaveEvent> waveEvents;
		EnemyManager enemyManager;
		Game game;
		float waitTime;
		
		public WaveManager(Game game, string configFile, EnemyManager enemyManager)
		{
			waveEvents = new Queue<WaveEvent>();
			this.enemyManager = enemyManager;
			this.game = game;
			// A 2000 ms delay before the first wave timer starts counting.
			waitTime = 2000;
		}

		//Interface for Level to add new wave events.
		public void AddEvent(WaveEvent anEvent)
		{
			waveEvents.Enqueue(anEvent);
		}

		public int WavesToGo()
		{
			return waveEvents.Count;
		}
		//check our waves and if any is ready, release the queue brothers!
		public void Update(GameTime gameTime)
		{
			if (waveEvents.Count > 0)
			{
				if (waitTime <= 0)
				{
					// Milliseconds is only the sub-second part; a frame longer than a second loses
					// the whole seconds.
					uint timeToElapse = (uint)gameTime.ElapsedGameTime.Milliseconds;

					while (timeToElapse > 0 && waveEvents.Count > 0)
					{
						WaveEvent e = waveEvents.Peek();
						// Leftover time carries into the next wave, so a long frame can finish
						// several queued timers at once.
						timeToElapse = e.ElapseTime(timeToElapse);
						// With no enemies alive, waves release at once regardless of timer, so
						// several can empty out in one frame.
						if (e.Ready() || enemyManager.NumberOfEnemies() == 0) //release wave if wave timer is ready or if all enemies are dead (so we dont have a long pause)
						{ //Keep dequeueing anything that is ready.
							foreach (EnemyDescription d in e.Enemies)
								enemyManager.AddEnemy(d);
							waveEvents.Dequeue();
						}
					}
				}
				else
				{
					waitTime -= gameTime.ElapsedGameTime.Milliseconds;
				}
			}

		}
	}
}
