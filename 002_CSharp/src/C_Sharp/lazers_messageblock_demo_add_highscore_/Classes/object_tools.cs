using System;
using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// Maths
    /// </summary>
    static class MyMath
    {
        private static Random randomize = new Random();

        public static float GetAngle(Vector2 Vector)
        {
            return (float)Math.Atan2(Vector.X, -Vector.Y);
        }

        public static Vector2 GetVector(float Angle)
        {
            return new Vector2((float)Math.Sin(Angle), -(float)Math.Cos(Angle));
        }

        public static Vector2 PointTo(Vector2 Source, Vector2 Target)
        {
            Target = Target - Source;
            Target.Normalize(); return Target;
        }

        public static int GetRandomInteger(int Min, int Max)
        {
            return randomize.Next(Min, Max + 1);
        }

        public static double GetRandomDouble()
        {
            return randomize.NextDouble();
        }

        public static float Lerp(float a, float b)
        {
            return MathHelper.Lerp(a, b, (float)randomize.NextDouble()); 
        }

        public static float WrapAngle360(float angle)
        {
            if (angle < 0f) 
                angle += 360f;
            if (angle >= 360f) 
                angle -= 360f;

            return angle;
        }

        public static float Turn(float currentAngle, float desiredAngle, float turnSpeed)
        {
            // How far do we need to turn (between -180° and +180°)
            float difference = MathHelper.WrapAngle(desiredAngle - currentAngle);

            // Limit the turning speed
            difference = MathHelper.Clamp(difference, -turnSpeed, +turnSpeed);

            // Turn
            return MathHelper.WrapAngle(currentAngle + difference);
        }

        public static Color Color_Pastel()
        {
            return new Color((byte)randomize.Next(128, 256), 
                (byte)randomize.Next(128, 256), (byte)randomize.Next(128, 256));
        }

        public static Color Color_All()
        {
            return new Color((byte)randomize.Next(0, 256), 
                (byte)randomize.Next(0, 256), (byte)randomize.Next(0, 256));
        }
    }
}
