using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// Bubble Underwater Class
    /// </summary>
    class bubble
    {
        public Vector2 Position;
        public float Size, Wave;

        public bubble(float x)
        {
            Position = new Vector2(x, 1490 / 2);
            Size = MyMath.Lerp(0.25f, 1);
            Wave = MathHelper.ToRadians(MyMath.Lerp(0, 360));
        }
    }
}
