/*
 * Moves, spawns and draws scrolling obstacles, a crossing letter with the eight-slot row it fills,
 * and the high-score screen. Every obstacle lives in one Obstacles list: Lax_Stream_Move appends
 * entries, Lax_Move scrolls them and drops them once they are off-screen, and Lax_Draw_Back and
 * Lax_Draw_Front split the list by its Pole flag. The letter's step divides by Builder.Slo_Speed
 * whenever Builder.Slo_On is set, and so do most obstacle steps. L_Add_Init and L_Add_Move carry a
 * letter to its slot in L_Stream and set L_Stream.Complete once all eight slots are held, after
 * which L_Stream_Move empties the slots one at a time. Highscores_Nav changes track or mode and
 * calls Highscores_Init, which must run before Highscores_Draw so that Display is filled and the
 * slide-in steps are reset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Jump_Hero
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Pole entries scroll eight times faster than the others (Speed * 4 against Speed / 2). An
        /// entry is removed once its X falls below its removal width: Size * 64 for a pole, so a
        /// Size 4 pole goes at X &lt; -256, and Size * 32 for the rest.
        /// </summary>
        void Lax_Move()
        {
            if (!Lose)
            {
                for (int a = 0; a < Obstacles.Count; a++)
                {
                    if (Obstacles[a].Pole)
                    {
                        if (Builder.Slo_On) Obstacles[a].X -= Speed * 4 / Builder.Slo_Speed; else Obstacles[a].X -= Speed * 4;

                        // Stepping a back after RemoveAt makes the loop test the entry that
                        // shifted into slot a, so that entry is not skipped.
                        if (Obstacles[a].X < -Obstacles[a].Size * 16 * 2 * 2) { Obstacles.RemoveAt(a); a--; }
                    }
                    else
                    {
                        if (Builder.Slo_On) Obstacles[a].X -= Speed / 2 / Builder.Slo_Speed; else Obstacles[a].X -= Speed / 2;

                        if (Obstacles[a].X < -Obstacles[a].Size * 16 * 2) { Obstacles.RemoveAt(a); a--; }
                    }
                }
            }
        }
        
        void Lax_Draw_Back()
        {
			// Builder.Colour is black only when Background is 5, Lightning_On is set and
			// Lightning_Delay is zero. In every other case it is white, and the white overlays
			// below use the same tint.
			if (Builder.Background == 5 && VisualEffects.Lightning_Delay == 0 && VisualEffects.Lightning_On) Builder.Colour = Color.Black; else Builder.Colour = Color.White;

			for (int a = 0; a < Obstacles.Count; a++)
            {
                if (!Obstacles[a].Pole)
                {
                    // The source strip is Size * 32 pixels wide and is drawn at two-thirds scale,
                    // so a Size 6 piece takes 192 source pixels and draws 128 wide. It moves
                    // vertically at half of View_Y.
                    spriteBatch.Draw(image_foreground[Builder.Background],
                    new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y / 2 + Obstacles[a].Y), (int)(Obstacles[a].Size * 32 / 1.5f), (int)(image_foreground[Builder.Background].Height / 1.5f)),
                    new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour);

                    // The same rectangle is drawn again in black at half alpha, which darkens the
                    // piece that was just drawn.
                    spriteBatch.Draw(image_foreground[Builder.Background],
                    new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y / 2 + Obstacles[a].Y), (int)(Obstacles[a].Size * 32 / 1.5f), (int)(image_foreground[Builder.Background].Height / 1.5f)),
                    new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Color.Black * 0.5f);
                    
                    // The overlay texture depends on Background: 3 and 4 each have their own, and
                    // every other value uses image_foreground_white. Alpha rises from 0 to 1 as
                    // White approaches White_Max.
                    if (Builder.White > 0)
                    {
                        if (Builder.Background == 3) spriteBatch.Draw(image_foreground_white_3,
                        new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y / 2 + Obstacles[a].Y), (int)(Obstacles[a].Size * 32 / 1.5f), (int)(image_foreground[Builder.Background].Height / 1.5f)),
                        new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour * MathHelper.Lerp(0, 1, Builder.White / Builder.White_Max));
                        else if (Builder.Background == 4) spriteBatch.Draw(image_foreground_white_4,
                        new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y / 2 + Obstacles[a].Y), (int)(Obstacles[a].Size * 32 / 1.5f), (int)(image_foreground[Builder.Background].Height / 1.5f)),
                        new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour * MathHelper.Lerp(0, 1, Builder.White / Builder.White_Max));
                        else spriteBatch.Draw(image_foreground_white,
                        new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y / 2 + Obstacles[a].Y), (int)(Obstacles[a].Size * 32 / 1.5f), (int)(image_foreground[Builder.Background].Height / 1.5f)),
                        new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour * MathHelper.Lerp(0, 1, Builder.White / Builder.White_Max));
                    }
                }
            }
        }

        /// <summary>
        /// Poles are drawn at double scale, Size * 64 wide and twice the texture height, at half
        /// the opacity of Builder.Colour. They shift by View_Y * 4 plus Shake_Y, eight times the
        /// vertical shift of the background pieces.
        /// </summary>
        void Lax_Draw_Front()
        {
    		if (Builder.Background == 5 && VisualEffects.Lightning_Delay == 0 && VisualEffects.Lightning_On) Builder.Colour = Color.Black; else Builder.Colour = Color.White;
			
			for (int a = 0; a < Obstacles.Count; a++)
            {
                if (Obstacles[a].Pole)
                {
                    spriteBatch.Draw(image_foreground[Builder.Background],
                    new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y * 4 + Obstacles[a].Y + Shake_Y), Obstacles[a].Size * 16 * 2 * 2, image_foreground[Builder.Background].Height * 2),
                    new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour * 0.5f);
                    
                    if (Builder.White > 0)
                    {
                        if (Builder.Background == 3) spriteBatch.Draw(image_foreground_white_3,
                        new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y * 4 + Obstacles[a].Y + Shake_Y), Obstacles[a].Size * 16 * 2 * 2, image_foreground[Builder.Background].Height * 2),
                        new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour * MathHelper.Lerp(0, 1, Builder.White / Builder.White_Max));
                        else if (Builder.Background == 4) spriteBatch.Draw(image_foreground_white_4,
                        new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y * 4 + Obstacles[a].Y + Shake_Y), Obstacles[a].Size * 16 * 2 * 2, image_foreground[Builder.Background].Height * 2),
                        new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour * MathHelper.Lerp(0, 1, Builder.White / Builder.White_Max));
                        else spriteBatch.Draw(image_foreground_white,
                        new Rectangle((int)Obstacles[a].X, (int)(360 + Builder.View_Y * 4 + Obstacles[a].Y + Shake_Y), Obstacles[a].Size * 16 * 2 * 2, image_foreground[Builder.Background].Height * 2),
                        new Rectangle(0, 0, Obstacles[a].Size * 32, image_foreground[Builder.Background].Height), Builder.Colour * MathHelper.Lerp(0, 1, Builder.White / Builder.White_Max));
                    }
                }
            }
        }
        
        /// <summary>
        /// Two spawners run independently. Delay falls at the same Speed / 2 rate the background
        /// pieces scroll, so a new piece appears once the last one has moved its own strip width
        /// plus its gap. Pole falls by one each tick, whatever the speed.
        /// </summary>
        void Lax_Stream_Move()
        {
            if (!Lose)
            {
                if (Builder.Slo_On) Lax_Stream.Delay -= Speed / 2 / Builder.Slo_Speed; else Lax_Stream.Delay -= Speed / 2;

                if (Lax_Stream.Delay <= 0)
                {
                    Obstacles.Add(new Barrier());
                    Obstacles[Obstacles.Count - 1].Size = MyMath.GetRandomInteger(4, 14);
                    Obstacles[Obstacles.Count - 1].Gap  = MyMath.GetRandomInteger(1, 10);
                    // For example, Size 5 with Gap 3 sets Delay to 256, the length of scrolling
                    // before the next piece is added.
                    Lax_Stream.Delay = Obstacles[Obstacles.Count - 1].Size * 32 + Obstacles[Obstacles.Count - 1].Gap * 32;            
                }

                Lax_Stream.Pole--;

                if (Lax_Stream.Pole <= 0)
                {
                    Obstacles.Add(new Barrier(true));
                    Obstacles[Obstacles.Count - 1].Size = MyMath.GetRandomInteger(2, 7);
                    // The pole countdown restarts at a random tick count between 120 and 600. Slow
                    // motion does not stretch it.
                    Lax_Stream.Pole = MyMath.GetRandomInteger(120, 600);
                }
            }
        }

        /// <summary>
        /// The letter moves left at the full Speed, only while it is active and Place is clear.
        /// </summary>
        void L_Move()
        {
		    if (!Lose && CurrentLetter.Active && !CurrentLetter.Place) 
		    {
                if (Builder.Slo_On) CurrentLetter.Position.X -= Speed / Builder.Slo_Speed; else CurrentLetter.Position.X -= Speed;
                // The box is centred on Position using half the texture size, with z fixed at 0. A
                // 64x64 letter at (500, 300) spans (468, 268) to (532, 332).
                CurrentLetter.Boundry.Min = new Vector3(CurrentLetter.Position.X - image_letters[CurrentLetter.Letter].Width / 2, CurrentLetter.Position.Y - image_letters[CurrentLetter.Letter].Height / 2, 0);
                CurrentLetter.Boundry.Max = new Vector3(CurrentLetter.Position.X + image_letters[CurrentLetter.Letter].Width / 2, CurrentLetter.Position.Y + image_letters[CurrentLetter.Letter].Height / 2, 0);
			    // The letter is deactivated only once its right edge has passed the left side of
			    // the screen.
			    if(CurrentLetter.Position.X < -image_letters[CurrentLetter.Letter].Width / 2) CurrentLetter.Active = false;
		    }
        }

        void L_Draw()
        {
		    if (CurrentLetter.Active && !CurrentLetter.Place) 
		    {
			    // The letter is drawn about its centre, offset by View_Y and Shake_Y.
			    spriteBatch.Draw(image_letters[CurrentLetter.Letter], new Vector2(CurrentLetter.Position.X, CurrentLetter.Position.Y + Builder.View_Y + Shake_Y), null, Color.White, 0, new Vector2(image_letters[CurrentLetter.Letter].Width / 2, image_letters[CurrentLetter.Letter].Height / 2), 1, SpriteEffects.None, 0);
		    }
        }

        void L_Stream_Move()
        {
		    // The appearance timer runs only outside practice, while not lost, with no active
		    // letter and the row not complete. Each wait is a random 600 to 1200 ticks.
		    if (!Builder.Practice && !Lose && (!CurrentLetter.Active) && !L_Stream.Complete)
            {
                L_Stream.Timer++;

			    if (L_Stream.Timer >= L_Stream.Timer_Max)
			    {
				    CurrentLetter.Active = true;
                    CurrentLetter.Place = true;
				    L_Stream.Timer = 0;
                    L_Stream.Timer_Max = MyMath.GetRandomInteger(600, 1200);
			    }
            }
            
    		// This block runs even when Lose is set. Each of the eight slots gets 30 ticks, so
    		// emptying the row takes 240 ticks.
    		if (L_Stream.Complete)
            {
	    		L_Stream.Com_Timer++;
		    	    
                // Com_Timer returns to 0 after each slot, so the burst and the sound happen once
                // per slot, on its first tick.
                if (L_Stream.Com_Timer == 1)
                {
                    for (int a = 0; a < 50; a++)
                    {
                        // Fifty particles start at the current slot, each heading along a random
                        // whole-degree angle.
                        Star.Add(new StarParticle(image_glow_blue, new Vector2(L_Stream.X[L_Stream.Com_Counter], L_Stream.Y), MyMath.GetVector(MyMath.GetRandomInteger(0, 359)) * MyMath.Lerp(1, 10), Color.White));
                        Star[Star.Count - 1].Boss = true;
                        Star[Star.Count - 1].Render = true;
                        Star[Star.Count - 1].Life_Max = 120;
                        // Life starts equal to Life_Max, so every particle begins with 120 ticks.
                        Star[Star.Count - 1].Life = Star[Star.Count - 1].Life_Max;
                    }
                   		    	
    			    MySoundBank.PlayCue("bang");
		   	    }

			    if (L_Stream.Com_Timer >= 30)
			    {
    			    L_Stream.Com_Timer = 0;
		    		L_Stream.Got[L_Stream.Com_Counter] = false;
				    L_Stream.Com_Counter++;
			
				    // After slot 7 has been emptied, Complete is cleared, and the appearance timer
				    // in the first block can run again.
				    if (L_Stream.Com_Counter >= 8)
				    {
				        L_Stream.Complete = false;
				        L_Stream.Com_Counter = 0;
                    }
			    }
		    }
        }

        void L_Stream_Draw()
        {
		    // Slots are drawn at X[a] along a shared Y, with the same scale and centring for each.
		    for (int a = 0; a < 8; a++)
		    {
			    if (L_Stream.Complete)
			    {
    	    		// During the emptying, the slot being cleared grows from scale 1 to 8 while it
    	    		// fades over its faint outline. Slots after it still show the full letter, and
    	    		// slots before it show the outline at 25%.
    	    		if(L_Stream.Com_Counter == a)
                    {
	    				spriteBatch.Draw(image_letters[a], new Vector2(L_Stream.X[a], L_Stream.Y), null, Color.White * MathHelper.Lerp(1, 0, L_Stream.Com_Timer / 30), 0, new Vector2(image_letters[a].Width / 2, image_letters[a].Height / 2), MathHelper.Lerp(1, 8, L_Stream.Com_Timer / 30), SpriteEffects.None, 0);
			            spriteBatch.Draw(image_lettersb[a], new Vector2(L_Stream.X[a], L_Stream.Y), null, Color.White * 0.25f, 0, new Vector2(image_lettersb[a].Width / 2, image_lettersb[a].Height / 2), 1, SpriteEffects.None, 0);
                    }
    				else if (L_Stream.Com_Counter < a) spriteBatch.Draw(image_letters[a], new Vector2(L_Stream.X[a], L_Stream.Y), null, Color.White, 0, new Vector2(image_letters[a].Width / 2, image_letters[a].Height / 2), 1, SpriteEffects.None, 0);
                    else spriteBatch.Draw(image_lettersb[a], new Vector2(L_Stream.X[a], L_Stream.Y), null, Color.White * 0.25f, 0, new Vector2(image_lettersb[a].Width / 2, image_lettersb[a].Height / 2), 1, SpriteEffects.None, 0);
			    }
			    else 
			    {
                    // Outside the emptying, a held slot shows its letter and a missing slot shows
                    // its outline at quarter opacity.
                    if (L_Stream.Got[a]) spriteBatch.Draw(image_letters[a], new Vector2(L_Stream.X[a], L_Stream.Y), null, Color.White, 0, new Vector2(image_letters[a].Width / 2, image_letters[a].Height / 2), 1, SpriteEffects.None, 0);
				    else spriteBatch.Draw(image_lettersb[a], new Vector2(L_Stream.X[a], L_Stream.Y), null, Color.White * 0.25f, 0, new Vector2(image_lettersb[a].Width / 2, image_lettersb[a].Height / 2), 1, SpriteEffects.None, 0);
			    }
		    }
        }

        /// <summary>
        /// Rotation is not set here, so it keeps what the last run left. That is 0 after any run
        /// that reached Stage 1.
        /// </summary>
        void L_Add_Init(Vector2 position)
        {
		    L_Add.Active = true;
		    L_Add.Stage = 0;
		    L_Add.Position = position;
        }

        /// <summary>
        /// Stage 0 spins the letter by 30 degrees a tick and slides it left until X is at most 128.
        /// The switch needs Rotation to reach 1440, four full turns, which takes 48 ticks. Rotation
        /// keeps growing during the slide, so a slide of 48 ticks or more switches stage as soon as
        /// X reaches 128.
        /// </summary>
        void L_Add_Move()
        {
    		if (L_Add.Active)
		    {
			    if (L_Add.Stage == 0)
			    {
				    L_Add.Rotation += 30;

                    if (L_Add.Position.X > 128) L_Add.Position.X -= Speed; else if (L_Add.Rotation >= 1440)
				    {
					    L_Add.Stage = 1;
					    L_Add.Rotation = 0;
                    }
			    }
			    else if (L_Add.Stage == 1)
			    {
                    // Each tick covers a tenth of the distance that is left. From 300 pixels away
                    // the letter reaches the 5-pixel threshold after 39 ticks, since 300 × 0.9^39
                    // ≈ 4.9.
                    L_Add.Position += (new Vector2(L_Stream.X[CurrentLetter.Letter], L_Stream.Y) - L_Add.Position) / 10;
	    			
				    if (Vector2.Distance(L_Add.Position, new Vector2(L_Stream.X[CurrentLetter.Letter], L_Stream.Y)) < 5)
                    {
                        L_Add.Active = false;
					    L_Stream.Got[CurrentLetter.Letter] = true;
					    // Complete is set first and then cleared if any of the eight slots is
					    // still missing, so it stays true only when all eight are held.
					    L_Stream.Complete = true;
    					
					    int a = 0;

					    for (a = 0; a < 8; a++) if (!L_Stream.Got[a]) L_Stream.Complete = false;  
    					
					    MySoundBank.PlayCue("close");
    					
					    if (L_Stream.Complete)
					    {
                            // The 25000 bonus is shown as a message, announced by voice cue and
                            // passed to Update_Score_Display.
                            Wow_Init("JUMP HERO +" + 25000 + " POINTS", 3);
                            Play_VOW("48_JumpHero");
                            Update_Score_Display(25000);

                            // Sixteen lights at 22.5-degree steps cover a full circle around the
                            // screen centre (640, 360).
                            for (a = 0; a < 16; a++) Light.Add(new light(new Vector2(1280 / 2, 720 / 2), a * 22.5f, Color.Cyan, 1, 0.01f, 120));
                        }
				    }
			    }
		    }
        }

        void L_Add_Draw()
        {
		    if (L_Add.Active)
		    {
			    // Rotation is kept in degrees and converted to radians here. The sprite spins
			    // about its centre.
			    if (L_Add.Stage == 0) spriteBatch.Draw(image_letters[CurrentLetter.Letter], L_Add.Position, null, Color.White, MathHelper.ToRadians(L_Add.Rotation), new Vector2(image_letters[CurrentLetter.Letter].Width / 2, image_letters[CurrentLetter.Letter].Height / 2), 1, SpriteEffects.None, 0);
			    else spriteBatch.Draw(image_letters[CurrentLetter.Letter], L_Add.Position, null, Color.White, MathHelper.ToRadians(L_Add.Rotation), new Vector2(image_letters[CurrentLetter.Letter].Width / 2, image_letters[CurrentLetter.Letter].Height / 2), 1, SpriteEffects.None, 0);
		    }
        }
		
        void Highscores_Nav()
        {
            // Each flag is cleared when its button is released and set when the button acts, so
            // holding a button triggers it only once.
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
            if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
            if (Control.Buttons.X == ButtonState.Released) X_Pressed = false;
            if (Control.Buttons.Y == ButtonState.Released) Y_Pressed = false;

            // Y takes priority: if Y and X are pressed in the same tick, only the mode changes.
            if (Control.Buttons.Y == ButtonState.Pressed)
            {
                if (!Y_Pressed)
                {
                    Highscore.Mode = Highscore.Mode + 1;
                    // The mode wraps from Sudden_Death back to Normal, and Highscores_Init reloads
                    // the names and restarts the slide-in.
                    if (Highscore.Mode > GameMode.Sudden_Death) Highscore.Mode = GameMode.Normal;

                    Highscores_Init();

                    MySoundBank.PlayCue("click");

                    Y_Pressed = true;
                }
            }
            else if (Control.Buttons.X == ButtonState.Pressed)
            {
                if (!X_Pressed)
                {
                    Highscore.Track_Name = Highscore.Track_Name + 1;
                    // The track wraps from Doomed back to Perception in the same way.
                    if (Highscore.Track_Name > track_name.Doomed) Highscore.Track_Name = track_name.Perception;
                          
                    Highscores_Init();

                    MySoundBank.PlayCue("click");

                    X_Pressed = true;
                }
            }

            // Leaving is blocked while SaveGameRequested is non-zero. Back and B are each checked
            // against their own flag.
            if (SaveGameRequested == 0 && ((Control.Buttons.Back == ButtonState.Pressed && !Back_Pressed) || (Control.Buttons.B == ButtonState.Pressed) && !B_Pressed))
            {
                // Each voice cue is stopped at once and replaced by a new cue from GetCue. Nothing
                // plays it here.
                VoiceCue.Stop(AudioStopOptions.Immediate); VoiceCue = MySoundBank.GetCue("01b_TheJumpHero");
                VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate); VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");

                FadeTo(state.Title);

                MySoundBank.PlayCue("click");

                // Both flags are set, so a button still held does not count again the next time
                // this method runs.
                Back_Pressed = true;
                B_Pressed = true;
            }

			// Visualization data is fetched every tick, whatever the input.
			MediaPlayer.GetVisualizationData(Visualization);
		}

        score[] Highscores_Table()
        {
            // The 18 tables are grouped by track, three modes each, in the order the index below
            // expects.
            score[][] Tables = { Highscore.Score_Perception_Normal, Highscore.Score_Perception_3Lives, Highscore.Score_Perception_SuddenDeath,
                                 Highscore.Score_PsyFi_Normal, Highscore.Score_PsyFi_3Lives, Highscore.Score_PsyFi_SuddenDeath,
                                 Highscore.Score_TechnikalSupport_Normal, Highscore.Score_TechnikalSupport_3Lives, Highscore.Score_TechnikalSupport_SuddenDeath,
                                 Highscore.Score_Pacemaker_Normal, Highscore.Score_Pacemaker_3Lives, Highscore.Score_Pacemaker_SuddenDeath,
                                 Highscore.Score_Overdrive_Normal, Highscore.Score_Overdrive_3Lives, Highscore.Score_Overdrive_SuddenDeath,
                                 Highscore.Score_Doomed_Normal, Highscore.Score_Doomed_3Lives, Highscore.Score_Doomed_SuddenDeath };

            // The index is track * 3 + mode. A track value of 2 with a mode value of 1 picks entry
            // 7.
            return Tables[(int)Highscore.Track_Name * 3 + (int)Highscore.Mode];
        }

        void Highscores_Init()
        {
            score[] Table = Highscores_Table();

            // Only Display.Length names are copied, so each table must hold at least that many
            // entries.
            for (int i = 0; i < Highscore.Display.Length; i++)
                Highscore.Display[i] = Table[i].Name;

            // Setting the three steps to zero makes the columns slide in again after every track
            // or mode change.
            Highscore.Step2 = 0;
            Highscore.Step3 = 0;
            Highscore.Step4 = 0;
        }

        void Highscores_Draw()
        {
            string[] Mode_Names = { "NORMAL", "THREE LIVES", "SUDDEN DEATH" };
            score[] Table = Highscores_Table();

            // Each call advances one step by 0.05, so a stage takes 20 draws. Each stage starts
            // only once the one before has reached exactly 1. Min clamps to exactly 1, so the
            // equality tests do succeed despite float rounding.
            Highscore.Step2 = MathHelper.Min(Highscore.Step2 + 0.05f, 1);
            if (Highscore.Step2 == 1) Highscore.Step3 = MathHelper.Min(Highscore.Step3 + 0.05f, 1);
            if (Highscore.Step3 == 1) Highscore.Step4 = MathHelper.Min(Highscore.Step4 + 0.05f, 1);
            // Ranks slide in from -200 to 300, and names from -200 to 380, while scores come in
            // from the right, 1480 to 980.
            Highscore.Column2Position = MathHelper.Lerp(-200, 300, Highscore.Step2);
            Highscore.Column3Position = MathHelper.Lerp(-200, 380, Highscore.Step3);
            Highscore.Column4Position = MathHelper.Lerp(1480, 980, Highscore.Step4);

            spriteBatch.Draw(image_title, Vector2.Zero, Color.White);
            spriteBatch.Draw(image_leaders, new Vector2(640, 90), null, Color.White, 0, new Vector2(image_leaders.Width / 2, image_leaders.Height / 2), 1, SpriteEffects.None, 0);

            // The heading uses the upper-cased enum name of the track. The mode value indexes
            // Mode_Names, so it must be 0, 1 or 2.
            string Heading = Highscore.Track_Name.ToString().ToUpper() + " - " + Mode_Names[(int)Highscore.Mode];
            spriteBatch.DrawString(Font, Heading, new Vector2(640, 160), Text_Color, 0, new Vector2(Font.MeasureString(Heading).X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);

            for (int i = 0; i < Highscore.Display.Length; i++)
            {
                float y = 210 + i * 40;
                spriteBatch.DrawString(Font, (i + 1).ToString() + ".", new Vector2(Highscore.Column2Position, y), Text_Color);
                spriteBatch.DrawString(Font, Highscore.Display[i], new Vector2(Highscore.Column3Position, y), Text_Color);
                // Scores are zero-padded to seven digits, so 4200 prints as 0004200. The origin at
                // the width of "0000000" puts the text's right edge at Column4Position.
                spriteBatch.DrawString(Font, Table[i].Score.ToString("0000000"), new Vector2(Highscore.Column4Position, y), Text_Color, 0, new Vector2(Font.MeasureString("0000000").X, 0), 1, SpriteEffects.None, 0);
            }

            // Button hints run along y = 648. BACK starts at 128, while TRACK and MODE end at 640
            // and 1152, each with its icon 5 pixels to the left of the label.
            spriteBatch.Draw(image_control_b, new Vector2(128, 648 - image_control_b.Height / 2), Color.White);
            spriteBatch.DrawString(Font, "BACK", new Vector2(128 + image_control_b.Width + 5, 648 - Font.MeasureString("0").Y / 2), Text_Color);
            spriteBatch.Draw(image_control_x, new Vector2(640 - image_control_x.Width - 5 - Font.MeasureString("TRACK").X, 648 - image_control_x.Height / 2), Color.White);
            spriteBatch.DrawString(Font, "TRACK", new Vector2(640 - Font.MeasureString("TRACK").X, 648 - Font.MeasureString("0").Y / 2), Text_Color);
            spriteBatch.Draw(image_control_y, new Vector2(1152 - image_control_y.Width - 5 - Font.MeasureString("MODE").X, 648 - image_control_y.Height / 2), Color.White);
            spriteBatch.DrawString(Font, "MODE", new Vector2(1152 - Font.MeasureString("MODE").X, 648 - Font.MeasureString("0").Y / 2), Text_Color);
        }
	}
}
