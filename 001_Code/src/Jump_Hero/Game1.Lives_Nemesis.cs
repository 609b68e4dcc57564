/*
 * Runs the per-frame update and draw steps for the game's short-lived effects (bursts, light
 * beams, dots, firecrackers), the scrolling star pickups and their chain bonus, the extra-life
 * icon, and the Nemesis boss. Each X_Move method changes its shared list or object once per frame,
 * and the matching X_Draw method renders the result through the shared spriteBatch, so a Move
 * should run before its Draw. Most steps are divided by Builder.Slo_Speed while Builder.Slo_On is
 * set; with Slo_Speed 4, for example, a 5-degree spin becomes 1.25 degrees per frame. Scrolling
 * items move left by the shared Speed and freeze while Lose is true. The boss is a state machine
 * driven by Nemesis.Action, and Nemesis_Die feeds into it when it moves the boss to Hit_Upper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    /// <summary>
    /// The main class.
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Adds 20 green-glow firecrackers at one point, each aimed at a random whole-degree angle
        /// and scaled by MyMath.Lerp(1f, 10f).
        /// </summary>
        private void Firecracker_Static(Vector2 position)
        {
            for (int f = 0; f < 20; f++)
            {
                // --------- Add Firecracker -------------------------------------------------------
                Firecracker.Add(new firecracker(
                    image_glow_green,
                    position,
                    MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(1f, 10f),
                    MyMath.Lerp(0f, 359f),
                    Color.White,
                    Color.White));
                // Sets Timer to 0 and Active to true on the entry just added, so this burst is
                // armed at once. Life_Boom instead gives the whole list staggered timers.
                Firecracker[Firecracker.Count - 1].Timer = 0f;
                Firecracker[Firecracker.Count - 1].Active = true;
            }
        }

        /// <summary>
        /// Ages every burst by one each frame and drops any whose Life reaches zero. This count is
        /// not divided by Slo_Speed, so bursts run at full speed during slow motion.
        /// </summary>
        private void Boom_Move()
        {
            for (int b = 0; b < Boom.Count; b++)
            {
                Boom[b].Life--;
                if (Boom[b].Life <= 0f)
                {
                    // Stepping the index back after RemoveAt keeps the element that shifts into
                    // slot b from being skipped.
                    Boom.RemoveAt(b); b--;
                }
            }
        }

        /// <summary>
        /// Each burst fades out as it grows. The alpha is Life/Life_Max and the scale is 1 minus
        /// that ratio, so at Life 30 of 60 both are 0.5. The burst's own colour alpha is dropped
        /// because the Color is rebuilt from R, G and B.
        /// </summary>
        private void Boom_Draw()
        {
            // Bursts flagged Follow_Man are centred on the player's slowed position plus half a
            // run frame, shifted by View_Y. Other bursts are drawn at their stored Position as
            // given.
            for (int b = 0; b < Boom.Count; b++)
            {
                // --------- Draw Boom -------------------------------------------------------
                if (Boom[b].Follow_Man) // Draw Follow Boom.
                    spriteBatch.Draw(image_boom, (Man.Position_Slow + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height/2 + Builder.View_Y)),
                        null,
                        new Color(
                            Boom[b].Colour.R,
                            Boom[b].Colour.G,
                            Boom[b].Colour.B) * MathHelper.Lerp(0.0f, 1.0f, Boom[b].Life / Boom[b].Life_Max),
                            Boom[b].Rotation,                            
                            new Vector2(image_boom.Width / 2, image_boom.Height / 2),
                            MathHelper.Lerp(1.0f, 0.0f, Boom[b].Life / Boom[b].Life_Max),
                            SpriteEffects.None, 0f);
                else
                    spriteBatch.Draw(image_boom, (Boom[b].Position),
                        null,
                        new Color(
                            Boom[b].Colour.R,
                            Boom[b].Colour.G,
                            Boom[b].Colour.B) * MathHelper.Lerp(0.0f, 1.0f, Boom[b].Life / Boom[b].Life_Max),
                            Boom[b].Rotation,                            
                            new Vector2(image_boom.Width / 2, image_boom.Height / 2),
                            MathHelper.Lerp(1.0f, 0.0f, Boom[b].Life / Boom[b].Life_Max),
                            SpriteEffects.None, 0f);
                // =======================================================================================
            }
        }

        /// <summary>
        /// Advances each beam's sway phase (Move) and counts its Counter down, both scaled for slow
        /// motion. Light_Draw reads both values.
        /// </summary>
        private void Light_Move()
        {
            for (int l = 0; l < Light.Count; l++)
            {
                // --------- Move Light -------------------------------------------------------
                if (Builder.Slo_On)
                    Light[l].Move += Light[l].Move_Amount / Builder.Slo_Speed;
                else
                    Light[l].Move += Light[l].Move_Amount;

                // The check comes before the decrement, so a beam that reaches 0 is still drawn
                // once, fully faded, and is removed on the next frame.
                if (Light[l].Counter > 0f)
                {
                    if (Builder.Slo_On)
                        Light[l].Counter -= 1f / Builder.Slo_Speed;
                    else
                        Light[l].Counter--;
                }
                else
                {
                    // Stepping back after removal keeps the following beam from being skipped.
                    Light.RemoveAt(l); l--;
                }
                // =======================================================================================
            }
        }

        /// <summary>
        /// Beams are drawn at half opacity while Counter is above 30 and fade linearly below that:
        /// Counter 15 gives 0.25. The angle is Rotation plus sin(Move * Dir) * 45 degrees, so each
        /// beam swings up to 45 degrees either way. The origin at the bottom centre with scale 2
        /// makes it pivot from its base.
        /// </summary>
        private void Light_Draw()
        {
            for (int l = 0; l < Light.Count; l++)
            {
                // --------- Draw Light -------------------------------------------------------
                if (Light[l].Counter > 30f) // Just draw fully
                {
                    // White beams are anchored to the centre of the player's current position,
                    // with no View_Y. Any other colour uses the beam's own Position.
                    if (Light[l].Colour == Color.White)
                        spriteBatch.Draw(image_light, (Man.Position + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height/2)),
                            null,
                            new Color(
                                Light[l].Colour.R,
                                Light[l].Colour.G,
                                Light[l].Colour.B) * 0.5f,
                                MathHelper.ToRadians(Light[l].Rotation + (float)Math.Sin(Light[l].Move * Light[l].Dir) * 45f),
                                new Vector2(image_light.Width / 2, image_light.Height),
                                2f,
                                SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(image_light, (Light[l].Position),
                            null,
                            new Color(
                                Light[l].Colour.R,
                                Light[l].Colour.G,
                                Light[l].Colour.B) * 0.5f,
                                MathHelper.ToRadians(Light[l].Rotation + (float)Math.Sin(Light[l].Move * Light[l].Dir) * 45f),
                                new Vector2(image_light.Width / 2, image_light.Height),
                                2f,
                                SpriteEffects.None, 0f);
                }
                else // Fade away
                {
                    // This is the same anchor rule as the full-brightness branch, with only the
                    // fading alpha changed.
                    if (Light[l].Colour == Color.White)
                        spriteBatch.Draw(image_light, (Man.Position + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height/2)),
                            null,
                            new Color(
                                Light[l].Colour.R,
                                Light[l].Colour.G,
                                Light[l].Colour.B) * MathHelper.Lerp(0.0f, 0.5f, Light[l].Counter / 30f),
                                MathHelper.ToRadians(Light[l].Rotation + (float)Math.Sin(Light[l].Move * Light[l].Dir) * 45f),
                                new Vector2(image_light.Width / 2, image_light.Height),
                                2f,
                                SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(image_light, (Light[l].Position),
                            null,
                            new Color(
                                Light[l].Colour.R,
                                Light[l].Colour.G,
                                Light[l].Colour.B) * MathHelper.Lerp(0.0f, 0.5f, Light[l].Counter / 30f),
                                MathHelper.ToRadians(Light[l].Rotation + (float)Math.Sin(Light[l].Move * Light[l].Dir) * 45f),
                                new Vector2(image_light.Width / 2, image_light.Height),
                                2f,
                                SpriteEffects.None, 0f);
                }
                // =======================================================================================
            }
        }

        /// <summary>
        /// Scrolls the collectable stars left and spins them. A star that leaves the left edge is
        /// removed and breaks the current star chain.
        /// </summary>
        private void Life_Move()
        {
            // Stars hold still while Lose is true, and so do the tutorial and chain-reset checks
            // below.
            if (Lose == false)
            {
                for (int l = 0; l < Life.Count; l++)
                {
                    // --------- Move Lives -------------------------------------------------------
                    if (Builder.Slo_On)
                        Life[l].Rotation += 5f / Builder.Slo_Speed;
                    else
                        Life[l].Rotation += 5f;
                    // Each star moves by the same Speed as the level, so it keeps its place
                    // relative to the scrolling tiles.
                    if (Builder.Slo_On)
                        Life[l].Position.X -= Speed / Builder.Slo_Speed;
                    else
                        Life[l].Position.X -= Speed;

                    // Update boundry.
                    Life[l].Boundry.Center = new Vector3(Life[l].Position, 0f);

                    // The cutoff is measured with the yellow glow image's width: a star is gone
                    // once X is below -(650 + half that width).
                    if (Life[l].Position.X < -(650 + image_glow_yellow.Width / 2)) // Set off screen.
                    {
                        #region Tutorial
                        // A missed pickup in the first collect mode plays the tutorial line at
                        // most once, because Missed_Life is cleared right after.
                        if (Man.Collect == 1)
                        {
                            if (Tutorial.Active)
                            {
                                if (Tutorial.Missed_Life)
                                {
                                    Play_VO("29_Don'tWorry");
                                    Tutorial.Missed_Life = false;
                                }
                            }
                        }
                        #endregion
                        // Removes the star and steps back so the next one is not skipped.
                        Life.RemoveAt(l); l--;
                        // Missing any star ends the running chain. Life_Boom pays out and resets
                        // it when Man.Collect is above 1.
                        Life_Boom(); // Reset Chain!
                    }
                    // =======================================================================================
                }
            }
        }

        /// <summary>
        /// In collect mode 1 stars are drawn as plain life icons with no spin. In any other mode
        /// they are drawn as spinning star sprites.
        /// </summary>
        private void Life_Draw()
        {
            for (int l = 0; l < Life.Count; l++)
            {
                // --------- Draw Life -------------------------------------------------------
                if (Man.Collect == 1)
                    spriteBatch.Draw(image_life, new Vector2(Life[l].Position.X, Life[l].Position.Y + Builder.View_Y + Shake_Y), null, Color.White, 0f, new Vector2(image_life.Width / 2, image_life.Height / 2), 1f, SpriteEffects.None, 0f);
                else
                {
                    // Both sprites include Shake_Y, so the stars shake with the level.
                    spriteBatch.Draw(image_life_star, new Vector2(Life[l].Position.X, Life[l].Position.Y + Builder.View_Y + Shake_Y), null, Color.White * 1f, MathHelper.ToRadians(Life[l].Rotation), new Vector2(image_life_star.Width / 2, image_life_star.Height / 2), 1f, SpriteEffects.None, 0f);

                    // The collect marker is drawn over the star without Shake_Y, so it stays still
                    // while the screen shakes.
                    if (Life[l].Collect)
                        spriteBatch.Draw(image_collect, new Vector2(Life[l].Position.X, Life[l].Position.Y + Builder.View_Y), null, Color.White, 0f, new Vector2(image_collect.Width / 2, image_collect.Height / 2), 1f, SpriteEffects.None, 0f);
                }
                // =======================================================================================
            }
        }

        /// <summary>
        /// Ends a star chain. It awards the bonus, clears the chain display, and sets off every
        /// firecracker in sequence.
        /// </summary>
        private void Life_Boom()
        {
            #region Stop Chain!
            // Collect mode 1 has no chain, so nothing happens there.
            if (Man.Collect > 1)
            {
                // --------- Life Chain -------------------------------------------------------
                if (Builder.Life_Chain > 1)
                {
                    // The bonus is 100 for the first star, 200 for the second, and so on, which
                    // totals 50 * n * (n + 1). A chain of 3 pays 100 + 200 + 300 = 600. A chain of
                    // 1 pays nothing.
                    int points = 0; int add = 100;
                    for (int l = 0; l < Builder.Life_Chain; l++)
                    { points += add; add += 100; }

                    Wow_Init("STAR CHAIN +" + points + " POINTS", 3); Play_VOW("43_StarChain");

                    Update_Score_Display(points);
                }

                // Clears both the counter and the list of chain stars shown on screen, so the next
                // pickup starts a new chain.
                Builder.Life_Chain = 0;
                Life_Chain = new List<life_chain>(); // Reset
                // Timers start at 1 so that even the first firecracker has a positive delay.
                int calls = 1; // First Call is 1.
                for (int l = 0; l < Firecracker.Count; l++)
                {
                    Firecracker[l].Active = true;
                    Firecracker[l].Timer = calls;
                    // Only entries with Alpha set push the next timer back, by
                    // MyMath.GetRandomInteger(10, 30). Entries without it go off together with the
                    // one after them.
                    if (Firecracker[l].Alpha)
                        calls += MyMath.GetRandomInteger(10, 30);
                }
                // ======================================================================================
            }
            #endregion
        }

        /// <summary>
        /// Spins each chain star and eases it toward its End point. These steps ignore slow motion.
        /// </summary>
        private void Life_Chain_Move()
        {
            for (int c = 0; c < Life_Chain.Count; c++)
            {
                Life_Chain[c].Rotation += 5f;
                // Each frame closes a tenth of the remaining gap: a 100-pixel gap closes by 10,
                // then 9, then 8.1. The star slows as it nears End and never lands on it exactly.
                Life_Chain[c].Start += (Life_Chain[c].End - Life_Chain[c].Start) / 10f;
            }
        }

        /// <summary>
        /// At most the first 69 chain stars are drawn, at half scale, so a long chain stays inside
        /// its on-screen row. Entries past 69 are still moved but never drawn.
        /// </summary>
        private void Life_Chain_Draw()
        {
            // STAY on SCREEN!
            for (int c = 0; c < MathHelper.Clamp(Life_Chain.Count,0,69); c++)
            {
                spriteBatch.Draw(image_life_star, (Life_Chain[c].Start), null, Color.White, MathHelper.ToRadians(Life_Chain[c].Rotation),
                        new Vector2(image_life_star.Width / 2, image_life_star.Height / 2), 0.5f, SpriteEffects.None, 0f);
            }
        }
        
        /// <summary>
        /// Scrolls the dots left at Speed times each dot's own Speed factor and ages them, both
        /// scaled for slow motion. Nothing moves or ages while Lose is true.
        /// </summary>
        private void Dot_Move()
        {
            if (Lose == false)
            {
                for (int d = 0; d < Dot.Count; d++)
                {
                    // --------- Move Dot -------------------------------------------------------
                    if (Builder.Slo_On)
                        Dot[d].Position.X -= (Speed * Dot[d].Speed) / Builder.Slo_Speed;
                    else
                        Dot[d].Position.X -= Speed * Dot[d].Speed;

                    if (Builder.Slo_On)
                        Dot[d].Life -= 1f / Builder.Slo_Speed;
                    else
                        Dot[d].Life--;
                    // A dot is removed as soon as its Life falls to zero or below, so it is never
                    // drawn with negative alpha.
                    if (Dot[d].Life <= 0f)
                    {
                        // Stepping back after removal keeps the next dot from being skipped.
                        Dot.RemoveAt(d); d--;
                    }
                    // =======================================================================================
                }
            }
        }

        /// <summary>
        /// Each dot's opacity is Life/Life_Max, so a dot at 20 of 40 is drawn at half strength.
        /// Dots use their Position with no View_Y or shake offset.
        /// </summary>
        private void Dot_Draw()
        {
            for (int d = 0; d < Dot.Count; d++)
            {
                // --------- Draw Dot -------------------------------------------------------
                spriteBatch.Draw(image_dot, (Dot[d].Position), null, Color.White * MathHelper.Lerp(0.0f, 1.0f, Dot[d].Life / Dot[d].Life_Max), 0f, new Vector2(image_dot.Width / 2, image_dot.Height / 2), 1f, SpriteEffects.None, 0f);
                // =======================================================================================
            }
        }

        /// <summary>
        /// Starts the extra-life icon at a given point. It must be called before Xtra_Life_Move and
        /// Xtra_Life_Draw do anything.
        /// </summary>
        private void Xtra_Life_Init(Vector2 position)
        {
            Xtra_Life.Active = true;
            Xtra_Life.Stage = 0;
            Xtra_Life.Position = position;
        }

        /// <summary>
        /// Stage 0 spins the icon 30 degrees per frame while it scrolls left. Stage 1 eases it
        /// toward the lives display: the slot for life Man.Lives at x = 128 + width * (Lives - 1) +
        /// width / 2 and y = 72 + height / 2. With a 32-pixel icon and 3 lives, x is 208. Stage 1
        /// closes a tenth of the gap each frame, so 100 pixels take about 66 frames to get under
        /// the 0.1 cutoff that deactivates it. None of this is scaled by slow motion.
        /// </summary>
        private void Xtra_Life_Move()
        {
            if (Xtra_Life.Active)
            {
                if (Xtra_Life.Stage == 0)
                {
                    Xtra_Life.Rotation += 30f;

                    // The icon scrolls only while X is above 128. After that it spins in place.
                    if (Xtra_Life.Position.X > 128f)
                        Xtra_Life.Position.X -= Speed;
                    else
                        if (Xtra_Life.Rotation >= 720f * 2f)
                        {
                            // 1440 degrees is four full turns, which takes 48 frames at 30 degrees
                            // per frame. Rotation keeps counting during the scroll, so a long
                            // scroll can switch to stage 1 the moment X reaches 128. Rotation is
                            // zeroed so the icon moves to the display upright.
                            Xtra_Life.Stage = 1; Xtra_Life.Rotation = 0f;
                        }
                }
                else if (Xtra_Life.Stage == 1)
                {
                    // ---- Move over to Lives Display --------------------------------------
                    Xtra_Life.Position += (new Vector2(128 + (image_life.Width * (Man.Lives - 1)) + image_life.Width / 2, 72 + image_life.Height / 2) - Xtra_Life.Position) / 10f;
                    // ----------------------------------------------------------------------
                    if (Vector2.Distance(Xtra_Life.Position, new Vector2(128 + (image_life.Width * (Man.Lives - 1)) + image_life.Width / 2, 72 + image_life.Height / 2)) < 0.1f)
                        Xtra_Life.Active = false;
                }
            }
        }

        private void Xtra_Life_Draw()
        {
            // The icon is drawn in screen coordinates with no View_Y or shake, matching the fixed
            // lives display it flies toward.
            if (Xtra_Life.Active)
            {
                if (Xtra_Life.Stage == 0)
                    spriteBatch.Draw(image_life, (Xtra_Life.Position), null, Color.White, MathHelper.ToRadians(Xtra_Life.Rotation), new Vector2(image_life.Width / 2, image_life.Height / 2), 1f, SpriteEffects.None, 0f);
                else
                    spriteBatch.Draw(image_life, (Xtra_Life.Position), null, Color.White, MathHelper.ToRadians(Xtra_Life.Rotation), new Vector2(image_life.Width / 2, image_life.Height / 2), 1f, SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// Creates a fresh boss in the given colour and sets its health from the current scroll
        /// speed. Every call replaces the previous Nemesis object.
        /// </summary>
        private void Nemesis_Init(Color colour)
        {
            Nemesis = new nemesis(colour);
            Nemesis.Active = true;
            
            // Health falls as Speed rises: Speed 5 gives 5, Speed 10 gives 3, and Speed 15 gives
            // 1. The cast truncates, so Speed 8 gives Lerp 3.8, stored as 3.
            Nemesis.Life_Max = (int)MathHelper.Lerp(5,1,(Speed - 5f) / 10f);
            Nemesis.Life = Nemesis.Life_Max;
        }

        /// <summary>
        /// Runs one frame of the boss. It counts down its timers, scrolls it with the level, and
        /// then handles exactly one Action state through the else-if chain below. A state change
        /// takes effect on the next frame.
        /// </summary>
        private void Nemesis_Move()
        {
            if (Nemesis.Active)
            {
                // Cool_Off counts whole frames with no slow-motion scaling. Nemesis_Die sets it to
                // 30.
                if (Nemesis.Cool_Off > 0) Nemesis.Cool_Off--;
                
                #region Move
                // The boss scrolls like the tiles, so a standing boss keeps its place on its
                // platform.
                if (Lose == false)
                {
                    // --------- Move Boss -------------------------------------------------------
                    if (Builder.Slo_On)
                        Nemesis.Position.X -= Speed / Builder.Slo_Speed;
                    else
                        Nemesis.Position.X -= Speed;
                    // =======================================================================================
                }
                // Hit_Counter counts down only while positive, and in slow motion it falls by
                // 1/Slo_Speed.
                if (Nemesis.Hit_Counter > 0)
                {
                    if (Builder.Slo_On)
                        Nemesis.Hit_Counter -= 1f / Builder.Slo_Speed;
                    else
                        Nemesis.Hit_Counter -= 1;
                }
                #endregion
                #region State : Find_Landing
                // Picks the first eligible tile in list order at x >= 1280, which is not always
                // the nearest one. If no tile qualifies, the boss stays in this state and tries
                // again next frame.
                if (Nemesis.Action == boss_action.Find_Landing)
                {
                    // Find Landing.
                    for (int t = 0; t < Tile.Count; t++)
                    {
                        // Only visible, non-roof floor tiles drawn with image_tile count as
                        // ground. All the floor checks below use this same filter.
                        if (Tile[t].Image == image_tile && Tile[t].Roof == false && Tile[t].Invisible == false)
                        {
                            if (Tile[t].Position.X >= 1280)
                            {
                                // The first entry drops the boss in from above. Later entries,
                                // after Wait or a fall off the bottom, place it directly on the
                                // tile in Stand.
                                if (!Nemesis.Entered)
                                {
                                    Nemesis.Entered = true;
                                    Nemesis.Action = boss_action.Jump_Down;
                                    // Starts the boss 16 pixels right of the tile's X, with its
                                    // centre half a sprite above the top edge so it falls in from
                                    // out of view.
                                    Nemesis.Position = new Vector2(Tile[t].Position.X + 16f, -image_boss_jump_down.Height / 2);
                                    Nemesis.Landing_Y = Tile[t].Position.Y;
                                    Nemesis.Fall = 0f;
                                }
                                else
                                {
                                    Nemesis.Action = boss_action.Stand;
                                    Nemesis.Position = new Vector2(Tile[t].Position.X + 16f, Tile[t].Position.Y - image_boss_stand.Height / 2);
                                }
                                break;
                            }
                        }
                    }
                }
                #endregion
                #region State : Jump_Down
                else
                if (Nemesis.Action == boss_action.Jump_Down)
                {
                    // Jump Down.

                    // Move.
                    if (Builder.Slo_On)
                        Nemesis.Position.Y += Nemesis.Fall / Builder.Slo_Speed;
                    else
                        Nemesis.Position.Y += Nemesis.Fall;
                    // Fall grows by 1 per frame until it is no longer below 15, so top speed is
                    // about 15 pixels per frame. In slow motion it grows by 0.5/Slo_Speed instead
                    // of 1/Slo_Speed.
                    if (Nemesis.Fall < 15) // Top Speed.
                    {
                        if (Builder.Slo_On)
                            Nemesis.Fall += 0.5f / Builder.Slo_Speed;
                        else
                            Nemesis.Fall += 1;
                    }

                    // Check Landing.
                    // Update boundry.
                    Nemesis.Boundry.Min = new Vector3(Nemesis.Position.X - image_boss_stand.Width / 2, Nemesis.Position.Y, 0f);
                    // The box spans the stand sprite's width, from Position.Y down to half its
                    // height plus 16 pixels. That reaches below the sprite's centre to touch the
                    // tile under it.
                    Nemesis.Boundry.Max = new Vector3(Nemesis.Position.X + image_boss_stand.Width / 2, Nemesis.Position.Y + image_boss_stand.Height / 2 + 16f, 0f);
                    for (int t = 0; t < Tile.Count; t++)
                    {
                        if (Tile[t].Image == image_tile && Tile[t].Roof == false && Tile[t].Invisible == false)
                        {
                            // The first overlapping floor tile ends the fall. The boss is snapped
                            // onto it in Kneel, with Delay, Fall and Hit_Back cleared.
                            if (Nemesis.Boundry.Intersects(Tile[t].Boundry))
                            {
                                Nemesis.Action = boss_action.Kneel; // Change State.
                                Nemesis.Position.Y = Tile[t].Position.Y - image_boss_kneel.Height / 2;
                                Nemesis.Delay = 0f;
                                Nemesis.Fall = 0f;
                                Nemesis.Hit_Back = 0f;
                                // A hard landing shakes the screen for 10 with amount 5 and plays
                                // the land_hard cue.
                                Screen_Shake = 10; Shake_Amount = 5;
                                MySoundBank.PlayCue("land_hard");
                                break;
                            }
                        }
                    }
                    // If no floor was hit before the boss dropped below the screen, it goes back
                    // to Find_Landing. Entered is already true, so it comes back standing on a
                    // tile.
                    if (Nemesis.Position.Y > 720 + image_boss_jump_down.Height / 2)
                    {
                        Nemesis.Action = boss_action.Find_Landing; Nemesis.Fall = 15f;
                    }
                }
                #endregion
                #region State : Kneel
                else
                if (Nemesis.Action == boss_action.Kneel)
                {
                    // Kneel.

                    // Move Back.
                    Nemesis.Position.X += Nemesis.Hit_Back;
                    // Hit_Back is pushback in pixels per frame and decays by 5% each frame: 5,
                    // 4.75, 4.51 and so on. It is not scaled by slow motion.
                    Nemesis.Hit_Back *= 0.95f;

                    // Change Stage.
                    if (Builder.Slo_On)
                        Nemesis.Delay += 1f / Builder.Slo_Speed;
                    else
                        Nemesis.Delay += 1;
                    // After 30 frames of kneeling the boss stands up and is raised 9 pixels to
                    // suit the stand sprite.
                    if (Nemesis.Delay >= 30f)
                    {
                        Nemesis.Action = boss_action.Stand;
                        Nemesis.Position.Y -= 9;
                    }

                    // Check Landing.
                    // Update boundry.
                    Nemesis.Boundry.Min = new Vector3(Nemesis.Position.X - image_boss_stand.Width / 2, Nemesis.Position.Y, 0f);
                    Nemesis.Boundry.Max = new Vector3(Nemesis.Position.X + image_boss_stand.Width / 2, Nemesis.Position.Y + image_boss_stand.Height / 2 + 16f, 0f);
                    // The floor check runs after the pushback, so a kneel that is pushed off its
                    // tile falls on the next frame.
                    Nemesis.Is_Floor = false;
                    for (int t = 0; t < Tile.Count; t++)
                    {
                        if (Tile[t].Image == image_tile && Tile[t].Roof == false && Tile[t].Invisible == false)
                        {
                            if (Nemesis.Boundry.Intersects(Tile[t].Boundry))
                            {
                                Nemesis.Is_Floor = true;
                                break;
                            }
                        }
                    }
                    // With no floor under it, the boss falls from where it is, starting at Fall 0.
                    if (!Nemesis.Is_Floor) // To far back.
                    {
                        Nemesis.Action = boss_action.Jump_Down; Nemesis.Landing_Y = 0f; Nemesis.Fall = 0f;
                    }
                }
                #endregion
                #region State : Stand
                else
                if (Nemesis.Action == boss_action.Stand)
                {
                    // Stand.
                    if (Nemesis.Position.X <= -image_man_run[0].Width / 2)
                    {
                        // Once the boss has scrolled past the left edge, it waits off screen
                        // before coming back.
                        Nemesis.Action = boss_action.Wait; Nemesis.Delay = 0f;
                    }
                    else // Check Landing.
                    {
                        // While standing, the same floor box is rebuilt each frame, so walking off
                        // the end of a scrolled tile starts a fall.
                        Nemesis.Boundry.Min = new Vector3(Nemesis.Position.X - image_boss_stand.Width / 2, Nemesis.Position.Y, 0f);
                        Nemesis.Boundry.Max = new Vector3(Nemesis.Position.X + image_boss_stand.Width / 2, Nemesis.Position.Y + image_boss_stand.Height / 2 + 16f, 0f);
                        Nemesis.Is_Floor = false;
                        for (int t = 0; t < Tile.Count; t++)
                        {
                            if (Tile[t].Image == image_tile && Tile[t].Roof == false && Tile[t].Invisible == false)
                            {
                                if (Nemesis.Boundry.Intersects(Tile[t].Boundry))
                                {
                                    Nemesis.Is_Floor = true;
                                    break;
                                }
                            }
                        }
                        if (!Nemesis.Is_Floor) // To far back.
                        {
                            Nemesis.Action = boss_action.Jump_Down; Nemesis.Landing_Y = 0f; Nemesis.Fall = 0f;
                        }
                    }
                }
                #endregion
                #region State : Wait
                else
                if (Nemesis.Action == boss_action.Wait)
                {
                    // Wait.
                    if (Builder.Slo_On)
                        Nemesis.Delay += 1f / Builder.Slo_Speed;
                    else
                        Nemesis.Delay += 1;
                    // 120 frames of Wait, scaled for slow motion, send the boss back to
                    // Find_Landing to come back in from the right.
                    if (Nemesis.Delay >= 120f) Nemesis.Action = boss_action.Find_Landing;
                }
                #endregion
                #region State : Hit_Punch
                else
                if (Nemesis.Action == boss_action.Hit_Punch)
                {
                    // Hit_Punch.

                    // Move Back.
                    Nemesis.Position.X += Nemesis.Hit_Back;
                    // The punch knockback uses the same 5% decay as Kneel. Below 1 pixel per frame
                    // the boss returns to Stand.
                    Nemesis.Hit_Back *= 0.95f;
                    // If Hit_Back starts below 1, the boss stands again after a single frame of
                    // pushback.
                    if (Nemesis.Hit_Back < 1)
                        Nemesis.Action = boss_action.Stand;

                    // Check Landing.
                    // Update boundry.
                    Nemesis.Boundry.Min = new Vector3(Nemesis.Position.X - image_boss_stand.Width / 2, Nemesis.Position.Y, 0f);
                    Nemesis.Boundry.Max = new Vector3(Nemesis.Position.X + image_boss_stand.Width / 2, Nemesis.Position.Y + image_boss_stand.Height / 2 + 16f, 0f);
                    Nemesis.Is_Floor = false;
                    for (int t = 0; t < Tile.Count; t++)
                    {
                        if (Tile[t].Image == image_tile && Tile[t].Roof == false && Tile[t].Invisible == false)
                        {
                            if (Nemesis.Boundry.Intersects(Tile[t].Boundry))
                            {
                                Nemesis.Is_Floor = true;
                                break;
                            }
                        }
                    }
                    // A punch that knocks the boss off its platform starts a fall from its current
                    // spot.
                    if (!Nemesis.Is_Floor) // To far back.
                    {
                        Nemesis.Action = boss_action.Jump_Down; Nemesis.Landing_Y = 0f; Nemesis.Fall = 0f;
                    }
                }
                #endregion
                #region State : Hit_Upper
                else
                if (Nemesis.Action == boss_action.Hit_Upper)
                {
                    // Hit_Upper. // Move off screen.

                    // Move.
                    if (Builder.Slo_On)
                        Nemesis.Rotation += 15f / Builder.Slo_Speed;
                    else
                        Nemesis.Rotation += 15f;
                    // Direction is the velocity. It is applied before gravity is added, so the
                    // first frame moves by the launch vector exactly.
                    if (Builder.Slo_On)
                        Nemesis.Position += Nemesis.Direction / Builder.Slo_Speed;
                    else
                        Nemesis.Position += Nemesis.Direction;
                    // Gravity adds 0.5 per frame to the vertical speed, which bends the launch
                    // into an arc.
                    if (Builder.Slo_On)
                        Nemesis.Direction += new Vector2(0f, 0.5f / Builder.Slo_Speed);
                    else
                        Nemesis.Direction += new Vector2(0f, 0.5f);

                    // A dying boss ignores the floor, sheds 10 red stars each frame, and
                    // deactivates once it falls below the screen.
                    if (Nemesis.Is_Dying)
                    {
                        // Small Stars as we fall!                        
                        for (int s = 0; s < 10; s++)
                        {
                            // These stars add View_Y to the boss position so they appear where the
                            // boss is drawn.
                            Star.Add(new StarParticle(
                                 image_glow_red,
                                 new Vector2(Nemesis.Position.X, Nemesis.Position.Y + Builder.View_Y),
                                 MyMath.GetVector(MyMath.GetRandomInteger(0, 359)) * MyMath.Lerp(1f, 10f),
                                 Color.White));
                            // Each star is flagged Boss and Render and lives for 120 frames.
                            Star[Star.Count - 1].Boss = true; Star[Star.Count - 1].Render = true;
                            Star[Star.Count - 1].Life_Max = 120f; Star[Star.Count - 1].Life = Star[Star.Count - 1].Life_Max;
                        }

                        // Check Off screen.
                        if (Nemesis.Position.Y > 720 + image_boss_jump_down.Height / 2)
                            Nemesis.Active = false;
                    }
                    else
                    {
                        // Check Landing.
                        // Update boundry.
                        Nemesis.Boundry.Min = new Vector3(Nemesis.Position.X - image_boss_stand.Width / 2, Nemesis.Position.Y, 0f);
                        Nemesis.Boundry.Max = new Vector3(Nemesis.Position.X + image_boss_stand.Width / 2, Nemesis.Position.Y + image_boss_stand.Height / 2 + 16f, 0f);
                        // Landing is only checked while the boss is falling, so on the way up it
                        // passes through tiles.
                        if (Nemesis.Direction.Y > 0)
                        {
                            for (int t = 0; t < Tile.Count; t++)
                            {
                                if (Tile[t].Image == image_tile && Tile[t].Roof == false && Tile[t].Invisible == false)
                                {
                                    if (Nemesis.Boundry.Intersects(Tile[t].Boundry))
                                    {
                                        // Landing from an uppercut puts the boss in Kneel. Unlike
                                        // a jump-down landing, this causes no screen shake or
                                        // sound.
                                        Nemesis.Action = boss_action.Kneel; // Change State.
                                        Nemesis.Position.Y = Tile[t].Position.Y - image_boss_kneel.Height / 2;
                                        Nemesis.Delay = 0f;
                                        // A Hit_Back of 5 slides the boss back during the kneel,
                                        // decaying by 5% per frame.
                                        Nemesis.Hit_Back = 5f;
                                        break;
                                    }
                                }
                            }
                            // An uppercut that misses every tile sends the boss back to
                            // Find_Landing at top fall speed.
                            if (Nemesis.Position.Y > 720 + image_boss_jump_down.Height / 2)
                            {
                                Nemesis.Action = boss_action.Find_Landing; Nemesis.Fall = 15f;
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Draws the sprite for the current Action. Find_Landing and Wait have no sprite, so the
        /// boss is invisible in those states. Every sprite adds View_Y and Shake_Y to the position.
        /// </summary>
        private void Nemesis_Draw()
        {
            if (Nemesis.Active)
            {
                // --------- State -------------------------------------------------------
                if (Nemesis.Action == boss_action.Jump_Down)
                    spriteBatch.Draw(image_boss_jump_down, new Vector2(Nemesis.Position.X, Nemesis.Position.Y + Builder.View_Y + Shake_Y), null, Nemesis.Colour, 0f, new Vector2(image_boss_jump_down.Width / 2, image_boss_jump_down.Height / 2), 1f, SpriteEffects.None, 0f);
                // Kneel, Stand and Hit_Punch are drawn 1 pixel lower than Position. Only Hit_Upper
                // uses Rotation, because the other states keep whatever value it last had.
                if (Nemesis.Action == boss_action.Kneel)
                    spriteBatch.Draw(image_boss_kneel, new Vector2(Nemesis.Position.X, Nemesis.Position.Y + Builder.View_Y + Shake_Y + 1), null, Nemesis.Colour, 0f, new Vector2(image_boss_kneel.Width / 2, image_boss_kneel.Height / 2), 1f, SpriteEffects.None, 0f);
                if (Nemesis.Action == boss_action.Stand)
                    spriteBatch.Draw(image_boss_stand, new Vector2(Nemesis.Position.X, Nemesis.Position.Y + Builder.View_Y + Shake_Y + 1), null, Nemesis.Colour, 0f, new Vector2(image_boss_stand.Width / 2, image_boss_stand.Height / 2), 1f, SpriteEffects.None, 0f);
                if (Nemesis.Action == boss_action.Hit_Punch)
                    spriteBatch.Draw(image_boss_hit_punch, new Vector2(Nemesis.Position.X, Nemesis.Position.Y + Builder.View_Y + Shake_Y + 1), null, Nemesis.Colour, 0f, new Vector2(image_boss_hit_punch.Width / 2, image_boss_hit_punch.Height / 2), 1f, SpriteEffects.None, 0f);
                if (Nemesis.Action == boss_action.Hit_Upper)
                    spriteBatch.Draw(image_boss_hit_upper, new Vector2(Nemesis.Position.X, Nemesis.Position.Y + Builder.View_Y + Shake_Y), null, Nemesis.Colour, MathHelper.ToRadians(Nemesis.Rotation), new Vector2(image_boss_hit_upper.Width / 2, image_boss_hit_upper.Height / 2), 1f, SpriteEffects.None, 0f);
                // =======================================================================================
            
                #region Help Display
                if (Nemesis.Show_Help)
                    spriteBatch.Draw(image_defeat_nemesis, new Vector2(Nemesis.Position.X, Nemesis.Position.Y + Builder.View_Y), null, Color.White, 0f, new Vector2(image_defeat_nemesis.Width / 2, image_defeat_nemesis.Height / 2), 1f, SpriteEffects.None, 0f);
                #endregion
            }
        }

        /// <summary>
        /// Applies one hit to the boss. A non-lethal hit leaves Action and position unchanged and
        /// only adds sparkles and a white burst. The last hit launches the boss into a spinning
        /// Hit_Upper arc.
        /// </summary>
        private void Nemesis_Die()
        {
            #region Start Death
            // Any hit hides the help sign and starts a 30-frame Cool_Off, which Nemesis_Move
            // counts down.
            Nemesis.Show_Help = false;
            Nemesis.Cool_Off = 30;
            Nemesis.Life--;

            // Life is clamped at 0, so extra hits during the death arc cannot push it below zero.
            if (Nemesis.Life <= 0)
            {
                Nemesis.Life = 0;
                Nemesis.Is_Dying = true;
                            
                Nemesis.Action = boss_action.Hit_Upper;
                // The launch vector is MyMath.GetVector at 45 degrees, scaled to twice the current
                // scroll speed. Hit_Upper then adds gravity to it each frame.
                Nemesis.Direction = MyMath.GetVector(MathHelper.ToRadians(45f)) * Speed * 2f;
                Nemesis.Rotation = 0f;
                
                // The defeat adds an orange burst, a 30-frame shake and the defeat banner and
                // voice line.
                Boom.Add(new Burst(Nemesis.Position,Color.Orange));
                Screen_Shake = 30; Shake_Amount = 5;
                Wow_Init("NEMESIS DEFEATED",10); Play_VOW("51_NemesisDefeated");

                // Nemesis_Check runs only on the defeating hit, after the boss is already marked
                // dying.
                Nemesis_Check();
            }
            else
            {
                #region Sparkle
                // Little Star Stack!
                for (int s = 0; s < 50; s++)
                {
                    // A non-lethal hit throws 50 red star particles from the boss position, with
                    // no View_Y added. Each lives for 120 frames.
                    Star.Add(new StarParticle(
                        image_glow_red,
                        new Vector2(Nemesis.Position.X, Nemesis.Position.Y),
                        MyMath.GetVector(MyMath.GetRandomInteger(0, 359)) * MyMath.Lerp(1f, 10f),
                        Color.White));
                    Star[Star.Count - 1].Boss = true; Star[Star.Count - 1].Render = true;
                    Star[Star.Count - 1].Life_Max = 120f; Star[Star.Count - 1].Life = Star[Star.Count - 1].Life_Max;
                }
                #endregion
                // A white burst marks a non-lethal hit, and an orange one marks the defeat.
                Boom.Add(new Burst(Nemesis.Position, Color.White));
            }
            #endregion
        }
    }
}
