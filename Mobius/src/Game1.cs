using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;

namespace Mobius
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : EngineGame
    {
        /// <summary>
        /// Managers and layouts are public so layouts and sprites can reach them by casting the
        /// Game.
        /// </summary>
        public TextureManager textureManager;
        public MusicManager musicManager;
        public SoundManager soundManager;

        public SplashLayout splashLayout;
        public TitleLayout titleLayout;
        public LevelSelectLayout levelSelectLayout;
        public WinLevelLayout winLevelLayout;
        public WinGameLayout winGameLayout;
        public CreditsLayout creditsLayout;
        public LoseLevelLayout loseLevelLayout;
        public GameEscapeMenu gameEscapeMenu;
        public OptionsLayout optionsLayout;
        public IntroExplanationLayout introExplanationLayout;

        /// <summary>
        /// Shared generator used by firing strategies and sound pitch; it is null until Initialize
        /// runs.
        /// </summary>
        public static Random rand;

        public Game1()
        {

        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Seeded from the current second, so only 60 distinct sequences are possible.
            rand = new Random(DateTime.Now.Second);
            SetResolution(480, 640);
            
            IsMouseVisible = true;

            // Runs after the resolution is set; in XNA base.Initialize calls LoadContent, which
            // builds the layouts.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Managers come first because the layout constructors read textures and sounds from
            // them.
            textureManager = new TextureManager(this);
            musicManager = new MusicManager(this);
            soundManager = new SoundManager(this);

            gameLayout = new GameLayout(this);
            splashLayout = new SplashLayout(this);
            titleLayout = new TitleLayout(this);
            levelSelectLayout = new LevelSelectLayout(this);
            winLevelLayout = new WinLevelLayout(this);
            winGameLayout = new WinGameLayout(this);
            creditsLayout = new CreditsLayout(this);
            loseLevelLayout = new LoseLevelLayout(this);
            gameEscapeMenu = new GameEscapeMenu(this);
            optionsLayout = new OptionsLayout(this);
            introExplanationLayout = new IntroExplanationLayout(this);

            // The game always opens on the splash layout.
            currentLayout = splashLayout;

            base.LoadContent();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            soundManager.Update(gameTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(SpriteBatch sb, GameTime gameTime)
        {

        }
    }
}
