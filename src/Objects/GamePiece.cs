namespace Xna_codecamp_v2.Objects
{
    /// <summary>
    /// One animal on the board: its power, its owner and whether it sits in a trap.
    /// </summary>
    class GamePiece
    {
        //Power of the piece, from 10 for the rat to 17 for the elephant
        public readonly int type;
        //Owner of the piece, 201 or 202
        public readonly int player;
        //Trap state of the piece, set by the board
        private int trapValue;

        public GamePiece(int type, int player)
        {
            this.type = type;
            this.player = player;
        }

        public int getTrapValue()
        {
            return trapValue;
        }

        public void setTrapValue(int value)
        {
            trapValue = value;
        }
    }
}
