using System;
using System.Collections.Generic;
using System.Linq;
using Xna_codecamp_v2.Objects;
using System.Timers; 



namespace Xna_codecamp_v2
{
    /// <summary>
    /// Computer opponent that picks one move per call: a capture first, otherwise a flight from a
    /// stronger neighbour, otherwise a random step onto empty land, or a pass (null) when no step
    /// turns up.
    /// </summary>
    class AI
    {
        //AI player
        private int aip;
        //The game board
        private Board board;
        //List of AI pieces
        private List<Node> pieceList;
        /// <summary>
        /// These two lists are never filled or read in this class.
        /// </summary>
        private SortedList<Node, int> openList;
        private SortedList<Node, int> closedList;

        //Constructor of the AI
        public AI(Board board, int player)
        {
            // The board is held by reference, so the AI sees every later move.
            this.board = board;
            //The AI player's number
            this.aip = player;
        }

        //AI to run and make moves
        /// <summary>
        /// AI based method to run and make moves.
        /// </summary>
        /// <returns>Returns integers of coordinates of the source and destination of the piece it wants to move, or null to pass its turn.</returns>
        public int[] crushPunyHuman()
        {
            // Filled from the board at each move, so it holds the nodes that hold the AI's pieces
            // now.
            pieceList = new List<Node>();
            List<Node> nodeList = board.getNodeList();

            foreach (Node n in nodeList)
            {
                // getContent returns null for an empty node, so the null check must come before
                // reading the player.
                if (n.getContent() != null)
                {
                    if (n.getContent().player == aip)
                    {
                        pieceList.Add(n);
                    }
                }
            }

            // Check if suitable to make a move to eat an opponent piece
            int[] goodMove = goodEats();
            // A capture always wins over fleeing or a random move.
            if (goodMove != null)
            {
                return goodMove;
            }

            //Check if suitable to make make a move, if opponent is moving towards AI piece
            int[] defence = runAway();
            // Fleeing is only tried when no capture was found.
            if (defence != null)
            {
                return defence;
            }

            // If not, make sort of a random move towards opponent's side.
            Random random = new Random();
            int randnum;
            int randway;
            // Draws until a legal step is found; if none turns up in 1000 draws (no listed node has
            // an empty land neighbour among the ones tried, or no piece is left), the AI passes.
            for (int draw = 0; draw < 1000; draw++)
            {
                randnum = random.Next(pieceList.Count);
                // Only the first three entries of the neighbour list can be chosen; on edge nodes
                // with fewer neighbours the index can run past the end.
                randway = random.Next(3);

                // Out-of-range indexes and empty nodes are swallowed here so the loop simply draws
                // again.
                try
                {
                    Node neighbour = pieceList[randnum].getNeighbourList().Values[randway];
                    // Type 1 is plain land in the board layout, so random moves never enter water,
                    // traps or dens.
                    if (neighbour.type == (int)GameMasterVar.node.Land && neighbour.isEmpty())
                    {
                        // Result order is source x, source y, destination x, destination y.
                        int[] moves = { pieceList[randnum].x, pieceList[randnum].y, neighbour.x, neighbour.y };
                        return moves;
                    }
                }
                catch (Exception)
                {
                    //Do nothing for the catch
                }
            }
            return null;
        }

