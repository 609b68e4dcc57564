/*
 * Holds one raindrop's position, which the constructor sets; the class has no other state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// Rain Class
    /// </summary>
    class rain
    {
        public Vector2 Position;

        public rain(Vector2 position)
        {
            Position = position;
        }
    }
}
