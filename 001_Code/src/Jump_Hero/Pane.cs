/*
 * Holds one pane: position, size, bounding box, and an Exit flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class PaneSprite
    {
        public bool Exit, Roof_Jump;
        public float Size, Exiting;
        public Vector2 Position;
        public BoundingBox Boundry;

        /// <summary>
        /// Roof_Jump and Exiting keep their false and zero defaults.
        /// </summary>
        public PaneSprite(Vector2 position, float size, bool exit)
        {
            Position = position;
            Size = size;
            Exit = exit;
        }
    }
}
