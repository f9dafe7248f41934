/*
 * Tests AI.crushPunyHuman for player 202 by setting pieces on a fresh Board with BoardTests.Walk
 * or by moving them directly. Each test then checks the returned array of from x, from y, to x and
 * to y, or plays it through Move and checks the code that comes back: 501 for a take, 502 for a
 * plain move, 503 for a refused move and 504 for a den win.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xna_codecamp_v2;
using Xna_codecamp_v2.Objects;
using Xunit;
using static BoardTests;

public class AITests
{
    // True when (x, y) holds a piece of player two's, the computer's side.
    internal static bool Computers(Board board, int x, int y)
    {
        return !board.getSquare(x, y).isEmpty() && board.getSquare(x, y).getContent().player == 202;
    }

    [Fact]
    public void TakesTheMostValuableEnemyItCanReach()
    {
        var board = new Board();
        // The AI is made before the pieces are walked, so each test relies on it reading the
        // shared board afresh at every call.
        var ai = new AI(board, 202);
        Walk(board, 4, 2, Left, Down, Down, Down, Down);      // wolf to (3,6), beside the leopard
        Walk(board, 6, 2, Down, Down, Down);                  // elephant to (6,5), beside the rat

        // The rat on (6,6) can take the elephant, and the leopard on (4,6) or the wolf on (2,6)
        // can take the wolf. The answer must be the rat taking the elephant.
        Assert.Equal(new[] { 6, 6, 6, 5 }, ai.crushPunyHuman());
    }

    [Fact]
    public void ElephantTakesAWeakerPieceButLeavesTheRat()
    {
        var board = new Board();
        var ai = new AI(board, 202);
        Walk(board, 0, 2, Right);                             // rat out of the lion's way
        Walk(board, 0, 0, Down, Down, Down, Down, Down);      // lion to (0,5), beside the elephant

        Assert.Equal(new[] { 0, 6, 0, 5 }, ai.crushPunyHuman());

        board = new Board();
        ai = new AI(board, 202);
        // The elephant on (0,6) may not take this rat, so any move that is accepted, whether a
        // take or a plain step, passes.
        Walk(board, 0, 2, Down, Down, Down);                  // rat to (0,5), beside the elephant
        int[] move = ai.crushPunyHuman();
        // Move takes an offset, so the target square is turned into a step: (0,6) to (0,5) becomes
        // dx 0, dy -1.
        int result = Move(board, move[0], move[1], move[2] - move[0], move[3] - move[1]);

        Assert.True(result == 501 || result == 502, $"({move[0]},{move[1]}) to ({move[2]},{move[3]}) gave {result}");
    }

    [Fact]
    public void ThreatenedPieceStepsWhereNoStrongerEnemyTouches()
    {
        var board = new Board();
        var ai = new AI(board, 202);
        Walk(board, 2, 2, Right, Down, Down, Down, Down);     // leopard to (3,6), beside the wolf

        int[] move = ai.crushPunyHuman();

        // Player two's wolf on (2,6) is threatened by the leopard and must be the piece that
        // moves. Its new square must be empty, one step away, and next to no piece of player one's
        // with a type above the wolf's 13.
        Assert.Equal(new[] { 2, 6 }, move.Take(2));
        Node to = board.getSquare(move[2], move[3]);
        Assert.True(to.isEmpty());
        Assert.Equal(1, Math.Abs(move[2] - 2) + Math.Abs(move[3] - 6));
        Assert.DoesNotContain(to.getNeighbourList().Values,
            n => !n.isEmpty() && n.getContent().player == 201 && n.getContentType() > 13);

        // With its own wolf behind it and water either side, the leopard has no square to flee to.
        board = new Board();
        ai = new AI(board, 202);
        // Player two's leopard goes to (3,4), its wolf to (3,5), and player one's lion (type 15)
        // to (3,3), so the leopard (type 14) is threatened but boxed in.
        board.getSquare(3, 4).addPiece(board.getSquare(4, 6).removePiece());
        board.getSquare(3, 5).addPiece(board.getSquare(2, 6).removePiece());
        board.getSquare(3, 3).addPiece(board.getSquare(0, 0).removePiece());   // player one's lion
        move = ai.crushPunyHuman();
        int result = Move(board, move[0], move[1], move[2] - move[0], move[3] - move[1]);

        Assert.True(result == 502, $"({move[0]},{move[1]}) to ({move[2]},{move[3]}) gave {result}");
    }

    [Fact]
    public void OtherwiseStepsOntoEmptyLand()
    {
        var board = new Board();
        var ai = new AI(board, 202);

        // The board is never changed, so all 50 answers are checked against the opening position.
        for (int i = 0; i < 50; i++)
        {
            int[] move = ai.crushPunyHuman();
            Assert.True(Computers(board, move[0], move[1]));
            Assert.Equal(1, Math.Abs(move[2] - move[0]) + Math.Abs(move[3] - move[1]));
            Assert.True(board.getSquare(move[2], move[3]).isEmpty());
            Assert.Equal(1, board.getSquare(move[2], move[3]).type);
        }
    }

    [Fact]
    public void PassesWhenNoStepTurnsUp()
    {
        // Only the computer's rat is left, swimming with water north, south and west of it.
        var board = new Board();
        var ai = new AI(board, 202);
        // The matches are copied with ToList before any piece is removed, so the query is not read
        // while the board changes.
        foreach (Node n in board.getNodeList().Where(n => Computers(board, n.x, n.y)).ToList())
        {
            GamePiece piece = n.removePiece();
            if (piece.type == 10)
                board.getSquare(5, 4).addPiece(piece);
        }

        // The call runs on another task with a one-second wait, so an AI that never returns fails
        // this test instead of hanging it; passing is signalled by null.
        Task<int[]> boxedIn = Task.Run(ai.crushPunyHuman);
        Assert.True(boxedIn.Wait(1000), "no answer with the rat boxed in");
        Assert.Null(boxedIn.Result);

        // With the rat gone, the computer has no pieces at all.
        board.getSquare(5, 4).removePiece();
        Task<int[]> noneLeft = Task.Run(ai.crushPunyHuman);
        Assert.True(noneLeft.Wait(1000), "no answer with no pieces left");
        Assert.Null(noneLeft.Result);
    }

    [Fact]
    public void EveryMoveStartsFromASquareHoldingItsOwnPiece()
    {
        // As the screen joins them: one AI built at the start, player one moving at random.
        var board = new Board();
        var ai = new AI(board, 202);
        // The fixed seed makes the random game the same on every run.
        var random = new Random(7);
        var steps = new[] { Up, Down, Left, Right };
        int result = 0;

        for (int turn = 0; turn < 60 && result != 504; turn++)
        {
            // Player one keeps trying until Move accepts a step. A target off the 7-by-9 board
            // skips to the loop condition, where the result is still 503, so another try follows.
            result = 503;
            do
            {
                Node from = board.getNodeList().Where(n => !n.isEmpty() && n.getContent().player == 201)
                                 .OrderBy(n => random.Next()).First();
                var (dx, dy) = steps[random.Next(4)];
                if (from.x + dx < 0 || from.x + dx > 6 || from.y + dy < 0 || from.y + dy > 8)
                    continue;
                result = Move(board, from.x, from.y, dx, dy);
            } while (result == 503);

            if (result == 504)
                break;
            // The computer's move is played too, and its 504 also ends the loop.
            int[] move = ai.crushPunyHuman();
            Assert.True(Computers(board, move[0], move[1]), $"turn {turn}: move from ({move[0]},{move[1]})");
            result = Move(board, move[0], move[1], move[2] - move[0], move[3] - move[1]);
        }
    }
}
