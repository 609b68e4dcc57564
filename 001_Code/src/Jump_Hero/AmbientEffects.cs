/*
 * Holds the timers and state for background effects: lightning, a ship, bubbles, fire and leaves.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class AmbientEffects
    {
        public bool Lightning_On;

        /// <summary>
        /// Lightning_Delay, Ship_Delay, Bubble_Delay, Fire_Delay and Leaf_Counter start at random
        /// values from MyMath.GetRandomInteger when the object is created. Every other field starts
        /// at zero or false.
        /// </summary>
        public int Lightning_Delay = MyMath.GetRandomInteger(120, 600);
        public int Lightning_Flash_Length;

        public int Ship_Delay = MyMath.GetRandomInteger(0, 300);

        public int Bubble_Delay = MyMath.GetRandomInteger(120, 600);

        public int Fire_Delay = MyMath.GetRandomInteger(120, 600);

        public float Fire_X;
        public float Fire_Counter;
        public float Fire_Duration;

        public float Leaf_Counter = MyMath.GetRandomInteger(0, 60);

        public Vector2 Ship_Position;


    }
}
