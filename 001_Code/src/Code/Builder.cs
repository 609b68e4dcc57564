using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class builder
    {
        public bool Slo_On, Leading = true, Continue_Slo_Mo, Trigger_Slo_Mo,
            Practice = true, Place_Life, Roof, Roof_Jump, Long_Jump, Manual_Slo_Mo, Epic;
        public int Size, Y, Old_Y, Blue_Counter, Background, Score_Value, Old_Gap, Fade_Max = 60, Choose_Hazard,
            End_Tile, Gap = 3, Slo_Mo_Buffer, Life, Chance, Pick, Life_Chain, Roof_Jump_Counter, Level, Level_Change_Buffer, Place_Object_Counter;
        public float Fade, View_Y, Slo_Speed = 5, Slo_Skip = 5, Slo_Wait, Slo_Wait_Max, Score_Y = 91, Score_Y_Target = 91, Slow_Down_Counter_Max = 60, Glow_Rot, Leader_Rot, Pane_Size, Slow_Down_Counter, White, White_Max = 120;
        public Color Colour;
    }
}
