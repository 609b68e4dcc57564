using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// This is for the Star Explosion when Died. Fire-work Explosion Bang when the Jump Cue is Used etc...
    /// </summary>
    class star
    {
        public bool Render, Boss, No_Slo;
        public Texture2D Image;
        public Color Colour = Color.White;
        public float Life, Rotation;
        public Vector2 Position, Direction;
        /// <summary>
        /// 60 / 2 is integer division, so a star lasts 30.
        /// </summary>
        public float Life_Max = 60 / 2;

        /// <summary>
        /// The White initializer on Colour is always overwritten by the colour argument.
        /// </summary>
        public star(Texture2D image, Vector2 position, Vector2 direction, Color colour) 
        {
            Image = image;
            Position = position;
            Direction = direction;
            Colour = colour;
            Life = Life_Max;
            // The rotation is converted to radians, unlike in fire and life.
            Rotation = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
        }
    }
}
