#region Using Statements
using Microsoft.Xna.Framework;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// The menu over a paused game: go back to it as it was, or quit to the main menu.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        public PauseMenuScreen()
            : base("Paused")
        {
            // The game stays drawn, darkened, under this menu.
            IsPopup = true;

            AddEntry("Resume Game", playerIndex => ExitScreen());
            AddEntry("Quit Game", playerIndex => LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new MainMenuScreen()));
        }

        //Escape resumes the game
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            base.Draw(gameTime);
        }
    }
}
