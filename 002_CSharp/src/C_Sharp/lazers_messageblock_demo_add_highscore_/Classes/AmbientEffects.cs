using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// Timers for the Background Lightning, Ship, Bubbles, Fire and Leaves.
    /// </summary>
    class AmbientEffects
    {
        public int Lightning_Delay = MyMath.GetRandomInteger(60 * 2, 60 * 10),
            Ship_Delay = MyMath.GetRandomInteger(0, 60 * 5), Bubble_Delay = MyMath.GetRandomInteger(60 * 2, 60 * 10),
            Fire_Delay = MyMath.GetRandomInteger(60 * 2, 60 * 10), Lightning_Flash_Length = 0;
        public float Leaf_Counter = MyMath.GetRandomInteger(0, 60);
        public float Fire_X, Fire_Counter, Fire_Duration;
        public bool Lightning_On;
        public Vector2 Ship_Position;
    }
}
