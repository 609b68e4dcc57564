using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is For the Rotating Dot Rings and Their Position. They Are Full in Different Stages.
    /// Rotation Change with Jumps and Are Added with Distance Travelled within Levels.
    /// </summary>
    class xtra_life
    {
        public bool Active;
        public int Stage;
        public Vector2 Position;
        public float Rotation;
    }
}
