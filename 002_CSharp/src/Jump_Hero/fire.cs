/*
 * Stores one fire particle: position, direction, rotation, scale, a colour integer and a life
 * counter starting at Life_Max.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// This is for the Fire Blasts. And for the Burning Trail.
    /// </summary>
    class fire
    {
        public int Colour;
        public float Life, Rotation, Counter, Scale;
        public Vector2 Position, Direction;
        /// <summary>
        /// Integer division, so 180 / 2 gives 90.
        /// </summary>
        public float Life_Max = 180 / 2;
        
        public fire(Vector2 position, Vector2 direction)
        {
            Position = position;
            Direction = direction;
            // A zero direction gets scale 1 and any other direction gets scale 3.
            if (Direction == Vector2.Zero) { Scale = 1; }
            else { Scale = 3; }
            // This rotation stays in whole degrees, unlike Explosion and star, which convert to
            // radians.
            Rotation =  MyMath.GetRandomInteger(0, 359);
            Life = Life_Max;
            Counter = 0;
            Colour = 0;
        }
    }
}
