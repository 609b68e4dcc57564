/*
 * Holds one dot's position, speed and random lifespan; Life_Max keeps the starting life, so Life /
 * Life_Max gives the fraction remaining.
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    class DotSprite
    {
        public Vector2 Position;
        public float Speed, Life, Life_Max;

        public DotSprite(Vector2 position, float speed)
        {
            Position = position;
            Speed = speed;
                Life = MyMath.GetRandomInteger(60, 180);
            Life_Max = Life;
        }
    }
}
