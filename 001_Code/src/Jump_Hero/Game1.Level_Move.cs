/*
 * Advances the running level by one update: every tile is scrolled left by the current speed
 * (divided by Slo_Speed while slow motion is on), its collision box is rebuilt, and tiles that
 * have left the screen are dropped. Each tile that crosses the placement line this tick makes the
 * generator append one more column at the right edge, along with any roof, pane, life icon, letter
 * or hazard for it. Builder carries the generator state between calls: the columns left in the
 * current segment (Size), its trailing Gap, its row Y, and the roof and long-jump settings. When a
 * segment runs out, the next one is rolled from tutorial progress, track number and song position.
 * After generation the method starts slow motion if asked, advances the level when the song passes
 * the level's music time, recomputes the vertical view offset, and ends slow motion once its
 * buffer runs out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void Level_Move()
        {
            // Both slow-motion flags start false on every call and are set again only by the tile
            // loop or its near-miss test; the end of the method relies on Continue_Slo_Mo staying
            // false to count down the buffer.
            Builder.Continue_Slo_Mo = false;
            Builder.Trigger_Slo_Mo = false;

            // Glow spin speeds up with score: Score_Value is clamped to 0..100 and mapped to 0..20
            // degrees per call, so a score of 50 adds 10 degrees and any score of 100 or more adds
            // 20, which a single subtraction of 360 is enough to wrap.
            Builder.Glow_Rot += MathHelper.Lerp(0, 20, MathHelper.Clamp((float)Builder.Score_Value, 0, 100) / 100f);
            if (Builder.Glow_Rot >= 360)
                Builder.Glow_Rot -= 360;

            // Cycles through 0, 1 and 2 as long as it starts in that range, because reaching 3
            // resets it to 0.
            Builder.Blue_Counter += 1;
            if (Builder.Blue_Counter == 3)
                Builder.Blue_Counter = 0;

            // Five degrees per call; one subtraction wraps it because it never grows by more than
            // 5 at a time.
            Builder.Leader_Rot += 5;
            if (Builder.Leader_Rot >= 360)
                Builder.Leader_Rot -= 360;

            // Counted up in the tile loop below, one per tile crossing the placement line, and
            // used as the number of columns to generate this call.
            Builder.Place_Object_Counter = 0;

            // Cooldown for roof jumps: set to 300 when one is chosen, and a new roof jump is only
            // allowed once it is back to 0.
            if (Builder.Roof_Jump_Counter > 0)
                Builder.Roof_Jump_Counter -= 1;

            // Countdown after a level change (set to White_Max there); hazards are placed and the
            // dive callout fires only when it is 0.
            if (Builder.White > 0)
                Builder.White--;

            // Tiles are removed inside this loop, so the i-- after RemoveAt makes the next tile,
            // which slides into slot i, get processed instead of skipped.
            for (int i = 0; i < Tile.Count; i++)
            {
                // Tiles above the top edge (negative Y) spin 10 units per call, slowed by the same
                // Slo_Speed divisor used for scrolling.
                if (Tile[i].Position.Y < 0)
                {
                    if (Builder.Slo_On)
                        Tile[i].Rotation += 10 / Builder.Slo_Speed;
                    else
                        Tile[i].Rotation += 10;
                }
                // Appear is a countdown; on the call it reaches 0 a burst of 16 blue star
                // particles is spawned at the tile centre (+16 on a 32 px tile), shifted by View_Y
                // into screen space.
                if (Tile[i].Appear > 0)
                {
                    Tile[i].Appear -= 1;

                    if (Tile[i].Appear <= 0)
                        for (int n = 0; n < 16; n++)
                            Star.Add(new StarParticle(image_glow_blue, new Vector2(Tile[i].Position.X + 16, Tile[i].Position.Y + 16 + Builder.View_Y), MyMath.GetVector(MyMath.GetRandomInteger(0, 359)) * MyMath.Lerp(1, 10), Color.White));
                }
                // Near-miss test for the star trail: a ball or spike that is not hit, is below the
                // top edge, lies ahead of the runner's right edge, and whose centre is within 75 *
                // (Speed / 5) px of the runner's centre, which is 75 px at Speed 5 and 120 px at
                // Speed 8.
                if (Man.Star_Trail && (Tile[i].Image == image_ball || Tile[i].Image == image_spike) && Tile[i].Position.X > Man.Position_Slow.X + image_man_run[0].Width && Vector2.Distance(Man.Position_Slow + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2), Tile[i].Position + new Vector2(16, 16)) < 75 * (Speed / 5) && !Tile[i].Hit && Tile[i].Position.Y > 0)
                {
                    // A fresh slow motion is only triggered while Man.Jump is above zero and slow
                    // motion is off, but any near hazard keeps an active one going and refills its
                    // 20-call buffer.
                    if (!Builder.Slo_On && Man.Jump > 0)
                        Builder.Trigger_Slo_Mo = true;

                    Builder.Continue_Slo_Mo = true;
                    Builder.Slo_Mo_Buffer = 20;
                }
                // Scrolling; the same divisor keeps every tile moving at the same rate, so
                // relative spacing between columns stays 32 px.
                if (Builder.Slo_On)
                    Tile[i].Position.X -= Speed / Builder.Slo_Speed;
                else
                    Tile[i].Position.X -= Speed;

                //Call out hazzard for tutorial

                if (Tutorial.Active && !Tutorial.Trigger_Hazzard && Tile[i].Position.X < 640 && Tile[i].Position.Y + Builder.View_Y < 620 && Tile[i].Position.Y + Builder.View_Y > 100 && (Tile[i].Image == image_ball || Tile[i].Image == image_spike))
                {
                    // Trigger_Hazzard keeps this callout to one occurrence per tutorial;
                    // Show_Hazzard is what displays it.
                    Tutorial.Trigger_Hazzard = true;
                    Tutorial.Show_Hazzard = true;
                    // The help bubble goes below a hazard in the upper half of the screen and
                    // above one in the lower half: a hazard at screen Y 200 puts it at 257, one at
                    // 500 puts it at 475 minus the bubble height.
                    if (Tile[i].Position.Y + Builder.View_Y < 360)
                        Tutorial.Show_Y = Tile[i].Position.Y + Builder.View_Y + 32 + 25;
                    else
                        Tutorial.Show_Y = Tile[i].Position.Y + Builder.View_Y - 25 - image_hazzard_help.Height;
                    // The game is paused and Start_Pressed set right after showing the callout, so
                    // play waits on the player.
                    Pause_Game();
                    MySoundBank.PlayCue("click");
                    Play_VO("34_WatchOut");
                    Start_Pressed = true;
                }
                // Roof callout fires on the first on-screen leading column of a roofed segment
                // whose roof top, Pane_Size rows above it in screen space, sits lower than 72 px.
                if (Tutorial.Active && !Tutorial.Trigger_Roof && Tile[i].Leading && Tile[i].Under_Roof && Tile[i].Position.X < 640 && Tile[i].Position.X > 0 && Tile[i].Position.Y - Builder.Pane_Size * 32 + Builder.View_Y > 72)
                {
                   // Like the hazard callout, guarded by its own trigger flag so it runs once, and
                   // it places the bubble 25 px under the roof top.
                   Tutorial.Trigger_Roof = true;
                   Tutorial.Show_Roof = true;
                   Tutorial.Show_Y = Tile[i].Position.Y - Builder.Pane_Size * 32 + Builder.View_Y + 25;
                   Pause_Game();
                   MySoundBank.PlayCue("click");
                   Play_VO("36_DoNotJump");
                   Start_Pressed = true;
                }

                // A roof tile stands for the whole roof span: its box runs from 64 px in from the
                // left end to 64 px in from the right end of Size, and vertically from the
                // foreground image height above Position.Y down to Position.Y.
                if (Tile[i].Roof)
                {
                    Tile[i].Boundry.Min = new Vector3(Tile[i].Position.X + 64, Tile[i].Position.Y - image_foreground[Builder.Background].Height, 0);
                    Tile[i].Boundry.Max = new Vector3(Tile[i].Position.X + Tile[i].Size - 64, Tile[i].Position.Y, 0);
                }
                else
                {
                    // Ordinary tiles get a 32 x 32 box at their position.
                    Tile[i].Boundry.Min = new Vector3(Tile[i].Position, 0);
                    Tile[i].Boundry.Max = new Vector3(Tile[i].Position + new Vector2(32, 32), 0);

                    // A narrower box for spikes, inset 10 px on each side and 4 px from the top,
                    // so it covers x 10..22 and y 4..32 within the tile.
                    Tile[i].Boundry_Spike.Min = new Vector3(Tile[i].Position + new Vector2(10, 4), 0);
                    Tile[i].Boundry_Spike.Max = new Vector3(Tile[i].Position + new Vector2(22, 32), 0);
                }

                // Each tile asks for one new column just once, when its X first reaches 16 or
                // less; roof and hazard tiles are created with Used already true so they never add
                // columns.
                if (Tile[i].Used == false && Tile[i].Position.X <= 16)
                {
                    Builder.Place_Object_Counter++;
                    Tile[i].Used = true;
                }
                // Because && binds tighter than ||, this reads as: leading or roof tiles go once
                // they are Size px past the left edge, since they represent a whole span, and
                // plain tiles go once they are 32 px past it.
                if ((Tile[i].Leading || Tile[i].Roof) && Tile[i].Position.X < -Tile[i].Size || (!Tile[i].Leading && !Tile[i].Roof && Tile[i].Position.X < -32))
                {
                    Tile.RemoveAt(i);
                    i--;
                }
            }

            // One column is generated per tile that crossed the placement line above, so
            // generation keeps pace with scrolling.
            for (int i = 0; i < Builder.Place_Object_Counter; i++)
            {
                // End_Tile, a Builder field, is found by scanning back from the end for the newest
                // plain ground tile (image_tile and not a roof); new columns are placed 32 px to
                // its right.
                for (Builder.End_Tile = Tile.Count - 1; Builder.End_Tile > -1; Builder.End_Tile--)
                    if (Tile[Builder.End_Tile].Image == image_tile && Tile[Builder.End_Tile].Roof == false)
                        break;

                // Practice mode builds a flat runway at 544 px (row 17) with no gaps, roofs,
                // hazards or lives.
                if (Builder.Practice)
                {
                    Tile.Add(new GroundTile(image_tile, new Vector2(Tile[Builder.End_Tile].Position.X + 32, 544), false, false));
                    Tile[Tile.Count - 1].Runway = true;
                }
                else
                {
                    // Size counts the columns left in the current segment, solid part plus gap;
                    // while Size > Gap the column is solid, and the last Gap columns are added
                    // with the third constructor flag set. With Size 17 and Gap 3, sizes 17 down
                    // to 4 give 14 solid columns and sizes 3, 2, 1 give the gap.
                    if (Builder.Size > 0)
                    {
                        if (Builder.Size > Builder.Gap)
                        {
                            // Only the first column of a segment is leading; it records the solid
                            // length in pixels, e.g. (17 - 3) * 32 = 448, which the culling test
                            // and pane placement use.
                            if (Builder.Leading)
                            {
                                Tile.Add(new GroundTile(image_tile, new Vector2(Tile[Builder.End_Tile].Position.X + 32, Builder.Y * 32), false, true));
                                Tile[Tile.Count - 1].Size = (Builder.Size - Builder.Gap) * 32;
                                Builder.Leading = false;

                                // A roofed segment also gets one roof tile Pane_Size rows above
                                // the leading column, spanning the same length and marked Used so
                                // it does not add columns.
                                if (Builder.Roof)
                                {
                                    Tile[Tile.Count - 1].Under_Roof = true;

                                    Tile.Add(new GroundTile(image_tile, new Vector2(Tile[Builder.End_Tile].Position.X + 32, Builder.Y * 32 - Builder.Pane_Size * 32), false, false));
                                    Tile[Tile.Count - 1].Roof = true;
                                    Tile[Tile.Count - 1].Pane_Size = Builder.Pane_Size;
                                    Tile[Tile.Count - 1].Size = (Builder.Size - Builder.Gap) * 32;
                                    Tile[Tile.Count - 1].Used = true;
                                }
                            }
                            else
                            {
                                Tile.Add(new GroundTile(image_tile, new Vector2(Tile[Builder.End_Tile].Position.X + 32, Builder.Y * 32), false, false));
                                if (Builder.Roof)
                                    Tile[Tile.Count - 1].Under_Roof = true;

                                // Size == Gap + 1 picks the last solid column before a long gap;
                                // the tutorial float help is placed half the gap ahead of it, e.g.
                                // 320 px for a 20-column gap, at height 360.
                                if (Builder.Size == Builder.Gap + 1 && Builder.Long_Jump)
                                {
                                    Tile[Tile.Count - 1].Long_Jump = true;

                                    if (Tutorial.Active && Builder.Level < 4)
                                    {
                                        // If neither move has been done yet the double-jump prompt
                                        // shows; otherwise the prompt is for whichever of the two
                                        // is still missing.
                                        if (!Tutorial.Double_Jumped && !Tutorial.Glided)
                                            Help_Float = new help_float(image_double_jump, new Vector2(Tile[Tile.Count - 1].Position.X + Builder.Gap * 32 / 2, 360), false);
                                        else
                                        {
                                            if (!Tutorial.Double_Jumped)
                                                Help_Float = new help_float(image_double_jump, new Vector2(Tile[Tile.Count - 1].Position.X + Builder.Gap * 32 / 2, 360), false);
                                            if (!Tutorial.Glided)
                                                Help_Float = new help_float(image_glide, new Vector2(Tile[Tile.Count - 1].Position.X + Builder.Gap * 32 / 2, 360), false);
                                        }

                                        // The voice line plays only for the first long jump of the
                                        // tutorial.
                                        if (Tutorial.Long_Jump_First)
                                        {
                                            Play_VO("31_UseDoubleJump");
                                            Tutorial.Long_Jump_First = false;
                                        }

                                        // Both flags are cleared so the next long jump checks
                                        // again what the player does over this gap.
                                        Tutorial.Double_Jumped = false;
                                        Tutorial.Glided = false;
                                    }
                                }
                                // A randomly placed letter, rerolled until it lands on one not yet
                                // collected in L_Stream.Got; Place is cleared so one letter is out
                                // at a time.
                                if (CurrentLetter.Active && CurrentLetter.Place && MyMath.GetRandomInteger(0, 13) == 0)
                                {
                                    CurrentLetter.Place = false;
                                    do
                                    {
                                        CurrentLetter.Letter = MyMath.GetRandomInteger(0, 7);
                                    }
                                    while (L_Stream.Got[CurrentLetter.Letter]);
                                    // The letter sits 24 px above the centre of the previous
                                    // ground column, and its box is its image size centred on that
                                    // point.
                                    CurrentLetter.Position = new Vector2(Tile[Builder.End_Tile].Position.X + 16, Tile[Builder.End_Tile].Position.Y - 24);
                                    CurrentLetter.Boundry.Min = new Vector3(CurrentLetter.Position.X - image_letters[CurrentLetter.Letter].Width / 2, CurrentLetter.Position.Y - image_letters[CurrentLetter.Letter].Height / 2, 0);
                                    CurrentLetter.Boundry.Max = new Vector3(CurrentLetter.Position.X + image_letters[CurrentLetter.Letter].Width / 2, CurrentLetter.Position.Y + image_letters[CurrentLetter.Letter].Height / 2, 0);
                                }
                            }
                        }
                        else
                        {
                            // Gap column: same row and spacing as the platform but created with
                            // the third constructor flag set, and still marked under-roof when the
                            // segment is roofed.
                            Tile.Add(new GroundTile(image_tile, new Vector2(Tile[Builder.End_Tile].Position.X + 32, Builder.Y * 32), true, false));
                            if (Builder.Roof)
                                Tile[Tile.Count - 1].Under_Roof = true;
                        }
                    }
                    // Decrement happens after the column is added, so when it reaches 0 the
                    // segment is fully placed and the next one is rolled.
                    Builder.Size -= 1;

                    // Old_Y and Old_Gap keep the finished segment's values; the roof rules below
                    // compare the new row with Old_Y.
                    if (Builder.Size == 0)
                    {
                        Builder.Old_Gap = Builder.Gap;
                        Builder.Old_Y = Builder.Y;

                        // Y is a row number placed at Y * 32, so row 17 is 544 px, the practice
                        // runway height, and smaller rows are higher up. The tutorial steps
                        // through stages in order (height, gap width, roof, hazard, long jump),
                        // each used until its counter reaches its maximum.
                        if (Tutorial.Active)
                        {
                            if (Tutorial.Grad_Height < Tutorial.Grad_Height_Max)
                            {
                                // As Grad_Height / Grad_Height_Max grows from 0 toward 1, the
                                // highest allowed row moves from 17 up to 11; a ratio of 0.5 gives
                                // 14.
                                Builder.Y = MyMath.GetRandomInteger((int)MathHelper.Lerp(17, 11, Tutorial.Grad_Height / Tutorial.Grad_Height_Max), 17);
                                Builder.Size = 14;
                                Builder.Gap = 0;
                            }
                            else if (Tutorial.Gap_Width < Tutorial.Gap_Width_Max)
                            {
                                Builder.Y = MyMath.GetRandomInteger((int)MathHelper.Lerp(11, 6, Tutorial.Gap_Width / Tutorial.Gap_Width_Max), 17);
                                Builder.Size = 14;
                                // Gaps start rare and narrow in this stage: the random range
                                // shrinks from 10 toward 5, and the width moves from 1 toward a
                                // random value up to Speed / 2.
                                if (MyMath.GetRandomInteger(0, (int)MathHelper.Lerp(10, 5, Tutorial.Gap_Width / Tutorial.Gap_Width_Max)) == 0)
                                    Builder.Gap = (int)MathHelper.Lerp(1, MyMath.GetRandomInteger(2, (int)(Speed / 2)), Tutorial.Gap_Width / Tutorial.Gap_Width_Max);
                                else
                                    Builder.Gap = 0;
                            }
                            else if (Tutorial.Roof < Tutorial.Roof_Max)
                            {
                                Builder.Y = MyMath.GetRandomInteger(6, 17);
                                Builder.Size = 14;
                                if (MyMath.GetRandomInteger(0, (int)MathHelper.Lerp(5, 0, Tutorial.Roof / Tutorial.Roof_Max)) == 0)
                                    Builder.Gap = (int)MathHelper.Lerp(1, MyMath.GetRandomInteger(2, (int)(Speed / 2)), Tutorial.Roof / Tutorial.Roof_Max);
                                else
                                    Builder.Gap = 0;
                            }
                            else if (Tutorial.Hazzard < Tutorial.Hazzard_Max)
                            {
                                Builder.Y = MyMath.GetRandomInteger(6, 17);
                                Builder.Size = 14;
                                Builder.Gap = MyMath.GetRandomInteger(2, (int)(Speed / 2));
                            }
                            else if (Tutorial.Long < Tutorial.Long_Max)
                            {
                                Builder.Y = MyMath.GetRandomInteger(6, 17);
                                Builder.Size = 14;
                                if (Builder.Slow_Down_Counter == 0 && MyMath.GetRandomInteger(0, 9) == 0)
                                {
                                    // Long jump gaps are (int)Speed * 4 columns, the cast applying
                                    // before the multiply: at Speed 8 that is 32 columns, 1024 px;
                                    // Slow_Down_Counter must be 0 for one to appear.
                                    Builder.Gap = (int)Speed * 4;
                                    Builder.Long_Jump = true;
                                }
                                else
                                {
                                    Builder.Gap = MyMath.GetRandomInteger(2, (int)(Speed / 2));
                                    Builder.Long_Jump = false;
                                }
                            }
                            else
                            {
                                Builder.Y = MyMath.GetRandomInteger(6, 17);
                                // The shortest allowed platform shrinks from 14 columns at the
                                // start of the song toward 4 as the play position approaches
                                // Juke.Length.
                                Builder.Size = MyMath.GetRandomInteger((int)MathHelper.Lerp(14, 4, (float)MediaPlayer.PlayPosition.TotalSeconds / Juke.Length), 14);
                                if (Builder.Slow_Down_Counter == 0 && MyMath.GetRandomInteger(0, 9) == 0)
                                {
                                    Builder.Gap = (int)Speed * 4;
                                    Builder.Long_Jump = true;
                                }
                                else
                                {
                                    Builder.Gap = MyMath.GetRandomInteger(0, (int)(Speed / 2));
                                    Builder.Long_Jump = false;
                                }
                            }
                            // Builder.Roof here still holds the finished segment's roof, since the
                            // new roof is decided further down. After a roof jump the next
                            // platform is 3 to 6 rows lower and full length; after a plain roof it
                            // is never higher than the old one.
                            if (Builder.Roof)
                            {
                                if (Builder.Roof_Jump)
                                {
                                    Builder.Y = MyMath.GetRandomInteger(Builder.Old_Y + 3, Builder.Old_Y + 6);
                                    Builder.Size = 14;
                                }
                                else
                                    Builder.Y = MyMath.GetRandomInteger(Builder.Old_Y, 17);
                            }
                        }
                        else
                        {
                            // Epic still holds the previous roll's value, so the platform after an
                            // epic gap is put on the lowest row, 17.
                            if (Builder.Epic)
                                Builder.Y = 17;
                            else
                                Builder.Y = MyMath.GetRandomInteger(6, 17);
                            Builder.Size = MyMath.GetRandomInteger((int)MathHelper.Lerp(14, 4, (float)MediaPlayer.PlayPosition.TotalSeconds / Juke.Length), 14);
                            if (Builder.Slow_Down_Counter == 0 && MyMath.GetRandomInteger(0, 9) == 0)
                            {
                                // Epic gaps only happen from track 3 up and are (int)Speed * 10
                                // columns, 80 at Speed 8, against 4 times Speed for a normal long
                                // jump.
                                if (Track_Num > 2 && MyMath.GetRandomInteger(0, 3) == 0)
                                    Builder.Epic = true;
                                else
                                    Builder.Epic = false;

                                if (Builder.Epic)
                                    Builder.Gap = (int)Speed * 10;
                                else
                                    Builder.Gap = (int)Speed * 4;
                                Builder.Long_Jump = true;
                            }
                            else
                            {
                                // Gap range widens with track number; for track 3 at Speed 8 it
                                // runs from 3 to 10 columns. A Track_Num outside 0..5 leaves Gap
                                // as it was.
                                if (Track_Num == 0)
                                    Builder.Gap = MyMath.GetRandomInteger(0, (int)Speed / 2);
                                if (Track_Num == 1)
                                    Builder.Gap = MyMath.GetRandomInteger(1, (int)(Speed / 1.5f));
                                if (Track_Num == 2)
                                    Builder.Gap = MyMath.GetRandomInteger(2, (int)(Speed / 1.25f));
                                if (Track_Num == 3)
                                    Builder.Gap = MyMath.GetRandomInteger(3, (int)(Speed * 1.25f));
                                if (Track_Num == 4)
                                    Builder.Gap = MyMath.GetRandomInteger(4, (int)(Speed * 1.5f));
                                if (Track_Num == 5)
                                    Builder.Gap = MyMath.GetRandomInteger(5, (int)Speed * 2);

                                Builder.Long_Jump = false;
                                Builder.Epic = false;
                            }
                            if (Builder.Roof)
                            {
                                if (Builder.Roof_Jump)
                                {
                                    Builder.Y = MyMath.GetRandomInteger(Builder.Old_Y + 3, Builder.Old_Y + 6);
                                    Builder.Size = 14;
                                }
                                else
                                    Builder.Y = MyMath.GetRandomInteger(Builder.Old_Y, 17);
                            }

                        }

                        // A roof is only considered when the new platform is higher than the old
                        // one (smaller Y); Pane_Size, the roof height in rows, drops with level,
                        // from 14 at level 0 to 7 at level 7 in the tutorial, and levels outside
                        // 0..7 keep the old value.
                        if (Tutorial.Active)
                        {
                            if (Tutorial.Gap_Width >= Tutorial.Gap_Width_Max)
                            {
                                if (Builder.Old_Y > Builder.Y && MyMath.GetRandomInteger(0, 5) == 0)
                                {
                                    Builder.Roof = true;
                                    if (Builder.Level == 0)
                                        Builder.Pane_Size = 14;
                                    if (Builder.Level == 1)
                                        Builder.Pane_Size = 13;
                                    if (Builder.Level == 2)
                                        Builder.Pane_Size = 12;
                                    if (Builder.Level == 3)
                                        Builder.Pane_Size = 11;
                                    if (Builder.Level == 4)
                                        Builder.Pane_Size = 10;
                                    if (Builder.Level == 5)
                                        Builder.Pane_Size = 9;
                                    if (Builder.Level == 6)
                                        Builder.Pane_Size = 8;
                                    if (Builder.Level == 7)
                                        Builder.Pane_Size = 7;

                                    // Within this tutorial branch Tutorial.Active is true, so a
                                    // roof jump is forced until Trigger_Stunt_Jump is set; it also
                                    // needs the cooldown at 0 and row 11 or higher. Its gap is 5 +
                                    // Speed columns, 13 at Speed 8.
                                    if (Builder.Roof_Jump_Counter == 0 && Builder.Y <= 11 && (MyMath.GetRandomInteger(0, 2) == 0 || (Tutorial.Active && !Tutorial.Trigger_Stunt_Jump)))
                                    {
                                        Builder.Roof_Jump = true;
                                        Builder.Roof_Jump_Counter = 300;
                                        Builder.Gap = 5 + (int)Speed;
                                        Builder.Long_Jump = false;
                                    }
                                    else
                                        Builder.Roof_Jump = false;
                                }
                                else
                                    Builder.Roof = false;
                            }
                        }
                        else
                        {
                            // Outside the tutorial roofs are lower, 10 rows at level 0 down to 3
                            // at level 7, and here Tutorial.Active is false so the roof jump rests
                            // on the cooldown, row and random roll alone.
                            if (Builder.Old_Y > Builder.Y && MyMath.GetRandomInteger(0, 3) == 0)
                            {
                                Builder.Roof = true;
                                if (Builder.Level == 0)
                                    Builder.Pane_Size = 10;
                                if (Builder.Level == 1)
                                    Builder.Pane_Size = 9;
                                if (Builder.Level == 2)
                                    Builder.Pane_Size = 8;
                                if (Builder.Level == 3)
                                    Builder.Pane_Size = 7;
                                if (Builder.Level == 4)
                                    Builder.Pane_Size = 6;
                                if (Builder.Level == 5)
                                    Builder.Pane_Size = 5;
                                if (Builder.Level == 6)
                                    Builder.Pane_Size = 4;
                                if (Builder.Level == 7)
                                    Builder.Pane_Size = 3;

                                if (Builder.Roof_Jump_Counter == 0 && Builder.Y <= 11 && (MyMath.GetRandomInteger(0, 2) == 0 || (Tutorial.Active && !Tutorial.Trigger_Stunt_Jump)))
                                {
                                    Builder.Roof_Jump = true;
                                    Builder.Roof_Jump_Counter = 300;
                                    Builder.Gap = 5 + (int)Speed;
                                    Builder.Long_Jump = false;
                                }
                                else
                                    Builder.Roof_Jump = false;
                            }
                            else
                                Builder.Roof = false;
                        }

                        // In the last 5 seconds before the level's music time every segment is
                        // overridden to a flat full-length platform on row 17 with no gap, and the
                        // float help is hidden.
                        if (MediaPlayer.PlayPosition.TotalMilliseconds > Track[Track_Num].Music_Time[Builder.Level] - 5000)
                        {
                            Builder.Y = 17;
                            Builder.Size = 14;
                            Builder.Gap = 0;
                            Builder.Roof_Jump = false;
                            Builder.Long_Jump = false;

                            Help_Float.Active = false;

                            // The trophy is set up once, guarded by Trophy.Active, and skipped
                            // after the song is complete. Medal number falls with deaths in this
                            // level: 0 deaths gives 4, 1 gives 3, 2 gives 2, 3 gives 1 and 4 or
                            // more gives 0.
                            if (!Song_Complete && !Trophy.Active)
                            {
                                Trophy.Active = true;
                                Trophy.Stage = 0;
                                Trophy.Counter = 0;
                                if (Man.Level_Deaths == 0)
                                    Trophy.Number = 4;
                                else if (Man.Level_Deaths == 1)
                                    Trophy.Number = 3;
                                else if (Man.Level_Deaths == 2)
                                    Trophy.Number = 2;
                                else if (Man.Level_Deaths == 3)
                                    Trophy.Number = 1;
                                else
                                    Trophy.Number = 0;

                                if (Man.Level_Deaths == 0)
                                {
                                    Wow_Init("PERFECT", 3);
                                    Play_VOW("47_Perfect");
                                }
                                else if (Man.Level_Deaths == 1)
                                {
                                    Wow_Init("GOLD", 3);
                                    Play_VOW("44_Gold");
                                }
                                else if (Man.Level_Deaths == 2)
                                {
                                    Wow_Init("SILVER", 3);
                                    Play_VOW("45_Silver");
                                }
                                else if (Man.Level_Deaths == 3)
                                {
                                    Wow_Init("BRONZE", 3);
                                    Play_VOW("46_Bronze");
                                }
                                else
                                    Wow_Init("NO MEDAL AWARDED", 3);

                                // The result is stored under the current background, which follows
                                // the level.
                                Man.Medals[Builder.Background] = Trophy.Number;
                            }
                        }

                        // The next column becomes the new segment's leading tile, and Size now
                        // counts solid plus gap columns, e.g. 14 + 3 = 17.
                        Builder.Leading = true;
                        Builder.Size += Builder.Gap;
                    }
                }
                // End_Tile is found again after placement, so it now points at the column just
                // added.
                if (!Builder.Practice)
                {
                    for (Builder.End_Tile = Tile.Count - 1; Builder.End_Tile > -1; Builder.End_Tile--)
                        if (Tile[Builder.End_Tile].Image == image_tile && Tile[Builder.End_Tile].Roof == false)
                            break;

                    // Life works as a countdown in columns; a life can be placed only when it has
                    // run out.
                    if (Builder.Life > 0)
                    {
                        Builder.Life--;
                        Builder.Place_Life = false;
                    }
                    else
                        Builder.Place_Life = true;

                    // Panes mark the roof's entry and exit: one at a leading under-roof column,
                    // and a closing one once the newest under-roof column lies more than Exiting
                    // px right of the last pane.
                    if (Tile[Builder.End_Tile].Under_Roof && (Tile[Builder.End_Tile].Leading || (Pane.Count > 0 && Pane[Pane.Count - 1].Exiting > 0 && Tile[Builder.End_Tile].Position.X > Pane[Pane.Count - 1].Position.X + Pane[Pane.Count - 1].Exiting)))
                    {
                        if (Tile[Builder.End_Tile].Leading)
                        {
                            // Size was already decremented for this column, so with 17 and Gap 3
                            // it is now 16 and Exiting is (16 - 3) * 32 - 32 = 384, pointing at
                            // the last solid column of the roof.
                            Pane.Add(new PaneSprite(new Vector2(Tile[Builder.End_Tile].Position.X + 4, Tile[Builder.End_Tile].Position.Y - Builder.Pane_Size * 32 / 2), Builder.Pane_Size, false));
                            Pane[Pane.Count - 1].Exiting = (Builder.Size - Builder.Gap) * 32 - 32;
                        }
                        else
                        {
                            Pane.Add(new PaneSprite(new Vector2(Tile[Builder.End_Tile].Position.X + 32 - 4, Tile[Builder.End_Tile].Position.Y - Builder.Pane_Size * 32 / 2), Builder.Pane_Size, true));
                            // Exiting set to 0 stops the closing test above from adding another
                            // pane for this roof.
                            Pane[Pane.Count - 1].Exiting = 0;

                            if (Builder.Roof_Jump)
                                Pane[Pane.Count - 1].Roof_Jump = true;
                        }
                    }

                    if (Builder.Place_Life)
                    {
                        // Spacing between lives is 60 / (Speed / 5) columns, 60 at Speed 5 and 37
                        // at Speed 8, so faster runs get them after fewer columns.
                        Builder.Life = (int)(60 / (Speed / 5));
                        if (MyMath.GetRandomInteger(0, 1) == 0)
                        {
                            // Under a roof the icon sits just above the column; in the open it
                            // gets a height from MyMath.Lerp between just below the top of the
                            // play area and the glow image height above the column.
                            if (Tile[Builder.End_Tile].Under_Roof)
                                Life.Add(new LifeIcon(MyMath.GetRandomInteger(0, 11), new Vector2(Tile[Builder.End_Tile].Position.X + 16, Tile[Builder.End_Tile].Position.Y - 16)));
                            else
                                Life.Add(new LifeIcon(MyMath.GetRandomInteger(0, 11), new Vector2(Tile[Builder.End_Tile].Position.X + 16, MyMath.Lerp(72 + image_life_star.Height / 2, Tile[Builder.End_Tile].Position.Y - image_glow_yellow.Height))));

                            // In the tutorial the life is flagged for collection when Man.Collect
                            // is above 1; otherwise Show_Life is switched off.
                            if (Tutorial.Active && Tutorial.Show_Life && Man.Collect > 1)
                                Life[Life.Count - 1].Collect = true;
                            else
                                Tutorial.Show_Life = false;
                        }
                    }
                    else if (!Tile[Builder.End_Tile].Under_Roof && Builder.Long_Jump == false && Builder.White == 0)
                    {
                        // 1 picks a ball and 2 a spike.
                        Builder.Choose_Hazard = MyMath.GetRandomInteger(1, 2);

                        if (Tutorial.Active)
                        {
                            // A hazard is placed when a roll from 1 to Chance equals Pick. Chance
                            // 1 with Pick 0 is the setting used in the tutorial before the hazard
                            // stage and in Free_Run with Hazzard_Level 0.
                            if ((Tutorial.Roof >= Tutorial.Roof_Max && Tutorial.Hazzard < Tutorial.Hazzard_Max) || Tutorial.Long >= Tutorial.Long_Max)
                            {
                                Builder.Chance = Track[Track_Num].Hazzard;
                                Builder.Pick = 1;
                            }
                            else
                            {
                                Builder.Chance = 1;
                                Builder.Pick = 0;
                            }
                        }
                        else
                        {
                            if (Free_Run)
                            {
                                if (Hazzard_Level > 0)
                                {
                                    // Free_Run hazard levels 1 to 10 map Chance from 100 down to
                                    // 10; level 5 gives 100 - 90 * 4 / 9 = 60.
                                    Builder.Chance = (int)MathHelper.Lerp(100, 10, (Hazzard_Level - 1) / 9f);
                                    Builder.Pick = 1;
                                }
                                else
                                {
                                    Builder.Chance = 1;
                                    Builder.Pick = 0;
                                }
                            }
                            else
                            {
                                Builder.Chance = Track[Track_Num].Hazzard;
                                Builder.Pick = 1;
                            }
                        }

                        if (MyMath.GetRandomInteger(1, Builder.Chance) == Builder.Pick)
                        {
                            if (Builder.Choose_Hazard == 1)
                            {
                                // A ball floats at a height from MyMath.Lerp between 72 and 80 px
                                // above the column.
                                Tile.Add(new GroundTile(image_ball, new Vector2(Tile[Builder.End_Tile].Position.X, MyMath.Lerp(72, Tile[Builder.End_Tile].Position.Y - 80)), false, false));
                                Tile[Tile.Count - 1].Used = true;
                            }
                            else if (Builder.Choose_Hazard == 2)
                            {
                                // Spikes sit directly on the column (32 px above it); on a column
                                // flagged Invisible a ball is used instead.
                                if (!Tile[Builder.End_Tile].Invisible)
                                {
                                    Tile.Add(new GroundTile(image_spike, new Vector2(Tile[Builder.End_Tile].Position.X, Tile[Builder.End_Tile].Position.Y - 32), false, false));
                                    Tile[Tile.Count - 1].Used = true;
                                }
                                else
                                {
                                    Tile.Add(new GroundTile(image_ball, new Vector2(Tile[Builder.End_Tile].Position.X, MyMath.Lerp(72, Tile[Builder.End_Tile].Position.Y - 80)), false, false));
                                    Tile[Tile.Count - 1].Used = true;
                                }
                            }
                        }
                    }
                }
            }
            // Slow motion starts from a near miss or a manual request; the manual flag is consumed
            // here so it acts once.
            if (Builder.Trigger_Slo_Mo || Builder.Manual_Slo_Mo)
            {
                if (Builder.Manual_Slo_Mo)
                {
                    Builder.Manual_Slo_Mo = false;
                    MySoundBank.PlayCue("crowd_o");
                }
                Man.Death_Stars = 0;
                Builder.Slo_On = true;
                Builder.Slo_Skip = 1f;
                Builder.Slo_Wait_Max = Builder.Slo_Speed;
                Builder.Score_Y_Target = 200;
                // The running slow-motion cue is stopped at once and replaced by a new one, so
                // cues never overlap.
                Slo_Sound.Stop(AudioStopOptions.Immediate);
                Slo_Sound = MySoundBank.GetCue("slo_mo");
                Slo_Sound.Play();
            }
            // Level_Change_Buffer holds off further level changes for 300 calls after one happens.
            if (Builder.Level_Change_Buffer > 0)
                Builder.Level_Change_Buffer--;
            else if (!Builder.Practice && (MediaPlayer.PlayPosition.TotalMilliseconds > Track[Track_Num].Music_Time[Builder.Level] || (MediaPlayer.PlayPosition.TotalMilliseconds <= 50000 && Builder.Level == Track[Track_Num].Music_Time.Count - 1)))
            {
                Builder.Level_Change_Buffer = 300;
                Builder.Level++;
                // Passing the last level wraps to level 0 and starts bonus scoring; outside
                // Free_Run the speed is set to 8.
                if (Builder.Level > Track[Track_Num].Music_Time.Count - 1)
                {
                    Builder.Level = 0;

                    Wow_Init("SONG COMPLETE! BEGIN BONUS SCORING", 10);

                    Play_VOW("49_SongComplete");

                    Song_Complete = true;
                    if (!Free_Run) Speed = 8f;

                    Man.Collect = 2;
                }

                // Reaching level 6 in the tutorial unlocks the game once, since LOCKED is cleared,
                // and asks for a save 30 calls later through SaveGameRequested.
                if (Tutorial.Active && Builder.Level == 6 && LOCKED)
                {
                    LOCKED = false;

                    Wow_Init("GAME UNLOCKED", 10);

                    SaveGameRequested = 30;

                    Play_VOW("37_Congratulations");
                }

                // The background follows the level, and the fade and white countdowns restart;
                // White blocks hazards until it is back to 0.
                Builder.Background = Builder.Level;
                Builder.Fade = Builder.Fade_Max;
                Builder.White = Builder.White_Max;

                for (int i = 0; i < 100; i++)
                    Dot.Add(new DotSprite(new Vector2(MyMath.Lerp(0, 1280), MyMath.Lerp(0, 720)), MyMath.Lerp(.4f, 1)));
                // Outside Free_Run Slow_Down_Counter is reset, and long jumps are skipped until it
                // reaches 0.
                if (!Free_Run)
                    Builder.Slow_Down_Counter = Builder.Slow_Down_Counter_Max;
                if (Builder.Background == 1)
                    Rain_Create();
                // Smog clouds spawn off the right edge, between 1280 and 2560 px.
                if (Builder.Background == 7)
                    for (int i = 0; i < 15; i++)
                        Smog.Add(new SmogCloud(new Vector2(MyMath.GetRandomInteger(1280, 2560), 720)));
                // Deaths are counted per level, so the medal reflects only the level just played.
                Man.Level_Deaths = 0;
            }
            if (Builder.Fade > 0)
                Builder.Fade--;

            //Call out Dive ability

            if (Tutorial.Active && !Tutorial.Trigger_Dive && Tutorial.Times_Dived < 10 && Builder.Background == 2 && Builder.White == 0)
            {
                // Dive callout fires once, in background 2 after the white countdown, if the
                // player has dived fewer than 10 times.
                Tutorial.Trigger_Dive = true;
                Tutorial.Show_Dive = true;
                Pause_Game();
                MySoundBank.PlayCue("click");
                Play_VO("35_UseDive");
                Start_Pressed = true;
            }

            // The view moves down when the runner goes above 150 px: at Y 100 View_Y is 50, and
            // other positions add View_Y to get screen space.
            if (Man.Position_Slow.Y < 150)
                Builder.View_Y = 150 - Man.Position_Slow.Y;
            else
                Builder.View_Y = 0;
            // Slow motion ends only after Slo_Mo_Buffer, refilled to 20 by each near miss, has
            // counted down through calls with no hazard close by.
            if (Builder.Slo_On && !Builder.Continue_Slo_Mo)
            {
                if (Builder.Slo_Mo_Buffer > 0)
                    Builder.Slo_Mo_Buffer -= 1;
                else
                    Turn_Slo_Mo_Off();
            }
        }
    }
}
