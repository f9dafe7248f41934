/*
 * Drives the real game through GameDriver, with each test making and disposing its own. Each test
 * waits for the main menu, taps keys, then checks the screen stack, the screen states and whose
 * pieces are drawn on chosen squares. Together they cover both game entries, exiting, pausing and
 * resuming, quitting to the menu, and the win screen's message and return.
 */
using System.Linq;
using Xna_codecamp_v2;
using Xunit;

public class ScreenTests
{
    [Theory]
    [InlineData(0, typeof(GameplayScreen))]
    [InlineData(1, typeof(dualPlayGameplayScreen))]
    public void MainMenuEntryStartsItsGame(int downs, System.Type screen)
    {
        using var game = new GameDriver();
        game.WaitFor<MainMenuScreen>();
        Assert.IsType<BackgroundScreen>(game.Screens[0]);

        // The number of Down presses picks the entry: 0 selects the first and 1 the second, before
        // Return.
        game.Tap(Enumerable.Repeat("Down", downs).Append("Return").ToArray());
        // 120 frames give the loading step time to finish.
        game.Frames(120);

        // Only the game screen may remain, so the background and menu screens must be gone.
        Assert.IsType(screen, Assert.Single(game.Screens));
        Assert.Equal(ScreenState.Active, game.Top.ScreenState);
        // Player one's piece at (0,0) and player two's at (6,8) show that the board is drawn with
        // both sides in place.
        Assert.Equal(201, game.Side(0, 0));
        Assert.Equal(202, game.Side(6, 8));
    }

    [Theory]
    [InlineData("Down", "Down", "Return")]
    [InlineData("Escape")]
    public void ExitEntryOrEscapeClosesTheGame(params string[] keys)
    {
        using var game = new GameDriver();
        bool exiting = false;
        // The Exiting event only sets a flag, so the test can tell that a close was requested.
        game.Game.Exiting += (sender, args) => exiting = true;
        game.WaitFor<MainMenuScreen>();

        game.Tap(keys);

        Assert.True(exiting);
    }

    [Fact]
    public void EscapePausesAndResumeReturnsToTheSameGame()
    {
        using var game = new GameDriver();
        var screen = game.Choose<dualPlayGameplayScreen>("Down", "Return");
        game.Tap("a", "Down");                               // player one's lion to (0,1)

        game.Tap("Escape");
        game.WaitFor<PauseMenuScreen>();
        // The pause menu sits above the very same game screen instance.
        Assert.Equal(new GameScreen[] { screen, game.Top }, game.Screens);
        game.Tap("Return");
        game.Frames(40);

        // Assert.Same proves that resuming kept the original game, with its board and turn.
        Assert.Same(screen, Assert.Single(game.Screens));
        Assert.Equal(201, game.Side(0, 1));
        // Player two's piece on (6,8) moving to (5,8) shows that the turn was still player two's
        // after the pause.
        game.Tap("a", "Left");                               // player two's turn, as it was
        Assert.Equal(202, game.Side(5, 8));
        Assert.Equal(0, game.Side(6, 8));
    }

    [Fact]
    public void QuitGameGoesBackToTheMainMenu()
    {
        using var game = new GameDriver();
        game.Choose<GameplayScreen>("Return");

        game.Tap("Escape");
        game.WaitFor<PauseMenuScreen>();
        // Down then Return picks the second pause entry.
        game.Tap("Down", "Return");
        game.WaitFor<MainMenuScreen>();

        Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) }, game.Screens.Select(s => s.GetType()));
    }

    [Fact]
    public void WinShowsTheWinnerAndReturnsToTheMainMenu()
    {
        using var game = new GameDriver();
        game.Choose<dualPlayGameplayScreen>("Down", "Return");

        // Player one's leopard walks down the middle into the trap before player two's den, while
        // player two's lion steps to and fro.
        game.Tap("Right", "Right", "Down", "Down", "a", "Right");
        // Player two's piece steps left and right in turn while player one's leopard walks down
        // from (3,2) to the trap at (3,7).
        for (int i = 0; i < 5; i++)
            game.Tap("a", i % 2 == 0 ? "Left" : "Right", "a", "Down");
        game.Tap("a", "Right");
        game.Tap("a", "Down");                               // the attempt it sits out in the trap
        // No move of player two comes between these taps, so the attempt sat out in the trap
        // leaves the turn with player one.
        game.Tap("a", "Down");                               // into the den

        Assert.Equal("Player1 is the winner!", game.WaitFor<WinScreen>().Message);
        game.Tap("Return");
        game.WaitFor<MainMenuScreen>();
    }
}
