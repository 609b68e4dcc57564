/*
 * Runs the per-frame update and draw steps for the splash, title menu and mode-select screens,
 * switching between them with FadeTo. Every input handler reads a GamePadState into the shared
 * Control field. Per-button flags such as A_Pressed and Move_Pressed are set when a press is
 * handled and cleared only when the button is released, so a held button acts once. Title_Nav
 * first waits on the "press start" screen, where any of four pads can press Start and become
 * Primary_Pad; after that only Primary_Pad drives the menu and the select screen. A secondary
 * voice cue is shared by Play_VOW and the select screen, so starting one line cuts off the
 * previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Threading;
using System.Xml.Serialization;

namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void Play_VOW(string vo)
        {
            // Cutting off the running line keeps at most one secondary voice line audible, so fast
            // menu scrolling never stacks lines on top of each other.
            VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate);
            // An XACT cue cannot be played again once it has played, so a new cue is fetched from
            // the sound bank for every line.
            VoiceOverSecondaryCue = MySoundBank.GetCue(vo);
            VoiceOverSecondaryCue.Play();
        }

        //SPLASH

        void Splash_Nav()
        {
            // The check is for equality, so the fade is requested once, on the call that takes the
            // counter to 160. Later calls move the counter past 160 and never match again.
            Splash_Counter++;
            if (Splash_Counter == 160) FadeTo(state.Title);
        }

        void Splash_Draw()
        {
            // The coin is centred on the 1280x720 screen and spun by Coin degrees around its own
            // centre. The logo is drawn over it at the same point without rotation.
            spriteBatch.Draw(image_mirovia_coin, new Vector2(1280 / 2, 720 / 2), null, Color.White, MathHelper.ToRadians(Coin), new Vector2(image_mirovia_coin.Width / 2, image_mirovia_coin.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_mirovia_logo, new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_mirovia_logo.Width / 2, image_mirovia_logo.Height / 2), 1, SpriteEffects.None, 0);
        }

        //TITLE

        void Title_Nav()
        {
            // While Press_Start is true the title waits for any pad. Otherwise the menu is live.
            if (Press_Start)
            {
                // Back_Pressed is cleared only when all four pads have released Back. Without
                // this, the Back press that left the menu would go on to exit the game.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Released) Back_Pressed = false;
                if (Back_Pressed == false)
                {
                    for (int a = 0; a < 4; a++)
                    {
                        // Pads are scanned in index order. The first one holding Start wins and
                        // becomes Primary_Pad.
                        Control = GamePad.GetState((PlayerIndex)a);
                        if (Control.Buttons.Start == ButtonState.Pressed)
                        {
                            // When save data is used, menu input stays blocked after this point
                            // until DataLoaded is true and a connected storage device exists; see
                            // the else-if condition below.
                            if (Uses_Data)
                            {
                                Create_Set();
                                DataLoaded = false;
                                StorageDeviceSelected = false;
                            }
                            else DataLoaded = true;

                            Menu_Selection = 0;
                            Press_Start = false;
                            Primary_Pad = a;

                            // Each item starts just below the bottom edge, with a target 50 pixels
                            // below the previous one and a staggered start delay. For example,
                            // item 2 gets target Y 450 and Delay 21, so it begins to slide 20
                            // frames after item 0.
                            for (int b = 0; b < MenuItem.Count; b++)
                            {
                                MenuItem[b].Y = 720 + MenuItem[b].Image.Height / 2;
                                MenuItem[b].Target_Y = 350 + (b * 50);
                                MenuItem[b].Delay = b * 10 + 1;
                            }

                            // The menu animation code further down waits out these 30 frames
                            // before scales or positions change.
                            Menu_Delay = 30;
                            MySoundBank.PlayCue("click");
                            // Stopping here keeps a later pad in the same frame from overriding
                            // Primary_Pad.
                            break;
                        }
                        else if (Control.Buttons.Back == ButtonState.Pressed) Exit();
                    }
                }
            }
            else if (Uses_Data == false || DataLoaded == true && Storage_Device != null && Storage_Device.IsConnected == true && SaveGameRequested == 0)
            {
                // && binds tighter than ||, so this branch runs when save data is unused, or when
                // data is loaded, the device is connected and no save request is pending.
                Control = GamePad.GetState((PlayerIndex)Primary_Pad);
                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
                // Move_Pressed is cleared only when the D-pad is released and the stick's vertical
                // axis is exactly zero. This gives one step per push.
                if (Control.DPad.Down == ButtonState.Released && Control.DPad.Up == ButtonState.Released && Control.ThumbSticks.Left.Y == 0) Move_Pressed = false;
                if (Control.DPad.Down == ButtonState.Pressed || Control.ThumbSticks.Left.Y < 0)
                {
                    if (Move_Pressed == false)
                    {
                        Menu_Selection++;
                        // Moving down past the last item wraps to item 0. Moving up from item 0
                        // wraps to the last item.
                        if (Menu_Selection == MenuItem.Count) Menu_Selection = 0;
                        MySoundBank.PlayCue("move");
                        // Items 0, 1, 2 and 4 have voice lines. Items 3 and 5 move silently apart
                        // from the "move" cue.
                        if (Menu_Selection == 0) Play_VOW("02_play");
                        if (Menu_Selection == 1) Play_VOW("03_FreeRun");
                        if (Menu_Selection == 2) Play_VOW("04_Leaders");
                        if (Menu_Selection == 4) Play_VOW("05_technical");
                        Move_Pressed = true;
                    }
                }
                else if (Control.DPad.Up == ButtonState.Pressed || Control.ThumbSticks.Left.Y > 0)
                {
                    if (Move_Pressed == false)
                    {
                        Menu_Selection--;
                        if (Menu_Selection == -1) Menu_Selection = MenuItem.Count - 1;
                        MySoundBank.PlayCue("move");
                        if (Menu_Selection == 0) Play_VOW("02_play");
                        if (Menu_Selection == 1) Play_VOW("03_FreeRun");
                        if (Menu_Selection == 2) Play_VOW("04_Leaders");
                        if (Menu_Selection == 4) Play_VOW("05_technical");
                        Move_Pressed = true;
                    }
                }
                else if (Control.Buttons.A == ButtonState.Pressed)
                {
                    if (A_Pressed == false)
                    {
                        // Item 0 starts a normal run with speeds 8 to 15. Item 1 starts free run
                        // with speeds 5 to 15, and only when LOCKED is false; otherwise it plays a
                        // voice line and stays on the title.
                        if (Menu_Selection == 0)
                        {
                            Free_Run = false;
                            Speed_Min = 8;
                            Speed_Max = 15;
                            FadeTo(state.Select);
                        }

                        if (Menu_Selection == 1)
                        {
                            if (LOCKED == false)
                            {
                                Free_Run = true;
                                Speed_Min = 5;
                                Speed_Max = 15;
                                FadeTo(state.Select);
                            }
                            else Play_VOW("09_CompleteTheTutorial");
                        }
                        else if (Menu_Selection == 2)
                        {
                            FadeTo(state.Highscores);
                            Play_VOW("07_TheLeadersOf");
                        }
                        else if (Menu_Selection == 3)
                        {
                            // The music toggle sets the Volume object's level and
                            // MediaPlayer.Volume together, and swaps the item's image so the menu
                            // shows the current state.
                            if (Music_Is_On == true)
                            {
                                Music_Is_On = false;
                                Volume.SetVolume(0f);
                                MediaPlayer.Volume = 0;
                                MenuItem[3].Image = image_menu_musicoff;
                            }
                            else
                            {
                                Music_Is_On = true;
                                Volume.SetVolume(1.0f);
                                MediaPlayer.Volume = 0.2f;
                                MenuItem[3].Image = image_menu_musicon;
                            }
                        }
                        else if (Menu_Selection == 4)
                        {
                        }
                        else if (Menu_Selection == 5)
                        {
                            // The marketplace opens only for a signed-in profile on Primary_Pad
                            // that is on LIVE and allowed to purchase content. Any other case
                            // shows a message box addressed to that pad's player number.
                            if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive == true && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent == true)
                            {
                                Menu_Selection = 0;
                                MySoundBank.PlayCue("click");
                                Guide.ShowMarketplace((PlayerIndex)Primary_Pad);
                            }
                            else Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1).ToString(), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<string>() { "Ok" }, MessageBoxIcon.Alert);
                        }
                        // This click cue plays after every handled A press, including presses that
                        // did nothing.
                        MySoundBank.PlayCue("click");
                        A_Pressed = true;
                    }
                }
                else if (Control.Buttons.Back == ButtonState.Pressed)
                {
                    if (Back_Pressed == false)
                    {
                        // Returning to the "press start" state sets Back_Pressed. The top branch
                        // then waits until every pad releases Back, so the same press does not
                        // exit the game.
                        Press_Start = true;
                        MySoundBank.PlayCue("click");
                        Back_Pressed = true;
                    }
                }

                // No scaling or sliding happens until Menu_Delay, set when Start was pressed, has
                // counted down to zero.
                if (Menu_Delay > 0) Menu_Delay--;
                else
                {
                    for (int a = 0; a < MenuItem.Count; a++)
                    {
                        // The selected item grows toward full size and all other items shrink
                        // toward their Scale_Min. Both move 0.05 per frame and are clamped so they
                        // never overshoot the target.
                        if (a == Menu_Selection) MenuItem[a].Scale_Target = 1f;
                        else MenuItem[a].Scale_Target = MenuItem[a].Scale_Min;
                        if (MenuItem[a].Scale < MenuItem[a].Scale_Target)
                        {
                            MenuItem[a].Scale += 0.05f;
                            if (MenuItem[a].Scale > MenuItem[a].Scale_Target) MenuItem[a].Scale = MenuItem[a].Scale_Target;
                        }
                        if (MenuItem[a].Scale > MenuItem[a].Scale_Target)
                        {
                            MenuItem[a].Scale -= 0.05f;
                            if (MenuItem[a].Scale < MenuItem[a].Scale_Target) MenuItem[a].Scale = MenuItem[a].Scale_Target;
                        }

                        // An item stays below the screen until its delay runs out. It plays
                        // "slide" on the frame the delay reaches zero and then covers a fifth of
                        // the remaining distance each frame, for example 720+h/2 toward 350,
                        // easing in.
                        if (MenuItem[a].Delay > 0)
                        {
                            MenuItem[a].Delay--;
                            if (MenuItem[a].Delay == 0) MySoundBank.PlayCue("slide");
                        }
                        else MenuItem[a].Y += (MenuItem[a].Target_Y - MenuItem[a].Y) / 5;
                    }
                }
            }

            // Pulse is kept below 360 and drives the sine pulse of the "PRESS START" text in
            // Title_Draw.
            Pulse += 0.1f;
            if (Pulse >= 360f) Pulse -= 360f;

            // The spectrum is sampled here every frame and drawn as bars in Title_Draw.
            MediaPlayer.GetVisualizationData(Visualization);

            // Each frame adds one fire sprite at each of two points 225 pixels in from the left
            // and right edges and 72 above the bottom. Each is aimed at a random angle between 355
            // and 365 degrees and scaled by 10.
            Fire.Add(new FireSprite(new Vector2(225, 720 - 72), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(355, 365))) * 10));
            Fire.Add(new FireSprite(new Vector2(1280 - 225, 720 - 72), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(355, 365))) * 10));
            Fire_Move();

            // Title_Boom is a one-shot trigger. It is cleared right away, so the burst of 100
            // stars per side, the sound and the voice line happen once per trigger.
            if (Title_Boom == true)
            {
                Title_Boom = false;

                for (int a = 0; a < 100; a++)
                {
                    Star.Add(new StarParticle(image_star, new Vector2(225, 720 - 72), MyMath.GetVector(MathHelper.ToRadians(MyMath.Lerp(335, 385))) * MyMath.Lerp(1, 20), Color.White));
                    // Each star is set as Boss with a 180-frame life, filled to its maximum.
                    Star[Star.Count - 1].Boss = true;
                    Star[Star.Count - 1].Life_Max = 180;
                    Star[Star.Count - 1].Life = Star[Star.Count - 1].Life_Max;
                }

                for (int a = 0; a < 100; a++)
                {
                    Star.Add(new StarParticle(image_star, new Vector2(1280 - 225, 720 - 72), MyMath.GetVector(MathHelper.ToRadians(MyMath.Lerp(335, 385))) * MyMath.Lerp(1, 20), Color.White));
                    Star[Star.Count - 1].Boss = true;
                    Star[Star.Count - 1].Life_Max = 180;
                    Star[Star.Count - 1].Life = Star[Star.Count - 1].Life_Max;
                }

                MySoundBank.PlayCue("land_super");
                Play_VOW("01b_TheJumpHero");
            }

            // The burst starts on the frame the countdown goes from 2 to 1. A countdown that
            // starts at 1 drops to 0 first and never reaches this test.
            if (Title_Firecracker > 0) Title_Firecracker--;
            if (Title_Firecracker == 1)
            {
                int Counter = 1;
                // Counter grows only after firecrackers whose Alpha is true, so a firecracker with
                // Alpha false shares its timer with the next one. For flags true, false, true the
                // timers are 1, 1+r and 1+r, where r is a random 2 to 10.
                for (int a = 0; a < Firecracker.Count; a++)
                {
                    Firecracker[a].Active = true;
                    Firecracker[a].Timer = Counter;
                    if (Firecracker[a].Alpha == true) Counter += MyMath.GetRandomInteger(2, 10);
                }
            }

            Star_Move();
        }

        void Title_Draw()
        {
            // Layers are drawn back to front: background, fire, spectrum bars, the image_title2
            // overlay, then the prompt or menu, stars and the unlock badge.
            spriteBatch.Draw(image_title, Vector2.Zero, Color.White);

            Fire_Draw();
            // Every fourth of the 256 frequency bands is drawn, giving 64 bars. The left set runs
            // from x 134 toward the centre, and the right set mirrors it from x 1152 inward.
            for (int a = 0; a < 256; a += 4)
            {
                // The bar's bottom sits at y 649 and its height is the band value times 360, less
                // half of Builder.View_Y. For a band of 0.5 with View_Y 0, the top is at 469 and
                // the height is 180. The cyan is faded by the same band value.
                spriteBatch.Draw(image_box, new Rectangle((int)MathHelper.Lerp(0, 509, (float)a / 255) + 131 + 3, 720 - 71 - (int)(Visualization.Frequencies[a] * 360 - Builder.View_Y / 2), 2, 720 - 71 - (720 - 71 - (int)(Visualization.Frequencies[a] * 360 - Builder.View_Y / 2))), new Color(0, 255, 255) * Visualization.Frequencies[a]);
                // The right side skips band 0, so the first mirrored bar is at band 4.
                if (a > 0) spriteBatch.Draw(image_box, new Rectangle((int)MathHelper.Lerp(509, 0, (float)a / 255) + 640 + 3, 720 - 71 - (int)(Visualization.Frequencies[a] * 360 - Builder.View_Y / 2), 2, 720 - 71 - (720 - 71 - (int)(Visualization.Frequencies[a] * 360 - Builder.View_Y / 2))), new Color(0, 255, 255) * Visualization.Frequencies[a]);
            }

            spriteBatch.Draw(image_title2, Vector2.Zero, Color.White);

            // The prompt's scale swings between 0.70 and 0.80 with the sine of Pulse. It is
            // centred horizontally by the measured text width and vertically by the height of "0".
            if (Press_Start == true) spriteBatch.DrawString(Font, "PRESS START", new Vector2(1280 / 2, 410), Text_Color, 0, new Vector2(Font.MeasureString("PRESS START").X / 2, Font.MeasureString("0").Y / 2), 0.75f + (float)Math.Sin(Pulse) / 20, SpriteEffects.None, 0);
            else if (DataLoaded == true && SaveGameRequested == 0) Draw_Main_Menu();

            Star_Draw();

            // The position minus half the width, combined with a centred origin, puts the badge's
            // right edge at x 1152, level with menu item 1. Trial mode shows one badge and a
            // locked game shows the other.
            if (Guide.IsTrialMode == true) spriteBatch.Draw(image_unlock, new Vector2(1152 - image_unlock.Width / 2, MenuItem[1].Y - 5), null, Color.White, 0, new Vector2(image_unlock.Width / 2, image_unlock.Height / 2), 1, SpriteEffects.None, 0);
            else if (LOCKED == true) spriteBatch.Draw(image_unlock_2, new Vector2(1152 - image_unlock_2.Width / 2, MenuItem[1].Y - 5), null, Color.White, 0, new Vector2(image_unlock_2.Width / 2, image_unlock_2.Height / 2), 1, SpriteEffects.None, 0);
        }

        void Draw_Main_Menu()
        {
            for (int a = 0; a < MenuItem.Count; a++)
            {
                spriteBatch.Draw(MenuItem[a].Image, new Vector2(1280 / 2, MenuItem[a].Y), null, Color.White, 0, new Vector2(MenuItem[a].Image.Width / 2, MenuItem[a].Image.Height / 2), MenuItem[a].Scale, SpriteEffects.None, 0);
                // A black copy is drawn over each item, its opacity rising from 0 at full scale to
                // 0.25 at Scale_Min. For example, with Scale_Min 0.8, an item at 0.9 gets a shade
                // of 0.125, so unselected items look dimmer.
                spriteBatch.Draw(MenuItem[a].Image, new Vector2(1280 / 2, MenuItem[a].Y), null, Color.Black * MathHelper.Lerp(0, 0.25f, (1 - MenuItem[a].Scale) / (1 - MenuItem[a].Scale_Min)), 0, new Vector2(MenuItem[a].Image.Width / 2, MenuItem[a].Image.Height / 2), MenuItem[a].Scale, SpriteEffects.None, 0);

                // The lock icon follows item 1's position and scale. Its origin is placed 200
                // pixels into the image.
                if (LOCKED == true && a == 1) spriteBatch.Draw(image_lock, new Vector2(1280 / 2, MenuItem[a].Y - 7), null, Color.White, 0, new Vector2(200, image_lock.Height / 2), MenuItem[a].Scale, SpriteEffects.None, 0);
            }
        }

        //SELECT

        void Select_Init()
        {
            // The three cursor stops match the three game modes, in the same order as Sel_Num.
            // Each stop is shifted up by Sel_Offset.
            Sel_Pos = new Vector2[] { new Vector2(1280 / 2, 466 - Sel_Offset), new Vector2(1280 / 2, 527 - Sel_Offset), new Vector2(1280 / 2, 587 - Sel_Offset) };
            Players = 1;
            Sel_Num = 0;
            Sel_Y = Sel_Pos[0].Y;
            Sel_Target_Y = Sel_Y;
            Help_Fade = Help_Fade_Max;
            Tutorial = new tutorial();
            // A locked game always opens the select screen in tutorial mode.
            if (LOCKED == false) Tutorial.Active = false;
            else Tutorial.Active = true;

            if (Tutorial.Active == true) Play_VOW("06_SelectNormalto");
        }

        void Select_Nav()
        {
            // Only Primary_Pad, chosen on the title screen, controls this screen.
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
            if (Control.Buttons.Start == ButtonState.Released) Start_Pressed = false;
            if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
            if (Control.Buttons.Y == ButtonState.Released) Y_Pressed = false;

            // Move_Pressed is cleared only when all four D-pad directions are released and the
            // left stick is exactly centred.
            if (Control.DPad.Left == ButtonState.Released && Control.DPad.Right == ButtonState.Released && Control.DPad.Up == ButtonState.Released && Control.DPad.Down == ButtonState.Released && Control.ThumbSticks.Left == Vector2.Zero) Move_Pressed = false;



            // Horizontal stick input needs more than half deflection, while any vertical
            // deflection moves the selection up or down.
            if (Control.DPad.Left == ButtonState.Pressed || Control.ThumbSticks.Left.X < -0.5f)
            {
                if (Move_Pressed == false)
                {
                    int Old_Players = Players;

                    if (Tutorial.Active == false)
                    {
                        // Player count cycles from 1 to 9, and going left from 1 wraps to 9. In
                        // tutorial mode the count stays fixed, but the "move" cue still plays.
                        Players--;
                        if (Players < 1) Players = 9;
                    }

                    Move_Pressed = true;
                    MySoundBank.PlayCue("move");

                    if (Tutorial.Active == false)
                    {
                        // A voice line plays only when crossing between one player and more.
                        // Stepping from 2 to 1 or wrapping from 9 to 1 says single player; the
                        // reverse steps say multiplayer.
                        if (Players == 1 && (Old_Players == 2 || Old_Players == 9)) Play_VOW("14_SinglePlayer");
                        if (Old_Players == 1 && (Players == 2 || Players == 9)) Play_VOW("13_Multiplayer");
                    }
                }
            }
            else if (Control.DPad.Right == ButtonState.Pressed || Control.ThumbSticks.Left.X > 0.5f)
            {
                if (Move_Pressed == false)
                {
                    int Old_Players = Players;

                    if (Tutorial.Active == false)
                    {
                        Players++;
                        if (Players > 9) Players = 1;
                    }

                    Move_Pressed = true;
                    MySoundBank.PlayCue("move");

                    if (Tutorial.Active == false)
                    {
                        if (Players == 1 && (Old_Players == 2 || Old_Players == 9)) Play_VOW("14_SinglePlayer");
                        if (Old_Players == 1 && (Players == 2 || Players == 9)) Play_VOW("13_Multiplayer");
                    }
                }
            }
            else if (Control.DPad.Up == ButtonState.Pressed || Control.ThumbSticks.Left.Y > 0)
            {
                if (Move_Pressed == false)
                {
                    Sel_Num--;
                    // Sel_Num wraps within 0 to 2. Help_Fade is refilled on every change so the
                    // help text shows again.
                    if (Sel_Num < 0) Sel_Num = 2;
                    Sel_Target_Y = Sel_Pos[Sel_Num].Y;
                    Help_Fade = Help_Fade_Max;
                    Move_Pressed = true;
                    MySoundBank.PlayCue("move");
                    if (Sel_Num == 0)
                    {
                        if (Tutorial.Active == true) Play_VOW("06_SelectNormalto");
                        else Play_VOW("10_Normal_mode");
                    }
                    if (Sel_Num == 1) Play_VOW("11_ThreeLivesOnly");
                    if (Sel_Num == 2) Play_VOW("12_SuddenDeath");
                }
            }
            else if (Control.DPad.Down == ButtonState.Pressed || Control.ThumbSticks.Left.Y < 0)
            {
                if (Move_Pressed == false)
                {
                    Sel_Num++;
                    if (Sel_Num > 2) Sel_Num = 0;
                    Sel_Target_Y = Sel_Pos[Sel_Num].Y;
                    Help_Fade = Help_Fade_Max;
                    Move_Pressed = true;

                    Leader_Score = 0;

                    Score_Best = new int[9];
                    MySoundBank.PlayCue("move");
                    if (Sel_Num == 0)
                    {
                        if (Tutorial.Active == true) Play_VOW("06_SelectNormalto");
                        else Play_VOW("10_Normal_mode");
                    }
                    if (Sel_Num == 1) Play_VOW("11_ThreeLivesOnly");
                    if (Sel_Num == 2) Play_VOW("12_SuddenDeath");
                }
            }
            else if (Control.Buttons.A == ButtonState.Pressed || Control.Buttons.Start == ButtonState.Pressed)
            {
                if (A_Pressed == false && Start_Pressed == false)
                {
                    // In tutorial mode only the first mode can be started; any other choice plays
                    // the "complete the tutorial" line instead.
                    if (Tutorial.Active == false || Sel_Num == 0)
                    {
                        // The cast assumes the first three GameMode values follow the cursor
                        // order.
                        Mode = (GameMode)Sel_Num;
                        Current_Player = -1;
                        FadeTo(state.Play);
                        
                        // The secondary cue is stopped and replaced with a fresh, unplayed cue, so
                        // later Stop calls on it have a valid cue object.
                        VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate);
                        VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");

                        // Free run, single player, multiplayer and tutorial each get their own
                        // opening line.
                        if (Free_Run == true) Play_VO("15_InFreeRunMode");
                        else if (Tutorial.Active == false)
                        {
                            if (Players == 1) Play_VO("16_SelectASong");
                            else Play_VO("52_WelcomeToMultiplayer");
                        }
                        else Play_VO("23_ThisIsTheTutorial");
                    }
                    else Play_VOW("09_CompleteTheTutorial");
                    A_Pressed = true;
                    Start_Pressed = true;
                    MySoundBank.PlayCue("click");
                }
            }
            else if (Control.Buttons.B == ButtonState.Pressed || Control.Buttons.Back == ButtonState.Pressed)
            {
                if (B_Pressed == false && Back_Pressed == false)
                {
                    // Both voice cues are silenced and replaced before returning to the title, so
                    // no select-screen line runs on into the menu.
                    VoiceCue.Stop(AudioStopOptions.Immediate);
                    VoiceCue = MySoundBank.GetCue("01b_TheJumpHero");

                    VoiceOverSecondaryCue.Stop(AudioStopOptions.Immediate);
                    VoiceOverSecondaryCue = MySoundBank.GetCue("01b_TheJumpHero");

                    FadeTo(state.Title);
                    // Back_Pressed stays true until Back is released. This keeps the same press
                    // from also sending the title menu back to the "press start" state.
                    B_Pressed = true;
                    Back_Pressed = true;
                    MySoundBank.PlayCue("click");
                }
            }
            else if (Control.Buttons.Y == ButtonState.Pressed)
            {
                if (Y_Pressed == false)
                {
                    // Y toggles tutorial mode only in an unlocked normal run. The player count is
                    // reset to 1 because the count cannot change while the tutorial is active.
                    if (LOCKED == false && Free_Run == false)
                    {
                        Tutorial.Active = !Tutorial.Active;
                        Players = 1;
                        MySoundBank.PlayCue("click");
                        Y_Pressed = true;
                    }
                }
            }

            // The cursor moves half the remaining distance to its target each frame. For example,
            // 466 to 527 goes 496.5, then 511.75, and so on.
            Sel_Y += (Sel_Target_Y - Sel_Y) / 2;

            MediaPlayer.GetVisualizationData(Visualization);

            if (Help_Fade > 0) Help_Fade--;

        }
    }
}
