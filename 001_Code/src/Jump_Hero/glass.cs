/*
 * Holds one spinning shard. It has a position, a direction scaled by length, and a random start
 * rotation, spin direction and scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class glass
    {

        public bool Rot_Left;
        public Vector2 Position;
        public Vector2 Direction;
        public float Rotation;
        public float Rot_Speed;
        public float Scale;

        public glass(Vector2 position, Vector2 direction, float length, float speed)
        {
            Position = position;
            Direction = direction * length;
            Rotation = MyMath.Lerp(0f, 359f);

            if (MyMath.GetRandomInteger(0, 1) == 0)
            {
                Rot_Left = true;
            }
            else
            {
                Rot_Left = false;
            }

            // MathHelper.Lerp is unclamped, so this gives 20 × length / speed. For example, length
            // 5 and speed 10 give 10. A ratio above 1 goes past 20, and speed must not be zero.
            Rot_Speed = MathHelper.Lerp(0, 20, length / speed);
            Scale = MyMath.Lerp(0.25f, 1f);
        }

    }
}
