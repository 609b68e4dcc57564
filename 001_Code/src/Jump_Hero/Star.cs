/*
 * Holds one star particle with its texture, position, direction, colour and a life that starts at
 * 30.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class StarParticle
    {
        /// <summary>
        /// Render, Boss and No_Slo all start false, because the constructor does not set them.
        /// </summary>
        public bool Render, Boss, No_Slo;
        public float Life, Life_Max = 30, Rotation;
        public Vector2 Position, Direction;
        public Color Colour = Color.White;
        public Texture2D Image;

        public StarParticle(Texture2D image, Vector2 position, Vector2 direction, Color colour)
        {
            Image = image;
            Position = position;
            Direction = direction;
            Colour = colour;
            Life = Life_Max;
            // The random angle is drawn in degrees and converted to radians.
            Rotation = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
        }
    }
}
