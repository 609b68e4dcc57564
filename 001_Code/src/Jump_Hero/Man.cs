/*
 * Holds the player character's state: jump, fall, wing and spin values, lives and score counters,
 * eight medal slots, run and jump bounding boxes, and the current action.
 */
using System;
using Xna = Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class Player
    {
        /// <summary>
        /// Jump_Cancelled starts true and every other flag here starts false.
        /// </summary>
        public bool Is_Jumping, Jumped, Star_Trail, Fly, Is_Spinning, Trigger_Slo_Fall, Jump_Cancelled = true,
            Double_Jump, Slammed, Wings_Broken, Dived, Stunt_Jumped;
        public int Collect_Max = 5, Score_Say = 10000,
            Frame, Delay, Star_Count, Star_Count_Max, Death_Stars,
            Jump_Chain, Lives, Action_Counter, Slide, Collect, Bang_Bonus,
            Level_Deaths;
        /// <summary>
        /// Position and Position_Slow both start at (200, 492), so the two positions agree until
        /// one of them changes.
        /// </summary>
        public Xna.Vector2 Old_Position, Position = new Xna.Vector2(200, 492) , Position_Slow = new Xna.Vector2(200, 492);
        public float Jump, Jump_Slow,
            Fall = 2, Fall_Slow,
            Death_Track_Position, Wing, Wing_Max = 10, Rotation, Fold_Wing, Fold_Wing_Max = 10, Wing_Power, DJ_Rot;
        public Xna.Graphics.Texture2D Glow;
        public Xna.Color Colour;
        public action Action;
        public int[] Medals = new int[8];
        public Xna.BoundingBox Boundry_Run;
        public Xna.BoundingBox Boundry_Jump;
        public string Score_Display;

        /// <summary>
        /// Collect starts full at Collect_Max, which is 5.
        /// </summary>
        public Player()
        {
            Collect = Collect_Max;
        }
    }
}
