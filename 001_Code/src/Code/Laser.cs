using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class laser
    {
        public bool Strobe;
        public Vector2 Position;
        public float Rotation, Life, Life_Max, Nudge;
        public Color Colour;

        public laser(Vector2 position, float rotation, float life_max, Color colour, bool strobe)
        {
            Position = position;
            Rotation = rotation;
            Life_Max = life_max;
            Colour = colour;
            Strobe = strobe;
            Life = Life_Max;
        }
    }
}
