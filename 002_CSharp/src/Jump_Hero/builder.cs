using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    /// <summary>
    /// This is Where the Levels get Created(Building Sequences of Tiles and Hazzards) 
    /// or Called and Added to Tiles List.
    /// There are also Controls here for Tyme Machine, Life Placement, Special Life Huge Jumps...
    /// </summary>
    class builder
    {
        public bool Leading = true, Practice = true, Slo_On, Continue_Slo_Mo, Trigger_Slo_Mo, Place_Life,
            Roof = false, Roof_Jump = false, Long_Jump = false, Manual_Slo_Mo, Epic;
        public int Size, Y, Old_Y, Blue_Counter, Background, Score_Value, Old_Gap, Choose_Hazard, Long_Jump_Wait,
            Slo_Mo_Buffer, Life = 0, Chance = 0, Pick = 0, Life_Chain = 0, Roof_Jump_Counter = 0,
            Level, Level_Change_Buffer, Place_Object_Counter;
        public Color Colour;
        public float Fade, Glow_Rot, Leader_Rot, Pane_Size;
        /// <summary>
        /// The x / 2 values are integer division: 120 / 2 = 60, 182 / 2 = 91 and 240 / 2 = 120. Gap
        /// defaults to 3, but Level_Build sets it to 0.
        /// </summary>
        public int Gap = 3, End_Tile, Fade_Max = 120 / 2;
        public float Slo_Speed = 5, Slo_Skip = 5, Slo_Wait, Slo_Wait_Max, View_Y = 0, Score_Y = 182 / 2, Score_Y_Target = 182 / 2,
            Slow_Down_Counter, Slow_Down_Counter_Max = 120 / 2, White, White_Max = 240 / 2;
    }
}
