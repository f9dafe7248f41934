#region Using Statements
using Microsoft.Xna.Framework;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// The game: an 800x600 window with the screen system and the particle effects of a capture.
    /// It opens on the main menu.
    /// </summary>
    class Game1 : Game
    {
        #region Fields

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        //Effects of a capture, drawn above the screens
        public ParticleSystem explosion;
        public ParticleSystem smoke;

        #endregion

        #region Initialization

        public Game1()
        {
            // The board reaches y = 576.
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;

            Content.RootDirectory = "Content";

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            // The sparks of the explosion fly over the smoke.
            smoke = new ParticleSystem(this, "smoke", 10, 40, 1);
            smoke.DrawOrder = 1;
            Components.Add(smoke);

            explosion = new ParticleSystem(this, "explosion", 30, 150, 0.5f);
            explosion.DrawOrder = 2;
            Components.Add(explosion);

            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new MainMenuScreen(), null);
        }

        #endregion

        #region Draw

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // The screens and the particles are drawn by the components.
            base.Draw(gameTime);
        }

        #endregion
    }
}
