using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is the Source of a Death Gradient Flash.
    /// </summary>
    class death
    {
        public Vector2 Position;
        public float Life, Life_Max = 120f;

        public death(Vector2 position)
        {
            Position = position;
        }
    }
}
