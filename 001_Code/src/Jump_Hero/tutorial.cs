/*
 * Holds tutorial state as public fields only, with no methods. Every step of behavior is in code
 * that reads and writes these fields. Most flags start false, but Long_Jump_First, Missed_Life and
 * Show_Life start true. Stream_Counter starts at 600, Stream_Loop at 2, Dive at 3 and Danger_Timer
 * at 300.
 */
namespace Jump_Hero
{
    class tutorial
    {
        public bool Active;

        public bool Wait;
        public bool Cue_Stage1;
        public bool Cue_Stage2;
        public bool Cue_Stage3;
        public bool Up_Pressed;
        public bool Down_Pressed;
        public bool Long_Jump_First = true;
        public bool Show_Stunt_Jump;
        public bool Trigger_Stunt_Jump;
        public bool Show_Sky_Bar;
        public bool Trigger_Sky_Bar;
        public bool Show_Hazzard;
        public bool Trigger_Hazzard;
        public bool Missed_Life = true;
        public bool Show_Life = true;
        public bool Show_Roof;
        public bool Trigger_Roof;
        public bool Glide_Activated;
        public bool Dive_Activated;
        public bool Glided;
        public bool Double_Jumped;
        public bool Show_Dive;
        public bool Trigger_Dive;

        public int Stage;
        public int Stream_Counter = 600;
        public int Stream_Loop = 2;
        public int Stream_Num;
        public int Dive = 3;
        public int Danger_Timer = 300;
        public int Times_Dived;
        public int Flash;
        public int Flash_Counter;

        /// <summary>
        /// Fade_Speed starts at 15 and Glide starts at 1, while Fade0 to Fade3 start at 0.
        /// </summary>
        public float Fade_Speed = 15;
        public float Fade0;
        public float Fade1;
        public float Fade2;
        public float Fade3;
        public float Glide = 1;

        /// <summary>
        /// Grad_Height_Max is 1200 and the other four maxima are 1800. Grad_Height, Gap_Width,
        /// Roof, Hazzard and Long below all start at 0.
        /// </summary>
        public float Grad_Height_Max = 1200;
        public float Gap_Width_Max = 1800;
        public float Roof_Max = 1800;
        public float Hazzard_Max = 1800;
        public float Long_Max = 1800;

        public float Show_Y;

        public float Grad_Height;
        public float Gap_Width;
        public float Roof;
        public float Hazzard;
        public float Long;
    }
}
