using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is just Like Glass but Used for the Life Chain.
    /// </summary>
    class life_chain
    {
        public Vector2 Start, End;
        public float Rotation;

        public life_chain(Vector2 start, Vector2 end, float rotation)
        {
            Start = start;
            End = end;
            Rotation = rotation;
        }
    }
}
