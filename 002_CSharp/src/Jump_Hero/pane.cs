/*
 * Holds a pane's position, size, exit flag and bounding box. The constructor sets only the first
 * three, so Roof_Jump starts false, Exiting starts at zero and Boundry starts as a default box.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// Pane Glass Breaking to Roof Class
    /// </summary>
    class pane
    {
        public bool Exit, Roof_Jump;
        public float Size, Exiting;
        public Vector2 Position;
        public BoundingBox Boundry;

        public pane(Vector2 position, float size, bool exit)
        {
            Position = position;
            Size = size;
            Exit = exit;
        }
    }
}
