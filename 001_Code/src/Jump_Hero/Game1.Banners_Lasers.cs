/*
 * Runs the game's short-lived screen effects: banners whose letters fly in one by one, floating
 * texts that drift left and fade, sweeping laser beams, and spinning firecracker sparks. Each
 * effect has a _Move method that advances its shared list by one step and a _Draw method that
 * renders it. When Builder.Slo_On is set, most per-step amounts are divided by Builder.Slo_Speed.
 * Lasers pass through three stages: Lasershow turns queued Laser_Control.Laz entries into Laserset
 * emitters, Laserset_Move turns emitters into Laser beams, and Laser_Move and Laser_Draw age and
 * render those beams. Laser_Move sets the Laser_Control.Strobe flag that Lasershow and Laser_Draw
 * read, and Firecracker_Draw ends and restarts spriteBatch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

namespace Jump_Hero
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Builds a banner and adds it to Wow. It claims the first free row in Wow_Spot, picks the
        /// row's Y from Wow_Y, overrides Y for a few fixed texts, then creates one letter per
        /// character with a colour gradient, a final and a starting position, and a staggered Delay
        /// of speed steps per visible letter. Wow_Move frees the row once the banner starts
        /// leaving. When Builder.Practice is set, nothing is created.
        /// </summary>
        private void Wow_Init(string text, int speed)
        {
            // Everything below, including the reset of Wow_Y, is skipped when Builder.Practice is
            // set.
            if (!Builder.Practice)
            {
                int spot = 0;

                // The loop stops at the first false entry and marks it true, so each live banner
                // holds its own row; spot is the index that was claimed.
                for (; spot < Wow_Spot.Length; spot++)
                {
                    if (Wow_Spot[spot] == false)
                    {
                        Wow_Spot[spot] = true;
                        break;
                    }
                }

                Wow.Add(new Banner(text));

                // These overrides write into Wow_Y and only hold for this banner, because the
                // table is rebuilt at the end of the method.
                if (text == "GAME OVER")
                    Wow_Y[spot] = 300;
                if (text == "PERFECT" || text == "GOLD" || text == "SILVER" || text == "BRONZE" || text == "NO MEDAL AWARDED")
                {
                    // Places the medal texts a fixed 25 pixels below half the trophy image height
                    // past 360. For example, a trophy 200 pixels high gives 360 + 100 + 25 = 485.
                    Wow_Y[spot] = 360 + image_trophy[0].Height / 2 + 25;
                    // Medal banners wait 120 steps in stage 1 before they leave; Wow_Move counts
                    // this Counter down.
                    Wow[Wow.Count - 1].Counter_Max = 120;
                    Wow[Wow.Count - 1].Counter = Wow[Wow.Count - 1].Counter_Max;
                }

                char[] ch = text.ToCharArray();
                int spaces = 0;
                for (int i = 0; i < ch.Length; i++)
                {
                    // Only the first matching test applies, in this order, and each test checks
                    // whether the text contains the phrase anywhere. Each branch sets its pair of
                    // colours; any other text gets Gray and White.
                    if (Wow[Wow.Count - 1].Text.Contains("EXTRA LIFE"))
                    {
                        // The gradient runs from the first colour to the second over the first
                        // half of the text, then restarts at the second colour and runs back. For
                        // "GOLD" (half = 2), i = 0 gives t 0, i = 1 gives t 0.5, i = 2 gives t 0
                        // of the reverse lerp (pure second colour), and i = 3 gives t 0.5, so the
                        // middle letter is the brightest.
                        if (i < ch.Length / 2)
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(new Color(0, 128, 0), new Color(176, 255, 128), (float)i / (ch.Length / 2))));
                        else
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(new Color(176, 255, 128), new Color(0, 128, 0), (float)(i - ch.Length / 2) / (ch.Length / 2))));
                    }
                    else if (Wow[Wow.Count - 1].Text.Contains("LIFE LOST"))
                    {
                        if (i < ch.Length / 2)
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(new Color(128, 0, 0), new Color(255, 0, 0), (float)i / (ch.Length / 2))));
                        else
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(new Color(255, 0, 0), new Color(128, 0, 0), (float)(i - ch.Length / 2) / (ch.Length / 2))));
                    }
                    else if (Wow[Wow.Count - 1].Text.Contains("DEATH"))
                    {
                        if (i < ch.Length / 2)
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(new Color(89, 0, 191), new Color(255, 191, 255), (float)i / (ch.Length / 2))));
                        else
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(new Color(255, 191, 255), new Color(89, 0, 191), (float)(i - ch.Length / 2) / (ch.Length / 2))));
                    }
                    else if (Wow[Wow.Count - 1].Text.Contains("STAR"))
                    {
                        if (i < ch.Length / 2)
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(new Color(255, 204, 0), Color.White, (float)i / (ch.Length / 2))));
                        else
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(Color.White, new Color(255, 204, 0), (float)(i - ch.Length / 2) / (ch.Length / 2))));
                    }
                    else if (Wow[Wow.Count - 1].Text.Contains("JUMP HERO"))
                    {
                        if (i < ch.Length / 2)
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(Color.Cyan, Color.White, (float)i / (ch.Length / 2))));
                        else
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(Color.White, Color.Cyan, (float)(i - ch.Length / 2) / (ch.Length / 2))));
                    }
                    else
                    {
                        if (i < ch.Length / 2)
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(Color.Gray, Color.White, (float)i / (ch.Length / 2))));
                        else
                            Wow[Wow.Count - 1].Letter.Add(new letter(ch[i].ToString(), speed, Color.Lerp(Color.White, Color.Gray, (float)(i - ch.Length / 2) / (ch.Length / 2))));
                    }

                    // The final positions are spaced 22 pixels apart and centred on x = 640. For
                    // "GOLD" this gives 640 + i*22 - 44 + 11, which is 607, 629, 651 and 673.
                    Wow[Wow.Count - 1].Letter[Wow[Wow.Count - 1].Letter.Count - 1].End = new Vector2(640 + i * 22 - ch.Length * 22 / 2 + 11, Wow_Y[spot]);
                    // The starting positions use double the spacing around the same centre (574,
                    // 618, 662 and 706 for "GOLD"), so letters shrink inward toward their final
                    // spots as Wow_Draw moves them in.
                    Wow[Wow.Count - 1].Letter[Wow[Wow.Count - 1].Letter.Count - 1].Start = new Vector2(640 + i * 44 - ch.Length * 44 / 2 + 22, Wow_Y[spot]);
                    // Spaces do not use up a delay slot. In "A B", A gets delay 0, the space also
                    // gets 0, and B gets 1*speed, so a space adds no pause before the next letter.
                    if (Wow[Wow.Count - 1].Letter[Wow[Wow.Count - 1].Letter.Count - 1].Character == " ")
                        spaces++;
                    Wow[Wow.Count - 1].Letter[Wow[Wow.Count - 1].Letter.Count - 1].Delay = (i - spaces) * speed;
                    Wow[Wow.Count - 1].Spot = spot;
                }

                // Restores the default row table: 30 to 300 in steps of 30, plus 225, which gives
                // 255, 285, and so on up to 525. Any per-text override above therefore does not
                // leak into later banners.
                Wow_Y = new float[] { 30, 60, 90, 120, 150, 180, 210, 240, 270, 300 };
                for (int i = 0; i < Wow_Y.Length; i++)
                    Wow_Y[i] += 225;
            }
        }

        /// <summary>
        /// Advances every banner through three stages. In stage 0, letters count down Delay, then
        /// Counter, and each letter bursts into stars as it lands. In stage 1, the banner holds
        /// while its Counter runs down. In stage 2, letters slide left and fade over 30 steps, and
        /// then the banner is removed.
        /// </summary>
        private void Wow_Move()
        {
            for (int i = 0; i < Wow.Count; i++)
            {
                if (Wow[i].Stage == 0)
                {
                    bool done = true;

                    // done stays true only if every letter has both Delay and Counter at zero. A
                    // single letter still waiting or flying keeps the banner in stage 0.
                    for (int j = 0; j < Wow[i].Letter.Count; j++)
                    {
                        if (Wow[i].Letter[j].Delay > 0)
                        {
                            Wow[i].Letter[j].Delay--;
                            done = false;
                        }
                        else if (Wow[i].Letter[j].Counter > 0)
                        {
                            // Counter only starts dropping after Delay reaches zero, so letters
                            // animate in the order set by Wow_Init. Stage 0 counts whole steps
                            // even in slow motion.
                            Wow[i].Letter[j].Counter--;
                            if (Wow[i].Letter[j].Counter <= 0)
                            {
                                // Spaces land silently: no stars and no sound.
                                if (Wow[i].Letter[j].Character != " ")
                                {
                                    // Each landing letter spawns 25 star particles at its final
                                    // position in the letter's colour. Each particle moves at a
                                    // random whole-degree angle from 0 to 359, scaled by
                                    // MyMath.Lerp(1, 5).
                                    for (int s = 0; s < 25; s++)
                                    {
                                        Star.Add(new StarParticle(image_star_small, Wow[i].Letter[j].End, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1, 5), Wow[i].Letter[j].Colour));
                                        // Marks each particle with No_Slo.
                                        Star[Star.Count - 1].No_Slo = true;
                                    }
                                    MySoundBank.PlayCue("fx2");
                                }
                            }

                            done = false;
                        }
                    }

                    if (done)
                        Wow[i].Stage = 1;
                }
                else if (Wow[i].Stage == 1)
                {
                    // Counter here is the banner's hold time, set in Wow_Init for the medal texts.
                    Wow[i].Counter--;
                    if (Wow[i].Counter <= 0)
                    {
                        // A "GAME OVER" banner never leaves stage 1, so this code never removes it
                        // and never frees its row.
                        if (Wow[i].Text != "GAME OVER")
                        {
                            Wow[i].Stage = 2;
                            Wow[i].Counter_Max = 30;
                            Wow[i].Counter = Wow[i].Counter_Max;
                            // The row is freed as soon as the banner starts leaving, so a new
                            // banner can take the row while this one is still sliding out.
                            Wow_Spot[Wow[i].Spot] = false;
                        }
                    }
                }
                else if (Wow[i].Stage == 2)
                {
                    // Letters drift left by the game's Speed each step, or by Speed / Slo_Speed in
                    // slow motion. For example, with Slo_Speed 2 they move half as far.
                    for (int j = 0; j < Wow[i].Letter.Count; j++)
                    {
                        if (Builder.Slo_On)
                            Wow[i].Letter[j].End.X -= Speed / Builder.Slo_Speed;
                        else
                            Wow[i].Letter[j].End.X -= Speed;
                    }

                    // Counter was reset to 30 on entering stage 2. Wow_Draw uses Counter /
                    // Counter_Max as the fade-out alpha.
                    if (Builder.Slo_On)
                        Wow[i].Counter -= 1 / Builder.Slo_Speed;
                    else
                        Wow[i].Counter--;
                    if (Wow[i].Counter <= 0)
                    {
                        // Stepping i back after RemoveAt keeps the loop from skipping the banner
                        // that shifted into this index.
                        Wow.RemoveAt(i);
                        i--;
                    }
                }
            }
        }
        /// <summary>
        /// Draws each non-space letter. It is centred horizontally on its own glyph width and
        /// vertically on the height of "0", so all letters share one line whatever their shape.
        /// </summary>
        private void Wow_Draw()
        {
            for (int i = 0; i < Wow.Count; i++)
            {
                for (int j = 0; j < Wow[i].Letter.Count; j++)
                {
                    if (Wow[i].Letter[j].Character != " ")
                    {
                        // While flying in, the ratio r = Counter / Counter_Max sets the position
                        // between End and Start, the alpha (1 - r) and the scale (0.75 to 8). At r
                        // = 1 a letter sits at Start at scale 8 and is invisible; at r = 0.5 it is
                        // halfway, at scale 4.375 and half alpha; at r = 0 it rests at End at
                        // scale 0.75 and full colour. In stage 2 it stays at scale 0.75 and fades
                        // as the banner's Counter falls to zero.
                        if (Wow[i].Stage == 0 || Wow[i].Stage == 1)
                            spriteBatch.DrawString(Font_Wow, Wow[i].Letter[j].Character, Vector2.Lerp(Wow[i].Letter[j].End, Wow[i].Letter[j].Start, Wow[i].Letter[j].Counter / Wow[i].Letter[j].Counter_Max), Wow[i].Letter[j].Colour * MathHelper.Lerp(1, 0, Wow[i].Letter[j].Counter / Wow[i].Letter[j].Counter_Max), 0, new Vector2(Font_Wow.MeasureString(Wow[i].Letter[j].Character).X / 2, Font_Wow.MeasureString("0").Y / 2), MathHelper.Lerp(0.75f, 8, Wow[i].Letter[j].Counter / Wow[i].Letter[j].Counter_Max), SpriteEffects.None, 0);
                        else
                            spriteBatch.DrawString(Font_Wow, Wow[i].Letter[j].Character, Wow[i].Letter[j].End, Wow[i].Letter[j].Colour * MathHelper.Lerp(0, 1, Wow[i].Counter / Wow[i].Counter_Max), 0, new Vector2(Font_Wow.MeasureString(Wow[i].Letter[j].Character).X / 2, Font_Wow.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the floating texts left and ages them. Nothing changes while Lose is true, so
        /// texts freeze in place, and do not expire, until it clears.
        /// </summary>
        private void Text_Move()
        {
            if (!Lose)
            {
                for (int i = 0; i < Text.Count; i++)
                {
                    if (Builder.Slo_On)
                        Text[i].Position.X -= Speed / Builder.Slo_Speed;
                    else
                        Text[i].Position.X -= Speed;
                    // Clamps X at 64, so a text that reaches the left edge waits there until its
                    // Life runs out.
                    if (Text[i].Position.X < 64)
                        Text[i].Position.X = 64;
                    if (Builder.Slo_On)
                        Text[i].Life += 1 / Builder.Slo_Speed;
                    else
                        Text[i].Life++;
                    // A text lives Life_Max steps at normal speed; in slow motion each step adds
                    // only 1 / Slo_Speed. Stepping i back after removal avoids skipping the next
                    // entry.
                    if (Text[i].Life >= Text[i].Life_Max)
                    {
                        Text.RemoveAt(i);
                        i--;
                    }
                }
            }
        }
        private void Text_Draw()
        {
            for (int i = 0; i < Text.Count; i++)
            {
                // Texts are anchored at their left edge and vertically centred on the height of
                // "0". They are shifted down by Builder.View_Y plus Shake_Y, and fade linearly
                // from full colour to transparent as Life nears Life_Max.
                spriteBatch.DrawString(Font_Num, Text[i].Text, new Vector2(Text[i].Position.X, Text[i].Position.Y + Builder.View_Y + Shake_Y), Text[i].Colour * MathHelper.Lerp(1, 0, Text[i].Life / Text[i].Life_Max), 0, new Vector2(0, Font_Num.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Turns each emitter in Laserset into Laser beams. An At_Once emitter releases all its
        /// beams in one step and is removed. Any other emitter counts Speed down and releases one
        /// beam each time it reaches zero, stepping its angle toward Angle_End until Lasers runs
        /// out.
        /// </summary>
        private void Laserset_Move()
        {
            for (int i = 0; i < Laserset.Count; i++)
            {
                if (Laserset[i].At_Once)
                {
                    // middle is the centre beam index; for 9 beams it is 4.
                    int middle = (Laserset[i].Lasers - 1) / 2;
                    for (int j = 0; j < Laserset[i].Lasers; j++)
                    {
                        Laser.Add(new laser(Laserset[i].Position, MathHelper.ToRadians(Laserset[i].Angle_Start), Laserset[i].Life, Color.Lerp(Laserset[i].Colour_B, Laserset[i].Colour_A, (float)Laserset[i].Lasers / Laserset[i].Lasers_Max), Laserset[i].Strobe));
                        // Gives the beams a fan-out spin of one fifth of a degree per step for
                        // each index away from the middle. With 9 beams, index 0 gets -0.8, index
                        // 4 gets 0 and index 8 gets +0.8, which Laser_Move adds to rotation every
                        // step.
                        if (j == middle)
                            Laser[Laser.Count - 1].Nudge = 0;
                        else if (j < middle)
                            Laser[Laser.Count - 1].Nudge = -(middle - j) / 5.0f;
                        else
                            Laser[Laser.Count - 1].Nudge = (j - middle) / 5.0f;
                        // Angle_Start advances by Angle_Inc after each beam, so the beams are
                        // spaced Angle_Inc degrees apart. The emitter's own stored angle is
                        // consumed in doing so.
                        Laserset[i].Angle_Start += Laserset[i].Angle_Inc;
                    }
                    // An At_Once emitter lasts exactly one step; stepping i back keeps the next
                    // emitter from being skipped.
                    Laserset.RemoveAt(i);
                    i--;
                }
                else
                {
                    // Speed works as a countdown in steps, refilled from Speed_Max after each
                    // beam. In slow motion it drops by 1 / Slo_Speed, so beams come out less
                    // often.
                    if (Builder.Slo_On)
                        Laserset[i].Speed -= 1 / Builder.Slo_Speed;
                    else
                        Laserset[i].Speed--;
                    if (Laserset[i].Speed <= 0)
                    {
                        // Beam colour blends by Lasers / Lasers_Max. As Lasers falls, the beams
                        // shift from Colour_A toward Colour_B. For example, with 20 of 20 left the
                        // beam is pure Colour_A, with 10 left it is halfway, and the last beam is
                        // 1/20 of the way from Colour_B.
                        Laser.Add(new laser(Laserset[i].Position, MathHelper.ToRadians(Laserset[i].Angle_Start), Laserset[i].Life, Color.Lerp(Laserset[i].Colour_B, Laserset[i].Colour_A, (float)Laserset[i].Lasers / Laserset[i].Lasers_Max), Laserset[i].Strobe));
                        Laserset[i].Speed = Laserset[i].Speed_Max;
                        // The sweep direction is chosen on every step by comparing the angles. It
                        // steps up when Angle_End is greater than Angle_Start, and down otherwise,
                        // including when they are equal.
                        if (Laserset[i].Angle_End > Laserset[i].Angle_Start)
                            Laserset[i].Angle_Start += Laserset[i].Angle_Inc;
                        else
                            Laserset[i].Angle_Start -= Laserset[i].Angle_Inc;

                        // Lasers counts the beams still to emit; the emitter is removed after its
                        // last one.
                        Laserset[i].Lasers--;
                        if (Laserset[i].Lasers <= 0)
                        {
                            Laserset.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dequeues one entry from Laser_Control.Laz every 15 calls and adds the matching preset
        /// emitter. It also advances the strobe cycle while any live beam strobes.
        /// </summary>
        private void Lasershow()
        {
            // While the queue is empty the counter is held at 15. The first entry queued
            // afterwards therefore fires on the very next call, and the ones after it 15 calls
            // apart. This counter counts calls and ignores slow motion.
            if (Laser_Control.Laz.Count > 0)
            {
                Laser_Control.Laser_Counter++;
                if (Laser_Control.Laser_Counter >= 15)
                {
                    Laser_Control.Laser_Counter = 0;
                    // Each Pattern number selects a fixed emitter setup, taking only its colours
                    // and strobe flag from the queue entry. Patterns 15 to 21 repeat one setup
                    // with x stepped by 183 along y = 0, and 22 to 29 do the same along y = 720. A
                    // Pattern with no branch adds nothing.
                    if (Laser_Control.Laz[0].Pattern == 0)
                        Laserset.Add(new laserset(9, new Vector2(0, 0), 90, 180, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 1)
                        Laserset.Add(new laserset(9, new Vector2(1280, 0), 180, 270, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 2)
                        Laserset.Add(new laserset(9, new Vector2(1280, 720), 270, 360, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 3)
                        Laserset.Add(new laserset(9, new Vector2(0, 720), 0, 90, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 4)
                        Laserset.Add(new laserset(9, new Vector2(640, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 5)
                        Laserset.Add(new laserset(9, new Vector2(1280, 360), 225, 315, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 6)
                        Laserset.Add(new laserset(9, new Vector2(640, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 7)
                        Laserset.Add(new laserset(9, new Vector2(0, 360), 45, 135, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 8)
                        Laserset.Add(new laserset(20, new Vector2(0, 0), 180, 90, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 9)
                        Laserset.Add(new laserset(20, new Vector2(1280, 0), 270, 180, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 10)
                        Laserset.Add(new laserset(20, new Vector2(1280, 720), 360, 270, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 11)
                        Laserset.Add(new laserset(20, new Vector2(0, 720), 90, 0, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 12)
                        Laserset.Add(new laserset(40, new Vector2(640, 0), 90, 270, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 13)
                        Laserset.Add(new laserset(40, new Vector2(640, 720), 270, 450, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 14)
                        Laserset.Add(new laserset(9, new Vector2(0, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 15)
                        Laserset.Add(new laserset(9, new Vector2(183, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 16)
                        Laserset.Add(new laserset(9, new Vector2(366, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 17)
                        Laserset.Add(new laserset(9, new Vector2(549, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 18)
                        Laserset.Add(new laserset(9, new Vector2(732, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 19)
                        Laserset.Add(new laserset(9, new Vector2(915, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 20)
                        Laserset.Add(new laserset(9, new Vector2(1098, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 21)
                        Laserset.Add(new laserset(9, new Vector2(1281, 0), 135, 225, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 22)
                        Laserset.Add(new laserset(9, new Vector2(0, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 23)
                        Laserset.Add(new laserset(9, new Vector2(183, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 24)
                        Laserset.Add(new laserset(9, new Vector2(366, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 25)
                        Laserset.Add(new laserset(9, new Vector2(549, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 26)
                        Laserset.Add(new laserset(9, new Vector2(732, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 27)
                        Laserset.Add(new laserset(9, new Vector2(915, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 28)
                        Laserset.Add(new laserset(9, new Vector2(1098, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 29)
                        Laserset.Add(new laserset(9, new Vector2(1281, 720), 315, 405, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, true, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 30)
                        Laserset.Add(new laserset(18, new Vector2(640, 0), 270, 90, 1, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 31)
                        Laserset.Add(new laserset(18, new Vector2(640, 0), 90, 270, 1, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 32)
                        Laserset.Add(new laserset(18, new Vector2(640, 720), 270, 450, 1, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 33)
                        Laserset.Add(new laserset(18, new Vector2(640, 720), 450, 270, 1, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 34)
                        Laserset.Add(new laserset(50, new Vector2(640, 360), 0, 360, 1, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 35)
                        Laserset.Add(new laserset(20, new Vector2(1280, 0), 180, 270, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 36)
                        Laserset.Add(new laserset(20, new Vector2(0, 0), 90, 180, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 37)
                        Laserset.Add(new laserset(20, new Vector2(0, 720), 0, 90, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 38)
                        Laserset.Add(new laserset(20, new Vector2(1280, 720), 270, 360, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 15, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 39)
                        Laserset.Add(new laserset(40, new Vector2(640, 720), 450, 270, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, false, Laser_Control.Laz[0].Strobe));
                    else if (Laser_Control.Laz[0].Pattern == 40)
                        Laserset.Add(new laserset(40, new Vector2(640, 0), 270, 90, 2, Laser_Control.Laz[0].Colour_A, Laser_Control.Laz[0].Colour_B, 30, false, Laser_Control.Laz[0].Strobe));
                    // The entry is removed whether or not its Pattern matched, so an unknown
                    // pattern does not stall the queue.
                    Laser_Control.Laz.RemoveAt(0);
                }
            }
            else Laser_Control.Laser_Counter = 15;

            // Strobe reflects the beams seen by the last Laser_Move call.
            if (Laser_Control.Strobe)
            {
                if (Builder.Slo_On)
                    Laser_Control.Strobe_Flash += 1 / Builder.Slo_Speed;
                else
                    Laser_Control.Strobe_Flash++;
                // Strobe_Flash cycles through 0 to just under 4. Laser_Draw shows beams only below
                // 2, so at normal speed beams are lit for 2 steps and dark for 2, and the cycle
                // slows by Slo_Speed in slow motion.
                if (Laser_Control.Strobe_Flash >= 4)
                    Laser_Control.Strobe_Flash = 0;
            }
        }
        /// <summary>
        /// Spins and ages each beam and recomputes the shared strobe flag. Strobe is cleared first
        /// and set again if any beam in the list has Strobe, so it turns off once the last strobing
        /// beam is gone.
        /// </summary>
        private void Laser_Move()
        {
            // A beam on its last step is checked before it is removed, so it still counts toward
            // Strobe for this call.
            Laser_Control.Strobe = false;
            for (int i = 0; i < Laser.Count; i++)
            {
                if (Laser[i].Strobe)
                    Laser_Control.Strobe = true;
                // Nudge is in degrees per step; At_Once emitters give each beam its own value, and
                // slow motion scales it by 1 / Slo_Speed.
                if (Builder.Slo_On)
                    Laser[i].Rotation += MathHelper.ToRadians(Laser[i].Nudge / Builder.Slo_Speed);
                else
                    Laser[i].Rotation += MathHelper.ToRadians(Laser[i].Nudge);
                // Life counts down in steps; stepping i back after RemoveAt keeps the next beam
                // from being skipped.
                if (Builder.Slo_On)
                    Laser[i].Life -= 1 / Builder.Slo_Speed;
                else
                    Laser[i].Life--;
                if (Laser[i].Life <= 0)
                {
                    Laser.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Draws each beam rotated about the top centre of image_laser, so the beam swings around
        /// its Position. With no strobe, every beam draws at half alpha. Once any beam strobes, all
        /// beams draw at full colour, but only in the lit half of the Strobe_Flash cycle, and are
        /// skipped otherwise.
        /// </summary>
        private void Laser_Draw()
        {
            for (int i = 0; i < Laser.Count; i++)
            {
                if (!Laser_Control.Strobe)
                    spriteBatch.Draw(image_laser, Laser[i].Position, null, Laser[i].Colour * 0.5f, Laser[i].Rotation, new Vector2(image_laser.Width / 2, 0), 1, SpriteEffects.None, 0);
                else if (Laser_Control.Strobe_Flash < 2)
                    spriteBatch.Draw(image_laser, Laser[i].Position, null, Laser[i].Colour, Laser[i].Rotation, new Vector2(image_laser.Width / 2, 0), 1, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Each firecracker first waits out Timer, then spins 5 degrees per step. An Active one
        /// also moves by Direction, slows down and expires when Life reaches zero. An inactive
        /// firecracker whose Timer has run out keeps spinning but never moves or leaves the list
        /// here.
        /// </summary>
        private void Firecracker_Move()
        {
            for (int i = 0; i < Firecracker.Count; i++)
            {
                if (Firecracker[i].Timer > 0)
                {
                    if (Builder.Slo_On)
                        Firecracker[i].Timer -= 1 / Builder.Slo_Speed;
                    else
                        Firecracker[i].Timer--;
                    // Only a firecracker with Alpha set plays "bang", once, on the step its Timer
                    // crosses zero.
                    if (Firecracker[i].Timer <= 0 && Firecracker[i].Alpha)
                        MySoundBank.PlayCue("bang");
                }
                else
                {
                    if (Builder.Slo_On)
                        Firecracker[i].Rotation += 5 / Builder.Slo_Speed;
                    else
                        Firecracker[i].Rotation += 5;
                    if (Firecracker[i].Active)
                    {
                        if (Builder.Slo_On)
                            Firecracker[i].Position += Firecracker[i].Direction / Builder.Slo_Speed;
                        else
                            Firecracker[i].Position += Firecracker[i].Direction;
                        // Dividing by 1.01 each step is a steady drag. After 100 steps Direction
                        // is about 1 / 2.7, roughly 37% of its start. Slow motion uses a smaller
                        // divisor of 1 + 0.01 / Slo_Speed per step.
                        if (Builder.Slo_On)
                            Firecracker[i].Direction /= 1 + 0.01f / Builder.Slo_Speed;
                        else
                            Firecracker[i].Direction /= 1.01f;
                        if (Builder.Slo_On)
                            Firecracker[i].Life -= 1 / Builder.Slo_Speed;
                        else
                            Firecracker[i].Life--;
                        // Stepping i back after RemoveAt keeps the next firecracker from being
                        // skipped.
                        if (Firecracker[i].Life <= 0)
                        {
                            Firecracker.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Requires spriteBatch to already be between Begin and End. It flushes that batch, draws
        /// the sparks in their own additive batch, then reopens a batch with default settings, so
        /// any custom Begin settings the caller used do not carry past this call.
        /// </summary>
        private void Firecracker_Draw()
        {
            spriteBatch.End();
            // With additive blending, overlapping sparks add their colours and brighten instead of
            // covering each other.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            for (int i = 0; i < Firecracker.Count; i++)
            {
                // Only Active firecrackers whose Timer has run out are drawn. The colour lerps by
                // Life / Life_Max, so a spark starts at Color2 and shifts toward Color1 as it
                // burns out, and Rotation is turned from degrees to radians here.
                if (Firecracker[i].Active && Firecracker[i].Timer <= 0)
                    spriteBatch.Draw(Firecracker[i].Image, Firecracker[i].Position, null, Color.Lerp(Firecracker[i].Color1, Firecracker[i].Color2, Firecracker[i].Life / Firecracker[i].Life_Max), MathHelper.ToRadians(Firecracker[i].Rotation), new Vector2(Firecracker[i].Image.Width / 2, Firecracker[i].Image.Height / 2), 1, SpriteEffects.None, 0);
            }
            // The additive batch must be ended before a new Begin; the plain Begin afterwards lets
            // later draws continue in the usual blend mode.
            spriteBatch.End();
            spriteBatch.Begin();
        }
    }
}
