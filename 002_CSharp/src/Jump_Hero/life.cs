using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    /// <summary>
    /// This is the Class for the Placed Extra Lifes and Piggy Jump Lifes.
    /// Radius is for the Collect Boundry.
    /// </summary>
    class life
    {
        public bool Collect;
        public int Type = 0;
        public float Rotation;
        public Vector2 Position;
        public BoundingSphere Boundry;

        public life(int type, Vector2 position)
        {
            Type = type;
            Position = position;
            // Only the radius is set here, so Boundry.Center is still zero after construction.
            Boundry.Radius = 20;
            // The rotation is a degree value from 0 to 359.
            Rotation = MyMath.GetRandomInteger(0, 359);
        }
    }
}
