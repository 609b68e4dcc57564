/*
 * Runs one frame of the in-game play state, reading the primary gamepad first and then handling
 * pause, loss, scoring, scrolling, effects, audio, video, the tutorial and the speed curve.
 * Everything except pausing, the high-score tagger, the tutorial flash and the Back-button quit
 * prompt is skipped while paused or while SaveGameRequested is nonzero. Each button has a matching
 * *_Pressed flag, so a press acts once and must be released before it counts again. In normal
 * play, Speed is chosen from Track_Num and Builder.Level, using either Slow_Down_Counter or the
 * music play position against that track's Music_Time boundaries, and is then clamped to
 * Speed_Min..Speed_Max before Level_Move scrolls the level.
 */
#region USING STATEMENTS
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    { 
        void Play_Nav()
        {
            #region CONTROLS!!!!
            // Primary_Pad is a zero-based pad index stored as a number, so it is cast to
            // PlayerIndex here, and the disconnect message shows it plus one.
            Control = GamePad.GetState(((PlayerIndex)Primary_Pad)); //controls saved temporarily
            // This check does not return, so the rest of the frame still runs on the disconnected
            // state that was just read.
            if (!Control.IsConnected) //if the controller is no longer connected, return to the gamepad connection screen
                Error_Call((PlayerIndex)Primary_Pad, "GAMEPAD " + (Primary_Pad + 1).ToString() + " DISCONNECTED", "Your Xbox 360 Gamepad has become disconnected!", new List<string> { "Ok" }, MessageBoxIcon.Alert);
            #endregion

            #region PAUSE
            //Handling the pausing (as long as the player is alive) 
            if (!Lose && !Builder.Practice) {                
                    // Pausing is offered only while the player is alive and not in practice; in
                    // those cases Start has no pause effect in this method.
                    if (!Pause) {
                        // Clearing the flag only on release makes the pause edge-triggered:
                        // holding Start pauses once and does not toggle every frame.
                        if (Control.Buttons.Start == ButtonState.Released) Start_Pressed = false;
                        if (Control.Buttons.Start == ButtonState.Pressed && !Start_Pressed)
                        {
                            // Start_Pressed is set true right after pausing, so the same held
                            // press cannot reach the unpause branch next frame, which requires
                            // both flags to be false.
                            Pause_Game(); //if the game is not paused, call the pause game routine which stops the player
                            MySoundBank.PlayCue("click"); //pause sfx
                            Start_Pressed = true;
                        }
                    }
                    else if (Pause)
                    {
                        // Both Start and B are tracked because either one unpauses.
                        if (Control.Buttons.Start == ButtonState.Released) Start_Pressed = false;
                        if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
                        if (Control.Buttons.Start == ButtonState.Pressed || Control.Buttons.B == ButtonState.Pressed) {
                            // Both flags must be clear, so if Start is still held from pausing, a
                            // B press is ignored until Start has been released too.
                            if (!Start_Pressed && !B_Pressed)
                            {
                                UnPause_Game(); //if the game is paused, call the unpause game routine which restarts the player
                                MySoundBank.PlayCue("click"); //unpause sfx
                                // Both flags are set, so whichever button was not used must also
                                // pass through a release-only frame before it counts again; this
                                // stops a leftover B from acting on the next screen.
                                Start_Pressed = true; 
                                B_Pressed = true;
                            }
                        }

                        // Pause_Counter runs only while paused and wraps after 30, giving a
                        // repeating cycle of 31 frames (0 to 30).
                        Pause_Counter++;
                        if (Pause_Counter > 30) Pause_Counter = 0;
                    }
            }
            #endregion

            // This block and the speed and scroll sections after it are frozen while paused or
            // while a save is pending; the tag and Back-button sections below still run.
            if (!Pause && SaveGameRequested == 0){
            #region MUSIC
                //with music on, if track is not complete (and we are not in 'slow mo')
                if (!Builder.Slo_On && MediaPlayer.State == MediaState.Playing)
                    MediaPlayer.GetVisualizationData(Visualization); //fill the visualization data with the piece of music we are on - this is used to bounce the 'lines' equalizer (play cues)
            #endregion

            #region Loss and entering highscores
                if (Lose) { //player has lost
                    // Lose_Fade rises by one per frame and stops at 120, giving a two-second fade
                    // at 60 frames per second.
                    if (Lose_Fade < 120f) Lose_Fade++;//to hide the game behind the highscores background
                    if (!Enter_Highscores)
                    {
                        // The X button follows the same release-then-press rule as Start.
                        if (Control.Buttons.X == ButtonState.Released) X_Pressed = false; //once we release, you can again press the X button 
                        if (Control.Buttons.X == ButtonState.Pressed) { //entering highscores
                            if (!X_Pressed) //you must release x before we let you press again
                            {
                                // Enter_Highscores moves the next frames into the else branch
                                // below.
                                Enter_Highscores = true; //moving from game screen to highscores screen
                                X_Pressed = true; //you must release the X to press again.
                                MySoundBank.PlayCue("click"); //SFX, clicky
                            }
                        }
                    }
                    else //or begin the name entry (if you are not on trial mode), or simply return to the title screen.
                    {
                        // Name entry happens only in the full game and outside Free_Run; trial and
                        // Free_Run skip straight to the music and reset below.
                        if (!Guide.IsTrialMode && !Free_Run) Highscores_Name_Entry(); //takes you to name entry process
                        else //or skip straight back to title screen
                        {
                            //begin the title music
                            MediaPlayer.Play(Music_Title);
                            // Title music always starts, but its volume is set here only when
                            // music is enabled; otherwise the volume already set is kept.
                            if (Music_Is_On) MediaPlayer.Volume = 0.2f;

                            //reset game
                            if (Tutorial.Active) {
                                // XACT cues cannot be replayed once stopped, so each voice cue is
                                // stopped and replaced with a fresh cue from the sound bank before
                                // leaving.
                                VoiceCue.Stop(AudioStopOptions.Immediate);
                                VoiceCue = MySoundBank.GetCue("01b_TheJumpHero");

                                VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate);
                                VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");
                                // A lost tutorial goes back to the title screen; any other lost
                                // game fades straight into a new play session.
                                FadeTo(state.Title);
                            }
                            else
                                FadeTo(state.Play);
                        }
                    }
                }
                else //NO LOSS -_- BUT WE ARE IN-GAME
                {
                    #region HIGHSCORE!
                    // At normal speed the score goes up by 1 per frame; in slow motion it goes up
                    // by 5 only while Man.Star_Trail is set and otherwise stays the same.
                    if (!Builder.Slo_On) Update_Score_Display(1); //if we are in normal speed, add points
                    else if (Man.Star_Trail ) Update_Score_Display(5); //if we have the 'slow mo' bonus - add max points (5x)
                    #endregion

                    #region videos parallax scrolling
                    // The far layer moves at Speed/2.5 and slow motion divides again by Slo_Speed;
                    // for example Speed 15 gives 6 pixels per frame, or 3 with Slo_Speed 2.
                    if (!Builder.Slo_On) Back -= Speed / 2.5f; //move back at speed/2.5
                    else Back -= Speed / 2.5f / Builder.Slo_Speed; //move back at speed/2.5 in slo mo

                    //reposition the background
                    if (Back <= -1280)
                    {
                        // Adding one 1280-pixel width keeps the offset within (-1280, 0], so a
                        // tiled background drawn from it never shows a gap.
                        Back += 1280;
                    }

                    // The nearer layer moves faster, at Speed/1.5; Speed 15 gives 10 pixels per
                    // frame, which makes it move differently from the far layer.
                    if (!Builder.Slo_On) ForegroundOffset -= Speed / 1.5f; //move vertical background
                    else ForegroundOffset -= Speed / 1.5f / Builder.Slo_Speed; //in slomo

                    //reposition
                    if (ForegroundOffset <= -1280)
                    {
                        // This uses the same 1280-pixel wrap as the far layer.
                        ForegroundOffset += 1280;
                    }
                    #endregion

                    #region MAN MOVEMENT
                    // The man moves only while the player has not lost; after a loss the effect
                    // updates below still run.
                    Man_Move(); //call the Man Movement routine
                    #endregion
                }

                // While the counter runs, Shake_Y is recomputed every frame from
                // MyMath.Lerp(-Shake_Amount, Shake_Amount); once it reaches zero the offset is
                // reset so the screen settles.
                if (Screen_Shake > 0) { Screen_Shake--; Shake_Y = MyMath.Lerp(-Shake_Amount,Shake_Amount); }
                else Shake_Y = 0;

                // Score_Y eases a fifth of the way toward its target each frame; from 0 toward 100
                // it goes 20, 36, 48.8 and so on, slowing as it closes in.
                Builder.Score_Y += (Builder.Score_Y_Target - Builder.Score_Y) / 5f;

                // Each effect and object system is advanced once per frame in this fixed order,
                // during play and after a loss alike.
                Wow_Move();
                Star_Move();
                Text_Move();
                Laserset_Move();
                Laser_Move();
                Firecracker_Move();
                Light_Move();
                Life_Move();
                Life_Chain_Move();
                Lasershow();
                Dot_Move();
                Xtra_Life_Move();
                L_Add_Move();
                Death_Move();
                Pane_Move();
                Glass_Move();
                Boom_Move();
                Rain_Move();
                Bubble_Move();
                Fire_Move();
                Smog_Move();
                Leaf_Move();
                FX_Move();
                Trophy_Move();
                Help_Float_Move();
                Help_Float_Stream();
                Lax_Move();
                Lax_Stream_Move();
                L_Move();
                L_Stream_Move();

                // Death_Stars is a countdown that keeps spawning red stars from the man's centre
                // after a death.
                if (Man.Death_Stars > 0)
                {
                    // The count drops freely down to 1, but the last step to 0 waits until the man
                    // is grounded (not Jumped and Jump at most 3) or the game is lost, so the
                    // burst lasts until he lands.
                    if (Man.Death_Stars > 1) Man.Death_Stars -= 1;
                    else if ((!Man.Jumped && Man.Jump <= 3f) || Lose) Man.Death_Stars -= 1;

                    // Four stars per frame fly out at a random angle from 0 to 359 degrees, with
                    // speed from MyMath.Lerp(0, 10); their position is offset by half the run
                    // sprite's size plus View_Y.
                    for (int a = 0; a < 4; a++)
                        if (!Lose) Star.Add(new StarParticle(image_star, Man.Position_Slow + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2 + Builder.View_Y), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(0, 10), Color.Red));
                        else Star.Add(new StarParticle(image_star, Man.Position_Slow + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2 + Builder.View_Y), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(0, 10),Color.Lerp(Color.Red, Color.White, Man.Death_Stars/60f)));
                }
            #endregion

            #region volume reduction presplit

                // In slow motion the music is capped at half the track's set volume, and at normal
                // speed it is raised back to full; practice and a lost game leave the volume
                // alone.
                if (!Builder.Practice && !Lose) {
                    if (Builder.Slo_On) {if (Music_Is_On && MediaPlayer.Volume > (Track[Track_Num].Volume / 2)) MediaPlayer.Volume = (Track[Track_Num].Volume / 2);}
                    else {if (Music_Is_On && MediaPlayer.Volume < Track[Track_Num].Volume) MediaPlayer.Volume = Track[Track_Num].Volume; }
                }

            #endregion

            #region VIDEO PLAYER COLOURS

                // While a video cue counter runs, the video plays until the counter reaches zero
                // and is then stopped.
                if (Laser_Control.Cue_Video_Counter  > 0) {
                    Laser_Control.Cue_Video_Counter--;
                    // The stop happens on the same frame the counter reaches zero, so the pause
                    // and resume checks below take over from the next frame.
                    if(Laser_Control.Cue_Video_Counter  <= 0) player.Stop();
                }
                else{
                    // Without a running cue, the video follows slow motion: it pauses when slow
                    // motion turns on and resumes when it turns off.
                    if (Builder.Slo_On) { if (player.State == MediaState.Playing) player.Pause(); } //pause video
                    if (!Builder.Slo_On) { if (player.State == MediaState.Paused) player.Resume(); } //resume video
                }

            #endregion

            #region 'say' 
                // Say_Cue is a first-in, first-out queue of cue names; a new one starts only after
                // the current cue has finished, so spoken lines never overlap.
                if (Say_Cue.Count > 0) {
                    if (!CurrentSayCue.IsPlaying)
                    {
                        // CurrentSayCue must already hold a cue before the first queued line,
                        // because IsPlaying is read on it before it is replaced.
                        CurrentSayCue = MySoundBank.GetCue(Say_Cue[0]);
                        CurrentSayCue.Play();
                        Say_Cue.RemoveAt(0);
                    }
                }
            #endregion

            #region Practice and Tutorial
                // In practice, Practice_Rot turns 10 degrees per frame and wraps at 360, making a
                // full turn every 36 frames.
                if (Builder.Practice) {
                    Practice_Rot += 10;
                    if(Practice_Rot >= 360) Practice_Rot-=360;
                }

                if (Tutorial.Active)
                {
                    // Each fade counter starts once Tutorial.Stage passes its index and stops at
                    // Fade_Speed, so reaching stage 2 runs fades 0, 1 and 2 together.
                    if(Tutorial.Stage > -1 && Tutorial.Fade0 < Tutorial.Fade_Speed)Tutorial.Fade0++;
                    if(Tutorial.Stage > 0 && Tutorial.Fade1 < Tutorial.Fade_Speed)Tutorial.Fade1++;
                    if(Tutorial.Stage > 1 && Tutorial.Fade2 < Tutorial.Fade_Speed)Tutorial.Fade2++;
                    if(Tutorial.Stage > 2 && Tutorial.Fade3 < Tutorial.Fade_Speed)Tutorial.Fade3++;

                    // A counter equals 1 only on the first frame of its fade, so the slide sound
                    // plays once as each panel starts moving in.
                    if (Tutorial.Fade0 == 1 ||Tutorial.Fade1 == 1 ||Tutorial.Fade2 == 1 ||Tutorial.Fade3 == 1) {
                        MySoundBank.PlayCue("slide");
                    }

                    // The slam and a 60-frame flash are triggered one frame before a fade ends, at
                    // Fade_Speed - 1.
                    if (Tutorial.Fade0 == Tutorial.Fade_Speed-1 ||Tutorial.Fade1 == Tutorial.Fade_Speed-1 ||Tutorial.Fade2 == Tutorial.Fade_Speed-1 ||Tutorial.Fade3 == Tutorial.Fade_Speed-1) {
                        Tutorial.Flash_Counter = 60;
                        MySoundBank.PlayCue("slam");
                    }

                    // During those 60 frames Flash cycles through 0 to 5; the prompt flash below
                    // can also advance it in the same frame.
                    if (Tutorial.Flash_Counter > 0) {
                        Tutorial.Flash_Counter--;
                        Tutorial.Flash++;
                        if (Tutorial.Flash >= 6) Tutorial.Flash = 0;
                    }


                    if (!Builder.Practice) {
                        // Only the first dimension not yet at its maximum grows each frame, so
                        // they fill in turn: gradient height, then gap width, roof, hazard and
                        // finally long.
                        if (Tutorial.Grad_Height < Tutorial.Grad_Height_Max) Tutorial.Grad_Height++;
                        else if (Tutorial.Gap_Width < Tutorial.Gap_Width_Max) Tutorial.Gap_Width++;
                        else if (Tutorial.Roof < Tutorial.Roof_Max) Tutorial.Roof++;
                        else if (Tutorial.Hazzard < Tutorial.Hazzard_Max) Tutorial.Hazzard++;
                        else if (Tutorial.Long < Tutorial.Long_Max) Tutorial.Long++;

                           // Danger is an angle that moves 0.1 per frame and wraps at 360; it and
                           // Danger_Timer advance only outside practice.
                           Danger +=.1f; if (Danger >= 360) Danger -= 360; 
                           if (Tutorial.Danger_Timer > 0) Tutorial.Danger_Timer--;
                    }
                }
                #endregion

            #region Speed adjustments

            //normal game
            if (!Free_Run && !Builder.Practice)
            {
                //song has completed - carry on at fixed speed.
                if (Song_Complete)
                {
                    // After the song ends, the counter drains and Speed creeps up by 0.002 per
                    // frame until it reaches 15; from 12 that takes 1500 frames.
                    if (Builder.Slow_Down_Counter > 0) Builder.Slow_Down_Counter--;
                    if (Speed < 15) Speed += .002f; 
                }
                else //play area
                {
                    //Is Level Transition Creator acting up? Adjust Base Speed!
                    #region Level Transition Creator, and Speed Tracker! (Normal)
                    //LISTEN! LISTEN! LISTEN! THIS WORKS. DO NOT CHANGE. this is where the magic happens!! EVERYTHING is configured here: level transition, levels, speeds, the works!
                    if (Builder.Slow_Down_Counter > 0)
                    {
                        // While Slow_Down_Counter runs, speeds are fixed or interpolated on the
                        // counter-to-max ratio, which falls from 1 toward 0, so Lerp(8, 15, ratio)
                        // drops from 15 toward 8; at half the maximum it gives 11.5.
                        Builder.Slow_Down_Counter--;

                        // A level with no line in its track's block keeps whatever Speed it
                        // already had during the slowdown.
                        if (Track_Num == 0)
                        {
                            if (Builder.Level == 1) Speed = 12;
                            if (Builder.Level == 2) Speed = 12;
                            if (Builder.Level == 3) Speed = MathHelper.Lerp(8, 15, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 4) Speed = 15;
                            if (Builder.Level == 5) Speed = 15;
                            if (Builder.Level == 6) Speed = 15;
                        }
                        if (Track_Num == 1)
                        {
                            if (Builder.Level == 1) Speed = 12;
                            if (Builder.Level == 2) Speed = 12;
                            if (Builder.Level == 3) Speed = MathHelper.Lerp(8, 15, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 4) Speed = 15;
                            if (Builder.Level == 5) Speed = 15;
                            if (Builder.Level == 6) Speed = 15;
                        }
                        // Tracks 2, 4 and 5 use two interpolated levels, 3 and 4, where tracks 0,
                        // 1 and 3 interpolate only level 3, so each level change matches that
                        // track's music.
                        if (Track_Num == 2)
                        {
                            if (Builder.Level == 1) Speed = 12;
                            if (Builder.Level == 2) Speed = 12;
                            if (Builder.Level == 3) Speed = MathHelper.Lerp(12, 15, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 4) Speed = MathHelper.Lerp(8, 12, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 5) Speed = 15;
                            if (Builder.Level == 6) Speed = 15;
                            if (Builder.Level == 7) Speed = 15;
                        }
                        if (Track_Num == 3)
                        {
                            if (Builder.Level == 1) Speed = 12;
                            if (Builder.Level == 2) Speed = 12;
                            if (Builder.Level == 3) Speed = MathHelper.Lerp(8, 15, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 4) Speed = 12;
                            if (Builder.Level == 5) Speed = 15;
                            if (Builder.Level == 6) Speed = 15;
                            if (Builder.Level == 7) Speed = 15;
                        }
                        if (Track_Num == 4)
                        {
                            if (Builder.Level == 1) Speed = 12;
                            if (Builder.Level == 2) Speed = 12;
                            if (Builder.Level == 3) Speed = MathHelper.Lerp(12, 15, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 4) Speed = MathHelper.Lerp(8, 12, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 5) Speed = 15;
                            if (Builder.Level == 6) Speed = 15;
                            if (Builder.Level == 7) Speed = 15;
                        }
                        if (Track_Num == 5)
                        {
                            if (Builder.Level == 1) Speed = 12;
                            if (Builder.Level == 2) Speed = 12;
                            if (Builder.Level == 3) Speed = MathHelper.Lerp(12, 15, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 4) Speed = MathHelper.Lerp(8, 15, Builder.Slow_Down_Counter / Builder.Slow_Down_Counter_Max);
                            if (Builder.Level == 5) Speed = 15;
                            if (Builder.Level == 6) Speed = 15;
                            if (Builder.Level == 7) Speed = 15;
                        }
                    }
                    else
                    {
                        // Without a slowdown, speed follows the music position: within a level the
                        // fraction is (position - Music_Time[L-1]) / (Music_Time[L] -
                        // Music_Time[L-1]); for boundaries at 30000 and 60000 ms, position 45000
                        // gives 0.5, and Lerp(12, 15) gives 13.5.
                        if (Track_Num == 0)
                        {
                            // Level 0 has no earlier boundary, so its fraction is the position
                            // divided by Music_Time[0], which ramps from 8 at the start of the
                            // song to 12 at the first boundary.
                            if (Builder.Level == 0) Speed = MathHelper.Lerp(8, 12, (float)MediaPlayer.PlayPosition.TotalMilliseconds / Track[Track_Num].Music_Time[Builder.Level]);
                            else if (Builder.Level == 1) Speed = 12;
                            else if (Builder.Level == 2) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 3) Speed = MathHelper.Lerp(8, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 4) Speed = 15;
                            else if (Builder.Level == 5) Speed = 15;
                            else if (Builder.Level == 6) { Speed = MathHelper.Lerp(15, 8, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1])); if (Speed > 16) Speed = 8; }
                        }
                        // Track 1 uses the same curve as track 0, ending with the slowdown at
                        // level 6.
                        if (Track_Num == 1)
                        {
                            if (Builder.Level == 0) Speed = MathHelper.Lerp(8, 12, (float)MediaPlayer.PlayPosition.TotalMilliseconds / Track[Track_Num].Music_Time[Builder.Level]);
                            else if (Builder.Level == 1) Speed = 12;
                            else if (Builder.Level == 2) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 3) Speed = MathHelper.Lerp(8, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 4) Speed = 15;
                            else if (Builder.Level == 5) Speed = 15;
                            else if (Builder.Level == 6) { Speed = MathHelper.Lerp(15, 8, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1])); if (Speed > 16) Speed = 8; }
                        }
                        // Tracks 2 to 5 run to level 7, and their final ramp from 15 down to 8
                        // sits there; MathHelper.Lerp does not clamp, so a position before the
                        // level's start would push Speed above 15, and values over 16 are replaced
                        // with 8.
                        if (Track_Num == 2)
                        {
                            if (Builder.Level == 0) Speed = MathHelper.Lerp(8, 12, (float)MediaPlayer.PlayPosition.TotalMilliseconds / Track[Track_Num].Music_Time[Builder.Level]);
                            else if (Builder.Level == 1) Speed = 12;
                            else if (Builder.Level == 2) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 3) Speed = 12;
                            else if (Builder.Level == 4) Speed = MathHelper.Lerp(8, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 5) Speed = 15;
                            else if (Builder.Level == 6) Speed = 15;
                            else if (Builder.Level == 7) { Speed = MathHelper.Lerp(15, 8, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1])); if (Speed > 16) Speed = 8; }
                        }
                        // Track 3 splits the middle into two ramps, 8 to 12 at level 3 and then 12
                        // to 15 at level 4.
                        if (Track_Num == 3)
                        {
                            if (Builder.Level == 0) Speed = MathHelper.Lerp(8, 12, (float)MediaPlayer.PlayPosition.TotalMilliseconds / Track[Track_Num].Music_Time[Builder.Level]);
                            else if (Builder.Level == 1) Speed = 12;
                            else if (Builder.Level == 2) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 3) Speed = MathHelper.Lerp(8, 12, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 4) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 5) Speed = 15;
                            else if (Builder.Level == 6) Speed = 15;
                            else if (Builder.Level == 7) { Speed = MathHelper.Lerp(15, 8, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1])); if (Speed > 16) Speed = 8; }
                        }
                        // Track 4 uses the same curve as track 2.
                        if (Track_Num == 4)
                        {
                            if (Builder.Level == 0) Speed = MathHelper.Lerp(8, 12, (float)MediaPlayer.PlayPosition.TotalMilliseconds / Track[Track_Num].Music_Time[Builder.Level]);
                            else if (Builder.Level == 1) Speed = 12;
                            else if (Builder.Level == 2) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 3) Speed = 12;
                            else if (Builder.Level == 4) Speed = MathHelper.Lerp(8, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 5) Speed = 15;
                            else if (Builder.Level == 6) Speed = 15;
                            else if (Builder.Level == 7) { Speed = MathHelper.Lerp(15, 8, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1])); if (Speed > 16) Speed = 8; }
                        }
                        // Track 5 ramps 12 to 15 at level 3 and then 8 to 15 at level 4.
                        if (Track_Num == 5)
                        {
                            if (Builder.Level == 0) Speed = MathHelper.Lerp(8, 12, (float)MediaPlayer.PlayPosition.TotalMilliseconds / Track[Track_Num].Music_Time[Builder.Level]);
                            else if (Builder.Level == 1) Speed = 12;
                            else if (Builder.Level == 2) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 3) Speed = MathHelper.Lerp(12, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 4) Speed = MathHelper.Lerp(8, 15, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1]));
                            else if (Builder.Level == 5) Speed = 15;
                            else if (Builder.Level == 6) Speed = 15;
                            else if (Builder.Level == 7) { Speed = MathHelper.Lerp(15, 8, ((float)MediaPlayer.PlayPosition.TotalMilliseconds - Track[Track_Num].Music_Time[Builder.Level - 1]) / (Track[Track_Num].Music_Time[Builder.Level] - Track[Track_Num].Music_Time[Builder.Level - 1])); if (Speed > 16) Speed = 8; }
                        }
                    }
                    #endregion

                }
            }
            #endregion

            #region SPEED LIMIT
            //restrict the speed    
            
            Speed = MathHelper.Clamp(Speed, Speed_Min, Speed_Max);

            #endregion

            #region PURE SCROLL
            // Long_Jump_Counter cycles from 0 to 5, a six-frame loop, whenever the play block
            // runs.
            Long_Jump_Counter++;
            if (Long_Jump_Counter > 5) Long_Jump_Counter = 0;

            // Level scrolling stops once the player has lost, but Nemesis_Move still runs every
            // unpaused frame.
            if (!Lose) Level_Move();

            Nemesis_Move();


            #endregion
            }

            #region TAG
            // The tagger advances every 15 frames, including while paused.
            Tag_Delay--;
            if (Tag_Delay <= 0)
            {
                // The counter is reset before the search, so the next step is always 15 frames
                // later, however many slots are skipped.
                Tag_Delay = 15;

                do
                {
                    Tag_Failed = false;
                    // Tag_Show moves to the next slot and wraps to 0 past the end of Score_Best.
                    Tag_Show++;//move tagger on. if/when it reaches a slot with hiscores in, it displays them

                    if (Tag_Show > Score_Best.Length - 1) Tag_Show = 0;
                    // Slots with a zero best score are skipped unless they belong to
                    // Current_Player, so the loop ends only when there is a slot with a score or
                    // Current_Player is a valid index.
                    if (Score_Best[Tag_Show] == 0 && Current_Player != Tag_Show) Tag_Failed = true; //empty hiscores - go again!

                } while (Tag_Failed);
            }
            #endregion

            #region tutorial flash
            if (Tutorial.Active)
            {
                // While any tutorial prompt is shown, Flash cycles through 0 to 5, so the
                // on-screen message blinks.
                if (Tutorial.Show_Stunt_Jump || Tutorial.Show_Sky_Bar || Tutorial.Show_Hazzard || Tutorial.Show_Roof || Tutorial.Show_Dive)
                {
                    Tutorial.Flash++;
                    if (Tutorial.Flash > 5) Tutorial.Flash = 0; //flash speed through onscreen message
                }
            }
            #endregion

            //back to main menu!
            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
            // The Back button works even while paused or after a loss, and opens a two-option quit
            // confirmation through Error_Call; the flag stops a held button from reopening it.
            if (Control.Buttons.Back == ButtonState.Pressed && !Back_Pressed)
            {
                //are you sure?
                Error_Call((PlayerIndex)Primary_Pad, "WARNING", "QUIT GAME?", new List<string> { "Keep Playing", "Return To Title Screen" }, MessageBoxIcon.Warning);
                MySoundBank.PlayCue("click");
                Back_Pressed = true;
            }

        }


    }
}
