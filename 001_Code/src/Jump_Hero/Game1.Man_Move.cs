/*
 * Advances the hero by one step for each call. It reads the pad for the practice menu and for
 * jump, double jump, glide and dive, integrates vertical motion, resolves contact with tiles,
 * pickups, the nemesis, glass panes and the current letter, and then steps the animation counters.
 * Two copies of the vertical state exist: Jump and Position change only on calls where
 * Builder.Slo_Wait has wrapped to zero, while Jump_Slow and Position_Slow step Builder.Slo_Skip
 * times per call, with velocities divided by Builder.Slo_Speed and accelerations by its square.
 * Collision boxes come from Position_Slow, while the landing direction test and most state checks
 * read Position and Jump. Old_Position is captured before the position step and the boxes are
 * rebuilt after it, so the tile loop always sees this call's movement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;


namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Functions

        /// <summary>
        /// Runs every per-call rule for the hero in a fixed order: input, vertical physics,
        /// off-bottom respawn, hit boxes, tiles, lives, nemesis, panes, letter, stunt slow-fall,
        /// then frame, trail, slide, wing and rotation counters. Reordering sections changes
        /// results, because later sections read flags such as Jumped, Jump_Cancelled and Star_Trail
        /// that earlier sections set or clear in the same call.
        /// </summary>
        void Man_Move()
        {
            // Wait
            Builder.Slo_Wait++;
            // Slo_Wait counts up and wraps to 0 at Slo_Wait_Max, so every "Slo_Wait == 0" gate
            // below passes once per Slo_Wait_Max calls; with a maximum of 3 the fast Jump/Position
            // values move on calls 3, 6, 9 and so on.
            if (Builder.Slo_Wait >= Builder.Slo_Wait_Max) Builder.Slo_Wait = 0;

            // Practice
            if (Builder.Practice)
            {
                // Free Run
                if (Free_Run)
                {
                    // X
                    if (Control.ThumbSticks.Right.X != 0)
                    {
                        // The right stick must pass half deflection before the run speed changes,
                        // and the change repeats on each call while it is held, so Speed moves 0.1
                        // per call until clamped at Speed_Min or Speed_Max.
                        if (Control.ThumbSticks.Right.X < -0.5f)
                        {
                            Speed -= 0.1f;
                            if (Speed < Speed_Min) Speed = Speed_Min;
                            else
                            {
                                // The click sounds only on every other accepted step because
                                // Speed_Alternate flips after each one; a clamped step plays
                                // nothing and leaves the toggle unchanged.
                                if (Speed_Alternate) MySoundBank.PlayCue("speed");
                                Speed_Alternate = !Speed_Alternate;
                            }
                        }
                        else if (Control.ThumbSticks.Right.X > 0.5f)
                        {
                            Speed += 0.1f;
                            if (Speed > Speed_Max) Speed = Speed_Max;
                            else
                            {
                                if (Speed_Alternate) MySoundBank.PlayCue("speed");
                                Speed_Alternate = !Speed_Alternate;
                            }
                        }
                    }

                    // Y
                    if (Control.ThumbSticks.Right.Y == 0) Right_Stick_Pressed = false;
                    // Right_Stick_Pressed latches after one step and is cleared only when the
                    // stick's Y returns exactly to 0, so a held push changes Hazzard_Level by one;
                    // the level is held within 0 to 10 and the move cue plays only when the value
                    // really changed.
                    if (Control.ThumbSticks.Right.Y != 0 && !Right_Stick_Pressed)
                    {
                        if (Control.ThumbSticks.Right.Y < 0)
                        {
                            Hazzard_Level--;
                            if (Hazzard_Level < 0) Hazzard_Level = 0;
                            else MySoundBank.PlayCue("move");
                        }
                        if (Control.ThumbSticks.Right.Y > 0)
                        {
                            Hazzard_Level++;
                            if (Hazzard_Level > 10) Hazzard_Level = 10;
                            else MySoundBank.PlayCue("move");
                        }
                        Right_Stick_Pressed = true;
                    }
                }

                // Juke Box
                if (Juke.Counter > 0) Juke.Counter--;
                else
                {
                    // Track switching waits for Juke.Counter to run down to 0 after the previous
                    // switch and is blocked while a tutorial is running; Move_Pressed makes each
                    // D-pad press move just one entry.
                    if (!Tutorial.Active)
                    {
                        // Move_Pressed is cleared only when both Up and Down are released, so
                        // rolling from one direction to the other without letting go does not
                        // switch a second time.
                        if (Control.DPad.Up == ButtonState.Released && Control.DPad.Down == ButtonState.Released) Move_Pressed = false;
                        if (Control.DPad.Up == ButtonState.Pressed)
                        {
                            if (!Move_Pressed)
                            {
                                // Old_Num keeps the entry being left, and Counter restarts at
                                // Counter_Max. Up steps backwards with wrap-around: from 0 it
                                // jumps to image_juke.Length - 1, so with 6 images the order is 0
                                // → 5 → 4.
                                Juke.Old_Num = Juke.Num;
                                Juke.Num--;
                                if (Juke.Num < 0) Juke.Num = image_juke.Length - 1;
                                Juke.Up = false;
                                Juke.Counter = Juke.Counter_Max;

                                // Landing on entry 0 outside free run replaces Tutorial with a new
                                // tutorial object, and any other entry switches the running one
                                // off, so the tutorial belongs only to the first track.
                                if (Juke.Num == 0 && !Free_Run) Tutorial = new tutorial();
                                else Tutorial.Active = false;

                                Move_Pressed = true;
                                MySoundBank.PlayCue("juke");
                                // A voice line plays only for indices 0 to 5; if image_juke ever
                                // held more entries, the extra ones would switch silently apart
                                // from the "juke" cue.
                                if (Juke.Num == 0) Play_VOW("17_Perception");
                                if (Juke.Num == 1) Play_VOW("18_Psy-Fi");
                                if (Juke.Num == 2) Play_VOW("19_TechnicalSupport");
                                if (Juke.Num == 3) Play_VOW("20_Pacemaker");
                                if (Juke.Num == 4) Play_VOW("21_Overdrive");
                                if (Juke.Num == 5) Play_VOW("22_Doomed");
                            }
                        }
                        else if (Control.DPad.Down == ButtonState.Pressed)
                        {
                            if (!Move_Pressed)
                            {
                                Juke.Old_Num = Juke.Num;
                                Juke.Num++;
                                // Down steps forward and wraps to 0 once Num reaches
                                // image_juke.Length; Juke.Up is true after a Down press and false
                                // after an Up press.
                                if (Juke.Num >= image_juke.Length) Juke.Num = 0;
                                Juke.Up = true;
                                Juke.Counter = Juke.Counter_Max;

                                if (Juke.Num == 0 && !Free_Run) Tutorial = new tutorial();
                                else Tutorial.Active = false;

                                Move_Pressed = true;
                                MySoundBank.PlayCue("juke");
                                if (Juke.Num == 0) Play_VOW("17_Perception");
                                if (Juke.Num == 1) Play_VOW("18_Psy-Fi");
                                if (Juke.Num == 2) Play_VOW("19_TechnicalSupport");
                                if (Juke.Num == 3) Play_VOW("20_Pacemaker");
                                if (Juke.Num == 4) Play_VOW("21_Overdrive");
                                if (Juke.Num == 5) Play_VOW("22_Doomed");
                            }
                        }
                    }
                }

                // X - Play
                if (Control.Buttons.X == ButtonState.Released) X_Pressed = false;
                if (Control.Buttons.X == ButtonState.Pressed)
                {
                    // X starts the selected track only on a fresh press, and only when no tutorial
                    // is running or the tutorial has reached stage 4, which is the stage set when
                    // both the glide and dive steps are done.
                    if (!X_Pressed && (!Tutorial.Active || Tutorial.Stage == 4))
                    {
                        Track_Num = Juke.Num;
                        // Track_Num is copied from the jukebox before use, so later code reads the
                        // chosen track even if Juke.Num moves afterwards. The track's own volume
                        // is applied only when music is switched on, and Juke.Length holds the
                        // song length in seconds.
                        MediaPlayer.Play(Music[Track_Num]);
                        if (Music_Is_On) MediaPlayer.Volume = Track[Track_Num].Volume;
                        Juke.Length = (float)Music[Track_Num].Duration.TotalSeconds;

                        // Track 1
                        Track[0].Music_Time = new List<int>() { 77970, 129862, 181755, 285550, 337431, 389320 };

                        // Track 2
                        Track[1].Music_Time = new List<int>() { 79048, 138224, 190000, 243425, 296032, 348636 };

                        // Track 3
                        Track[2].Music_Time = new List<int>() { 79173, 131787, 184376, 263309, 319173, 384927, 437531 };

                        // Track 4
                        Track[3].Music_Time = new List<int>() { 81112, 133000, 171918, 223800, 308130, 360007, 411922 };

                        // Track 5
                        Track[4].Music_Time = new List<int>() { 80882, 134217, 187550, 214178, 295883, 375882, 429215 };

                        // Track 6
                        Track[5].Music_Time = new List<int>() { 78956, 105255, 157859, 210462, 299230, 404435, 457024 };

                        // All six Music_Time lists are rebuilt from fresh literals on every start,
                        // so the end marker appended here never piles up over repeated plays. Only
                        // the chosen track gets that extra last entry, equal to the song duration
                        // in milliseconds plus 100; a 400000 ms song gains 400100.
                        Track[Track_Num].Music_Time.Add((int)Music[Track_Num].Duration.TotalMilliseconds + 100);

                        // Clearing Practice ends this menu section: from the next call on, only
                        // the movement and collision code below this block runs.
                        Builder.Practice = false;
                        X_Pressed = true;
                        MySoundBank.PlayCue("click");
                    }
                }

                // B - Menu
                if (Control.Buttons.B == ButtonState.Pressed)
                {
                    // Both voice cues are stopped at once and then swapped for freshly fetched
                    // cues, so the fields never hold a stopped cue that later code might try to
                    // play again.
                    VoiceCue.Stop(AudioStopOptions.Immediate);
                    VoiceCue = MySoundBank.GetCue("01b_TheJumpHero");

                    VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate);
                    VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");

                    // Leaving goes through FadeTo with the Select state, and the click plays in
                    // the same call. B has no latch, so holding it repeats this block on each call
                    // until the fade takes over.
                    FadeTo(state.Select);
                    MySoundBank.PlayCue("click");
                }
            }

            // A
            if (Control.Buttons.A == ButtonState.Released) A_Pressed_2 = false;

            // A - Tap/Release
            if (Control.ThumbSticks.Left.Y == 0 || (A_Override))
            {
                // This tap/release logic runs only while the left stick's Y is exactly 0, or while
                // A_Override is set because A was pressed during a glide. Any other vertical
                // deflection hands A to the hold/dive code further down.
                if (Control.Buttons.A == ButtonState.Released)
                {
                    if (A_Pressed)
                    {
                        // Letting go of A during the rise cuts the jump. The new fall acceleration
                        // is Lerp(0.3, 1, Jump³ / -4096): releasing right away at Jump -16 gives
                        // 1.0, releasing at -8 gives 0.3 + 0.7 × 0.125 = 0.3875, and a release
                        // near the apex gives close to 0.3. So an early release drops faster.
                        if (Man.Is_Jumping)
                        {
                            Man.Is_Jumping = false;
                            Man.Jump_Cancelled = true;
                            // Fall_Slow uses the same factor divided by Slo_Speed squared, because
                            // acceleration scales with the square of the slowdown; speeds below
                            // use a single division.
                            Man.Fall = MathHelper.Lerp(0.3f, 1.0f, Man.Jump * Man.Jump * Man.Jump / -4096);
                            Man.Fall_Slow = MathHelper.Lerp(0.3f, 1.0f, Man.Jump * Man.Jump * Man.Jump / -4096) / (Builder.Slo_Speed * Builder.Slo_Speed);
                        }

                        // Releasing before a star trail has started breaks the combo, so
                        // Jump_Chain only survives for jumps held long enough to light the trail.
                        if (!Man.Star_Trail) Man.Jump_Chain = 0;
                        A_Pressed = false;
                    }
                }
                else
                {
                    // Double Jump
                    if (!Man.Double_Jump && Man.Jumped && !Man.Stunt_Jumped && !A_Pressed)
                    {
                        // A double jump needs a first jump already made (Jumped), no double jump
                        // yet this airtime, no stunt jump and a fresh press (A_Pressed false). It
                        // is tested before the ground jump, so a second press in the air never
                        // counts as a new ground jump.
                        if (Man.Is_Spinning) Man.Is_Spinning = false;
                        Man.Double_Jump = true;
                        Man.Jump_Cancelled = false;
                        Man.Is_Jumping = true;
                        // Both jumps start at a speed of -16 (upward, since Y grows downward);
                        // DJ_Rot starts at 90 and is advanced at the bottom of the method while
                        // Double_Jump stays set.
                        Man.Jump = -16;
                        Man.Jump_Slow = -16 / Builder.Slo_Speed;
                        Man.DJ_Rot = 90;
                        Boom.Add(new Burst());

                        if (Tutorial.Active)
                        {
                            // Stage 2 of the tutorial is satisfied by one double jump. Cue_Stage3
                            // only records it, and the stage itself advances to 3 when the hero
                            // next lands.
                            if (Tutorial.Stage == 2 && !Tutorial.Cue_Stage3 && !Tutorial.Wait)
                            {
                                Tutorial.Cue_Stage3 = true;
                                Tutorial.Wait = true;

                                MySoundBank.PlayCue("slam2");
                                Firecracker_Static(new Vector2(821, 441));
                            }

                            // Double_Jumped is recorded only outside practice, so jumps made on
                            // the menu screen do not count towards it.
                            if (!Builder.Practice) Tutorial.Double_Jumped = true;
                        }

                        Man.Dived = false;
                        MySoundBank.PlayCue("double_jump");
                    }

                    // Jump
                    else if (!Man.Is_Jumping && (!Man.Jumped || Man.Stunt_Jumped) && !Man.Jump_Cancelled)
                    {
                        // A ground jump needs the hero not rising, either not airborne or coming
                        // out of a stunt fall, and Jump_Cancelled false. Jump_Cancelled is set at
                        // release or apex and cleared only on landing, so holding or re-pressing A
                        // in mid-air cannot start a second ground jump.
                        Man.Jumped = true;
                        Man.Is_Jumping = true;
                        Man.Jump = -16;
                        Man.Jump_Slow = -16 / Builder.Slo_Speed;
                        // The run frame is picked at random on each take-off, and Slide and the
                        // current punch/kick action are cleared so the jump starts from a neutral
                        // pose.
                        Man.Frame = MyMath.GetRandomInteger(0, image_man_run.Length - 1);
                        Man.Slide = 0;
                        Man.Action = action.None;
                        Man.Stunt_Jumped = false;

                        // In tutorial stage 0 the first jump sets Cue_Stage1 and Wait; the stage
                        // number itself moves to 1 on landing, in the tile loop.
                        if (Tutorial.Active && Tutorial.Stage == 0)
                        {
                            Tutorial.Cue_Stage1 = true;
                            Tutorial.Wait = true;

                            MySoundBank.PlayCue("slam2");
                            Firecracker_Static(new Vector2(400, 273));
                        }

                        Man.Dived = false;
                        MySoundBank.PlayCue("jump");
                    }

                    // Both latches are set on every call while A is down: A_Pressed blocks further
                    // double jumps until a release is seen, and A_Pressed_2 stops the glide code
                    // from turning the same press into an override.
                    A_Pressed = true;
                    A_Pressed_2 = true;
                }
            }

            // Jump
            if (!Man.Is_Jumping)
            {
                // Not rising: the fall acceleration (Fall, or Fall_Slow once per skip step) is
                // added and the result is capped at 16, or 16/Slo_Speed for the slow copy. With
                // Fall 3, the speed goes 0 → 3 → 6 … and reaches the cap on the sixth fast update.
                if (Builder.Slo_Wait == 0) Man.Jump += Man.Fall;
                for (int i = 0; i < Builder.Slo_Skip; i++) Man.Jump_Slow += Man.Fall_Slow;

                if (Man.Jump > 16) Man.Jump = 16;
                if (Man.Jump_Slow > 16 / Builder.Slo_Speed) Man.Jump_Slow = 16 / Builder.Slo_Speed;
            }
            else
            {
                // While A holds the jump, the speed loses 0.3 per fast update: from -16 it reaches
                // 0 after about 54 updates. The slow copy loses 0.3/Slo_Speed² per skip step.
                if (Builder.Slo_Wait == 0) Man.Jump += 0.3f;
                for (int i = 0; i < Builder.Slo_Skip; i++) Man.Jump_Slow += 0.3f / (Builder.Slo_Speed * Builder.Slo_Speed);

                // Apex
                if ((!Builder.Slo_On && Man.Jump > 0) || (Builder.Slo_On && Man.Jump_Slow > 0))
                {
                    // The apex is judged on the copy that drives the display in the current mode.
                    // At that point the jump ends as if A had been released, with Fall picked by
                    // the same cubic Lerp; Jump is then just above 0, so Fall ends up near 0.3.
                    Man.Is_Jumping = false;
                    Man.Jump_Cancelled = true;
                    Man.Fall = MathHelper.Lerp(0.3f, 1.0f, Man.Jump * Man.Jump * Man.Jump / -4096);
                    Man.Fall_Slow = MathHelper.Lerp(0.3f, 1.0f, Man.Jump * Man.Jump * Man.Jump / -4096) / (Builder.Slo_Speed * Builder.Slo_Speed);
                }
            }
            // Captured before this call's position step and shifted 5 left. The tile loop compares
            // Position.Y against it to see whether the hero moved down, and the star trail uses
            // the difference as its emit direction.
            Man.Old_Position = Man.Position + new Vector2(-5, 0);

            // A - Hold
            if (Control.ThumbSticks.Left.Y == 0) A_Override = false;
            // Holding the left stick up glides, unless the wings are broken or an override is
            // running. A fresh A press during the glide (not already double jumped) sets
            // A_Override, so from the next call on A is handled by the tap code and the glide
            // stops until the stick returns to 0.
            if (!Man.Wings_Broken && Control.ThumbSticks.Left.Y > 0 && !A_Override)
            {
                if (Control.Buttons.A == ButtonState.Pressed && !A_Pressed_2 && !Man.Double_Jump)
                {
                    A_Override = true;
                    A_Pressed = false;
                }

                // Fall
                if (Builder.Slo_On)
                {
                    // A glide replaces gravity with a steady drop of 3 per call, divided by
                    // Slo_Speed in slow motion. The else branch that adds Jump to the position
                    // does not run here, although Jump itself keeps being integrated above.
                    Man.Position.Y += 3 / Builder.Slo_Speed;
                    Man.Position_Slow.Y += 3 / Builder.Slo_Speed;
                }
                else
                {
                    Man.Position.Y += 3;
                    Man.Position_Slow.Y += 3;
                }

                // Fly
                if (!Man.Fly && (Man.Jumped || Man.Jump > 3))
                {
                    // The glide starts only after a jump or once the fall speed passes 3. Setting
                    // A_Pressed keeps the double-jump branch shut until A is seen released.
                    Fly_Init();

                    if (Tutorial.Active)
                    {
                        // Stage 3 counts a glide only when no dive is in progress and Up has not
                        // been completed yet, so glide and dive are counted as separate tasks.
                        if (Tutorial.Stage == 3 && !Tutorial.Wait && !Tutorial.Dive_Activated && !Tutorial.Up_Pressed)
                            Tutorial.Glide_Activated = true;

                        if (!Builder.Practice) Tutorial.Glided = true;
                    }

                    A_Pressed = true;
                }

                // Tutorial
                if (Tutorial.Glide_Activated)
                {
                    if (Man.Jumped)
                    {
                        // The glide task drains 0.015 for each call of holding while airborne; it
                        // completes once Glide reaches 0. If Down is already done, the tutorial
                        // moves to stage 4, otherwise it waits with a prompt for the dive.
                        Tutorial.Glide -= 0.015f;
                        if (Tutorial.Glide <= 0 && !Tutorial.Up_Pressed)
                        {
                            Tutorial.Glide_Activated = false;
                            Tutorial.Up_Pressed = true;
                            MySoundBank.PlayCue("slam2");

                            // Whichever of the glide and dive tasks finishes second moves the
                            // tutorial to stage 4, starts Flash_Counter at 60 and plays the cheer;
                            // the dive path below mirrors this one.
                            if (Tutorial.Down_Pressed)
                            {
                                Tutorial.Stage = 4;
                                Tutorial.Flash_Counter = 60;
                                MySoundBank.PlayCue("crowd_cheer");
                                Firecracker_Static(new Vector2(1152 - image_go.Width / 2 - 15, 560));
                            }
                            else
                            {
                                Tutorial.Wait = true;
                                Firecracker_Static(new Vector2(720, 228));
                                Play_VO("27_WhileInTheAir");
                            }
                        }
                    }
                }

                // Glide Power
                if (Man.Position_Slow.Y < 0)
                {
                    // Above y = 0 the wings drain faster the higher the hero is: the height is
                    // clamped to 600 and mapped to between 0.01 and 0.025 per call, so at y = -300
                    // the drain is 0.0175. Wing_Power is reset to 1 on landing, so at the lowest
                    // rate a glide lasts 100 calls.
                    Man.Wing_Power -= MathHelper.Lerp(0.01f, 0.025f, MathHelper.Clamp(Man.Position_Slow.Y, -600f, 0f) / -600f);
                    // Running out of power breaks the wings. Wings_Broken shuts the whole hold
                    // branch until the next landing clears it, so the hero drops under normal
                    // gravity.
                    if (Man.Wing_Power <= 0f)
                    {
                        Man.Wings_Broken = true;
                        Fly_End(0);
                    }

                    // Sky High - Tutorial
                    if (!Builder.Practice && Tutorial.Active && !Tutorial.Trigger_Sky_Bar && Man.Position_Slow.Y < 0 && Man.Wing == Man.Wing_Max)
                    {
                        // The first time the wings reach full size above y = 0 in a real tutorial
                        // run, the game pauses once for the sky-bar explanation; Trigger_Sky_Bar
                        // keeps it from repeating.
                        Tutorial.Trigger_Sky_Bar = true;
                        Tutorial.Show_Sky_Bar = true;
                        Pause_Game();
                        MySoundBank.PlayCue("click");
                        Play_VO("32_FlyingTooClose");
                        Start_Pressed = true;
                    }
                }
            }
            else
            {
                // Letting go of Up, or pushing down, ends any glide in progress before the dive
                // and position step.
                if (Man.Fly) Fly_End(0);

                // Dive
                if (!Man.Dived && Control.ThumbSticks.Left.Y < 0 && (Man.Jumped || Man.Jump > 3))
                {
                    // A dive is allowed once per airtime (Dived is cleared on jump and landing)
                    // after a jump or at fall speeds above 3. It stops any spin and counts towards
                    // Times_Dived in non-practice tutorials.
                    Man.Dived = true;
                    MySoundBank.PlayCue("dive");
                    if (Man.Is_Spinning) Man.Is_Spinning = false;

                    if (Tutorial.Active && !Builder.Practice) Tutorial.Times_Dived++;
                    // A dive counts for stage 3 only after the Up task is done and no glide count
                    // is in progress, so the player must glide first and then dive.
                    if (Tutorial.Active && Tutorial.Stage == 3 && !Tutorial.Wait && Man.Jumped && !Tutorial.Glide_Activated && !Tutorial.Down_Pressed && Tutorial.Up_Pressed)
                        Tutorial.Dive_Activated = true;

                    if (Tutorial.Dive_Activated)
                    {
                        if (Man.Jumped && !Tutorial.Down_Pressed)
                        {
                            // Each qualifying dive takes one from Tutorial.Dive, so the number of
                            // dives needed equals its starting value; a dive short of that shows a
                            // prompt instead.
                            Tutorial.Dive--;
                            if (Tutorial.Dive <= 0)
                            {
                                Tutorial.Dive_Activated = false;
                                Tutorial.Down_Pressed = true;
                                MySoundBank.PlayCue("slam2");

                                if (Tutorial.Up_Pressed)
                                {
                                    Tutorial.Stage = 4;
                                    Tutorial.Flash_Counter = 60;
                                    MySoundBank.PlayCue("crowd_cheer");
                                    Firecracker_Static(new Vector2(1152 - image_go.Width / 2 - 15, 560));
                                    Play_VO("28_PressXToPlay");
                                }
                                else
                                {
                                    Tutorial.Wait = true;
                                    Firecracker_Static(new Vector2(720, 352));
                                }
                            }
                            else Firecracker_Static(new Vector2(886, 303));
                        }
                    }

                    // A dive drops the speed to 0 and sets Fall to 16, so the next fast update
                    // adds 16 and hits the 16 cap at once: the hero goes straight to full fall
                    // speed. Clearing Is_Jumping and setting A_Pressed end any held jump.
                    Man.Jump = 0;
                    Man.Jump_Slow = 0;
                    Man.Fall = 16;
                    Man.Fall_Slow = 16 / (Builder.Slo_Speed * Builder.Slo_Speed);
                    Man.Is_Jumping = false;
                    A_Pressed = true;
                }

                // Normal (non-glide) vertical movement: the fast position moves only on Slo_Wait 0
                // calls, and the slow position moves once per skip step by the slow speed.
                if (Builder.Slo_Wait == 0) Man.Position.Y += Man.Jump;
                for (int i = 0; i < Builder.Slo_Skip; i++) Man.Position_Slow.Y += Man.Jump_Slow;

                // Tutorial
                if (Tutorial.Active && !Tutorial.Cue_Stage2 && !Tutorial.Wait && Man.Position_Slow.Y < 200)
                {
                    // Stage 1 is satisfied by climbing above y = 200 in the non-glide path. As
                    // with the other cues, the stage moves on at the next landing.
                    Tutorial.Cue_Stage2 = true;
                    Tutorial.Wait = true;

                    MySoundBank.PlayCue("slam2");
                    Firecracker_Static(new Vector2(481, 423));
                }
            }

            // Fall
            if (Man.Position_Slow.Y > 720)
            {
                // Below y = 720 the hero respawns if any lives or death stars remain, and
                // otherwise the game is lost. Only with no death stars does the fall cost a hit
                // and show the death effect.
                if (Man.Lives > 0 || Man.Death_Stars > 0)
                {
                    if (Man.Death_Stars == 0)
                    {
                        // The death effect starts at the extra-life marker if one is active, or
                        // else at the HUD icon of the last life: x = 128 + Width × (Lives - 1) +
                        // Width / 2. With 3 lives and a 32-wide icon that is 128 + 64 + 16 = 208.
                        if (Xtra_Life.Active)
                            Death.Add(new death(Xtra_Life.Position));
                        else
                            Death.Add(new death(new Vector2(128 + image_life.Width * (Man.Lives - 1) + image_life.Width / 2, 72 + image_life.Height / 2)));
                        Man_Hit(Color.Red);
                    }
                    // Respawn puts both copies one sprite height above y = 0 with a gentle Fall of
                    // 3. Broken wings rule out gliding, and the spin runs until the next landing
                    // clears it.
                    Man.Position.Y = -image_man_run[0].Height;
                    Man.Position_Slow.Y = -image_man_run[0].Height;
                    Man.Fall = 3;
                    Man.Fall_Slow = 3 / (Builder.Slo_Speed * Builder.Slo_Speed);
                    Man.Wings_Broken = true;
                    Man.Is_Spinning = true;

                    // Save
                    Level_Save();
                }
                else Lose_Init();
            }

            // Boundry
            Man.Boundry_Run.Min = new Vector3(Man.Position_Slow, 0);
            // Boundry_Run is the full run sprite at Position_Slow and is used for landing, life
            // and letter pickups. Boundry_Jump is a small inner box used for hazards and the
            // ceiling: 13×12 at (13, 20) during a plain double jump, and 7×24 at (16, 8)
            // otherwise.
            Man.Boundry_Run.Max = new Vector3(Man.Position_Slow + new Vector2(image_man_run[0].Width, image_man_run[0].Height), 0);
            if (Man.Double_Jump && !Man.Fly && !Man.Dived)
            {
                Man.Boundry_Jump.Min = new Vector3(Man.Position_Slow + new Vector2(13, 20), 0);
                Man.Boundry_Jump.Max = new Vector3(Man.Position_Slow + new Vector2(26, 32), 0);
            }
            else
            {
                Man.Boundry_Jump.Min = new Vector3(Man.Position_Slow + new Vector2(16, 8), 0);
                Man.Boundry_Jump.Max = new Vector3(Man.Position_Slow + new Vector2(23, 32), 0);
            }

            // Tile
            for (int i = 0; i < Tile.Count; i++)
            {
                // Tiles that are invisible, or were already marked Hit by an earlier ball or spike
                // contact, are ignored for every test, including the red-roof flag.
                if (!Tile[i].Invisible && !Tile[i].Hit)
                {
                    // Land Ground
                    if (Man.Position.Y > Man.Old_Position.Y && Tile[i].Image == image_tile && !Tile[i].Roof)
                    {
                        // A landing needs the hero to have moved down since Old_Position and the
                        // full sprite to overlap a visible ground (non-roof) tile. The block after
                        // Man.Jumped runs only for a real jump landing, not for walking off an
                        // edge.
                        if (Man.Boundry_Run.Intersects(Tile[i].Boundry))
                        {
                            if (Man.Jumped)
                            {
                                // From a score value of 150 on, each jump landing fires a fan of 8
                                // lights. Light_Up flips first, so the fan alternates between the
                                // top-centre point and the bottom-centre point on successive
                                // landings.
                                if (Builder.Score_Value >= 150)
                                {
                                    Laser_Control.Light_Up = !Laser_Control.Light_Up;
                                    Laser_Control.Color_Light1 = MyMath.Color_All();
                                    Laser_Control.Color_Light2 = MyMath.Color_All();

                                    for (int j = 0; j < 8; j++)
                                    {
                                        // Down
                                        if (!Laser_Control.Light_Up)
                                        {
                                            // Angles go 90, 112.5 … 247.5. Entries 0 to 3 (below
                                            // 180) blend Light2 into Light1 by j/4, entry 4 is
                                            // exactly 180 and uses Light1 alone, and entries 5 to
                                            // 7 blend back by (j - 4)/4, so the colours mirror
                                            // around the middle ray.
                                            float angle = 90 + 22.5f * j;
                                            if (angle < 180)
                                                Light.Add(new light(new Vector2(640, 0), angle, Color.Lerp(Laser_Control.Color_Light2, Laser_Control.Color_Light1, j / 4f), -1, 0.005f, 120));
                                            else if (angle > 180)
                                                Light.Add(new light(new Vector2(640, 0), angle, Color.Lerp(Laser_Control.Color_Light1, Laser_Control.Color_Light2, (j - 4) / 4f), 1, 0.005f, 120));
                                            else
                                                Light.Add(new light(new Vector2(640, 0), angle, Laser_Control.Color_Light1, 1, 0f, 120));
                                        }

                                        // Up
                                        else
                                        {
                                            // The bottom fan is the same set turned by 180: 270 to
                                            // 427.5. It splits at 360 the same way, so entry 4
                                            // again takes the plain colour.
                                            float angle = 90 + 22.5f * j + 180;
                                            if (angle < 360)
                                                Light.Add(new light(new Vector2(640, 720), angle, Color.Lerp(Laser_Control.Color_Light2, Laser_Control.Color_Light1, j / 4f), -1, 0.005f, 120));
                                            else if (angle > 360)
                                                Light.Add(new light(new Vector2(640, 720), angle, Color.Lerp(Laser_Control.Color_Light1, Laser_Control.Color_Light2, (j - 4) / 4f), 1, 0.005f, 120));
                                            else
                                                Light.Add(new light(new Vector2(640, 720), angle, Laser_Control.Color_Light1, 1, 0f, 120));
                                        }
                                    }
                                }

                                // Leading
                                if (Tile[i].Leading && Man.Star_Trail && Man.Position.X < Tile[i].Position.X - 16)
                                {
                                    // Landing on a leading tile while trailing stars, at least 16
                                    // left of the tile's X, fires a 10-ray fan blended by j/10. It
                                    // runs only while no Wow message is queued.
                                    if (Wow.Count == 0)
                                    {
                                        Laser_Control.Light_Up = !Laser_Control.Light_Up;
                                        Laser_Control.Color_Light1 = MyMath.Color_All();
                                        Laser_Control.Color_Light2 = MyMath.Color_All();

                                        for (int j = 0; j < 10; j++)
                                        {
                                            // Down
                                            if (!Laser_Control.Light_Up)
                                            {
                                                float angle = 90 + 22.5f * j;
                                                Light.Add(new light(new Vector2(640, 0), angle, Color.Lerp(Laser_Control.Color_Light2, Laser_Control.Color_Light1, j / 10f), -1, 0.01f, 120));
                                            }

                                            // Up
                                            else
                                            {
                                                float angle = 90 + 22.5f * j + 180;
                                                Light.Add(new light(new Vector2(640, 720), angle, Color.Lerp(Laser_Control.Color_Light2, Laser_Control.Color_Light1, j / 10f), -1, 0.01f, 120));
                                            }
                                        }
                                    }
                                }

                                // Light
                                if (Man.Jump_Chain > 1)
                                {
                                    // Once the combo passes 1, each trail landing adds four lights
                                    // from the corner points (0, 0), (1280, 0), (0, 720) and
                                    // (1280, 720), using two new random colours.
                                    Laser_Control.Color_Light1 = MyMath.Color_All();
                                    Laser_Control.Color_Light2 = MyMath.Color_All();
                                    Light.Add(new light(new Vector2(0, 0), 90, Laser_Control.Color_Light1, 1, 0.05f, 120));
                                    Light.Add(new light(new Vector2(1280, 0), -90, Laser_Control.Color_Light1, -1, 0.05f, 120));
                                    Light.Add(new light(new Vector2(0, 720), 90, Laser_Control.Color_Light2, -1, 0.05f, 120));
                                    Light.Add(new light(new Vector2(1280, 720), -90, Laser_Control.Color_Light2, 1, 0.05f, 120));
                                }

                                // Shockwave
                                if (Man.Star_Trail)
                                {
                                    // The glow colour steps with the score value: under 50 red,
                                    // under 100 green, under 150 blue, from there on purple. The
                                    // same ladder is used while the trail grows.
                                    if (Builder.Score_Value < 50) Man.Glow = image_glow_red;
                                    else if (Builder.Score_Value < 100) Man.Glow = image_glow_green;
                                    else if (Builder.Score_Value < 150) Man.Glow = image_glow_blue;
                                    else Man.Glow = image_glow_purple;

                                    // The landing burst gives 30 particles, or more once
                                    // Star_Count_Max has gone below 0. The extra count grows with
                                    // how negative Star_Count_Max has become, so a long trail ends
                                    // in a bigger burst.
                                    if (Man.Star_Count_Max >= 0)
                                    {
                                        for (int j = 0; j < 30; j++)
                                        {
                                            Star.Add(new StarParticle(Man.Glow, new Vector2(Man.Position.X, Man.Position.Y + Builder.View_Y) + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 15), Color.White));
                                            Star[Star.Count - 1].Boss = true;
                                            Star[Star.Count - 1].Render = true;
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 0; j < 30 + Man.Star_Count_Max * -1 / 10 * 30; j++)
                                        {
                                            Star.Add(new StarParticle(Man.Glow, new Vector2(Man.Position.X, Man.Position.Y + Builder.View_Y) + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 15), Color.White));
                                            Star[Star.Count - 1].Boss = true;
                                            Star[Star.Count - 1].Render = true;
                                        }
                                    }

                                    Screen_Shake = 10;
                                    // Shake strength follows the score value up to 125: Lerp(0, 8,
                                    // score / 125) cast to int. A score of 62 gives 3.968, which
                                    // becomes 3; from 125 on it is 8.
                                    Shake_Amount = (int)MathHelper.Lerp(0, 8, (float)MathHelper.Clamp(Builder.Score_Value, 0, 125) / 125);
                                }

                                // Landing ends the jump state: Jumped and Double_Jump are cleared
                                // so the next press is a ground jump, while Jump_Cancelled stays
                                // true until it is reset further down, once the landing snap is
                                // done.
                                Man.Jump_Cancelled = true;
                                Man.Slammed = false;
                                Man.Double_Jump = false;
                                Man.Jumped = false;
                                Man.Frame = MyMath.GetRandomInteger(0, image_man_run.Length - 1);
                                Man.Action = action.None;

                                // A trail landing sets a slide whose length is a third of the
                                // score value: a score of 90 gives 30 calls of sliding sparks,
                                // counted down at the end of the method.
                                if (Man.Star_Trail) Man.Slide = Builder.Score_Value / 3;

                                // Tutorial
                                if (Tutorial.Active)
                                {
                                    // Landing clears Wait, and each stage moves on only if its cue
                                    // was set in the air. The three checks run one after another,
                                    // so a stage whose next cue was already set can move two steps
                                    // in one landing.
                                    Tutorial.Wait = false;

                                    if (Tutorial.Stage == 0 && Tutorial.Cue_Stage1)
                                    {
                                        Tutorial.Stage = 1;
                                        Play_VO("24_PressAndHold");
                                    }
                                    if (Tutorial.Stage == 1 && Tutorial.Cue_Stage2)
                                    {
                                        Tutorial.Stage = 2;
                                        Play_VO("25_PressATwice");
                                    }
                                    if (Tutorial.Stage == 2 && Tutorial.Cue_Stage3)
                                    {
                                        Tutorial.Stage = 3;
                                        Play_VO("26_WhileInTheAir");
                                    }
                                }
                            }
                            else if (Man.Jump > 6) Man.Slide = 0;

                            // Only one landing sound plays: a dive always gives the hard landing
                            // with full shake, a trail gives the super landing above a score of
                            // 105 and the hard one below, and otherwise fast falls, glides and
                            // stunt falls get the soft one.
                            if (Man.Dived)
                            {
                                Screen_Shake = 10;
                                Shake_Amount = 8;
                                MySoundBank.PlayCue("land_hard");
                            }
                            else if (Man.Star_Trail)
                            {
                                if (Builder.Score_Value > 105) MySoundBank.PlayCue("land_super");
                                else MySoundBank.PlayCue("land_hard");
                            }
                            else if (Man.Jump > 6 || Man.Fly || Man.Stunt_Jumped) MySoundBank.PlayCue("land_soft");

                            // Lose
                            if (Man.Jump > 6) Man.Frame = MyMath.GetRandomInteger(0, image_man_run.Length - 1);
                            // The hero is snapped onto the tile: normally the sprite bottom sits 3
                            // pixels into the tile top, while in the lose state it is placed
                            // lower, against the tile's middle. The slow copy is set equal to the
                            // fast one, so the two agree again after any slow motion.
                            if (Lose) Man.Position.Y = Tile[i].Position.Y + 32 - image_man_run[0].Height / 2;
                            else Man.Position.Y = Tile[i].Position.Y - image_man_run[0].Height + 3;
                            Man.Position_Slow.Y = Man.Position.Y;
                            Man.Jump = 0;
                            Man.Jump_Slow = 0;
                            // Fall returns to 3, the walking-off-edge gravity. Jump_Cancelled is
                            // cleared here, which is what allows the next ground jump.
                            Man.Fall = 3;
                            Man.Fall_Slow = 3 / (Builder.Slo_Speed * Builder.Slo_Speed);
                            Man.Jump_Cancelled = false;
                            Man.Star_Trail = false;
                            Man.Bang_Bonus = 0;
                            Man.Is_Spinning = false;
                            // Landing restores full wing power and fixes broken wings, so each
                            // airtime gets one full glide budget.
                            Man.Wing_Power = 1f;
                            Man.Wings_Broken = false;
                            Man.Dived = false;
                            Man.Stunt_Jumped = false;

                            // Any glide is ended with a random run frame, so the running animation
                            // does not always restart at the same frame.
                            Fly_End(MyMath.GetRandomInteger(0, image_man_run.Length - 1));

                            // The score value gathered during the trail is banked on landing at
                            // double value: a value of 40 shows a floating "80" and adds 80. In
                            // practice nothing is banked, and the value is reset to 0 in both
                            // cases.
                            if (Builder.Score_Value > 0)
                            {
                                if (!Builder.Practice)
                                {
                                    Text.Add(new FloatingText(new Vector2(Man.Position_Slow.X + 50 - Font_Num.MeasureString("" + (Builder.Score_Value * 2)).X, Man.Position_Slow.Y + 42), "" + (Builder.Score_Value * 2), Color.White));
                                    Update_Score_Display(Builder.Score_Value * 2);
                                }

                                Builder.Score_Value = 0;
                            }

                            // A landing always leaves slow motion, so the slow copy and the fast
                            // copy step together again.
                            if (Builder.Slo_On) Turn_Slo_Mo_Off();
                        }
                    }

                    // Ceiling
                    else if (Man.Death_Stars == 0 && Tile[i].Image == image_tile && Tile[i].Roof)
                    {
                        // A roof tile hurts only while the hero is moving downward (Jump > 0) and
                        // the inner jump box overlaps it. With lives left this costs a hit; with
                        // none the game is lost.
                        if (Man.Jump > 0 && Man.Boundry_Jump.Intersects(Tile[i].Boundry))
                        {
                            if (Man.Lives > 0)
                            {
                                Man_Hit(Color.Red);
                                Death.Add(new death(new Vector2(Man.Position.X + image_man_run[0].Width / 2, Man.Position.Y + image_man_run[0].Height / 2)));
                            }
                            else Lose_Init();

                            // Tutorial
                            if (Tutorial.Active && !Tutorial.Trigger_Roof)
                            {
                                Tutorial.Trigger_Roof = true;
                                Tutorial.Show_Roof = true;
                                Tutorial.Show_Y = Tile[i].Position.Y + Builder.View_Y + 25;
                                Pause_Game();
                                MySoundBank.PlayCue("click");
                                Play_VO("36_DoNotJump");
                                Start_Pressed = true;
                            }

                            // Breaking here stops all checks for later tiles in this call, so only
                            // one hazard can register per call, and later tiles keep last call's
                            // Roof_Red value.
                            break;
                        }
                    }

                    // Ball
                    else if (Man.Death_Stars == 0 && Tile[i].Image == image_ball)
                    {
                        if (Man.Boundry_Jump.Intersects(Tile[i].Boundry))
                        {
                            // Marking the ball as Hit takes it out of every later tile check, so
                            // one ball can cost at most one hit.
                            Tile[i].Hit = true;

                            if (Man.Lives > 0)
                            {
                                Man_Hit(Color.Red);
                                Death.Add(new death(new Vector2(Man.Position.X + image_man_run[0].Width / 2, Man.Position.Y + image_man_run[0].Height / 2)));
                            }
                            else Lose_Init();

                            break;
                        }
                    }

                    // Spike
                    else if (Man.Death_Stars == 0 && Tile[i].Image == image_spike)
                    {
                        // Spikes are tested against their own Boundry_Spike box instead of the
                        // tile box, and, as with balls, they are marked Hit after one contact.
                        if (Man.Boundry_Jump.Intersects(Tile[i].Boundry_Spike))
                        {
                            Tile[i].Hit = true;

                            if (Man.Lives > 0)
                            {
                                Man_Hit(Color.Red);
                                Death.Add(new death(new Vector2(Man.Position.X + image_man_run[0].Width / 2, Man.Position.Y + image_man_run[0].Height / 2)));
                            }
                            else Lose_Init();

                            // The red-roof flag below is set each call for a roof tile that the
                            // jump box touches while moving down, and cleared otherwise, so it
                            // shows exactly the tiles hurting the hero this call.
                            break;
                        }
                    }

                    // Ceiling - Red
                    if (Tile[i].Image == image_tile && Man.Jump > 0 && Tile[i].Roof && Man.Boundry_Jump.Intersects(Tile[i].Boundry))
                        Tile[i].Roof_Red = true;
                    else Tile[i].Roof_Red = false;
                }
            }

            // Life
            for (int i = 0; i < Life.Count; i++)
            {
                // Lives are picked up by the full run box. The laser show, sparks, score and chain
                // effects below all run before the pickup is removed from the list.
                if (Man.Boundry_Run.Intersects(Life[i].Boundry))
                {
                    Color color1 = MyMath.Color_All();
                    Color color2 = MyMath.Color_All();

                    // Laser patterns are queued only outside slow motion. Each of the 12 types (0
                    // to 11) queues fixed strobe indices with two random colours, and any other
                    // type queues nothing.
                    if (!Builder.Slo_On)
                    {
                        if (Life[i].Type == 0)
                        {
                            // One random draw chooses between the listed order of strobe indices
                            // and the reverse order, so the sweep can run either way.
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(0, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(1, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(2, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(3, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(0, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(1, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(2, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(3, color2, color2));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(3, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(2, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(1, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(0, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(3, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(2, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(1, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(0, color2, color2));
                            }
                        }
                        else if (Life[i].Type == 1)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(4, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(5, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(6, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(7, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(4, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(5, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(6, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(7, color2, color2));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(7, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(6, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(5, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(4, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(7, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(6, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(5, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(4, color2, color2));
                            }
                        }
                        else if (Life[i].Type == 2)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(8, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(9, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(10, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(11, color1, color2));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(11, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(10, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(9, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(8, color1, color2));
                            }
                        }
                        else if (Life[i].Type == 3)
                        {
                            Laser_Control.Laz.Add(new ColourStrobe(12, color1, color2));
                            Laser_Control.Laz.Add(new ColourStrobe(13, color1, color2));
                        }
                        else if (Life[i].Type == 4)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                // Type 4 interleaves the two banks of 0–3 and 4–7 and blends the
                                // colour in eight steps of 1/7, from pure color1 at the first
                                // entry to pure color2 at the last.
                                Laser_Control.Laz.Add(new ColourStrobe(0, Color.Lerp(color1, color2, 0), Color.Lerp(color1, color2, 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(4, Color.Lerp(color1, color2, 1 / 7f), Color.Lerp(color1, color2, 1 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(1, Color.Lerp(color1, color2, 2 / 7f), Color.Lerp(color1, color2, 2 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(5, Color.Lerp(color1, color2, 3 / 7f), Color.Lerp(color1, color2, 3 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(2, Color.Lerp(color1, color2, 4 / 7f), Color.Lerp(color1, color2, 4 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(6, Color.Lerp(color1, color2, 5 / 7f), Color.Lerp(color1, color2, 5 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(3, Color.Lerp(color1, color2, 6 / 7f), Color.Lerp(color1, color2, 6 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(7, Color.Lerp(color1, color2, 7 / 7f), Color.Lerp(color1, color2, 7 / 7f)));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(7, Color.Lerp(color1, color2, 0), Color.Lerp(color1, color2, 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(3, Color.Lerp(color1, color2, 1 / 7f), Color.Lerp(color1, color2, 1 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(6, Color.Lerp(color1, color2, 2 / 7f), Color.Lerp(color1, color2, 2 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(2, Color.Lerp(color1, color2, 3 / 7f), Color.Lerp(color1, color2, 3 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(5, Color.Lerp(color1, color2, 4 / 7f), Color.Lerp(color1, color2, 4 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(1, Color.Lerp(color1, color2, 5 / 7f), Color.Lerp(color1, color2, 5 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(4, Color.Lerp(color1, color2, 6 / 7f), Color.Lerp(color1, color2, 6 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(0, Color.Lerp(color1, color2, 7 / 7f), Color.Lerp(color1, color2, 7 / 7f)));
                            }
                        }
                        else if (Life[i].Type == 5)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(14, Color.Lerp(color1, color2, 0), Color.Lerp(color1, color2, 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(15, Color.Lerp(color1, color2, 1 / 7f), Color.Lerp(color1, color2, 1 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(16, Color.Lerp(color1, color2, 2 / 7f), Color.Lerp(color1, color2, 2 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(17, Color.Lerp(color1, color2, 3 / 7f), Color.Lerp(color1, color2, 3 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(18, Color.Lerp(color1, color2, 4 / 7f), Color.Lerp(color1, color2, 4 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(19, Color.Lerp(color1, color2, 5 / 7f), Color.Lerp(color1, color2, 5 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(20, Color.Lerp(color1, color2, 6 / 7f), Color.Lerp(color1, color2, 6 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(21, Color.Lerp(color1, color2, 7 / 7f), Color.Lerp(color1, color2, 7 / 7f)));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(21, Color.Lerp(color1, color2, 0), Color.Lerp(color1, color2, 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(20, Color.Lerp(color1, color2, 1 / 7f), Color.Lerp(color1, color2, 1 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(19, Color.Lerp(color1, color2, 2 / 7f), Color.Lerp(color1, color2, 2 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(18, Color.Lerp(color1, color2, 3 / 7f), Color.Lerp(color1, color2, 3 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(17, Color.Lerp(color1, color2, 4 / 7f), Color.Lerp(color1, color2, 4 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(16, Color.Lerp(color1, color2, 5 / 7f), Color.Lerp(color1, color2, 5 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(15, Color.Lerp(color1, color2, 6 / 7f), Color.Lerp(color1, color2, 6 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(14, Color.Lerp(color1, color2, 7 / 7f), Color.Lerp(color1, color2, 7 / 7f)));
                            }
                        }
                        else if (Life[i].Type == 6)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(29, Color.Lerp(color2, color1, 0), Color.Lerp(color2, color1, 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(28, Color.Lerp(color2, color1, 1 / 7f), Color.Lerp(color2, color1, 1 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(27, Color.Lerp(color2, color1, 2 / 7f), Color.Lerp(color2, color1, 2 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(26, Color.Lerp(color2, color1, 3 / 7f), Color.Lerp(color2, color1, 3 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(25, Color.Lerp(color2, color1, 4 / 7f), Color.Lerp(color2, color1, 4 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(24, Color.Lerp(color2, color1, 5 / 7f), Color.Lerp(color2, color1, 5 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(23, Color.Lerp(color2, color1, 6 / 7f), Color.Lerp(color2, color1, 6 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(22, Color.Lerp(color2, color1, 7 / 7f), Color.Lerp(color2, color1, 7 / 7f)));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(22, Color.Lerp(color2, color1, 0), Color.Lerp(color2, color1, 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(23, Color.Lerp(color2, color1, 1 / 7f), Color.Lerp(color2, color1, 1 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(24, Color.Lerp(color2, color1, 2 / 7f), Color.Lerp(color2, color1, 2 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(25, Color.Lerp(color2, color1, 3 / 7f), Color.Lerp(color2, color1, 3 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(26, Color.Lerp(color2, color1, 4 / 7f), Color.Lerp(color2, color1, 4 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(27, Color.Lerp(color2, color1, 5 / 7f), Color.Lerp(color2, color1, 5 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(28, Color.Lerp(color2, color1, 6 / 7f), Color.Lerp(color2, color1, 6 / 7f)));
                                Laser_Control.Laz.Add(new ColourStrobe(29, Color.Lerp(color2, color1, 7 / 7f), Color.Lerp(color2, color1, 7 / 7f)));
                            }
                        }
                        else if (Life[i].Type == 7)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                // Type 7 uses six strobes, 0, 2, 4, 6, 1 and 3, with blends of 0,
                                // 0.2 … 1.0. The reverse order runs them from 3 back to 0.
                                Laser_Control.Laz.Add(new ColourStrobe(0, Color.Lerp(color2, color1, 1 / 5f * 0), Color.Lerp(color2, color1, 1 / 5f * 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(2, Color.Lerp(color2, color1, 1 / 5f * 1), Color.Lerp(color2, color1, 1 / 5f * 1)));
                                Laser_Control.Laz.Add(new ColourStrobe(4, Color.Lerp(color2, color1, 1 / 5f * 2), Color.Lerp(color2, color1, 1 / 5f * 2)));
                                Laser_Control.Laz.Add(new ColourStrobe(6, Color.Lerp(color2, color1, 1 / 5f * 3), Color.Lerp(color2, color1, 1 / 5f * 3)));
                                Laser_Control.Laz.Add(new ColourStrobe(1, Color.Lerp(color2, color1, 1 / 5f * 4), Color.Lerp(color2, color1, 1 / 5f * 4)));
                                Laser_Control.Laz.Add(new ColourStrobe(3, Color.Lerp(color2, color1, 1 / 5f * 5), Color.Lerp(color2, color1, 1 / 5f * 5)));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(3, Color.Lerp(color2, color1, 1 / 5f * 0), Color.Lerp(color2, color1, 1 / 5f * 0)));
                                Laser_Control.Laz.Add(new ColourStrobe(1, Color.Lerp(color2, color1, 1 / 5f * 1), Color.Lerp(color2, color1, 1 / 5f * 1)));
                                Laser_Control.Laz.Add(new ColourStrobe(6, Color.Lerp(color2, color1, 1 / 5f * 2), Color.Lerp(color2, color1, 1 / 5f * 2)));
                                Laser_Control.Laz.Add(new ColourStrobe(4, Color.Lerp(color2, color1, 1 / 5f * 3), Color.Lerp(color2, color1, 1 / 5f * 3)));
                                Laser_Control.Laz.Add(new ColourStrobe(2, Color.Lerp(color2, color1, 1 / 5f * 4), Color.Lerp(color2, color1, 1 / 5f * 4)));
                                Laser_Control.Laz.Add(new ColourStrobe(0, Color.Lerp(color2, color1, 1 / 5f * 5), Color.Lerp(color2, color1, 1 / 5f * 5)));
                            }
                        }
                        else if (Life[i].Type == 8)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(30, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(33, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(31, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(32, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(30, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(33, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(31, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(32, color2, color2));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(32, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(31, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(33, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(30, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(32, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(31, color2, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(33, color1, color1));
                                Laser_Control.Laz.Add(new ColourStrobe(30, color2, color2));
                            }
                        }
                        else if (Life[i].Type == 9)
                        {
                            // Type 9 queues strobe 34 eight times, swapping the two colours each
                            // time so the pair alternates.
                            Laser_Control.Laz.Add(new ColourStrobe(34, color1, color2));
                            Laser_Control.Laz.Add(new ColourStrobe(34, color2, color1));
                            Laser_Control.Laz.Add(new ColourStrobe(34, color1, color2));
                            Laser_Control.Laz.Add(new ColourStrobe(34, color2, color1));
                            Laser_Control.Laz.Add(new ColourStrobe(34, color1, color2));
                            Laser_Control.Laz.Add(new ColourStrobe(34, color2, color1));
                            Laser_Control.Laz.Add(new ColourStrobe(34, color1, color2));
                            Laser_Control.Laz.Add(new ColourStrobe(34, color2, color1));
                        }
                        else if (Life[i].Type == 10)
                        {
                            if (MyMath.GetRandomInteger(0, 1) == 0)
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(35, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(36, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(37, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(38, color1, color2));
                            }
                            else
                            {
                                Laser_Control.Laz.Add(new ColourStrobe(38, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(37, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(36, color1, color2));
                                Laser_Control.Laz.Add(new ColourStrobe(35, color1, color2));
                            }
                        }
                        else if (Life[i].Type == 11)
                        {
                            Laser_Control.Laz.Add(new ColourStrobe(39, color1, color2));
                            Laser_Control.Laz.Add(new ColourStrobe(40, color1, color2));
                        }
                    }

                    // Star
                    for (int j = 0; j < 16; j++) Star.Add(new StarParticle(image_glow_yellow, new Vector2(Life[i].Position.X, Life[i].Position.Y + Builder.View_Y), MyMath.GetVector(MathHelper.ToRadians(j * 22.5f)) * 5, Color.White));

                    // Collect counts down only in normal mode, before the song is complete and
                    // while lives are under 20. When it reaches 0 or less the pickup grants a life
                    // and Collect restarts at Collect_Max; otherwise it scores 500 and joins the
                    // chain.
                    if (Mode == GameMode.Normal && !Song_Complete && Man.Lives < 20) Man.Collect--;
                    if (Man.Collect <= 0)
                    {
                        Man.Lives++;
                        Man.Collect = Man.Collect_Max;

                        // An extra life also scores 500, plays the video and crowd cheer, shows
                        // the Wow message and starts the extra-life marker at the pickup's screen
                        // position, which includes View_Y.
                        player.Play(video);
                        MySoundBank.PlayCue("crowd_cheer");
                        Wow_Init("EXTRA LIFE", 3);
                        Play_VOW("41_ExtraLife");
                        Update_Score_Display(500);
                        Xtra_Life_Init(new Vector2(Life[i].Position.X, Life[i].Position.Y + Builder.View_Y));
                    }
                    else
                    {
                        // The "500" text is moved left by half its measured width times 0.75 so it
                        // sits over the pickup, and it is drawn in a fixed gold colour.
                        Text.Add(new FloatingText(new Vector2(Life[i].Position.X - (Font_Num.MeasureString("500").X / 2 * 0.75f), Life[i].Position.Y + 2), "500", new Color(255, 237, 118)));
                        Update_Score_Display(500);
                        // Each chained pickup flies to the next HUD slot, 15 pixels apart from x =
                        // 128 at y = 112: with Life_Chain at 2 the target is (158, 112). The count
                        // then increases for the next pickup.
                        Life_Chain.Add(new life_chain(new Vector2(Life[i].Position.X, Life[i].Position.Y + Builder.View_Y), new Vector2(128 + 15 * Builder.Life_Chain, 112), Life[i].Rotation));
                        Builder.Life_Chain++;

                        // A 20-spark firework appears at a random point within x 128–1152 and y
                        // 72–648. The colour comes from one of five glow images picked once for
                        // the whole burst.
                        Vector2 position = new Vector2(MyMath.GetRandomInteger(128, 1152), MyMath.GetRandomInteger(72, 648));
                        int type = MyMath.GetRandomInteger(0, 4);
                        for (int j = 0; j < 20; j++)
                        {
                            if (type == 0) Firecracker.Add(new firecracker(image_glow_blue, position, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 10), MyMath.Lerp(0, 359), Color.White, Color.White));
                            if (type == 1) Firecracker.Add(new firecracker(image_glow_green, position, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 10), MyMath.Lerp(0, 359), Color.White, Color.White));
                            if (type == 2) Firecracker.Add(new firecracker(image_glow_purple, position, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 10), MyMath.Lerp(0, 359), Color.White, Color.White));
                            if (type == 3) Firecracker.Add(new firecracker(image_glow_red, position, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 10), MyMath.Lerp(0, 359), Color.White, Color.White));
                            if (type == 4) Firecracker.Add(new firecracker(image_glow_yellow, position, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 10), MyMath.Lerp(0, 359), Color.White, Color.White));
                            // Only the last spark of the burst gets the Alpha flag.
                            if (j == 19) Firecracker[Firecracker.Count - 1].Alpha = true;
                        }
                    }

                    for (int j = 0; j < Tile.Count; j++)
                    {
                        // A pickup taken within 40 pixels of a ball or spike (measured from the
                        // tile position plus 16, 16) adds a 2000-point bonus. The break pays it
                        // once, however many hazards are close.
                        if ((Tile[j].Image == image_ball || Tile[j].Image == image_spike) && Vector2.Distance(Tile[j].Position + new Vector2(16f, 16f), Life[i].Position) < 40)
                        {
                            Wow_Init("DEATH CHEATER +" + 2000 + " POINTS", 3);
                            Update_Score_Display(2000);
                            Play_VOW("38_DeathCheater");
                            break;
                        }
                    }

                    // Removing the pickup shifts the later items down, so i is decreased to
                    // revisit the same index and not skip the next pickup.
                    Life.RemoveAt(i);
                    i--;

                    // Each lights group gets the strobe flag from Strobe_On before it flips, so
                    // successive pickups alternate between strobing and steady lights.
                    if (Laser_Control.Strobe_On)
                    {
                        for (int j = 0; j < Laser_Control.Laz.Count; j++) Laser_Control.Laz[j].Strobe = true;
                        for (int j = 0; j < Laserset.Count; j++) Laserset[j].Strobe = true;
                        for (int j = 0; j < Laser.Count; j++) Laser[j].Strobe = true;
                    }
                    else
                    {
                        for (int j = 0; j < Laser_Control.Laz.Count; j++) Laser_Control.Laz[j].Strobe = false;
                        for (int j = 0; j < Laserset.Count; j++) Laserset[j].Strobe = false;
                        for (int j = 0; j < Laser.Count; j++) Laser[j].Strobe = false;
                    }

                    Laser_Control.Strobe_On = !Laser_Control.Strobe_On;

                    MySoundBank.PlayCue("pickup");
                }
            }

            // Nemesis
            if (Nemesis.Cool_Off == 0)
            {
                // Punch
                if (!Man.Jumped)
                {
                    // The nemesis can only be hit while its Cool_Off is 0. On the ground, with no
                    // vertical speed and the hero's centre within 10 pixels of it horizontally, a
                    // punch is made; Nemesis_Die then runs for every kind of hit.
                    if (Man.Jump == 0 && Math.Abs(Nemesis.Position.X - (Man.Position_Slow.X + image_man_run[0].Width / 2)) < 10)
                    {
                        // Man
                        Man.Action = action.Punch;
                        Man.Action_Counter = 30;

                        // Boss
                        Nemesis.Action = boss_action.Hit_Punch;
                        // Knock-back scales with run speed: at Speed 5 it is 10, at 7.5 it is 15.
                        Nemesis.Hit_Back = 10 * (Speed / 5f);

                        Nemesis_Die();

                        MySoundBank.PlayCue("punch");
                    }
                }

                // Jump
                else
                {
                    // Jump
                    if (Man.Jump < 0)
                    {
                        // While rising, an uppercut lands when the hero's centre is within 20
                        // pixels across and the sprite's bottom is below the top of the standing
                        // boss image centred on the nemesis.
                        if (Math.Abs(Nemesis.Position.X - (Man.Position_Slow.X + image_man_run[0].Width / 2)) < 20 &&
                            Man.Position_Slow.Y + image_man_run[0].Height > Nemesis.Position.Y - image_boss_stand.Height / 2)
                        {
                            // Man
                            Man.Action = action.Uppercut;
                            Man.Action_Counter = 30;

                            // Boss
                            Nemesis.Action = boss_action.Hit_Upper;
                            // The uppercut sends the nemesis at 45 degrees with a speed of twice
                            // the run speed and resets its rotation.
                            Nemesis.Direction = MyMath.GetVector(MathHelper.ToRadians(45)) * Speed * 2;
                            Nemesis.Rotation = 0f;

                            Nemesis_Die();

                            MySoundBank.PlayCue("punch");
                        }
                    }

                    // Fly Kick
                    else
                    {
                        // While falling and not past the nemesis's right edge, a kick lands within
                        // 25 pixels of centre distance if the nemesis is lower than the hero's
                        // fast Y. Within 250 pixels the kick pose is only shown.
                        if (Man.Position_Slow.X < Nemesis.Position.X + image_boss_stand.Width / 2)
                        {
                            if (Vector2.Distance(Man.Position_Slow + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2), Nemesis.Position) < 25 && Nemesis.Position.Y > Man.Position.Y)
                            {
                                // Man
                                Man.Action = action.Kick;
                                Man.Action_Counter = 30;

                                // Boss
                                Nemesis.Action = boss_action.Hit_Punch;
                                Nemesis.Hit_Back = 10 * (Speed / 5f);
                                Nemesis.Hit_Counter = 10;

                                Nemesis_Die();

                                MySoundBank.PlayCue("punch");
                            }
                            else if (Vector2.Distance(Man.Position_Slow + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2), Nemesis.Position) < 250)
                            {
                                // A counter of 2 runs out within two calls unless the hero is
                                // still in range, so the pose lasts only while approaching.
                                Man.Action = action.Kick;
                                Man.Action_Counter = 2;
                            }
                        }
                    }
                }
            }

            // Pane
            for (int i = 0; i < Pane.Count; i++)
            {
                // Touching a pane with the inner jump box shatters it into Pane_Size × 10 shards
                // spread evenly over its height of Pane_Size × 32. With size 2 that gives 20
                // shards over 64 pixels, aimed between 65 and 115 degrees, with speeds up to 1.5 ×
                // Speed.
                if (Man.Boundry_Jump.Intersects(Pane[i].Boundry))
                {
                    for (int j = 0; j < Builder.Pane_Size * 10; j++)
                        Glass.Add(new glass(
                            new Vector2(Pane[i].Position.X, MathHelper.Lerp(Pane[i].Position.Y - Builder.Pane_Size * 32 / 2, Pane[i].Position.Y + Builder.Pane_Size * 32 / 2, j / (Builder.Pane_Size * 10.0f))),
                            MyMath.GetVector(MathHelper.ToRadians(MathHelper.Lerp(65, 115, j / (Builder.Pane_Size * 10.0f)))),
                            MyMath.Lerp(0, Speed * 1.5f),
                            Speed * 1.5f)
                        );
                    
                    MySoundBank.PlayCue("glass");

                    // Stunt Jump
                    if (!Builder.Slo_On && !Man.Jumped && !Man.Fly && Pane[i].Roof_Jump)
                    {
                        // Crashing through a roof-jump pane on foot, out of slow motion and not
                        // gliding, arms the stunt fall and pays 800 points at once; the slow fall
                        // itself starts in the stunt section further down.
                        Man.Trigger_Slo_Fall = true;
                        Wow_Init("STUNT FALL! +" + 800 + " POINTS", 3);
                        Play_VOW("42_StuntFall");
                        Update_Score_Display(800);
                    }

                    // Only one pane can break per call: the break avoids reading the list again
                    // after RemoveAt.
                    Pane.RemoveAt(i);
                    break;
                }
            }

            // L
            if (CurrentLetter.Active && !CurrentLetter.Place && Man.Boundry_Run.Intersects(CurrentLetter.Boundry))
            {
                // The letter is collected with the full run box. L_Add_Init gets its screen
                // position (View_Y added), and switching the letter off stops any second pickup.
                L_Add_Init(new Vector2(CurrentLetter.Position.X, CurrentLetter.Position.Y + Builder.View_Y));
                CurrentLetter.Active = false;
                MySoundBank.PlayCue("open");
            }

            // Slo Motion - Stunt
            if (Man.Trigger_Slo_Fall)
            {
                // The stunt fall waits for the hero to start moving down. It first takes back this
                // call's downward step from both copies, using the same Slo_Wait and Slo_Skip
                // gates as the step itself, and then restarts the fall from rest.
                if (Man.Jump > 0)
                {
                    if (Builder.Slo_Wait == 0) Man.Position.Y -= Man.Jump;
                    for (int i = 0; i < Builder.Slo_Skip; i++) Man.Position_Slow.Y -= Man.Jump_Slow;
                    Man.Jump = 0;
                    Man.Trigger_Slo_Fall = false;

                    // Manual slow motion is switched on with a 60-call buffer, and the hero is
                    // treated as airborne (Jumped, Stunt_Jumped). A stunt-jumped hero may then
                    // start a fresh ground jump in mid-air.
                    Builder.Manual_Slo_Mo = true;
                    Builder.Slo_Mo_Buffer = 60;

                    Man.Jumped = true;
                    Man.Jump = 0;
                    Man.Jump_Slow = 0;
                    // A Fall of 0.1 (slow copy scaled by Slo_Speed²) makes the drop very gradual,
                    // until a landing resets it to 3.
                    Man.Fall = 0.1f;
                    Man.Fall_Slow = 0.1f / (Builder.Slo_Speed * Builder.Slo_Speed);
                    Man.Frame = MyMath.GetRandomInteger(0, image_man_run.Length - 1);
                    Man.Slide = 0;
                    Man.Action = action.None;
                    Man.Stunt_Jumped = true;
                }

                // If the hero is moving up when the trigger is checked, the stunt fall is dropped;
                // at exactly 0 it stays armed for the next call.
                if (Man.Jump < 0) Man.Trigger_Slo_Fall = false;
            }

            // Frame
            if (Man.Jumped || Man.Jump > 0)
            {
                // In the air the jump frames step once per 2 calls, or once per 2 × Slo_Speed
                // calls in slow motion. They step only in slow motion, on a trail, or near the
                // apex (slow speed below 2), so fast rises and falls hold one frame.
                Man.Delay++;
                if((Builder.Slo_On && Man.Delay >= 2 * Builder.Slo_Speed) || (!Builder.Slo_On && Man.Delay >= 2))
                {
                    Man.Delay = 0;
                    if (Builder.Slo_On || Man.Star_Trail || Math.Abs(Man.Jump_Slow) < 2)
                    {
                        Man.Frame--;
                        // Frames play backwards and wrap from -1 to the last jump frame.
                        if (Man.Frame <= -1) Man.Frame = image_man_jump.Length - 1;
                    }
                }
            }
            else
            {
                // On the ground the run frames step backwards on every call and wrap at the run
                // image count.
                Man.Frame--;
                if (Man.Frame <= -1) Man.Frame = image_man_run.Length - 1;
            }

            // Star
            if (Man.Star_Trail)
            {
                // While the trail is lit, the score value rises by 1 per fast update and the glow
                // colour follows the same ladder as on landing.
                if (Builder.Slo_Wait == 0)
                {
                    Builder.Score_Value++;
                    
                    if (Builder.Score_Value < 50) Man.Glow = image_glow_red;
                    else if (Builder.Score_Value < 100) Man.Glow = image_glow_green;
                    else if (Builder.Score_Value < 150) Man.Glow = image_glow_blue;
                    else Man.Glow = image_glow_purple;

                    // Particles are emitted each time Star_Count reaches Star_Count_Max. Below a
                    // score value of 200 the maximum then drops by 1, so the gaps shrink from 10
                    // updates to 9, 8 …; from 0 down, a particle is emitted on every update.
                    Man.Star_Count++;
                    if (Man.Star_Count >= Man.Star_Count_Max)
                    {
                        Man.Star_Count = 0;

                        // Reduce Speed
                        if (Builder.Score_Value < 200) Man.Star_Count_Max--;

                        if (!Builder.Slo_On)
                        {
                            // A single particle moves within ±45 degrees of Old_Position -
                            // Position. Position.X is not changed in this method, so that vector
                            // points 5 left plus against this call's vertical step, and the sparks
                            // trail behind.
                            if (Man.Star_Count_Max >= 0) Star.Add(new StarParticle(Man.Glow, new Vector2(Man.Position.X, Man.Position.Y + Builder.View_Y) + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2), MyMath.GetVector(MathHelper.ToRadians(MathHelper.ToDegrees(MyMath.GetAngle(Man.Old_Position - Man.Position)) + MyMath.Lerp(-45, 45))) * MyMath.Lerp(0, 3f), Color.White));
                            else
                            {
                                // Once the maximum is negative, each update emits a cluster that
                                // grows with how far below 0 it is, with random directions and
                                // faster speeds. No trail particles are emitted in slow motion.
                                for (int i = 0; i < (Man.Star_Count_Max * -1 / 10) + 1; i++)
                                    Star.Add(new StarParticle(Man.Glow, new Vector2(Man.Position.X, Man.Position.Y + Builder.View_Y) + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2) + new Vector2(MyMath.Lerp(-5, 5), MyMath.Lerp(-5, 5)), MyMath.GetVector(MathHelper.ToRadians(MyMath.Lerp(0, 359))) * MyMath.Lerp(0, (Man.Star_Count_Max * -1 / 10) + 3), Color.White));
                            }
                        }
                    }
                }
            }
            else if (Man.Death_Stars == 0 && Man.Is_Jumping && Man.Jump > -8 && !Man.Dived)
            {
                // The trail lights up once a held jump slows past -8: starting at -16 and gaining
                // 0.3 per fast update, that happens on update 27. Releasing earlier ends
                // Is_Jumping first, so short taps never light it.
                Man.Star_Trail = true;
                Man.Star_Count = 0;
                Man.Star_Count_Max = 10;

                if (Man.Jump < 0)
                {
                    // The combo and burst count only when the trail lights while still rising;
                    // Jump_Chain is not counted in practice.
                    if (!Builder.Practice) Man.Jump_Chain++;
                    Boom.Add(new Burst());
                }
            }

            // Slide
            if (Man.Slide > 0)
            {
                // Each call of slide emits one red spark from the hero's lower edge, 35 pixels in,
                // aimed between 270 and 360 degrees.
                Man.Slide--;
                Star.Add(new StarParticle(image_glow_red, new Vector2(Man.Position_Slow.X + 35, Man.Position_Slow.Y + image_man_run[0].Height + Builder.View_Y), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(270, 360))) * MyMath.Lerp(1, 5), Color.White));
            }

            // Fly
            if (Man.Fly)
            {
                // While gliding the wings open one step per call up to Wing_Max; when not gliding,
                // Fold_Wing counts down to 0.
                if (Man.Wing < Man.Wing_Max) Man.Wing++;
            }
            else if (Man.Fold_Wing > 0) Man.Fold_Wing--;

            // Action
            if (Man.Action_Counter > 0)
            {
                // Actions end after their counter runs out, returning to no action with a random
                // run frame.
                Man.Action_Counter--;
                if (Man.Action_Counter <= 0)
                {
                    Man.Frame = MyMath.GetRandomInteger(0, image_man_run.Length - 1);
                    Man.Action = action.None;
                }
            }

            // Spin
            if (Man.Is_Spinning) Man.Rotation += 10 * (Speed / 5f);

            // Rotation
            if (Man.Double_Jump)
            {
                // DJ_Rot starts at 90 on a double jump and turns 15 per call, or 15/Slo_Speed in
                // slow motion, until a landing clears Double_Jump.
                if (Builder.Slo_On) Man.DJ_Rot += 15 / Builder.Slo_Speed;
                else Man.DJ_Rot += 15;
            }
        }
        #endregion

    }
}
