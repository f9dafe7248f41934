#region Using Statements
using Microsoft.Xna.Framework;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// The first menu: a game against the computer, a game for two players, or leave.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        public MainMenuScreen()
            : base("Main Menu")
        {
            // The player who chose controls the game.
            AddEntry("Play against computer", playerIndex => LoadingScreen.Load(ScreenManager, true, playerIndex, new GameplayScreen()));
            AddEntry("Two players", playerIndex => LoadingScreen.Load(ScreenManager, true, playerIndex, new dualPlayGameplayScreen()));
            AddEntry("Exit", playerIndex => Exit());
        }

        //Escape closes the game
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            Exit();
        }
    }
}
