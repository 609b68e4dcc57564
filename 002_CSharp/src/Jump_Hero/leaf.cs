/*
 * Stores a leaf's position and rotation, starting at x = 1300 with y from
 * MyMath.GetRandomInteger(-360, 360).
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    /// <summary>
    /// Leaf Class
    /// </summary>
    class leaf
    {
        public Vector2 Position;
        public float Rotation;

        public leaf()
        {
            Position = new Vector2(1300, MyMath.GetRandomInteger(-360, 360));
            // The rotation comes from MyMath.Lerp(0, 360).
            Rotation = MyMath.Lerp(0, 360);
        }
    }
}
