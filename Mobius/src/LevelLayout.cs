/*
 * Runs a single level. The constructor creates the bullet manager, player, enemy manager, wave
 * manager and background, then reads the level's config file to fill the wave schedule and set the
 * background. Each Update advances the background, waves, player, enemies and bullets in that
 * order. It then applies enemy bullet hits and powerup pickups to the player. Draw renders the
 * background, player, enemies, bullets, powerups and HUD in turn. The level counts as over once no
 * enemies remain and the wave manager reports no waves left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.IO;


namespace Mobius {
    class LevelLayout : Engine.GameLayout {
        public Player player;
        private WaveManager waveManager;
        private EnemyManager enemyManager;
        private BulletCollectionManager bulletManager;
        private BackgroundManager backgroundManager;

        /// <summary>
        /// Shared with the enemy manager, which adds a powerup for each bullet kill.
        /// </summary>
        private List<Powerup> powerups = new List<Powerup>();

        public LevelLayout(Game game, string configFilename)
            : base(game) {

            bulletManager = new BulletCollectionManager (game);
            // The player spawns centered horizontally, using the start ship's width, 150 pixels
            // above the bottom of the window.
            player = new Player(game,
                                bulletManager,
                                ((Game1)game).textureManager.baseShip,
                                new Vector2(((Game1)game).Window.ClientBounds.Width / 2f - ((Game1)game).textureManager.startShip.Width / 2f,
                                            ((Game1)game).Window.ClientBounds.Height - 150));
            enemyManager = new EnemyManager (game, player, bulletManager, powerups);

            // The wave manager also gets the filename; LoadConfigFile adds events to it after it
            // is constructed.
            waveManager = new WaveManager (game, configFilename, enemyManager);
            backgroundManager = new BackgroundManager();
            LoadConfigFile (configFilename);
        }

        /// <summary>
        /// Parses the config line by line, skipping blank lines and lines starting with '#'. Lines
        /// before the first '&amp;' are settings: a number sets the time scale, '$' or '%' plus a
        /// name loads a background ('%' also stops scrolling), and 'c=Type' maps a character to an
        /// enemy type. Every line after an '&amp;' is a wave line.
        /// </summary>
        private void LoadConfigFile(String configFilename) {
            // Stays 0 until a numeric settings line appears, so wave events created before one get
            // a time of 0.
            UInt32 timeScale = 0;
            Dictionary<char, EnemyFactory.Type> charFactory = new Dictionary<char, EnemyFactory.Type>();

            if (File.Exists(configFilename)) {
                StreamReader reader = null;
                try {
                    bool spawnNow = false; // only spawn immediately on next line it needs to be enemies immediately not time initialized
                    reader = new StreamReader(configFilename);
                    string line;
                    while ((line = reader.ReadLine()) != null) {
                        line = line.Trim();
                        if (line.Length > 0 && line[0] != '#') {

                            if (line[0] == '&') { // immediately spawn next line if it has enemies instead of just time scale
                                spawnNow = true;
                            } else if (spawnNow) {
                                if (char.IsNumber(line[0])) {
                                    waveManager.AddEvent(new WaveEvent((UInt32)(Convert.ToDouble(line) * timeScale)));
                                } else {
                                    WaveEvent we = new WaveEvent(timeScale);

                                    int lineLength = line.Length;
                                    for (int i = 0; i < lineLength; i++) {
                                        char c = line[i];
                                        if (charFactory.ContainsKey(c)) {
                                            EnemyFactory.Type type = charFactory[c];
                                            // Column fraction times window width: in a
                                            // 10-character line on an 800-pixel-wide window, a
                                            // character in column 5 spawns at X 400.
                                            float percent = (float)i / (float)lineLength;

                                            // Pass along the X position to spawn the enemy at.
                                            we.AddEnemy(type, percent * game.Window.ClientBounds.Width);
                                        }
                                    }

                                    waveManager.AddEvent(we);
                                }
                            } else {
                                if (line[0] == '$' || line[0] == '%') {
                                    TextureManager tm = ((Game1)game).textureManager;
                                    backgroundManager.BackgroundTexture = tm.LoadAsset(tm.backgroundPath + line.Substring(1));

                                    if (line[0] == '%')
                                        backgroundManager.Scrolls = false;
                                }
                                if (char.IsNumber(line[0])) {
                                    timeScale = (UInt32)(Convert.ToDouble(line) * 1000);
                                } else {
                                    string[] parts = line.Split("=".ToCharArray());
                                    // Lines without both a non-empty key and a non-empty value are
                                    // ignored. Mapping the same character twice makes
                                    // Dictionary.Add throw.
                                    if (parts.Count() >= 2 && parts[0].Length > 0 && parts[1].Length > 0) {
                                        charFactory.Add(parts[0][0], EnemyFactory.TypeFromString(parts[1].Trim()));
                                    }
                                }
                            }
                        }
                    }
                } finally {
                    // The reader is closed even if parsing throws.
                    if (reader != null)
                        reader.Close();
                }
            } else {
                // A missing file leaves the wave manager and background as they were constructed.
                Console.Out.WriteLine("Config file doesn't exist!");
            }
        }

        public override void Update(GameTime gameTime) {
            backgroundManager.Update(gameTime);
            waveManager.Update(gameTime);
            player.Update(gameTime);
            enemyManager.Update(gameTime);
            bulletManager.Update(gameTime);
            foreach (Bullet bullet in bulletManager.itemList) {
                // An invulnerable or dead player ignores enemy bullets, and those bullets stay
                // active.
                if (!player.isInvuln && !player.isDead) {
                    if (bullet.isActive && !bullet.friendly
                        && player.GetBounds(10).Intersects(bullet.Bounds())) {
                            bulletManager.SetInactive(bullet);
                            player.DecrementHealth(bullet.damage);
                    }
                }
            }
            if (!player.isInvuln && !player.isDead) {
                foreach (Powerup p in powerups) {
                    // Pickup uses GetBounds(70), a different argument from the 10 used for bullet
                    // and ramming hits.
                    if (player.GetBounds(70).Intersects(p.Bounds())) {
                        ((Game1)this.game).soundManager.PlayAsyncEffect(((Game1) this.game).soundManager.powerup, 0.0f, 0.2f);
                        player.IncrementPoints(p.points);
                        // Removing from the list being enumerated happens only just before break.
                        // So at most one powerup is collected per frame, and the powerups after it
                        // skip their update that frame.
                        powerups.Remove(p);
                        break;
                    }
                    // Powerups only update while the player is alive and not invulnerable.
                    p.Update(gameTime);
                }
            }
        }

        public override void Draw(SpriteBatch sb, GameTime gameTime) {
            backgroundManager.Draw(sb, gameTime);
            player.Draw(sb, gameTime);
            enemyManager.Draw(sb, gameTime);
            bulletManager.Draw(sb, gameTime);

            foreach (Powerup p in powerups) {
                p.Draw(sb, gameTime);
            }

            DrawHUD(sb, gameTime);
        }

        /// <summary>
        /// Requires both an empty enemy list and no waves left in the wave manager.
        /// </summary>
        public bool IsOver() {
            return enemyManager.NumberOfEnemies () == 0 && waveManager.WavesToGo() == 0;
        }

        private void DrawHUD(SpriteBatch sb, GameTime gameTime) {
            const int hudHeight = 25;       // pixels
            const int padding = 15;         // pixels
            const int lifemeterW = 250;    // pixels

            Engine.PixelTexture pixel = new Engine.PixelTexture(game);

            sb.Draw(pixel.Texture,
                    new Rectangle(0,
                                  game.GraphicsDevice.Viewport.Height - hudHeight,
                                  game.GraphicsDevice.Viewport.Width,
                                  hudHeight),
                    Color.Black * 0.5f);

            // draw lives
            for (int i = 0; i < player.numLives; ++i) {
                // Lives stack leftward from the right edge, 22.5 pixels apart, each drawn 45
                // pixels square. The player texture is drawn, but its origin comes from the life
                // texture's size.
                sb.Draw(player.Texture, new Rectangle((int)(game.GraphicsDevice.Viewport.Width - padding - padding * 1.5f * i),
                                                        game.GraphicsDevice.Viewport.Height - padding,
                                                        padding*3,
                                                        padding*3), null, Color.White, 0,
                               new Vector2(((Game1)game).textureManager.life.Width, ((Game1)game).textureManager.life.Height / 2f),
                               SpriteEffects.None, 0);
            }

            // draw lifebar meter
            Color lifeColor = Color.Green;
            sb.Draw(pixel.Texture,
                    new Rectangle(10,
                                  (int)(game.GraphicsDevice.Viewport.Height - padding*1.4f),
                                  lifemeterW,
                                  padding),
                    Color.Black * 0.8f);

            // Example: health 45 with MAX_HEALTH 100 gives 0.45, a 110-pixel yellow bar inside the
            // 246-pixel track.
            float healthStatus = (float) player.health / (float) player.MAX_HEALTH;
            int statusBarWidth = (int) (healthStatus * (lifemeterW - 4));

            // Green above 0.6, yellow above 0.3, otherwise red, which includes zero and any ratio
            // above 1.
            if (healthStatus <= 1 && healthStatus > 0.6f)
                lifeColor = Color.Green;
            else if (healthStatus <= 0.6f && healthStatus > 0.3)
                lifeColor = Color.Yellow;
            else
                lifeColor = Color.Red;

            sb.Draw(pixel.Texture,
                    new Rectangle(12,
                                  (int)(game.GraphicsDevice.Viewport.Height - padding*1.4f) + 2,
                                  statusBarWidth,
                                  padding - 4),
                    lifeColor);

            // Draw point meter.
            const int pointMeterHt = 3;
            // The bar spans the full viewport width when points reach POINTS_PER_LEVEL and grows
            // wider beyond that.
            float percComplete = (float) player.pointsInThisLevel / (float) player.POINTS_PER_LEVEL;
            int pointBarWidth = (int) (percComplete * ((float) game.GraphicsDevice.Viewport.Width));

            sb.Draw (pixel.Texture,
                     new Rectangle(0, game.GraphicsDevice.Viewport.Height - pointMeterHt, pointBarWidth, pointMeterHt),
                     Color.Fuchsia);
        }
    }
}
