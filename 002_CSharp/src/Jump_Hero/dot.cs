using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// This is the Class for Each Individual Pixel Drawn By The Dot Grid For Each Tile.
    /// </summary>
    class dot
    {
        public Vector2 Position;
        public float Speed, Life, Life_Max;

        public dot(Vector2 position, float speed)
        {
            Position = position;
            Speed = speed;
            // Life is a random value from 60*1 up to 60*3. Life_Max keeps the starting value, so
            // Life / Life_Max starts at 1.
            Life = MyMath.GetRandomInteger(60 * 1, 60 * 3);
            Life_Max = Life;
        }
    }
}
