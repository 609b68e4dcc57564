/*
 * Holds one explosion effect: position, colour, a rotation and a life counter that starts at
 * Life_Max, 15. One constructor places it at a given point and colour; the parameterless one sets
 * orange with Follow_Man true and leaves Position at zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// This is the Boom Explosion at Death. There is also One at Life Collection.
    /// </summary>
    class Explosion
    {
        public bool Follow_Man;
        public Vector2 Position;
        public float Rotation, Life;
        public Color Colour;
        public float Life_Max = 15;

        public Explosion(Vector2 position, Color colour)
        {
            Position = position;
            Colour = colour;
            Follow_Man = false;
            // A whole degree from MyMath.GetRandomInteger(0, 359) is converted to radians.
            Rotation = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
            // Field initializers run before the constructor body, so Life_Max is already 15 here.
            Life = Life_Max;
        }

        public Explosion()
        {
            Colour = Color.Orange;
            Follow_Man = true;
            Rotation = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
            Life = Life_Max;
        }
    }
}