        /// <summary>
        /// This method will make the AI run away if it can, else no move will be made
        /// </summary>
        /// <returns>Returns integers of coordinates of the source and destination of the piece it wants to move.</returns>
        private int[] runAway()
        {
            // Store into a list
            List<KeyValuePair<Node, int[]>> moveList = new List<KeyValuePair<Node, int[]>>();


            // Reset after each empty square is checked, so one threatened square does not block
            // the next one.
            bool adjEnemyDesMove = false;

            foreach (Node n in pieceList)
            {
                foreach (Node neighbour in n.getNeighbourList().Values)
                {
                    if (!neighbour.isEmpty())
                    {
                        // Type 0 is water; an enemy in water is ignored as a threat.
                        if (neighbour.getContent().player != aip && neighbour.type != (int)GameMasterVar.node.Water)
                        {
                            //Check if piece power is less than enemy piece piece power
                            if (((n.getContentType() < neighbour.getContentType()) && !(neighbour.getContentType() == (int)GameMasterVar.pieceInfo.Elephant && n.getContentType() == (int)GameMasterVar.pieceInfo.Rat)) || (neighbour.getContentType() == (int)GameMasterVar.pieceInfo.Rat && n.getContentType() == (int)GameMasterVar.pieceInfo.Elephant))
                            {
                                //Check if AI piece next to enemy piece can move backwards
                                foreach(Node escape in n.getNeighbourList().Values)
                                {
                                    // Only empty squares next to the threatened piece are escape
                                    // candidates, and water only for the rat.
                                    if (escape.isEmpty() && (escape.type != (int)GameMasterVar.node.Water || n.getContentType() == (int)GameMasterVar.pieceInfo.Rat))
                                    {
                                        foreach (Node aiNeighbour in escape.getNeighbourList().Values)
                                        {
                                            if (!aiNeighbour.isEmpty())
                                            {
                                                // Same threat test as above, applied to every piece
                                                // around the escape square, so a square next to
                                                // another stronger piece is not chosen.
                                                if (((n.getContentType() < aiNeighbour.getContentType()) && !(aiNeighbour.getContentType() == (int)GameMasterVar.pieceInfo.Elephant && n.getContentType() == (int)GameMasterVar.pieceInfo.Rat)) || (aiNeighbour.getContentType() == (int)GameMasterVar.pieceInfo.Rat && n.getContentType() == (int)GameMasterVar.pieceInfo.Elephant))
                                                {
                                                    adjEnemyDesMove = true;
                                                }
                                            }

                                            
                                        } // aiNeighbour foreach loop close

                                        if (adjEnemyDesMove == false)
                                        {
                                            // Stored as own power, threatening power, escape x,
                                            // escape y.
                                            moveList.Add(new KeyValuePair<Node, int[]>(n, new int[] { n.getContentType(), neighbour.getContentType(), escape.x, escape.y })); 
                                        }else adjEnemyDesMove = false;


                                    } 
                                }// escape foreach loop close


                            }

                        }
                    }
                }
            } 
            
            // No items in the moveList. Return nothing
            if (moveList.Count == 0)
            {
                // Null tells the caller to fall back to a random move.
                return null;

            }
            else
            {
                // Get the highest number of point gained by examing a value of key value pair
                KeyValuePair<Node, int[]> highest = moveList.First();
                // On ties the earliest listed move is kept, since only a strictly higher value
                // replaces it.
                foreach (KeyValuePair<Node, int[]> pair in moveList)
                {
                    // Check the first item in the array. Which is the piece type
                    if (pair.Value[0] > highest.Value[0])
                    {
                        highest = pair;
                    }
                } // foreach loop close
                // The most powerful threatened piece is the one moved away.
                int[] moves = { highest.Key.x, highest.Key.y, highest.Value[2], highest.Value[3] };
                return moves;
            } 
        }

        /// <summary>
        /// This method examines around the AI pieces and finds a move that eats an enemy piece, if one is allowed
        /// </summary>
        /// <returns>Returns integers of coordinates of the source and destination of the piece it wants to move.</returns>
        private int[] goodEats()
        {
            // Store into a list
            List<KeyValuePair<Node, int[]>> moveList = new List<KeyValuePair<Node, int[]>>();


            foreach (Node n in pieceList)
            {
                foreach (Node neighbour in n.getNeighbourList().Values)
                {
                    if (!neighbour.isEmpty())
                    {
                        //Check if enemy
                        if (neighbour.getContent().player != aip && neighbour.type != (int)GameMasterVar.node.Water)
                        {
                            //Check if piece power is more than enemy piece piece power
                            if ((n.getContentType() > neighbour.getContentType() && !(n.getContentType() == (int)GameMasterVar.pieceInfo.Elephant && neighbour.getContentType() == (int)GameMasterVar.pieceInfo.Rat)) || (n.getContentType() == (int)GameMasterVar.pieceInfo.Rat && neighbour.getContentType() == (int)GameMasterVar.pieceInfo.Elephant))
                            {

                                // Stored as own power, prey power, prey x, prey y.
                                moveList.Add(new KeyValuePair<Node, int[]>(n, new int[]{n.getContentType(), neighbour.getContentType(), neighbour.x, neighbour.y}));
                            }

                        }

                    }
                }
            }
            // No items in the moveList. Return nothing
            if (moveList.Count == 0)
            {
                return null;

            }
            else
            {
                // Get the highest number of point gained by examing a value of key value pair
                KeyValuePair<Node, int[]> highest = moveList.First();
                foreach (KeyValuePair<Node, int[]> pair in moveList)
                {
                    // Check the second item in the array. Which is the enemy's value
                    if (pair.Value[1] > highest.Value[1])
                    {
                        highest = pair;
                    }
                } // foreach loop close
                // Moves the capturing piece onto the prey's square.
                int[] moves = { highest.Key.x, highest.Key.y, highest.Value[2], highest.Value[3] };
                return moves;
            } 
        }
    }
}
