/*
 * Per-frame update and draw routines for Game1's background particles (fire, glass, rain, bubbles,
 * smog, leaves), window panes, the trophy banner, floating tutorial hints and life-loss markers,
 * plus the check that starts a nemesis fight. The Move methods advance the shared lists each
 * frame. Most of them scroll items left by a fraction of Speed unless Lose is set, and they divide
 * each step by Builder.Slo_Speed while Builder.Slo_On is true, so slow motion stretches that
 * motion evenly. FX_Move spawns items according to Builder.Background, and the Move methods remove
 * expired or off-screen items, stepping the index back after each RemoveAt. The Draw methods
 * render the same lists with spriteBatch, adding Builder.View_Y times a per-layer parallax factor
 * to Y.
 */
#region Using Statements
using System;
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Misc Methods
        /// <summary>
        /// Starts at most one nemesis fight per call, and only in multiplayer while no nemesis is
        /// active. Example: Players=2, Current_Player=0, Score_Best={0,500}, Score=520 clamps Score
        /// to 500 and starts a fight in Player_Colour[1].
        /// </summary>
        private void Nemesis_Check()
        {
            if (Players > 1 && !Nemesis.Active)
            {
                for (int i = 0; i < Score_Best.Length; i++)
                {
                    // Skips the current player and players with no positive best score, so an
                    // empty record never triggers a fight.
                    if (i != Current_Player && Score_Best[i] > 0)
                    {
                        if (Score > Score_Best[i] && !Nemesis_Fight[i])
                        {
                            // Pulls the score back to the beaten best before the fight starts.
                            // Nemesis_Fight[i] keeps the same opponent from being chosen again,
                            // and break stops the scan after the first match.
                            Score = Score_Best[i];
                            Nemesis_Init(Player_Colour[i]); Nemesis_Fight[i] = true; break;
                        }
                    }
                }
            }
        }
        #endregion
        #region Effects Methods
        /// <summary>
        /// Ages each fire particle through colour stages and moves, spins and expires it.
        /// </summary>
        private void Fire_Move()
        {
            for (int i = 0; i < Fire.Count; i++)
            {
                // Colour rises from its start to at most 4. Each stage lasts Life_Max/5 frames, so
                // with Life_Max=50 the colour steps up every 10 frames.
                if (Fire[i].Colour < 4)
                {
                    if (Builder.Slo_On) Fire[i].Counter += 1f / Builder.Slo_Speed; else Fire[i].Counter++;
                    if (Fire[i].Counter >= Fire[i].Life_Max / 5f) { Fire[i].Counter = 0; Fire[i].Colour++; }
                }
                // Particles follow the scroll at 0.75 of Speed only during play and before a loss.
                if (!Lose && State == state.Play)
                {
                    if (Builder.Slo_On) Fire[i].Position.X -= Speed * 0.75f / Builder.Slo_Speed;
                    else Fire[i].Position.X -= Speed * 0.75f;
                }
                if (Builder.Slo_On) Fire[i].Position += Fire[i].Direction / Builder.Slo_Speed;
                else Fire[i].Position += Fire[i].Direction;
                // Spin rate is Lerp(0,20,Life/Life_Max) degrees per frame. It starts at 20 when
                // Life equals Life_Max and slows toward 0 as the particle dies.
                if (Builder.Slo_On) Fire[i].Rotation += MathHelper.Lerp(0, 20, Fire[i].Life / Fire[i].Life_Max) / Builder.Slo_Speed;
                else Fire[i].Rotation += MathHelper.Lerp(0, 20, Fire[i].Life / Fire[i].Life_Max);
                if (Builder.Slo_On) Fire[i].Life -= 1f / Builder.Slo_Speed;
                else Fire[i].Life--;
                // The i-- makes the loop revisit the index that the next particle shifted into.
                if (Fire[i].Life <= 0) { Fire.RemoveAt(i); i--; }
            }
        }
        /// <summary>
        /// Must be called while spriteBatch is open, because it ends the current batch and reopens
        /// one afterwards.
        /// </summary>
        private void Fire_Draw()
        {
            spriteBatch.End();
            // Additive blending makes overlapping flames brighten instead of covering each other.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            for (int i = 0; i < Fire.Count; i++)
            {
                // In play the particles get half of View_Y as parallax. Elsewhere they are drawn
                // at their raw position.
                if (State == state.Play)
                {
                    // The guard keeps Colour+1 at most 4 and skips the final stage. The tint
                    // blends from the current to the next Fire_Color by how far the stage counter
                    // has run. Scale moves from 0.5 at birth to Scale at death.
                    if (Fire[i].Colour < 3 || (Fire[i].Colour == 3 && Fire[i].Counter < Fire[i].Life_Max / 5f))
                        spriteBatch.Draw(image_fire, new Vector2(Fire[i].Position.X, Fire[i].Position.Y + Builder.View_Y * 0.5f), null, Color.Lerp(Fire_Color[Fire[i].Colour], Fire_Color[Fire[i].Colour + 1], Fire[i].Counter / (Fire[i].Life_Max / 5f)), MathHelper.ToRadians(Fire[i].Rotation), new Vector2(image_fire.Width / 2, image_fire.Height / 2), MathHelper.Lerp(Fire[i].Scale, 0.5f, Fire[i].Life / Fire[i].Life_Max), SpriteEffects.None, 0f);
                }
                else
                {
                    if (Fire[i].Colour < 3 || (Fire[i].Colour == 3 && Fire[i].Counter < Fire[i].Life_Max / 5f))
                        spriteBatch.Draw(image_fire, Fire[i].Position, null, Color.Lerp(Fire_Color[Fire[i].Colour], Fire_Color[Fire[i].Colour + 1], Fire[i].Counter / (Fire[i].Life_Max / 5f)), MathHelper.ToRadians(Fire[i].Rotation), new Vector2(image_fire.Width / 2, image_fire.Height / 2), MathHelper.Lerp(Fire[i].Scale, 0.5f, Fire[i].Life / Fire[i].Life_Max), SpriteEffects.None, 0f);
                }
            }
            // Restores a default batch so later draws in the frame aren't additive.
            spriteBatch.End();
            spriteBatch.Begin();
        }
        /// <summary>
        /// Panes stay frozen once Lose is set, including their bounds and removal.
        /// </summary>
        private void Pane_Move()
        {
            if (!Lose)
            {
                for (int i = 0; i < Pane.Count; i++)
                {
                    if (Builder.Slo_On) Pane[i].Position.X -= Speed / Builder.Slo_Speed;
                    else Pane[i].Position.X -= Speed;
                    // The collision box is 8 px wide. It spans from Size*32 above Position.Y to
                    // Size*16 below it.
                    Pane[i].Boundry.Min = new Vector3(Pane[i].Position.X - 4, Pane[i].Position.Y - Pane[i].Size * 32, 0);
                    Pane[i].Boundry.Max = new Vector3(Pane[i].Position.X + 4, Pane[i].Position.Y + Pane[i].Size * 32 / 2, 0);
                    // Fires once per tutorial, when a roof-jump pane comes within 200 px ahead of
                    // the Man before he has jumped. It then pauses the game, plays the click and
                    // voice cue and sets Start_Pressed.
                    if (Tutorial.Active && !Tutorial.Trigger_Stunt_Jump && Pane[i].Roof_Jump && Pane[i].Position.X < Man.Position.X + 200 && !Man.Jumped)
                    {
                        Tutorial.Trigger_Stunt_Jump = true;
                        Tutorial.Show_Stunt_Jump = true;
                        Pause_Game();
                        MySoundBank.PlayCue("click");
                        Play_VO("33_WhenYouSee");
                        Start_Pressed = true;
                    }
                    // A pane is dropped once its centre is half an image width past the left edge.
                    if (Pane[i].Position.X < -image_pane.Width / 2)
                    {
                        Pane.RemoveAt(i);
                        i--;
                    }
                }
            }
        }
        private void Pane_Draw()
        {
            for (int i = 0; i < Pane.Count; i++)
            {
                // Draws an 8 px strip, Size*32 tall and centred on Position.Y, at half opacity,
                // with full View_Y parallax and the screen shake added.
                spriteBatch.Draw(image_pane, new Rectangle((int)(Pane[i].Position.X - 4), (int)(Pane[i].Position.Y - Pane[i].Size * 32 / 2 + Builder.View_Y + Shake_Y), 8, (int)(Pane[i].Size * 32)), Color.White * 0.5f);
                if (Pane[i].Roof_Jump)
                {
                    // While the stunt-jump tutorial card shows, the marker is drawn only while
                    // Tutorial.Flash is below 3. Otherwise it is always drawn.
                    if (Tutorial.Active && Tutorial.Show_Stunt_Jump)
                    {
                        // The marker sits 7 px left of the pane. Its mid-left origin centres it
                        // vertically on the pane's lower end.
                        if (Tutorial.Flash < 3)
                        spriteBatch.Draw(image_roof_jump, new Vector2(Pane[i].Position.X - image_roof_jump.Width - 7, Pane[i].Position.Y + Pane[i].Size * 32 / 2 - image_roof_jump.Height / 2 + Builder.View_Y + Shake_Y), null, Color.White, 0f, new Vector2(0, image_roof_jump.Height / 2), 1f, SpriteEffects.None, 0f);
                    }
                    else spriteBatch.Draw(image_roof_jump, new Vector2(Pane[i].Position.X - image_roof_jump.Width - 7, Pane[i].Position.Y + Pane[i].Size * 32 / 2 - image_roof_jump.Height / 2 + Builder.View_Y + Shake_Y), null, Color.White, 0f, new Vector2(0, image_roof_jump.Height / 2), 1f, SpriteEffects.None, 0f);
                }
            }
        }
        /// <summary>
        /// Moves glass shards as thrown debris: they scroll with the panes, drift, slow down, fall
        /// and spin.
        /// </summary>
        private void Glass_Move()
        {
            for (int i = 0; i < Glass.Count; i++)
            {
                if (!Lose) { if (Builder.Slo_On) Glass[i].Position.X -= Speed / Builder.Slo_Speed; else Glass[i].Position.X -= Speed; }
                if (Builder.Slo_On) Glass[i].Position += Glass[i].Direction / Builder.Slo_Speed;
                else Glass[i].Position += Glass[i].Direction;
                // Drag divides the velocity by 1.01 each frame. In slow motion the divisor becomes
                // 1 + 0.01/Slo_Speed.
                if (Builder.Slo_On) Glass[i].Direction /= 1f + 0.01f / Builder.Slo_Speed;
                else Glass[i].Direction /= 1.01f;
                // Gravity adds 0.05 px/frame to the vertical velocity each frame.
                if (Builder.Slo_On) Glass[i].Direction += new Vector2(0, 0.05f) / Builder.Slo_Speed;
                else Glass[i].Direction += new Vector2(0, 0.05f);
                if (Glass[i].Rot_Left)
                { if (Builder.Slo_On) Glass[i].Rotation -= Glass[i].Rot_Speed / Builder.Slo_Speed; else Glass[i].Rotation -= Glass[i].Rot_Speed; }
                else
                { if (Builder.Slo_On) Glass[i].Rotation += Glass[i].Rot_Speed / Builder.Slo_Speed; else Glass[i].Rotation += Glass[i].Rot_Speed; }
                // A shard is removed once it drops below the 720 px screen bottom or leaves past
                // the left edge.
                if (Glass[i].Position.Y > 720 + image_glass.Width / 2 || Glass[i].Position.X < -image_glass.Width / 2)
                {
                    Glass.RemoveAt(i);
                    i--;
                }
            }
        }
        private void Glass_Draw()
        {
            for (int i = 0; i < Glass.Count; i++)
            {
                // Drawn at half opacity with full View_Y parallax. Rotation is kept in degrees.
                spriteBatch.Draw(image_glass, new Vector2(Glass[i].Position.X, Glass[i].Position.Y + Builder.View_Y), null, Color.White * 0.5f, MathHelper.ToRadians(Glass[i].Rotation), new Vector2(image_glass.Width / 2, image_glass.Height / 2), Glass[i].Scale, SpriteEffects.None, 0f);
            }
        }
        /// <summary>
        /// Seeds 100 drops at random x from 0 to 2560 and y from -720 to 0. Starting above the
        /// screen staggers their arrival.
        /// </summary>
        private void Rain_Create()
        {
            for (int i = 0; i < 100; i++)
            {
                Rain.Add(new RainDrop(new Vector2(MyMath.GetRandomInteger(0, 2560), MyMath.GetRandomInteger(-720, 0))));
            }
        }
        /// <summary>
        /// Rain scrolls at 1.25 of Speed and falls 15 px per frame.
        /// </summary>
        private void Rain_Move()
        {
            for (int i = 0; i < Rain.Count; i++)
            {
                if (!Lose)
                {
                    if (Builder.Slo_On) Rain[i].Position.X -= Speed * 1.25f / Builder.Slo_Speed;
                    else Rain[i].Position.X -= Speed * 1.25f;
                }
                if (Builder.Slo_On) Rain[i].Position.Y += 15f / Builder.Slo_Speed;
                else Rain[i].Position.Y += 15f;
                if (Rain[i].Position.Y > 720 + image_rain.Height / 2)
                {
                    // On background 1 a drop that falls off the bottom is recycled to a new random
                    // start. On any other background it is removed, so the rain drains away.
                    if (Builder.Background == 1) Rain[i].Position = new Vector2(MyMath.GetRandomInteger(0, 2560), MyMath.GetRandomInteger(-720, 0));
                    else { Rain.RemoveAt(i); i--; }
                }
            }
        }
        private void Rain_Draw()
        {
            for (int i = 0; i < Rain.Count; i++)
            {
                // The vertical parallax factor 1.25 matches the horizontal scroll factor.
                spriteBatch.Draw(image_rain, new Vector2(Rain[i].Position.X, Rain[i].Position.Y + Builder.View_Y * 1.25f), null, Color.White, 0f, new Vector2(image_rain.Width / 2, image_rain.Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }
        /// <summary>
        /// Bubbles rise and sway on a sine wave.
        /// </summary>
        private void Bubble_Move()
        {
            for (int i = 0; i < Bubble.Count; i++)
            {
                if (!Lose)
                {
                    if (Builder.Slo_On) Bubble[i].Position.X -= Speed * 0.75f / Builder.Slo_Speed;
                    else Bubble[i].Position.X -= Speed * 0.75f;
                }
                // Rise speed is Size*4 px per frame, so larger bubbles climb faster.
                if (Builder.Slo_On) Bubble[i].Position.Y -= Bubble[i].Size * 4f / Builder.Slo_Speed;
                else Bubble[i].Position.Y -= Bubble[i].Size * 4f;
                if (Builder.Slo_On) Bubble[i].Position.X += (float)Math.Sin(Bubble[i].Wave) * 5f / Builder.Slo_Speed;
                else Bubble[i].Position.X += (float)Math.Sin(Bubble[i].Wave) * 5f;
                // The sway phase advances by (2-Size)/5, so smaller bubbles wobble faster. A
                // bubble with Size 0.5 rises 2 px and advances its phase by 0.3 rad per frame.
                if (Builder.Slo_On) Bubble[i].Wave += (2f - Bubble[i].Size) / 5f / Builder.Slo_Speed;
                else Bubble[i].Wave += (2f - Bubble[i].Size) / 5f;
                // A bubble is removed once it passes 25 px above the top edge.
                if (Bubble[i].Position.Y < -25) {Bubble.RemoveAt(i); i--;}
            }
        }
        private void Bubble_Draw()
        {
            for (int i = 0; i < Bubble.Count; i++)
            {
                spriteBatch.Draw(image_bubble, new Vector2(Bubble[i].Position.X, Bubble[i].Position.Y + Builder.View_Y * 0.5f), null, Color.White, 0f, new Vector2(image_bubble.Width / 2, image_bubble.Height / 2), Bubble[i].Size, SpriteEffects.None, 0f);
            }
        }
        /// <summary>
        /// Smog puffs orbit a scrolling origin while the sprite spins the other way.
        /// </summary>
        private void Smog_Move()
        {
            for (int i = 0; i < Smog.Count; i++)
            {
                // Rotation drives the orbit position and Angle drives the sprite's own rotation.
                // Turn_Left moves them in opposite directions at 1 degree per frame.
                if (Smog[i].Turn_Left)
                {
                    if (Builder.Slo_On) Smog[i].Rotation -= 1f / Builder.Slo_Speed;
                    else Smog[i].Rotation--;
                    if (Builder.Slo_On) Smog[i].Angle += 1f / Builder.Slo_Speed;
                    else Smog[i].Angle++;
                }
                else
                {
                    if (Builder.Slo_On) Smog[i].Rotation += 1f / Builder.Slo_Speed;
                    else Smog[i].Rotation++;
                    if (Builder.Slo_On) Smog[i].Angle -= 1f / Builder.Slo_Speed;
                    else Smog[i].Angle--;
                }
                Smog[i].Rotation = MyMath.WrapAngle360(Smog[i].Rotation);
                Smog[i].Angle = MyMath.WrapAngle360(Smog[i].Angle);
                // Places the puff Distance away from Origin along the direction of Rotation.
                Smog[i].Position = Smog[i].Origin + MyMath.GetVector(MathHelper.ToRadians(Smog[i].Rotation)) * Smog[i].Distance;
                if (!Lose)
                {
                    if (Builder.Slo_On) Smog[i].Origin.X -= Speed * 0.5f / Builder.Slo_Speed;
                    else Smog[i].Origin.X -= Speed * 0.5f;
                    // The off-screen check runs only before a loss. On background 7 the puff is
                    // recycled by moving its origin past the right edge at y 720. Otherwise it is
                    // removed.
                    if (Smog[i].Position.X < -image_smog.Width / 2)
                    {
                        if (Builder.Background == 7) Smog[i].Origin = new Vector2(1280 + image_smog.Width / 2 + Smog[i].Distance, 720);
                        else { Smog.RemoveAt(i); i--; }
                    }
                }
            }
        }
        private void Smog_Draw()
        {
            for (int i = 0; i < Smog.Count; i++)
            {
                // Opacity is 0 at or above y 360 and reaches 1 at y 720. For example, y 540 gives
                // 0.5.
                spriteBatch.Draw(image_smog, new Vector2(Smog[i].Position.X, Smog[i].Position.Y + Builder.View_Y * 0.5f), null, Color.Chartreuse * MathHelper.Lerp(0.0f, 1.0f, (MathHelper.Clamp(Smog[i].Position.Y, 360f, 720f) - 360f) / 360f), MathHelper.ToRadians(Smog[i].Angle), new Vector2(image_smog.Width / 2, image_smog.Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }
        /// <summary>
        /// Leaves scroll at 1.25 of Speed, fall 1 px and spin 1 degree per frame.
        /// </summary>
        private void Leaf_Move()
        {
            for (int i = 0; i < Leaf.Count; i++)
            {
                if (!Lose)
                {
                    if (Builder.Slo_On) Leaf[i].Position.X -= Speed * 1.25f / Builder.Slo_Speed;
                    else Leaf[i].Position.X -= Speed * 1.25f;
                }
                if (Builder.Slo_On) Leaf[i].Rotation += 1f / Builder.Slo_Speed;
                else Leaf[i].Rotation++;
                if (Builder.Slo_On) Leaf[i].Position.Y += 1f / Builder.Slo_Speed;
                else Leaf[i].Position.Y += 1f;
                // The left-edge test uses the image height, not the width.
                if (Leaf[i].Position.Y > 720 + image_leaf.Height / 2 || Leaf[i].Position.X < -image_leaf.Height / 2)
                {
                    Leaf.RemoveAt(i);
                    i--;
                }
            }
        }
        private void Leaf_Draw()
        {
            for (int i = 0; i < Leaf.Count; i++)
            {
                spriteBatch.Draw(image_leaf, new Vector2(Leaf[i].Position.X, Leaf[i].Position.Y + Builder.View_Y * 1.25f), null, Color.White, MathHelper.ToRadians(Leaf[i].Rotation), new Vector2(image_leaf.Width / 2, image_leaf.Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }
        /// <summary>
        /// Spawns and times the background-specific effects. Each branch runs only while
        /// Builder.Background matches it.
        /// </summary>
        private void FX_Move()
        {
            //Leaf
            if (Builder.Background == 2)
            {
                // Adds one leaf whenever the countdown runs out, then restarts it at a random 0 to
                // 60.
                if (Builder.Slo_On) VisualEffects.Leaf_Counter -= 1f / Builder.Slo_Speed;
                else VisualEffects.Leaf_Counter--;
                if (VisualEffects.Leaf_Counter <= 0)
                {
                    VisualEffects.Leaf_Counter = MyMath.GetRandomInteger(0, 60);
                    Leaf.Add(new LeafSprite());
                }

            }
            //Fire
            if (Builder.Background == 3)
            {
                // Alternates between a countdown with no fire and a burning spell. The countdown
                // ignores slow motion.
                if (VisualEffects.Fire_Delay > 0)
                {
                    VisualEffects.Fire_Delay--;
                    if (!(VisualEffects.Fire_Delay > 0))
                    {
                        // When the delay ends, picks a source x from 640 to 1920 and a burn length
                        // from 60 to 300.
                        VisualEffects.Fire_X = MyMath.GetRandomInteger(640, 1920);
                        VisualEffects.Fire_Duration = MyMath.GetRandomInteger(60, 300);
                    }
                }
                else
                {
                    // The source scrolls at 0.75 of Speed, the same as the fire particles, so it
                    // stays with them.
                    if (!Lose)
                    {
                        if (Builder.Slo_On) VisualEffects.Fire_X -= Speed * 0.75f / Builder.Slo_Speed;
                        else VisualEffects.Fire_X -= Speed * 0.75f;
                    }
                    //Delay, duration
                    if (Builder.Slo_On) VisualEffects.Fire_Counter += 1f / Builder.Slo_Speed;
                    else VisualEffects.Fire_Counter++;
                    // The counter spawns one particle per frame at normal speed and one every
                    // Slo_Speed frames in slow motion.
                    if (VisualEffects.Fire_Counter >= 1)
                    {
                        VisualEffects.Fire_Counter = 0;
                        // Particles start at y 750, below the bottom edge, with speed 10 at an
                        // angle from 355 to 365 degrees.
                        Fire.Add(new FireSprite(new Vector2(VisualEffects.Fire_X, 750), MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(355, 365))) * 10f));
                    }
                    if (Builder.Slo_On) VisualEffects.Fire_Duration -= 1f / Builder.Slo_Speed;
                    else VisualEffects.Fire_Duration--;
                    // When the burn ends, a new delay from 120 to 600 frames starts.
                    if (VisualEffects.Fire_Duration <= 0) VisualEffects.Fire_Delay = MyMath.GetRandomInteger(120, 600);
                }
            }
            //Ship
            if (Builder.Background == 4)
            {
                if (VisualEffects.Ship_Delay > 0)
                {
                    VisualEffects.Ship_Delay--;
                    // When the delay hits 0, the ship starts one width off the left edge, on a row
                    // whose y is a random multiple of its height.
                    if (VisualEffects.Ship_Delay == 0) VisualEffects.Ship_Position = new Vector2(-image_ship.Width, MyMath.GetRandomInteger(0, (int)(720f / image_ship.Height)) * image_ship.Height);
                }
                else
                {
                    // Net speed is 20 minus the 0.75 scroll. With Speed 8 the ship moves 14 px per
                    // frame.
                    if (Builder.Slo_On) VisualEffects.Ship_Position.X += (20 / Builder.Slo_Speed - Speed * 0.75f / Builder.Slo_Speed);
                    else VisualEffects.Ship_Position.X += (20 - Speed * 0.75f);
                    // Once fully past the right edge, a new delay from 0 to 300 frames starts.
                    if (VisualEffects.Ship_Position.X > 1280 + image_ship.Width) VisualEffects.Ship_Delay = MyMath.GetRandomInteger(0, 300);
                }
            }
            //Lightning
            if (Builder.Background == 5)
            {
                // When the delay runs out, a flash phase of 10 to 30 frames starts.
                if (VisualEffects.Lightning_Delay > 0)
                {
                    VisualEffects.Lightning_Delay--;
                    if (!(VisualEffects.Lightning_Delay > 0)) VisualEffects.Lightning_Flash_Length = MyMath.GetRandomInteger(10, 30);
                }
                else
                {
                    VisualEffects.Lightning_Flash_Length--;
                    // Each frame of the flash sets Lightning_On by a random draw. The thunder cue
                    // plays when the flash ends and the next delay begins.
                    if (!(VisualEffects.Lightning_Flash_Length > 0))
                    {
                        VisualEffects.Lightning_Delay = MyMath.GetRandomInteger(120, 600);
                        MySoundBank.PlayCue("thunder");
                    }
                    else
                    {
                        if (MyMath.GetRandomInteger(0, 1) == 0) VisualEffects.Lightning_On = true;
                        else VisualEffects.Lightning_On = false;
                    }
                }
            }
            //Bubble
            if (Builder.Background == 6)
            {
                if (VisualEffects.Bubble_Delay > 0)
                {
                    VisualEffects.Bubble_Delay--;
                    // Every 120 to 600 frames, 25 bubbles are released together from one random x
                    // between 640 and 1920.
                    if (!(VisualEffects.Bubble_Delay > 0))
                    {
                        VisualEffects.Bubble_Delay = MyMath.GetRandomInteger(120, 600);
                        int x = MyMath.GetRandomInteger(640, 1920);
                        for (int i = 0; i < 25; i++) Bubble.Add(new bubble(x));
                    }
                }
            }
        }
        #endregion
        #region Obstacle Methods
        /// <summary>
        /// Switches the Man into flight. The wing value comes back from Fold_Wing, and spin, dive
        /// and jump chain are reset.
        /// </summary>
        private void Fly_Init()
        {
            Man.Fly = true; Man.Is_Spinning = false; Man.Wing = Man.Fold_Wing; Man.Fold_Wing = 0f; Man.Jump_Chain = 0; Man.Dived = false; MySoundBank.PlayCue("wing");
        }
        /// <summary>
        /// Ends flight only if the Man is flying. It stores the wing in Fold_Wing for Fly_Init to
        /// restore and sets the given animation frame and a fall of 3.
        /// </summary>
        private void Fly_End(int frame)
        {
            if (Man.Fly)
            {
                // Fall_Slow divides by Slo_Speed squared. Slo_Speed 2 gives 3/4 = 0.75.
                Man.Fly = false; Man.Frame = frame; Man.Fold_Wing = Man.Wing; Man.Fall = 3f; Man.Fall_Slow = Man.Fall / (Builder.Slo_Speed * Builder.Slo_Speed);
            }
        }
        /// <summary>
        /// Runs the trophy banner as four timed stages in plain frame counts, with no slow-motion
        /// scaling. It freezes while Lose is set.
        /// </summary>
        private void Trophy_Move()
        {
            if (!Lose && Trophy.Active)
            {
                if (Trophy.Stage == 0)
                {
                    Trophy.Counter++;
                    if (Trophy.Counter >= 20)
                    {
                        // After 20 frames the landing shakes the screen and plays the landing cue.
                        Trophy.Counter = 0; Trophy.Stage = 1; Screen_Shake = 10; Shake_Amount = 5;
                        MySoundBank.PlayCue("land_super");
                    }
                }
                else if (Trophy.Stage == 1)
                {
                    Trophy.Counter++;
                    // Stage 1 holds the banner for 120 frames, then stage 2 fades it for 20.
                    if (Trophy.Counter >= 120) { Trophy.Counter = 0; Trophy.Stage = 2; }
                }
                else if (Trophy.Stage == 2)
                {
                    Trophy.Counter++;
                    if (Trophy.Counter >= 20) { Trophy.Counter = 0; Trophy.Stage = 3; }
                }
                else if (Trophy.Stage == 3)
                {
                    Trophy.Counter++;
                    // Stage 3 draws nothing and waits 300 frames before freeing the banner.
                    if (Trophy.Counter >= 300) Trophy.Active = false;
                }
            }
        }
        /// <summary>
        /// Draws the trophy centred at 640,360 according to its stage.
        /// </summary>
        private void Trophy_Draw()
        {
            if (!Lose && Trophy.Active)
            {
                // Stage 0 shrinks the banner from 4x to 1x over its 20 frames.
                if (Trophy.Stage == 0) spriteBatch.Draw(image_trophy[Trophy.Number], new Vector2(640, 360), null, Color.White, 0f, new Vector2(image_trophy[Trophy.Number].Width / 2, image_trophy[Trophy.Number].Height / 2), MathHelper.Lerp(4f, 1f, Trophy.Counter / 20f), SpriteEffects.None, 0f);
                else if (Trophy.Stage == 1)
                {
                    // The first 20 frames of stage 1 jitter the banner by a random -5 to 5 px
                    // offset.
                    if (Trophy.Counter < 20)
                        spriteBatch.Draw(image_trophy[Trophy.Number], new Vector2(640, 360) + new Vector2(MyMath.GetRandomInteger(-5, 5), MyMath.GetRandomInteger(-5, 5)), null, Color.White, 0f, new Vector2(image_trophy[Trophy.Number].Width / 2, image_trophy[Trophy.Number].Height / 2), 1f, SpriteEffects.None, 0f);
                    else spriteBatch.Draw(image_trophy[Trophy.Number], new Vector2(640, 360), null, Color.White, 0f, new Vector2(image_trophy[Trophy.Number].Width / 2, image_trophy[Trophy.Number].Height / 2), 1f, SpriteEffects.None, 0f);
                }
                else if (Trophy.Stage == 2) spriteBatch.Draw(image_trophy[Trophy.Number], new Vector2(640, 360), null, Color.White * MathHelper.Lerp(1f, 0f, Trophy.Counter / 20f), 0f, new Vector2(image_trophy[Trophy.Number].Width / 2, image_trophy[Trophy.Number].Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }
        /// <summary>
        /// Scrolls the floating help image left and deactivates it once it leaves the screen.
        /// </summary>
        private void Help_Float_Move()
        {
            if (Help_Float.Active)
            {
                // With Slow set it moves at half of Speed, otherwise at full Speed.
                if (Help_Float.Slow)
                {
                    if (Builder.Slo_On) Help_Float.Position.X -= Speed / 2f / Builder.Slo_Speed;
                    else Help_Float.Position.X -= Speed / 2f;
                }
                else
                {
                    if (Builder.Slo_On) Help_Float.Position.X -= Speed / Builder.Slo_Speed;
                    else Help_Float.Position.X -= Speed;
                }
                if (Help_Float.Position.X < -Help_Float.Image.Width / 2) Help_Float.Active = false;
            }
        }
        /// <summary>
        /// Streams four tutorial hint images in order, each entering from the right edge with its
        /// top at y 85.
        /// </summary>
        private void Help_Float_Stream()
        {
            // Runs only in a non-practice tutorial while loops remain. The 600-frame counter
            // ignores slow motion.
            if (Tutorial.Active && !Builder.Practice && Tutorial.Stream_Loop > 0)
            {
                Tutorial.Stream_Counter--;
                if (!(Tutorial.Stream_Counter > 0))
                {
                    // Once Gap_Width reaches Gap_Width_Max, the stream stops by zeroing
                    // Stream_Loop.
                    if (Tutorial.Gap_Width < Tutorial.Gap_Width_Max)
                    {
                        Tutorial.Stream_Counter = 600;
                        if (Tutorial.Stream_Num == 0) Help_Float = new help_float(image_hold_a, new Vector2(1280 + image_hold_a.Width / 2, 85 + image_hold_a.Height / 2), true);
                        if (Tutorial.Stream_Num == 1) Help_Float = new help_float(image_double_jump, new Vector2(1280 + image_double_jump.Width / 2, 85 + image_double_jump.Height / 2), true);
                        if (Tutorial.Stream_Num == 2) Help_Float = new help_float(image_glide, new Vector2(1280 + image_glide.Width / 2, 85 + image_glide.Height / 2), true);
                        if (Tutorial.Stream_Num == 3) Help_Float = new help_float(image_dive_move, new Vector2(1280 + image_dive_move.Width / 2, 85 + image_dive_move.Height / 2), true);
                        Tutorial.Stream_Num++;
                        // After the fourth hint, one loop is used up and the sequence restarts
                        // from the first image.
                        if (Tutorial.Stream_Num == 4)
                        {
                            Tutorial.Stream_Loop--;
                            Tutorial.Stream_Num = 0;
                        }
                    }
                    else Tutorial.Stream_Loop = 0;
                }
            }
        }
        /// <summary>
        /// Each life-loss marker sinks 1 px per frame until its Life reaches Life_Max.
        /// </summary>
        private void Death_Move()
        {
            for (int i = 0; i < Death.Count; i++)
            {
                Death[i].Position.Y += 1f; Death[i].Life++;
                if (Death[i].Life >= Death[i].Life_Max) { Death.RemoveAt(i); i--; }
            }
        }
        private void Death_Draw()
        {
            for (int i = 0; i < Death.Count; i++)
            {
                // Opacity fades from 1 to 0 as Life approaches Life_Max.
                spriteBatch.Draw(image_life, Death[i].Position, null, Color.White * MathHelper.Lerp(1f, 0f, Death[i].Life / Death[i].Life_Max), 0f, new Vector2(image_life.Width / 2, image_life.Height / 2), 1f, SpriteEffects.None, 0f);
                // A green minus sign is drawn at the same fade, offset by (-32,-29) from the
                // marker.
                spriteBatch.DrawString(Font_Wow, "-", Death[i].Position + new Vector2(-32, -29), new Color(0, 255, 0) * MathHelper.Lerp(1f, 0f, Death[i].Life / Death[i].Life_Max), 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
            }
        }
        #endregion
    }
}
