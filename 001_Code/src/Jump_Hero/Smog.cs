/*
 * Holds one smog cloud placed around an origin at a random distance and rotation.
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    class SmogCloud
    {
        public bool Turn_Left;
        public float Distance, Rotation, Angle;
        public Vector2 Position, Origin;

        public SmogCloud(Vector2 origin)
        {
            Origin = origin;
            Distance = MyMath.GetRandomInteger(0, 500);
            Rotation = MyMath.GetRandomInteger(0, 359);
            // A random draw of 0 makes the cloud turn left, and any other result makes it turn
            // right.
            if (MyMath.GetRandomInteger(0, 1) == 0) Turn_Left = true;
            else Turn_Left = false;
        }
    }
}
