using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace The_Jump_Hero
{
    /// <summary>
    /// At Game Start This is Added to Draw List. Checks Whether 
    /// There are Any Hazzards in the Way of the Tiles. 
    /// Shows the Animated Help Until all Situations have Been Covered.
    /// </summary> 
    class tutorial
    {
        public bool Active, Wait, Long_Jump_First = true, Missed_Life = true, Show_Life = true, Cue_Stage1, Cue_Stage2, Cue_Stage3, Up_Pressed, Down_Pressed,
            Show_Stunt_Jump, Trigger_Stunt_Jump, Show_Sky_Bar, Trigger_Sky_Bar, Show_Hazzard, Trigger_Hazzard, Show_Roof, Trigger_Roof, Show_Dive, Trigger_Dive,
            Glide_Activated, Dive_Activated, Glided, Double_Jumped;
        public int Stage, Flash, Flash_Counter, Stream_Num, Times_Dived;
        public int Stream_Counter = 10 * 60, Stream_Loop = 132 / 66;
        public int Dive = 3, Danger_Timer = 5 * 60;
        public float Fade0, Fade1, Fade2, Fade3, Fade_Speed = 15f, Glide = 1f, Show_Y, Grad_Height, Gap_Width, Roof, Hazzard, Long;
        public float Grad_Height_Max = 1200, Gap_Width_Max = 1800, Roof_Max = 1800, Hazzard_Max = 1800, Long_Max = 1800;
    }
}
