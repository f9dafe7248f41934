/*
 * Shows the Message it was built with, centred in yellow, and a white hint centred below it, both
 * faded by the screen's transition alpha. A menu select or cancel from the controlling player
 * hands a new BackgroundScreen and MainMenuScreen to LoadingScreen.Load.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// Names the winner over the background. Enter, Space, the gamepad's A or Escape goes back to
    /// the main menu.
    /// </summary>
    class WinScreen : GameScreen
    {
        #region Initialization

        public string Message { get; private set; }

        public WinScreen(string message)
        {
            Message = message;

            // Draw multiplies both colours by the transition alpha, so these half-second times set
            // how long that alpha takes to change.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Handle Input and Draw

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex) || input.IsMenuCancel(ControllingPlayer, out playerIndex))
                LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new MainMenuScreen());
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            const string hint = "Press Enter to return to the menu";
            // Dividing by 255 gives a colour factor: 255 gives full colour, 0 gives none, and 128
            // gives about half.
            float alpha = TransitionAlpha / 255f;

            spriteBatch.Begin();
            // The viewport width minus the measured text width, halved, centres the line: a
            // 300-pixel message on an 800-pixel viewport starts at x = 250.
            spriteBatch.DrawString(font, Message, new Vector2((viewport.Width - font.MeasureString(Message).X) / 2, 250), Color.Yellow * alpha);
            spriteBatch.DrawString(font, hint, new Vector2((viewport.Width - font.MeasureString(hint).X) / 2, 320), Color.White * alpha);
            spriteBatch.End();
        }

        #endregion
    }
}
