using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace The_Jump_Hero
{
    /// <summary>
    /// There are Max 12(User Setting) of these are at the Top of the Screen.
    /// Their Direction is Random. They Destroy the Top Tiles if they make 
    /// Contact. They are Removed from the Draw List if they move off screen.
    /// </summary>
    class glass
    {
        public bool Rot_Left;
        public Vector2 Position, Direction;
        public float Rotation, Rot_Speed, Scale;

        public glass(Vector2 position, Vector2 direction, float length, float speed)
        {
            Position = position;
            Direction = direction * length;
            Rotation = MyMath.Lerp(0, 359);
            if (MyMath.GetRandomInteger(0, 1) == 0) { Rot_Left = true; }
            else { Rot_Left = false; }
            Rot_Speed = MathHelper.Lerp(0, 20, length / speed);
            Scale = MyMath.Lerp(0.25f, 1);
        }
    }
}
