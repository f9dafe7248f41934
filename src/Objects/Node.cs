/*
 * Holds one board square: its type, grid position, owner, at most one piece and its neighbours
 * keyed by direction. A piece moves by calling removePiece on the source square, then addPiece on
 * the destination. That order matters because addPiece throws on an occupied square and
 * removePiece throws on an empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
namespace Xna_codecamp_v2.Objects
{
    class Node
    {
        //Content of the node
        private GamePiece slot;
        //List of neighbours of this node
        private SortedList<int, Node> neighbourList; 
        //Type of the node
        public readonly int type;
        public int x;
        public int y;
        //Owner of the node
        public int owner;

        //Constructor of the node
        public Node(int type, GamePiece piece)
        {
            this.type = type;
            this.slot = piece;
            neighbourList = new SortedList<int, Node>();
            
            
        }

       

        /// <summary>
        /// Returns 9 for an empty square instead of failing, so callers comparing piece types
        /// always get a number.
        /// </summary>
        public int getContentType()
        {
            if (slot != null)
                return slot.type;
            else
                return 9;


        }

        /// <summary>
        /// Hands back the piece it took off, so the caller can place it elsewhere.
        /// </summary>
        public GamePiece removePiece()
        {
            if (slot == null)
                throw new ArgumentException("Slot null!");

            GamePiece temp=slot;
            slot = null;

            return temp;
        }

        public void addPiece(GamePiece piece)
        {
            if (slot != null)
                throw new ArgumentException("Not empty!");

            slot = piece;


        }

        //To get the neighbour of the node from a specific direction
        public Node getNeighbour(int direction)
        {

            // Edge squares lack some directions, so asking for a missing one throws instead of
            // returning null.
            if (!neighbourList.ContainsKey(direction))
                throw new ArgumentException();

            return neighbourList[direction];
        }

        /// <summary>
        /// SortedList.Add throws on a repeated key, so each direction can be linked only once per
        /// node.
        /// </summary>
        public void addNeighbour(int direction, Node node)
        {
            neighbourList.Add(direction, node);
        }
 

        //Find if the node is empty.
        public bool isEmpty()
        {
            if (slot == null)
                return true;
            else
                return false;
        }

        public GamePiece getContent()
        {
            if (slot != null)
                return slot;
            else
                return null;
        }

        /// <summary>
        /// Returns the live list sorted by direction key, so Values come in ascending direction
        /// order.
        /// </summary>
        public SortedList<int, Node> getNeighbourList()
        {
            return neighbourList;
        }
       
    }
}
