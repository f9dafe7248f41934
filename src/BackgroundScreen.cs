/*
 * Draws one texture stretched over the whole viewport, fading it in and out over half a second
 * through TransitionAlpha. The texture comes from this screen's own content manager, loaded in
 * LoadContent and released in UnloadContent.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// The full-window picture under the menus and the win screen.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        Texture2D backgroundTexture;

        #endregion

        #region Initialization

        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // The manager is made only once, so a repeated LoadContent reuses it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("background");
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// The background stays shown under the screens above it; it only leaves when it exits.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passing false keeps the state Active, so ScreenManager.Draw never skips this screen
            // as Hidden.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            ScreenManager.SpriteBatch.Begin();
            // Alpha runs 0 to 1; halfway through the fade, TransitionPosition 0.5 gives
            // TransitionAlpha 127, drawn at about 0.5 opacity.
            ScreenManager.SpriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, viewport.Width, viewport.Height),
                                           Color.White * (TransitionAlpha / 255f));
            ScreenManager.SpriteBatch.End();
        }

        #endregion
    }
}
