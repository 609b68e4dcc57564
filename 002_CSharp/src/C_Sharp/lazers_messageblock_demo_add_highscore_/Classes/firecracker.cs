using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is the Star Firework Span Class. 2 at a Time pops off.
    /// </summary>
    class firecracker
    {
        public bool Active, Alpha;
        public float Rotation, Life, Timer;
        public Vector2 Position, Direction;
        public Color Color1, Color2;
        public Texture2D Image;
        public float Life_Max = 120;

        public firecracker(Texture2D image, Vector2 position, Vector2 direction, float rotation, Color color1, Color color2)
        {
            Image = image;
            Position = position;
            Direction = direction;
            Rotation = rotation;
            Color1 = color1;
            Color2 = color2;
            Active = false;
            Life = Life_Max;
        }
    }
}
