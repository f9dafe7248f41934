using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;



namespace Xna_codecamp_v2.Objects
{
    /// <summary>
    /// The 7 by 9 grid of nodes and the rules for resolving a move.
    /// </summary>
    class Board
    {
        //Outcome of a move that eats an enemy piece
        public const int outcomeCapture = 501;
        //Outcome of a move to an empty node
        public const int outcomeMove = 502;
        //Trap value given to a trapped piece once it has sat out its turn
        private const int trapReleased = 302;

        //List of nodes in the board
        private List<Node> nodeList;
        //map of the nodes
        private Node[,] nodeMap;
        //map of the coordinates of the nodes
        private Vector2[,] coordiMap;


        public List<Node> getNodeList()
        {
            return nodeList;
        }

        public Board()
        {
            nodeList = new List<Node>();
            // Indexed [x, y]: x runs 0 to 6 across, y runs 0 to 8 down.
            nodeMap = new Node[7, 9];
            coordiMap = new Vector2[7, 9];


            //Create grid positions for the board
            Node node;

            //Create nodes for the user. This is the layout of the board. What type of board is where
            node = new Node(1, new GamePiece(15, (int)GameMasterVar.playerKey.Player1));
            // Node types in this layout: 0 water, 1 land, 2 trap, 3 den.
            nodeList.Add(node);
            nodeMap[0, 0] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[1, 0] = node;

            node = new Node(2, null);
            nodeList.Add(node);
            nodeMap[2, 0] = node;

            node = new Node(3, null);
            // Only den nodes get an owner; it decides whose den a piece wins by entering.
            node.owner = (int)GameMasterVar.playerKey.Player1;
            nodeList.Add(node);
            nodeMap[3, 0] = node;

            node = new Node(2, null);
            nodeList.Add(node);
            nodeMap[4, 0] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[5, 0] = node;

            node = new Node(1, new GamePiece(16, (int)GameMasterVar.playerKey.Player1));
            nodeList.Add(node);
            nodeMap[6, 0] = node;


            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[0, 1] = node;

            node = new Node(1, new GamePiece(12, (int)GameMasterVar.playerKey.Player1));
            nodeList.Add(node);
            nodeMap[1, 1] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[2, 1] = node;

            node = new Node(2, null);
            nodeList.Add(node);
            nodeMap[3, 1] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[4, 1] = node;

            node = new Node(1, new GamePiece(11, (int)GameMasterVar.playerKey.Player1));
            nodeList.Add(node);
            nodeMap[5, 1] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[6, 1] = node;


            node = new Node(1, new GamePiece(10, (int)GameMasterVar.playerKey.Player1));
            nodeList.Add(node);
            nodeMap[0, 2] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[1, 2] = node;

            node = new Node(1, new GamePiece(14, (int)GameMasterVar.playerKey.Player1));
            nodeList.Add(node);
            nodeMap[2, 2] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[3, 2] = node;

            node = new Node(1, new GamePiece(13, (int)GameMasterVar.playerKey.Player1));
            nodeList.Add(node);
            nodeMap[4, 2] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[5, 2] = node;

            node = new Node(1, new GamePiece(17, (int)GameMasterVar.playerKey.Player1));
            nodeList.Add(node);
            nodeMap[6, 2] = node;


            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[0, 3] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[1, 3] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[2, 3] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[3, 3] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[4, 3] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[5, 3] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[6, 3] = node;


            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[0, 4] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[1, 4] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[2, 4] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[3, 4] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[4, 4] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[5, 4] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[6, 4] = node;


            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[0, 5] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[1, 5] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[2, 5] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[3, 5] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[4, 5] = node;

            node = new Node(0, null);
            nodeList.Add(node);
            nodeMap[5, 5] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[6, 5] = node;

            node = new Node(1, new GamePiece(17, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[0, 6] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[1, 6] = node;

            node = new Node(1, new GamePiece(13, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[2, 6] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[3, 6] = node;

            node = new Node(1, new GamePiece(14, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[4, 6] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[5, 6] = node;

            node = new Node(1, new GamePiece(10, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[6, 6] = node;


            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[0, 7] = node;

            node = new Node(1, new GamePiece(11, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[1, 7] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[2, 7] = node;

            node = new Node(2, null);
            nodeList.Add(node);
            nodeMap[3, 7] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[4, 7] = node;

            node = new Node(1, new GamePiece(12, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[5, 7] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[6, 7] = node;


            node = new Node(1, new GamePiece(16, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[0, 8] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[1, 8] = node;

            node = new Node(2, null);
            nodeList.Add(node);
            nodeMap[2, 8] = node;

            node = new Node(3, null);
            node.owner = (int)GameMasterVar.playerKey.Player2;
            nodeList.Add(node);
            nodeMap[3, 8] = node;

            node = new Node(2, null);
            nodeList.Add(node);
            nodeMap[4, 8] = node;

            node = new Node(1, null);
            nodeList.Add(node);
            nodeMap[5, 8] = node;

            node = new Node(1, new GamePiece(15, (int)GameMasterVar.playerKey.Player2));
            nodeList.Add(node);
            nodeMap[6, 8] = node;

            // Must run after every nodeMap cell is filled, since it reads all cells and assigns x
            // and y.
            linker();

            //Loading the coordinate map for the grid positions
            Vector2 coordinate;
            for (int x = 0; x < 7; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    // Squares are 60 pixels apart; for example x 2, y 3 gives (316, 96).
                    float x_val = 196 + x * 60;
                    float y_val = 36 + y * 60;
                    coordinate = new Vector2(x_val, y_val);
                    coordiMap[x, y] = coordinate;
                }
            }

        }

        //Small method to link all the nodes together North, west, south and east
        private void linker()
        {
            Node node;
            for (int x = 0; x < 7; x++)
            {
                for (int y = 0; y < 9; y++)
                {

                    // A missing cell here would throw, which is why the whole grid is built first.
                    node = nodeMap[x, y];
                    node.x = x;
                    node.y = y;
                    
                    // Board edges simply get no link in that direction, so edge nodes have two or
                    // three neighbours.
                    if (y > 0)
                        node.addNeighbour((int)GameMasterVar.direction.North, nodeMap[x, y - 1]);
                    
                    if (y < 8)
                        node.addNeighbour((int)GameMasterVar.direction.South, nodeMap[x, y + 1]);
                    
                    if (x > 0)
                        node.addNeighbour((int)GameMasterVar.direction.West, nodeMap[x - 1, y]);
                    
                    if (x < 6)
                        node.addNeighbour((int)GameMasterVar.direction.East, nodeMap[x + 1, y]);

                }

            }
        }

        public Node getSquare(int x, int y)
        {
            // Valid range is x 0 to 6 and y 0 to 8.
            if (x < 0 || x > 6 || y > 8 || y < 0)
                throw new ArgumentException("Out of bounds!");
            return nodeMap[x, y];

        }

        //Get the coordinates of the nodes
        public Vector2 getCoordi(int x, int y)
        {
            // No range check here; out-of-range values throw from the array itself.
            return coordiMap[x, y];
        }

        //The game logic of the board. To return an int value to determine what was the game play to reflect the sounds of the game.
        //So, whether there was a kill, a move, wrong move or a win from that method
        public int game_logic(GamePiece gp, Node nd, int x, int y)
        {

            // A piece marked as in a used trap cannot act; it drops to the final branch instead.
            if (!nd.isEmpty() && gp.getTrapValue() != (int)GameMasterVar.trapPower.usedTrap) //Check if the destination node is empty
            {


                //If the destination node is not empty, there would be a clash, hence need to implement the game logic for a clash

                if (gp.type == (int)GameMasterVar.pieceInfo.Elephant && nd.getContentType() != (int) GameMasterVar.pieceInfo.Rat && gp.type >= nd.getContentType() && gp.player != nd.getContent().player ) // elephant eats anything but a rat
                {
                    // x and y are the source square; it must hold gp, or removePiece throws.
                    getSquare(x, y).removePiece();
                    nd.removePiece();
                    nd.addPiece(gp);
                    

                    return outcomeCapture;

                }
                else if (gp.type != (int)GameMasterVar.pieceInfo.Elephant &&  gp.type >= nd.getContentType() && gp.player != nd.getContent().player && (nd.type != (int)GameMasterVar.node.Water || gp.type == (int)GameMasterVar.pieceInfo.Rat)) // all other pieces eat enemy pieces of equal or lower power, in the water only the rat
                {

                    getSquare(x, y).removePiece();
                    nd.removePiece();
                    nd.addPiece(gp);

                    return outcomeCapture;


                }
                else if ((gp.type == (int)GameMasterVar.pieceInfo.Rat) && (nd.getContentType() == (int)GameMasterVar.pieceInfo.Elephant) && gp.player != nd.getContent().player) // rat eats the elephant
                {
                    
                    getSquare(x, y).removePiece();
                    nd.removePiece();
                    nd.addPiece(gp);

                    return outcomeCapture;


                }

                else if (gp.player == nd.getContent().player) // The player piece clashes with its own piece OR 
                {
                    return (int)GameMasterVar.outcome.gameplayMoveNotDone;

                }
                else if (nd.getContent().getTrapValue() == (int)GameMasterVar.trapPower.usedTrap ) // The enemy piece is caught in a trap
                {


                    getSquare(x, y).removePiece();
                    nd.removePiece();
                    gp.setTrapValue((int)GameMasterVar.trapPower.usedTrap);
                    nd.addPiece(gp);

                    return outcomeCapture;

                }





                else
                {
                    return (int)GameMasterVar.outcome.gameplayMoveNotDone;
                }




            }
            else if (nd.isEmpty() && gp.getTrapValue() != (int)GameMasterVar.trapPower.usedTrap) // If the destination node is empty, there's no conflict
            {
                //Different cases for trap, rat to land water and other land node

                // Check destination node if its a water. If the piece is not rat, then move is invalid. The user needs to do other actions to complete the round
                if ((nd.type == (int)GameMasterVar.node.Water) && gp.type == (int)GameMasterVar.pieceInfo.Rat)
                {
                    getSquare(x, y).removePiece();
                    nd.addPiece(gp);

                    return outcomeMove;


                }
                else if (nd.type == (int)GameMasterVar.node.Land) // Anything can land here
                {
                    getSquare(x, y).removePiece();
                    nd.addPiece(gp);

                    return outcomeMove;

                }
                else if (nd.type == (int)GameMasterVar.node.Trap) // Anything can land here, including tagging the piece as trap to say that it had already moved into a trap and cannot be triggered
                {
                    getSquare(x, y).removePiece();
                    nd.addPiece(gp);
                    // Set after the move so the piece must sit out its next attempt before it can
                    // act again.
                    gp.setTrapValue((int)GameMasterVar.trapPower.usedTrap);


                    return outcomeMove;
                }
                else if ( nd.type == (int)GameMasterVar.node.Dungeon ) // Any player besides the player if its own dungeon can land here
                {
                    getSquare(x, y).removePiece();
                    nd.addPiece(gp);

                    // Entering one's own den is a plain move; only the opposing den wins.
                    if ((nd.owner == (int)GameMasterVar.playerKey.Player2 && gp.player == (int)GameMasterVar.playerKey.Player1) || (nd.owner == (int)GameMasterVar.playerKey.Player1 && gp.player == (int)GameMasterVar.playerKey.Player2))
                    {
                        
                        return (int)GameMasterVar.outcome.winner;


                    }
                    else
                        return outcomeMove;

                }
                else
                {
                    return (int)GameMasterVar.outcome.gameplayMoveNotDone;
                }

               
            }
            else
            {
                // A trapped piece's turn is spent releasing it; the next attempt can move
                // normally.
                getSquare(x, y).getContent().setTrapValue(trapReleased);
                return (int)GameMasterVar.outcome.gameplayMoveNotDone;


            }
        }


      
    }

    
    
}
