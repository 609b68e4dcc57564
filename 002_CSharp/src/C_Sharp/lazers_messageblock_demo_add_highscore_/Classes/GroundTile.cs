using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace The_Jump_Hero
{
    /// <summary>
    /// Tiles Have Many Variables Due to the Nature of Explosions, Alternate Colour and 
    /// Shaking when Stand on Top of. Hazzards are On Top of the Tiles With Their Own Variables Too.
    /// Pane Size is Higher than '1' When the Tyme Machine is in Use.
    /// </summary>
    class GroundTile
    {
        public bool Invisible, Leading, Right, Hit, Runway, Roof, Under_Roof, Long_Jump, Used, Roof_Red;
        public int Appear, Size;
        public float Rotation, Pane_Size;
        public Vector2 Position;
        public Texture2D Image;
        public BoundingBox Boundry, Boundry_Spike;

        public GroundTile(Texture2D image, Vector2 position, bool invisible, bool leading)
        {
            Image = image;
            Position = position;
            Invisible = invisible;
            Leading = leading;
            Rotation = MyMath.Lerp(0, 360);
            if (MyMath.GetRandomInteger(0, 1) == 0) { Right = true; }
            else { Right = false; }
        }
    }
}
