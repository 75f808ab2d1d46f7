using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.Timers;

namespace Mobius
{
    /// <summary>
    /// Loads every effect once at construction and limits two channels to one sound at a time each.
    /// </summary>
    public class SoundManager : Engine.AssetFactory<SoundEffect>
	{
		// make all variables public
		public SoundEffect boom1; //menu

		public SoundEffect boss1;
		public SoundEffect boss1death;
		public SoundEffect boss2;
		public SoundEffect boss2death;
		public SoundEffect boss3;
		public SoundEffect boss3death;
		public SoundEffect boss4;
		public SoundEffect boss4death;
		public SoundEffect boss5;
		public SoundEffect boss5death;

		public SoundEffect bossplosion;
		public SoundEffect death1;
		public SoundEffect death2;
		public SoundEffect death3;
		public SoundEffect dontlethimescape; //Menu
		public SoundEffect dontlethimescape1;
		public SoundEffect pew1; //Enemy
		public SoundEffect pew2; //PLayer

		public SoundEffect hover; //Button
		public SoundEffect select; //Button
        public SoundEffect explosion; //Most powerup
        public SoundEffect hit;
        public SoundEffect powerup; //Show Next Part
        public SoundEffect suddenlyWormhole; //entering
        public SoundEffect wormhole;
        
		// don't allow sounds to overlap
        private bool isPlaying1 = false;
        private bool isPlaying2 = false;

        public string sfxPath = "Sounds/";

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so the flags are cleared off
		/// the game thread.
		/// </summary>
		Timer sfxTimer = new Timer();
		Timer sfxTimer2 = new Timer();

		public SoundManager(Game game) : base(game)
		{

			// load all sounds
			boom1 = LoadAsset(sfxPath + "boom1");

			boss1 = LoadAsset(sfxPath + "boss1");
			boss1death = LoadAsset(sfxPath + "boss1death");
			boss2 = LoadAsset(sfxPath + "boss2");
			boss2death = LoadAsset(sfxPath + "boss2death");
			boss3 = LoadAsset(sfxPath + "boss3");
			boss3death = LoadAsset(sfxPath + "boss3death");
			boss4 = LoadAsset(sfxPath + "boss4");
			boss4death = LoadAsset(sfxPath + "boss4death");
			boss5 = LoadAsset(sfxPath + "boss5");
			boss5death = LoadAsset(sfxPath + "boss5death");

			bossplosion = LoadAsset(sfxPath + "bossplosion");
			death1 = LoadAsset(sfxPath + "death1");
			death2 = LoadAsset(sfxPath + "death2");
			death3 = LoadAsset(sfxPath + "death3");
			dontlethimescape = LoadAsset(sfxPath + "dontlethimescape");
			dontlethimescape1 = LoadAsset(sfxPath + "dontlethimescape1");
			pew1 = LoadAsset(sfxPath + "pew1");
			pew2 = LoadAsset(sfxPath + "pew2");

			hover = LoadAsset(sfxPath + "hover");
			select = LoadAsset(sfxPath + "select");
			explosion = LoadAsset(sfxPath + "explosion");
			hit = LoadAsset(sfxPath + "hit");
			powerup = LoadAsset(sfxPath + "powerup");
			suddenlyWormhole = LoadAsset(sfxPath + "suddenlyWormhole");
			wormhole = LoadAsset(sfxPath + "wormhole");
		}
		public void Update(GameTime gameTime)
		{
			// The handler is taken off before it is attached, so each timer holds it once however
			// many frames the flag stays set.
			if (isPlaying1) //somewhat hack
			{
				sfxTimer.Elapsed -= StopPlaySfx;
				sfxTimer.Elapsed += new ElapsedEventHandler(StopPlaySfx);
			}

			if (isPlaying2) //somewhat hack
			{
				sfxTimer2.Elapsed -= StopPlaySfx2;
				sfxTimer2.Elapsed += new ElapsedEventHandler(StopPlaySfx2);
			}
		}
		public void PlayEffect(SoundEffect effect, float pitch)
		{
			//Trying to start one sound while one is already playing can cause a crash. This tries to play the sound if none is playing, and quietly fails otherwise.
			try
			{
				if (!isPlaying1)
				{
					isPlaying1 = true;

                    // Volume 1, given pitch, pan 0.5 (halfway to the right).
                    effect.Play(1f, pitch, 0.5f);
					sfxTimer.Interval = effect.Duration.TotalMilliseconds;
					sfxTimer.Start();
					// AutoReset false makes the timer fire once per sound.
					sfxTimer.AutoReset = false;
					sfxTimer.Enabled = true;
				}
			}
			catch (Exception e)
			{
				// A failed play releases the channel so the next call may try again.
				isPlaying1 = false;
			}
		}
        public void PlayEffect2(SoundEffect effect, float pitch, float volume)
        {
            //Trying to start one sound while one is already playing can cause a crash. This tries to play the sound if none is playing, and quietly fails otherwise.
            try
            {
                if (!isPlaying2)
                {
                    isPlaying2 = true;
                    // SoundEffect.Play accepts volume only in 0..1, so out-of-range input is
                    // clamped rather than thrown.
                    volume = MathHelper.Clamp(volume, 0f, 1f);
                    // Unlike PlayEffect, this channel plays centred (pan 0).
                    effect.Play(volume, pitch, 0f);
                    sfxTimer2.Interval = effect.Duration.TotalMilliseconds;
                    sfxTimer2.Start();
                    sfxTimer2.AutoReset = false;
                    sfxTimer2.Enabled = true;
                }
            }
            catch (Exception e)
            {
                isPlaying2 = false;
            }
        }
		/// <summary>
		/// Fire-and-forget: may overlap any other sound and swallows every exception.
		/// </summary>
		public void PlayAsyncEffect(SoundEffect effect, float pitch)
		{
			//Plays the sound and quietly fails if it can't be played.
			try
			{
                
				effect.Play(1f, pitch, 0.5f);

			}
			catch(Exception e)
			{}
		}
        

		public void PlayAsyncEffect(SoundEffect effect, float pitch, float volume)
		{
			//Plays the sound and quietly fails if it can't be played.
			try
			{
				volume = MathHelper.Clamp(volume, 0f, 1f); //defines range between 0 and 1
				// Pan 0.5 matches PlayEffect.
				effect.Play(volume, pitch, 0.5f);

			}
			catch (Exception e)
			{ }
		}

		/// <summary>
		/// Runs on the timer thread once the first channel's interval has elapsed.
		/// </summary>
		private void StopPlaySfx(Object source, ElapsedEventArgs e)
		{
			isPlaying1 = false;
		}
		private void StopPlaySfx2(Object source, ElapsedEventArgs e)
		{
			isPlaying2 = false;
		}
	}
}
