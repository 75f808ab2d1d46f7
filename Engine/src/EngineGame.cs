/*
 * Runs the game loop around one active Layout: Update may swap in the pause layout and then
 * updates the current one, while Draw clears the screen and wraps the layout's drawing and a
 * subclass hook in one sprite batch. Input and font are public so layouts and buttons reach them
 * by casting Game.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Dynamics;
#endregion

namespace Engine
{ // The game class. Additional functionality for inputs and setting resolution
    public class EngineGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        public SpriteFont font;
        public Input input;
        public Layout currentLayout;
        public GameLayout gameLayout;
        public PauseLayout pauseLayout;

        // The one physics world that is in the game
        public FarseerPhysics.Dynamics.World physicWorld = new World(GRAVITY);
        /// <summary>
        /// Positive Y points down the screen, so bodies fall downward; being static it is set
        /// before the instance field initializer above reads it.
        /// </summary>
        public static Vector2 GRAVITY = new Vector2(0, 20);

        public EngineGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            input = new Input(this);
            // As a component, input is updated inside base.Update, which runs after
            // currentLayout.Update, so layouts read the states captured in the previous frame.
            this.Components.Add(input);
            pauseLayout = new PauseLayout(this);
            currentLayout = gameLayout;
            
            base.Initialize();
        }

        protected void SetResolution(int width, int height)
        {
            graphics.PreferredBackBufferWidth = width;
            graphics.PreferredBackBufferHeight = height;
            graphics.ApplyChanges();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            font = Content.Load<SpriteFont>("Font/font");
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // Auto-pauses when the window loses focus, only from the game layout and only after
            // the first 2 seconds of game time.
            if (!IsActive && currentLayout == gameLayout && gameTime.TotalGameTime.TotalSeconds > 2)
                currentLayout = pauseLayout;
            
            currentLayout.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw (GameTime gameTime)
        {
            GraphicsDevice.Clear (Color.CornflowerBlue);
            spriteBatch.Begin ();
            currentLayout.Draw(spriteBatch, gameTime);
            // Subclass hook, drawn after the layout into whichever batch is open at that point,
            // before the final End.
            Draw(spriteBatch, gameTime);
            spriteBatch.End ();
            base.Draw (gameTime);
        }

        protected virtual void Draw(SpriteBatch sb, GameTime gameTime)
        {

        }
    }
}
