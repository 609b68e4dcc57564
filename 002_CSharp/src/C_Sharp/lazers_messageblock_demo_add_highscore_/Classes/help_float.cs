using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is Used for the Floating Tronning Text in the Game. Also Used to Count Slo-Mo Bonus.
    /// </summary>
    class help_float
    {
        public bool Active, Slow;
        public Vector2 Position;
        public Texture2D Image;

        public help_float()
        {
        }

        public help_float(Texture2D image, Vector2 position, bool slow)
        {
            Active = true;
            Image = image;
            Position = position;
            Slow = slow;
        }
    }
}
