using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Xna_codecamp_v2.Objects
{
    /// <summary>
    /// The picture of one piece and where it is drawn.
    /// </summary>
    class Sprite
    {
        public bool Alive { get; set; }
        public Texture2D SpriteTexture { get; private set; }
        public Vector2 Position { get; set; }
        public Color DrawColor { get; private set; }

        public Sprite(bool alive, Texture2D texture, Vector2 position, Color color)
        {
            Alive = alive;
            SpriteTexture = texture;
            Position = position;
            DrawColor = color;
        }
    }
}
