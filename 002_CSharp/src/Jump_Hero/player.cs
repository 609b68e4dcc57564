/*
 * Holds the hero's state as public fields: movement, jump, fall, wing and spin values, counters
 * such as lives and collections, collision boxes, score text and medals. The only constructor
 * logic fills Collect from Collect_Max, so Collect starts at 5.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// This is for the Main Player Info.
    /// There is a Rotation for Down Timer. Slow-Fall Control.
    /// </summary>
    class Hero
    {
        public bool Is_Jumping, Jumped, Star_Trail, Fly, Is_Spinning, Trigger_Slo_Fall, 
            Double_Jump, Slammed, Wings_Broken, Dived, Stunt_Jumped;
        public int Frame, Star_Count, Star_Count_Max, Death_Stars, Jump_Chain,
            Lives, Action_Counter, Slide, Collect, Bang_Bonus, Level_Deaths;
        /// <summary>
        /// Position and Position_Slow both start at (200, 492), so they begin equal.
        /// </summary>
        public Vector2 Position = new Vector2(200, 492), 
            Position_Slow = new Vector2(200, 492),
            Old_Position;
        public float Jump, Jump_Slow, Fall_Slow, Death_Track_Position,
            Wing, Rotation, Fold_Wing, Wing_Power, DJ_Rot;
        /// <summary>
        /// Fall starts at 2, and both wing maximums are 10.
        /// </summary>
        public float Fall = 2, 
            Wing_Max = 10, Fold_Wing_Max = 10;
        public BoundingBox Boundry_Run, Boundry_Jump;
        public string Score_Display;
        public Texture2D Glow;
        public Color Colour;
        public action Action;
        /// <summary>
        /// Jump_Cancelled starts true.
        /// </summary>
        public bool Jump_Cancelled = true;
        public int Delay = 0, Collect_Max = 5;
        public int Score_Say = 10000;

        /// <summary>
        /// Eight medal slots, all zero at first.
        /// </summary>
        public int[] Medals = new int [8];
    
        public Hero()
        {
            Collect = Collect_Max;
        }
    }
}
