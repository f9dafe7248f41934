namespace Xna_codecamp_v2.Objects
{
    /// <summary>
    /// Fixed codes shared by the board, the AI and the screens.
    /// </summary>
    static class GameMasterVar
    {
        //Player numbers, also the values of the screens' turn
        public enum playerKey
        {
            Player1 = 201,
            Player2 = 202,
        }

        //Outcomes of Board.game_logic besides a capture (501) and a move (502)
        public enum outcome
        {
            gameplayMoveNotDone = 503,
            winner = 504,
        }

        //Trap value of a piece that has entered a trap and not yet sat out its turn
        public enum trapPower
        {
            usedTrap = 301,
        }

        //Types of the nodes of the board
        public enum node
        {
            Water = 0,
            Land = 1,
            Trap = 2,
            Dungeon = 3,
        }

        //Power of the pieces: rat 10, cat 11, dog 12, wolf 13, leopard 14, lion 15, tiger 16, elephant 17
        public enum pieceInfo
        {
            Rat = 10,
            Elephant = 17,
        }

        //Keys of a node's neighbours
        public enum direction
        {
            North,
            South,
            West,
            East,
        }
    }
}
