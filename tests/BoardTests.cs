using Xna_codecamp_v2.Objects;
using Xunit;

public class BoardTests
{
    /// <summary>
    /// Moves the piece on (x, y) one square by (dx, dy), as the screens call the board.
    /// </summary>
    internal static int Move(Board board, int x, int y, int dx, int dy)
    {
        return board.game_logic(board.getSquare(x, y).getContent(), board.getSquare(x + dx, y + dy), x, y);
    }

    /// <summary>
    /// Walks the piece on (x, y) along the given steps, each of which must be a plain move.
    /// </summary>
    internal static void Walk(Board board, int x, int y, params (int dx, int dy)[] steps)
    {
        foreach (var (dx, dy) in steps)
        {
            Assert.Equal(502, Move(board, x, y, dx, dy));
            x += dx;
            y += dy;
        }
    }

    internal static readonly (int, int) Up = (0, -1), Down = (0, 1), Left = (-1, 0), Right = (1, 0);

    [Fact]
    public void PieceTakesEqualOrLowerEnemyButNotHigher()
    {
        var board = new Board();
        Walk(board, 2, 2, Right, Down, Down, Down);           // player one's leopard to (3,5)
        Walk(board, 4, 6, Left);                              // player two's leopard to (3,6)

        Assert.Equal(503, Move(board, 2, 6, 1, 0));           // wolf onto the leopard
        Assert.Equal(501, Move(board, 3, 5, 0, 1));           // leopard takes leopard
        Assert.Equal(501, Move(board, 3, 6, -1, 0));          // leopard takes wolf
        Assert.Equal(201, board.getSquare(2, 6).getContent().player);
        Assert.True(board.getSquare(3, 6).isEmpty());
    }

    [Fact]
    public void RatTakesElephantButElephantDoesNotTakeRat()
    {
        var board = new Board();
        Walk(board, 6, 2, Down, Down, Down);                  // player one's elephant to (6,5)

        Assert.Equal(503, Move(board, 6, 5, 0, 1));
        Assert.Equal(501, Move(board, 6, 6, 0, -1));
        Assert.Equal(10, board.getSquare(6, 5).getContentType());
        Assert.Equal(202, board.getSquare(6, 5).getContent().player);
    }

    [Fact]
    public void MoveOntoOwnPieceIsRefused()
    {
        var board = new Board();
        Walk(board, 0, 0, Right);
        Assert.Equal(503, Move(board, 1, 0, 0, 1));              // lion onto the dog

        // Not even the rat takes its own side's elephant.
        Walk(board, 0, 2, Right, Down, Right, Right, Right, Right); // rat swims to (5,3)
        Walk(board, 6, 2, Left);                                  // elephant to (5,2)
        Assert.Equal(503, Move(board, 5, 3, 0, -1));
        Assert.Equal(17, board.getSquare(5, 2).getContentType());
    }

    [Fact]
    public void OnlyTheRatEntersWater()
    {
        var board = new Board();
        Walk(board, 1, 1, Down);
        Assert.Equal(503, Move(board, 1, 2, 0, 1));            // dog stops at the water
        Walk(board, 0, 2, Down, Right);                        // rat swims into (1,3)
        Assert.Equal(10, board.getSquare(1, 3).getContentType());

        Walk(board, 6, 6, Up, Left, Up, Up);                   // player two's rat swims to (5,3)
        Walk(board, 4, 2, Right);                              // wolf beside it, on (5,2)
        Assert.Equal(503, Move(board, 5, 2, 0, 1));            // does not follow it into the water
        Assert.Equal(10, board.getSquare(5, 3).getContentType());
    }

    [Fact]
    public void TrappedPieceSitsOutOneAttemptThenMovesAndCanNoLongerBeTakenByAWeakerPiece()
    {
        var board = new Board();
        Walk(board, 2, 2, Right, Down, Down, Down, Down, Down); // leopard into the trap at (3,7)
        Walk(board, 1, 7, Right);                               // cat beside it

        Assert.Equal(503, Move(board, 3, 7, -1, 0));             // the attempt it sits out
        Assert.Equal(14, board.getSquare(3, 7).getContentType());
        Assert.Equal(503, Move(board, 2, 7, 1, 0));              // released, it is a leopard again
        Assert.Equal(501, Move(board, 3, 7, -1, 0));             // and moves: it takes the cat
    }

    [Fact]
    public void EnemyInATrapCanBeTakenByAnyPiece()
    {
        var board = new Board();
        Walk(board, 2, 2, Right, Down, Down, Down, Down, Down);
        Walk(board, 1, 7, Right);

        Assert.Equal(501, Move(board, 2, 7, 1, 0));              // the cat takes the trapped leopard
        Assert.Equal(202, board.getSquare(3, 7).getContent().player);
    }

    [Fact]
    public void OwnDenIsAPlainMoveAndTheEnemyDenWins()
    {
        var board = new Board();
        Walk(board, 1, 1, Right, Up);                          // dog into the trap beside its den
        Assert.Equal(503, Move(board, 2, 0, 1, 0));
        Assert.Equal(502, Move(board, 2, 0, 1, 0));

        Walk(board, 2, 2, Right, Down, Down, Down, Down, Down);
        Assert.Equal(503, Move(board, 3, 7, 0, 1));
        Assert.Equal(504, Move(board, 3, 7, 0, 1));
    }

    [Fact]
    public void EachPieceHasThePowerOfItsMirrorOnTheOtherSide()
    {
        var board = new Board();
        for (int x = 0; x < 7; x++)
            for (int y = 0; y < 3; y++)
                Assert.Equal(board.getSquare(6 - x, 8 - y).getContentType(), board.getSquare(x, y).getContentType());

        Assert.Equal(15, board.getSquare(0, 0).getContentType());   // lion
        Assert.Equal(13, board.getSquare(4, 2).getContentType());   // wolf
    }
}
