using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// This is Added to Draw List depending on the Available Performance Percentage.
    /// Each Pixel is Drawn From the Underneath Player's tile. They Drift Up and Off the Screen.
    /// </summary> 
    class smog
    {
        public bool Turn_Left; 
        public float Distance, Rotation, Angle;
        public Vector2 Position, Origin;

        public smog(Vector2 origin)
        {
            Origin = origin;
            // Distance is drawn from 0 to 500 and Rotation from 0 to 359 degrees. Position is not
            // set here.
            Distance = MyMath.GetRandomInteger(0, 500);
            Rotation = MyMath.GetRandomInteger(0, 359);
            // Turn_Left is true only when the draw returns 0.
            if (MyMath.GetRandomInteger(0, 1) == 0) { Turn_Left = true; }
            else { Turn_Left = false; }
        }
    }
}
