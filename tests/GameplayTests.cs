using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xna_codecamp_v2;
using Xna_codecamp_v2.Objects;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void ComputerAnswersAMove()
    {
        using var game = new GameDriver();
        game.Choose<GameplayScreen>("Return");
        var before = TwosSquares(game);

        game.Tap("a", "Down");                               // lion to (0,1)
        game.Frames(2);

        Assert.Equal(201, game.Side(0, 1));
        var after = TwosSquares(game);
        Assert.Equal(8, after.Length);
        Assert.Single(after.Except(before));
    }

    [Fact]
    public void TurnComesBackWhenTheComputerPasses()
    {
        using var game = new GameDriver();
        var screen = game.Choose<GameplayScreen>("Return");
        var board = Field<Board>(screen, "board");
        foreach (Node n in board.getNodeList().Where(n => AITests.Computers(board, n.x, n.y)).ToList())
            n.removePiece();
        // The game must stay on this thread, so a computer that never answers is caught here,
        // before it can hang the game's frame.
        Assert.True(Task.Run(new AI(board, 202).crushPunyHuman).Wait(1000), "the computer gave no answer");

        game.Tap("a", "Down");                               // lion to (0,1); the computer has no piece
        game.Tap("a", "Up");                                 // lion back to (0,0)

        Assert.Equal(201, game.Side(0, 0));
        Assert.Equal(0, game.Side(0, 1));
    }

    [Fact]
    public void ComputersPieceThatTookIsDrawnWhereItMoves()
    {
        using var game = new GameDriver();
        var screen = game.Choose<GameplayScreen>("Return");
        var board = Field<Board>(screen, "board");
        // The computer's elephant is set down on (0,1), beside player one's lion and dog.
        Field<List<Sprite>>(screen, "_listOfSprites").Find(p => p.Position.Equals(board.getCoordi(0, 6))).Position = board.getCoordi(0, 1);
        board.getSquare(0, 1).addPiece(board.getSquare(0, 6).removePiece());

        game.Tap("Right", "Right", "Right", "Right", "Right", "Right", "a", "Left"); // tiger to (5,0)
        game.Frames(60);                                     // the capture's particles fade
        Assert.Equal(202, game.Side(0, 0));                  // the elephant took the lion
        game.Tap("Left", "Left", "Left", "Left", "Down", "a", "Up"); // dog to (1,0)
        game.Frames(60);

        Assert.Equal(202, game.Side(1, 0));                  // and took the dog from there
        Assert.Equal(0, game.Side(0, 0));
    }

    static T Field<T>(GameplayScreen screen, string name)
    {
        return (T)typeof(GameplayScreen).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
    }

    static (int, int)[] TwosSquares(GameDriver game)
    {
        return (from x in Enumerable.Range(0, 7) from y in Enumerable.Range(0, 9)
                where game.Side(x, y) == 202 select (x, y)).ToArray();
    }

    [Fact]
    public void PieceThatTookIsDrawnWhereItMoves()
    {
        using var game = new GameDriver();
        game.Choose<dualPlayGameplayScreen>("Down", "Return");

        game.Tap("Right", "Right", "Right", "Right", "Right", "Right", "Down", "Down");
        game.Tap("a", "Down");                               // one: elephant (6,2) to (6,3)
        game.Tap("Up", "Up", "a", "Up");                     // two: rat (6,6) to (6,5)
        game.Tap("a", "Down");                               // one: elephant to (6,4)
        game.Tap("a", "Up");                                 // two: rat takes it on (6,4)

        // The capture's particles burst from the square.
        Assert.Contains(Enumerable.Range(-20, 41), d =>
        {
            var c = game.Pixel(556 + 27 + d, 276 + 27);
            return c.R > 200 && c.G > 80 && c.G < 190 && c.B < 60;
        });

        game.Frames(60);
        Assert.Equal(202, game.Side(6, 4));
        game.Tap("Up", "Up", "Up", "Up", "a", "Left");       // one: tiger (6,0) to (5,0)
        game.Tap("a", "Up");                                 // two: rat (6,4) to (6,3)

        Assert.Equal(202, game.Side(6, 3));
        Assert.Equal(0, game.Side(6, 4));
        Assert.Equal(201, game.Side(5, 0));
    }
}
