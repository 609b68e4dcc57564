/*
 * Holds one ground tile: its image, position, state flags and two bounding boxes. The constructor
 * sets a random Rotation from MyMath.Lerp(0f, 360f) and a random Right flag. Appear, Size,
 * Pane_Size and both boxes keep their defaults.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class GroundTile
    {
        public bool Invisible;
        public bool Leading;
        public bool Right;
        public bool Hit;
        public bool Runway;
        public bool Roof;
        public bool Under_Roof;
        public bool Long_Jump;
        public bool Used;
        public bool Roof_Red;

        public int Appear;
        public int Size;

        public float Rotation;
        public float Pane_Size;

        public Vector2 Position;
        public Texture2D Image;

        public BoundingBox Boundry;
        public BoundingBox Boundry_Spike;


        public GroundTile(Texture2D image, Vector2 position, bool invisible, bool leading)
        {
            Image = image;
            Position = position;
            Invisible = invisible;
            Leading = leading;

            Rotation = MyMath.Lerp(0f, 360f);

            // Right is true only when GetRandomInteger(0, 1) returns 0. How often that happens
            // depends on whether the call can also return 1.
            if (MyMath.GetRandomInteger(0, 1) == 0)
            {
                Right = true;
            }
            else
            {
                Right = false;
            }
        }
    }
}
