#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// A titled list of entries: Up and Down choose one, Enter, Space or the gamepad's A selects it,
    /// and Escape cancels.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        string menuTitle;
        //Text of each entry, top to bottom, and what each does when selected
        List<string> entryTexts = new List<string>();
        List<Action<PlayerIndex>> entryActions = new List<Action<PlayerIndex>>();
        int selectedEntry;

        #endregion

        #region Initialization

        protected MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Adds an entry below the others; selected is given the player who chose it.
        /// </summary>
        protected void AddEntry(string text, Action<PlayerIndex> selected)
        {
            entryTexts.Add(text);
            entryActions.Add(selected);
        }

        #endregion

        #region Handle Input

        public override void HandleInput(InputState input)
        {
            // The choice wraps round at either end.
            if (input.IsMenuUp(ControllingPlayer))
                selectedEntry = (selectedEntry + entryTexts.Count - 1) % entryTexts.Count;

            if (input.IsMenuDown(ControllingPlayer))
                selectedEntry = (selectedEntry + 1) % entryTexts.Count;

            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                entryActions[selectedEntry](playerIndex);
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
                OnCancel(playerIndex);
        }

        /// <summary>
        /// What Escape does in this menu.
        /// </summary>
        protected abstract void OnCancel(PlayerIndex playerIndex);

        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            float alpha = TransitionAlpha / 255f;
            float centre = ScreenManager.GraphicsDevice.Viewport.Width / 2;

            spriteBatch.Begin();

            Vector2 titleSize = font.MeasureString(menuTitle);
            spriteBatch.DrawString(font, menuTitle, new Vector2(centre - titleSize.X / 2, 150), Color.Orange * alpha);

            // The selected entry is drawn in yellow, the others in white.
            for (int i = 0; i < entryTexts.Count; i++)
            {
                Vector2 size = font.MeasureString(entryTexts[i]);
                Color color = i == selectedEntry ? Color.Yellow : Color.White;
                spriteBatch.DrawString(font, entryTexts[i], new Vector2(centre - size.X / 2, 250 + i * 50), color * alpha);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
