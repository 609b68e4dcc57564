/*
 * Draws the player character, handles losing a life and the switch to game over, and lays out the
 * opening runway. Man_Draw picks one sprite from Man's state flags in a fixed order: spinning,
 * then flying, then airborne, then grounded. It offsets every Y by Builder.View_Y. Man_Hit and
 * Lose_Init both call Turn_Slo_Mo_Off and share Man.Death_Stars as a timer: Man_Hit acts only when
 * it is zero and then sets it to 120, while Lose_Init sets it to 60. Level_Build replaces Tile and
 * Builder with new objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Filled by Lose_Init only when there are several players, ordered highest score first,
        /// each entry with a Wait value by rank.
        /// </summary>
        private List<player_sorted> Player_Sorted = new List<player_sorted>();
        /// <summary>
        /// Width in pixels, in Font_Wow, of the winning player's "PLAYER n score" line, measured at
        /// game over.
        /// </summary>
        private float Big_Score;

        /// <summary>
        /// Draws nothing once Lose is set. Flying and airborne poses use Position_Slow, while the
        /// grounded punch, slide and run poses use Position.
        /// </summary>
        void Man_Draw()
        {
            if (!Lose)
            {
                // The tint is black while Death_Stars is above zero or the man is spinning, and on
                // background 5 in the frame where lightning is on with zero delay; otherwise it is
                // white.
                if (Man.Death_Stars > 0 || Man.Is_Spinning) Man.Colour = Color.Black;
                else if (Builder.Background == 5 && VisualEffects.Lightning_Delay == 0 && VisualEffects.Lightning_On) Man.Colour = Color.Black;
                else Man.Colour = Color.White;
                // Spinning replaces every other pose: the hit image is rotated about its own
                // centre, placed at the centre of a run frame and flipped horizontally.
                if (Man.Is_Spinning) spriteBatch.Draw(image_boss_hit_upper, new Vector2(Man.Position_Slow.X + image_man_run[0].Width / 2, Man.Position_Slow.Y + image_man_run[0].Height / 2 + Builder.View_Y), null, Man.Colour, MathHelper.ToRadians(Man.Rotation), new Vector2(image_boss_hit_upper.Width / 2, image_boss_hit_upper.Height / 2), 1, SpriteEffects.FlipHorizontally, 0);
                else
                {
                    if (Man.Fly)
                    {
                        // The frame index comes from Wing / Wing_Max. With 4 frames and a ratio of
                        // 0.5, Lerp(0, 3, 0.5) = 1.5, which truncates to frame 1. A ratio of 1
                        // selects the last frame.
                        spriteBatch.Draw(image_man_fly[(int)MathHelper.Lerp(0, image_man_fly.Length - 1, Man.Wing / Man.Wing_Max)], new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                        // While the wing opens, the same ratio turns it from 0 to 90 degrees and
                        // scales it from 0 to 1 about pivot (24, 2), drawn 20, 15 from the sprite.
                        if (Man.Wing < Man.Wing_Max) spriteBatch.Draw(image_wing, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y) + new Vector2(20, 15), null, Man.Colour, MathHelper.ToRadians(MathHelper.Lerp(0, 90, Man.Wing / Man.Wing_Max)), new Vector2(24, 2), MathHelper.Lerp(0, 1, Man.Wing / Man.Wing_Max), SpriteEffects.None, 0);
                        else
                        {
                            // A fully open wing adds a MyMath.Lerp(-5, 5) offset in degrees. When
                            // paused, that offset is left out.
                            if (!Pause) spriteBatch.Draw(image_wing, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y) + new Vector2(20, 15), null, Man.Colour, MathHelper.ToRadians(MathHelper.Lerp(0, 90, Man.Wing / Man.Wing_Max) + MyMath.Lerp(-5, 5)), new Vector2(24, 2), MathHelper.Lerp(0, 1, Man.Wing / Man.Wing_Max), SpriteEffects.None, 0);
                            else spriteBatch.Draw(image_wing, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y) + new Vector2(20, 15), null, Man.Colour, MathHelper.ToRadians(MathHelper.Lerp(0, 90, Man.Wing / Man.Wing_Max)), new Vector2(24, 2), MathHelper.Lerp(0, 1, Man.Wing / Man.Wing_Max), SpriteEffects.None, 0);
                        }
                        // The wing-power bar is hidden only during the tutorial sky-bar step while
                        // Flash is 3 or more.
                        if (!Tutorial.Active || !Tutorial.Show_Sky_Bar || Tutorial.Flash < 3)
                        {
                            // Black 54 by 14 backing box, starting 47 px left of and 33 px below
                            // the sprite origin.
                            spriteBatch.Draw(image_box, new Rectangle((int)Man.Position_Slow.X - 45 - 2, (int)(Man.Position_Slow.Y + Builder.View_Y + 35 - 2), 54, 14), Color.Black);
                            // Fill width and colour follow Wing_Power: at 0.5 the fill is 27 px
                            // wide and halfway from red to green.
                            spriteBatch.Draw(image_box, new Rectangle((int)Man.Position_Slow.X - 45 - 2, (int)(Man.Position_Slow.Y + Builder.View_Y + 35 - 2), (int)MathHelper.Lerp(0, 54, Man.Wing_Power), 14), Color.Lerp(Color.Red, new Color(0, 255, 0), Man.Wing_Power));
                            // The icon's centre, at offsets -20 and +40, is the middle of the bar
                            // box.
                            spriteBatch.Draw(image_fly_top, new Vector2(Man.Position_Slow.X - 45 + 25, Man.Position_Slow.Y + Builder.View_Y + 35 + 5), null, Color.White, 0, new Vector2(image_fly_top.Width / 2, image_fly_top.Height / 2), 1, SpriteEffects.None, 0);
                        }
                        // Tutorial hint: the jump image is drawn to the right of the man while he
                        // flies below y 500 and has not yet double-jumped.
                        if (Tutorial.Active && Man.Position.Y > 500 && !Man.Double_Jump) spriteBatch.Draw(image_jump, new Vector2(Man.Position_Slow.X + 50, Man.Position_Slow.Y + Builder.View_Y + image_man_run[0].Height / 2), null, Color.White, 0, new Vector2(0, image_jump.Height / 2), 1, SpriteEffects.None, 0);
                    }
                    else if (Man.Jumped || Man.Jump > 0)
                    {
                        // The glow scales with Score_Value clamped to 0 to 100, so a value of 50
                        // gives scale 0.5. It is drawn at half alpha, turned by Glow_Rot, and
                        // skipped in slow motion.
                        if (!Builder.Slo_On && Man.Star_Trail) spriteBatch.Draw(image_glow_big, Man.Position_Slow + new Vector2(image_man_run[0].Width / 2, image_man_run[0].Height / 2 + Builder.View_Y), null, Man.Colour * 0.5F, MathHelper.ToRadians(Builder.Glow_Rot), new Vector2(image_glow_big.Width / 2, image_glow_big.Height / 2), MathHelper.Lerp(0, 1, MathHelper.Clamp(Builder.Score_Value, 0, 100) / 100), SpriteEffects.None, 0);
                        // Airborne order: a double-jump roll wins unless dived, then uppercut,
                        // kick and dive, and otherwise the jump frame. The roll spins about its
                        // centre by DJ_Rot.
                        if (Man.Double_Jump && !Man.Dived) spriteBatch.Draw(image_man_roll, new Vector2(Man.Position_Slow.X + 20, Man.Position_Slow.Y + 26 + Builder.View_Y), null, Man.Colour, MathHelper.ToRadians(Man.DJ_Rot), new Vector2(image_man_roll.Width / 2, image_man_roll.Height / 2), 1, SpriteEffects.None, 0);
                        else if (Man.Action == action.Uppercut) spriteBatch.Draw(image_man_upper, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                        else if (Man.Action == action.Kick) spriteBatch.Draw(image_man_kick, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                        else if (Man.Dived)
                        {
                            spriteBatch.Draw(image_man_kick, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            // The dive streak sits 25 px above the man, centred on a run frame.
                            // Out of pause, a GetRandomInteger(-5, 5) vertical offset is added.
                            if (Pause) spriteBatch.Draw(image_dive, new Vector2(Man.Position_Slow.X + image_man_run[0].Width / 2, Man.Position_Slow.Y + Builder.View_Y - 25), null, Man.Colour, 0, new Vector2(image_dive.Width / 2, 0), 1, SpriteEffects.None, 0);
                            else spriteBatch.Draw(image_dive, new Vector2(Man.Position_Slow.X + image_man_run[0].Width / 2, Man.Position_Slow.Y + Builder.View_Y - 25 + MyMath.GetRandomInteger(-5, 5)), null, Man.Colour, 0, new Vector2(image_dive.Width / 2, 0), 1, SpriteEffects.None, 0);
                        }
                        else spriteBatch.Draw(image_man_jump[Man.Frame], new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                    }
                    else
                    {
                        // Grounded order: punch, then slide while Slide is above 0, then a run
                        // frame with Frame clamped into the array's range.
                        if (Man.Action == action.Punch) spriteBatch.Draw(image_man_punch, new Vector2(Man.Position.X, Man.Position.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                        else
                        {
                            if (Man.Slide > 0) spriteBatch.Draw(image_man_slide, new Vector2(Man.Position.X, Man.Position.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            else spriteBatch.Draw(image_man_run[(int)MathHelper.Clamp(Man.Frame, 0, image_man_run.Length - 1)], new Vector2(Man.Position.X, Man.Position.Y + Builder.View_Y), null, Man.Colour, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                        }
                    }
                    // Drawn over any non-spinning pose, with angle and scale taken from Fold_Wing
                    // / Fold_Wing_Max, as for the opening wing.
                    if (Man.Fold_Wing > 0) spriteBatch.Draw(image_wing, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y) + new Vector2(20, 15), null, Man.Colour, MathHelper.ToRadians(MathHelper.Lerp(0, 90, Man.Fold_Wing / Man.Fold_Wing_Max)), new Vector2(24, 2), MathHelper.Lerp(0, 1, Man.Fold_Wing / Man.Fold_Wing_Max), SpriteEffects.None, 0);
                }
            }
        }
        /// <summary>
        /// Does nothing while Death_Stars is above zero, so further hits during the spin cost no
        /// extra life.
        /// </summary>
        void Man_Hit(Color colour)
        {
            if (Man.Death_Stars == 0)
            {
                Man.Level_Deaths++;
                Man.Lives--;
                // The burst goes to the extra-life pickup if it is active, else to the lost HUD
                // icon. Icons start at x 128, y 72 and sit one width apart, so with Lives now 2
                // the burst is at the third icon's centre.
                if (Xtra_Life.Active) Boom.Add(new Burst(Xtra_Life.Position, Color.Yellow));
                else Boom.Add(new Burst(new Vector2(128 + image_life.Width * Man.Lives + image_life.Width / 2, 72 + image_life.Height / 2), Color.Yellow));
                Xtra_Life.Active = false;
                Man.Death_Stars = 120;
                Man.Is_Spinning = true;
                Man.Rotation = 0;
                Man.Star_Trail = false;
                Man.Star_Count = 0;
                Man.Star_Count_Max = 10;
                // Flight is ended before Score_Value and slow motion are reset.
                if (Man.Fly) Fly_End(0);
                Builder.Score_Value = 0;
                Turn_Slo_Mo_Off();
                // Each tutorial death raises the limit of the first unfinished stage by 1020,
                // checked in the order gradient height, gap width, roof, hazard and long. Only one
                // stage changes per hit.
                if (Tutorial.Active)
                {
                    if (Tutorial.Grad_Height < Tutorial.Grad_Height_Max) Tutorial.Grad_Height_Max += 1020;
                    else if (Tutorial.Gap_Width < Tutorial.Gap_Width_Max) Tutorial.Gap_Width_Max += 1020;
                    else if (Tutorial.Roof < Tutorial.Roof_Max) Tutorial.Roof_Max += 1020;
                    else if (Tutorial.Hazzard < Tutorial.Hazzard_Max) Tutorial.Hazzard_Max += 1020;
                    else if (Tutorial.Long < Tutorial.Long_Max) Tutorial.Long_Max += 1020;
                }
                Wow_Init("LIFE LOST", 3);
                MySoundBank.PlayCue("death");
                Play_VOW("40_LifeLost");
            }
        }
        /// <summary>
        /// Ends the game: speed drops to Speed_Min unless Free_Run is set, and Leader_Score becomes
        /// the largest entry of Score_Best, or 0 if none is positive.
        /// </summary>
        void Lose_Init()
        {
            Turn_Slo_Mo_Off();
            Life_Boom();
            if (!Free_Run) Speed = Speed_Min;
            Lose = true;
            Leader_Score = 0;
            for (int a = 0; a < Score_Best.Length; a++) if (Score_Best[a] > Leader_Score) Leader_Score = Score_Best[a];
            // The score moves to y 225 with several players and to y 360 with one.
            if (Players > 1) Builder.Score_Y_Target = 225;
            else Builder.Score_Y_Target = 360;
            MediaPlayer.Volume = 0;
            Man.Death_Stars = 60;
            // The music is muted, not stopped, and its position in milliseconds is kept in
            // Death_Track_Position.
            Man.Death_Track_Position = (float)MediaPlayer.PlayPosition.TotalMilliseconds;
            MySoundBank.PlayCue("death");
            // A new Wow list drops any pending banners, so GAME OVER is the only one left.
            Wow = new List<Banner>();
            Wow_Init("GAME OVER", 15);
            Play_VOW("50_GameOver");
            if (Players > 1)
            {
                Player_Sorted = new List<player_sorted>();
                for (int a = 0; a < Players; a++) Player_Sorted.Add(new player_sorted(a, Score_Best[a]));
                // The comparison is reversed, so the sort runs from highest score to lowest.
                // List.Sort is unstable, so tied players may come out in either order.
                Player_Sorted.Sort(delegate (player_sorted s1, player_sorted s2) { return s2.Score.CompareTo(s1.Score); });
                // Player numbers are shown one-based, so index 0 reads as PLAYER 1.
                Big_Score = Font_Wow.MeasureString("PLAYER " + (Player_Sorted[0].Player + 1).ToString() + " " + Player_Sorted[0].Score.ToString()).X;
                // Waits are staggered by rank: 0, 10, 20 and so on.
                for (int a = 0; a < Player_Sorted.Count; a++) Player_Sorted[a].Wait = a * 10;
            }
        }
        /// <summary>
        /// Lays 40 runway tiles 32 px apart, from x 0 to 1248 at y 544. It then starts a new
        /// builder with Y 17 and Size 14 plus Gap 0, giving 14.
        /// </summary>
        void Level_Build()
        {
            Tile = new List<GroundTile>();
            for (int a = 0; a < 40; a++)
            {
                Tile.Add(new GroundTile(image_tile, new Vector2(a * 32, 544), false, false));
                Tile[Tile.Count - 1].Runway = true;
            }
            Builder = new builder();
            Builder.Y = 17;
            Builder.Size = 14;
            Builder.Gap = 0;
            Builder.Size += Builder.Gap;
        }
    }
}
