/*
 * Draws the level's ground tiles, roofs, hazards and long-jump markers, rebuilds the tile list as
 * a flat runway on a level reset, and moves and draws the star particles, all as parts of Game1.
 * Level_Draw reads Builder, Tutorial, Man and the shake and view offsets, and relies on the caller
 * having already begun spriteBatch. Star_Move ages and scrolls the Star list once per update and
 * removes expired entries. Star_Draw and Star_Draw_Render each switch the open batch to additive
 * blending to draw one subset of stars, then reopen a default batch, so each must be called
 * between Begin and End.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws each tile by a priority of kinds: long-jump markers first, then, for tiles that
        /// are neither invisible nor hit, ball and spike hazards, then runway, leading and roof
        /// tiles. Runway, leading and roof tiles are drawn only once their Appear counter is 0.
        /// Every vertical position adds Builder.View_Y and Shake_Y, so the whole level scrolls and
        /// shakes together.
        /// </summary>
        private void Level_Draw()
        {
            // On background 5, while lightning is on and its delay has reached 0, Builder.Colour
            // turns black for this frame; otherwise it is reset to white, so a black frame never
            // carries over.
            if (Builder.Background == 5 && VisualEffects.Lightning_Delay == 0 && VisualEffects.Lightning_On) Builder.Colour = Color.Black;
            else Builder.Colour = Color.White;
            for (int a = 0; a < Tile.Count; a++)
            {
                if (Tile[a].Long_Jump)
                {
                    // The full marker and the right-edge banner are shown only while the tile is
                    // still ahead of the player; once passed, only the marker at the tile stays.
                    if (Tile[a].Position.X > Man.Position.X)
                    {
                        // From the third long jump on, the same pair is drawn again under a 75%
                        // black overlay, which darkens it instead of hiding it.
                        if (Long_Jump_Counter < 3)
                        {
                            if (Builder.Epic)
                            {
                                spriteBatch.Draw(image_epic, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                                // The banner is right-aligned to x = 1152, so its left edge is
                                // 1152 minus the texture width, whatever the tile's X is.
                                spriteBatch.Draw(image_epic_jump, new Vector2(1152 - image_epic_jump.Width, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(image_long, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                                spriteBatch.Draw(image_long_jump, new Vector2(1152 - image_long_jump.Width, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                            }
                        }
                        else
                        {
                            if (Builder.Epic)
                            {
                                spriteBatch.Draw(image_epic, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                                spriteBatch.Draw(image_epic_jump, new Vector2(1152 - image_epic_jump.Width, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                                spriteBatch.Draw(image_epic, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.Black * 0.75f);
                                spriteBatch.Draw(image_epic_jump, new Vector2(1152 - image_epic_jump.Width, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.Black * 0.75f);
                            }
                            else
                            {
                                spriteBatch.Draw(image_long, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                                spriteBatch.Draw(image_long_jump, new Vector2(1152 - image_long_jump.Width, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                                spriteBatch.Draw(image_long, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.Black * 0.75f);
                                spriteBatch.Draw(image_long_jump, new Vector2(1152 - image_long_jump.Width, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.Black * 0.75f);
                            }
                        }
                    }
                    else
                    {
                        if (Builder.Epic) spriteBatch.Draw(image_epic, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                        else spriteBatch.Draw(image_long, new Vector2(Tile[a].Position.X - 32, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Color.White);
                    }
                }
                // Invisible or hit tiles skip everything below, though any long-jump marker above
                // has already been drawn.
                if (!Tile[a].Invisible && !Tile[a].Hit)
                {
                    if (Tile[a].Image == image_ball)
                    {
                        // The hazard is hidden only when the tutorial is active, is showing
                        // hazards and Flash is 3 or more; for example, Flash 4 in that state skips
                        // the draw, and Flash 2 draws it.
                        if (!Tutorial.Active || !Tutorial.Show_Hazzard || Tutorial.Flash < 3)
                        {
                            // In slow motion the "on" variant is drawn, shifted 16 px left and 16
                            // px up from the tile position.
                            if (Builder.Slo_On) spriteBatch.Draw(image_ball_on, new Vector2(Tile[a].Position.X - 16, Tile[a].Position.Y + Builder.View_Y - 16 + Shake_Y), Builder.Colour);
                            else spriteBatch.Draw(Tile[a].Image, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Builder.Colour);
                        }
                    }
                    else if (Tile[a].Image == image_spike)
                    {
                        if (!Tutorial.Active || !Tutorial.Show_Hazzard || Tutorial.Flash < 3)
                        {
                            // The slow-motion spike variant is shifted 12 px left and 8 px up from
                            // the normal spike position.
                            if (Builder.Slo_On) spriteBatch.Draw(image_spike_on, new Vector2(Tile[a].Position.X - 12, Tile[a].Position.Y + Builder.View_Y - 8 + Shake_Y), Builder.Colour);
                            else spriteBatch.Draw(Tile[a].Image, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Builder.Colour);
                        }
                    }
                    else if (Tile[a].Appear == 0)
                    {
                        if (Tile[a].Runway)
                        {
                            spriteBatch.Draw(Tile[a].Image, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Builder.Colour);
                            // The white overlay's opacity is White divided by White_Max, because
                            // Lerp from 0 to 1 returns its weight unchanged.
                            if (Builder.White > 0) spriteBatch.Draw(image_tile_white, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max));
                        }
                        else if (Tile[a].Leading)
                        {
                            // Once the tile's screen Y passes 684 plus half the spike height, only
                            // a 5 px strip at y = 648 is drawn; this branch ignores Shake_Y.
                            // Otherwise the foreground texture is cropped to the tile's width.
                            if (Tile[a].Position.Y + Builder.View_Y > 684 + image_spike.Height / 2) spriteBatch.Draw(image_box, new Rectangle((int)Tile[a].Position.X, 648, Tile[a].Size, 5), Builder.Colour);
                            else spriteBatch.Draw(image_foreground[Builder.Background], new Vector2((int)Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y),
                                                  new Rectangle(0, 0, Tile[a].Size, image_foreground[Builder.Background].Height), Builder.Colour);
                            // Backgrounds 3 and 4 have their own white overlay textures; every
                            // other background uses the shared one.
                            if (Builder.White > 0)
                            {
                                if (Builder.Background == 3) spriteBatch.Draw(image_foreground_white_3, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y),
                                                                              new Rectangle(0, 0, Tile[a].Size, image_foreground_white_3.Height), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max));
                                else if (Builder.Background == 4) spriteBatch.Draw(image_foreground_white_4, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y),
                                                                                   new Rectangle(0, 0, Tile[a].Size, image_foreground_white_4.Height), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max));
                                else spriteBatch.Draw(image_foreground_white, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y),
                                                      new Rectangle(0, 0, Tile[a].Size, image_foreground_white.Height), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max));
                            }
                        }
                        else if (Tile[a].Roof)
                        {
                            // The flipped ceiling above the roof tile flashes with the tutorial
                            // just as hazards do. It is drawn in red when Roof_Red is set, and in
                            // plain white instead of Builder.Colour otherwise.
                            if (!Tutorial.Active || !Tutorial.Show_Roof || Tutorial.Flash < 3)
                            {
                                // The ceiling is positioned one texture height above the tile's Y
                                // and flipped vertically, so it hangs down toward the tile.
                                if (Tile[a].Roof_Red) spriteBatch.Draw(image_foreground[Builder.Background], new Vector2(Tile[a].Position.X, Tile[a].Position.Y - image_foreground[Builder.Background].Height + Builder.View_Y + Shake_Y),
                                                                       new Rectangle(0, 0, Tile[a].Size, image_foreground[Builder.Background].Height), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.FlipVertically, 0);
                                else spriteBatch.Draw(image_foreground[Builder.Background], new Vector2(Tile[a].Position.X, Tile[a].Position.Y - image_foreground[Builder.Background].Height + Builder.View_Y + Shake_Y),
                                                      new Rectangle(0, 0, Tile[a].Size, image_foreground[Builder.Background].Height), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.FlipVertically, 0);
                            }
                            // Draws a band Pane_Size*32 px tall from the vertical middle of the
                            // foreground texture. For a texture 200 px tall with Pane_Size 2, the
                            // source starts at y = 100 - 32 = 68 and is 64 px high.
                            spriteBatch.Draw(image_foreground[Builder.Background], new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), new Rectangle(0, (int)(image_foreground[Builder.Background].Height / 2 - (Tile[a].Pane_Size * 32) / 2),
                                             Tile[a].Size, (int)(Tile[a].Pane_Size * 32)), Builder.Colour, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                            // The same band is drawn again under 55% black, so the pane appears
                            // darker than the ground.
                            spriteBatch.Draw(image_foreground[Builder.Background], new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), new Rectangle(0, (int)(image_foreground[Builder.Background].Height / 2 - (Tile[a].Pane_Size * 32) / 2),
                                             Tile[a].Size, (int)(Tile[a].Pane_Size * 32)), Color.Black * 0.55f, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                            // The next three boxes outline the roof in red: 5 px bars down the
                            // left and right edges over the ceiling's height, and one 5 px bar
                            // just above the tile's Y.
                            spriteBatch.Draw(image_box, new Rectangle((int)Tile[a].Position.X, (int)(Tile[a].Position.Y - image_foreground[Builder.Background].Height + Builder.View_Y + Shake_Y), 5, image_foreground[Builder.Background].Height), Color.Red);
                            spriteBatch.Draw(image_box, new Rectangle((int)(Tile[a].Position.X + Tile[a].Size - 5), (int)(Tile[a].Position.Y - image_foreground[Builder.Background].Height + Builder.View_Y + Shake_Y), 5, image_foreground[Builder.Background].Height), Color.Red);
                            spriteBatch.Draw(image_box, new Rectangle((int)Tile[a].Position.X, (int)(Tile[a].Position.Y + Builder.View_Y + Shake_Y - 5), Tile[a].Size, 5), Color.Red);
                            // The white overlay repeats both the flipped ceiling and the middle
                            // band, matching the geometry of the normal draws.
                            if (Builder.White > 0)
                            {
                                if (Builder.Background == 3)
                                {
                                    spriteBatch.Draw(image_foreground_white_3, new Vector2(Tile[a].Position.X, Tile[a].Position.Y - image_foreground_white_3.Height + Builder.View_Y + Shake_Y),
                                                     new Rectangle(0, 0, Tile[a].Size, image_foreground_white_3.Height), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max), 0, new Vector2(0, 0), 1, SpriteEffects.FlipVertically, 0);
                                    spriteBatch.Draw(image_foreground_white_3, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), new Rectangle(0, (int)(image_foreground_white_3.Height / 2 - (Tile[a].Pane_Size * 32) / 2),
                                                     Tile[a].Size, (int)(Tile[a].Pane_Size * 32)), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max), 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                                }
                                else if (Builder.Background == 4)
                                {
                                    spriteBatch.Draw(image_foreground_white_4, new Vector2(Tile[a].Position.X, Tile[a].Position.Y - image_foreground_white_4.Height + Builder.View_Y + Shake_Y),
                                                     new Rectangle(0, 0, Tile[a].Size, image_foreground_white_4.Height), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max), 0, new Vector2(0, 0), 1, SpriteEffects.FlipVertically, 0);
                                    spriteBatch.Draw(image_foreground_white_4, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), new Rectangle(0, (int)(image_foreground_white_4.Height / 2 - (Tile[a].Pane_Size * 32) / 2),
                                                     Tile[a].Size, (int)(Tile[a].Pane_Size * 32)), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max), 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                                }
                                else
                                {
                                    spriteBatch.Draw(image_foreground_white, new Vector2(Tile[a].Position.X, Tile[a].Position.Y - image_foreground_white.Height + Builder.View_Y + Shake_Y),
                                                     new Rectangle(0, 0, Tile[a].Size, image_foreground_white.Height), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max), 0, new Vector2(0, 0), 1, SpriteEffects.FlipVertically, 0);
                                    spriteBatch.Draw(image_foreground_white, new Vector2(Tile[a].Position.X, Tile[a].Position.Y + Builder.View_Y + Shake_Y), new Rectangle(0, (int)(image_foreground_white.Height / 2 - (Tile[a].Pane_Size * 32) / 2),
                                                     Tile[a].Size, (int)(Tile[a].Pane_Size * 32)), Builder.Colour * MathHelper.Lerp(0f, 1f, Builder.White / Builder.White_Max), 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the lives, tiles and panes, sends a living Nemesis back to looking for a landing,
        /// and lays down a fresh runway. It then resets the Builder values that control later
        /// generation.
        /// </summary>
        private void Level_Save()
        {
            // New lists replace the old ones, so anything else still holding the previous lists no
            // longer sees level changes.
            Life = new List<LifeIcon>();
            Tile = new List<GroundTile>();
            Pane = new List<PaneSprite>();
            // A dying Nemesis keeps its current action; a living one is set to Find_Landing with
            // Fall 15.
            if (!Nemesis.Is_Dying)
            {
                Nemesis.Action = boss_action.Find_Landing;
                Nemesis.Fall = 15;
            }
            // Adds 40 runway tiles 32 px apart at y = 544, covering x = 0 to 1248.
            for (int a = 0; a < 40; a++)
            {
                Tile.Add(new GroundTile(image_tile, new Vector2(a * 32, 544), false, false));
                // Appear is set to the tile's index, so only tile 0 starts visible; Level_Draw
                // skips each of the others until its Appear becomes 0.
                Tile[Tile.Count - 1].Runway = true; Tile[Tile.Count - 1].Appear = a;
            }
            Builder.Y = 17;
            Builder.Size = 14;
            Builder.Gap = 0;
            // With Gap 0, Size stays 14.
            Builder.Size += Builder.Gap;
            Builder.Roof = false;
            Builder.Roof_Jump = false;
            Builder.Leading = true;
            Builder.Long_Jump = false;
            Help_Float.Active = false;
            CurrentLetter.Active = false;
        }
        /// <summary>
        /// Runs once per update: each star moves by its Direction and Direction shrinks each frame;
        /// non-boss stars also spin and scroll with the level. Life counts down, and a star is
        /// removed at 0 or below.
        /// </summary>
        private void Star_Move()
        {
            for (int a = 0; a < Star.Count; a++)
            {
                if (Star[a].Boss)
                {
                    Star[a].Position += Star[a].Direction;
                    // Normal decay divides Direction by 1.01. In slow motion the step is divided
                    // by Slo_Speed; for example, Slo_Speed 4 gives a divisor of 1.0025.
                    if (Builder.Slo_On && !Star[a].No_Slo) Star[a].Direction = Star[a].Direction / (1 + 0.01f / Builder.Slo_Speed);
                    else Star[a].Direction = Star[a].Direction / 1.01f;
                }
                else
                {
                    // Non-boss stars turn 2 degrees per frame, or 2/Slo_Speed degrees in slow
                    // motion, unless No_Slo exempts them.
                    if (Builder.Slo_On && !Star[a].No_Slo) Star[a].Rotation += MathHelper.ToRadians(2 / Builder.Slo_Speed);
                    else Star[a].Rotation += MathHelper.ToRadians(2);
                    Star[a].Position += Star[a].Direction;
                    if (Builder.Slo_On && !Star[a].No_Slo) Star[a].Direction = Star[a].Direction / (1 + 0.01f / Builder.Slo_Speed);
                    else Star[a].Direction = Star[a].Direction / 1.01f;
                    // Non-boss stars scroll left at the level's Speed, so they stay with the
                    // ground; this stops once Lose is set.
                    if (!Lose)
                    {
                        if (Builder.Slo_On && !Star[a].No_Slo) Star[a].Position.X -= Speed / Builder.Slo_Speed;
                        else Star[a].Position.X -= Speed;
                    }
                }
                // In slow motion Life drops by 1/Slo_Speed, so a star lasts Slo_Speed times as
                // many frames.
                if (Builder.Slo_On && !Star[a].No_Slo) Star[a].Life -= 1f / Builder.Slo_Speed;
                else Star[a].Life--;
                if (Star[a].Life <= 0)
                {
                    Star.RemoveAt(a);
                    // Stepping the index back after RemoveAt keeps the next star, which has moved
                    // into this slot, from being skipped.
                    a--;
                }
            }
        }
        /// <summary>
        /// Draws the stars whose Render flag is false, using additive blending; Star_Draw_Render
        /// draws the others. Both end the caller's batch and begin a default one, so the caller's
        /// earlier Begin settings are not restored.
        /// </summary>
        private void Star_Draw()
        {
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            for (int a = 0; a < Star.Count; a++)
            {
                // Rebuilding the colour from R, G and B gives full alpha before scaling. Opacity
                // and scale both follow Life/Life_Max, so a star at half its life draws at half
                // opacity and half size, rotating about its centre.
                if (!Star[a].Render) spriteBatch.Draw(Star[a].Image, Star[a].Position, null, new Color((int)Star[a].Colour.R, (int)Star[a].Colour.G, (int)Star[a].Colour.B) * MathHelper.Lerp(0f, 1f, Star[a].Life / Star[a].Life_Max), Star[a].Rotation, new Vector2(Star[a].Image.Width / 2, Star[a].Image.Height / 2), MathHelper.Lerp(0f, 1f, Star[a].Life / Star[a].Life_Max), SpriteEffects.None, 0);
            }
            spriteBatch.End();
            spriteBatch.Begin();
        }
        /// <summary>
        /// Same batch switching as Star_Draw, but for stars with Render set.
        /// </summary>
        private void Star_Draw_Render()
        {
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            for (int a = 0; a < Star.Count; a++)
            {
                if (Star[a].Render)
                {
                    // Boss stars keep scale 1 and only fade; other stars also shrink as their life
                    // runs out.
                    if (Star[a].Boss) spriteBatch.Draw(Star[a].Image, Star[a].Position, null, new Color((int)Star[a].Colour.R, (int)Star[a].Colour.G, (int)Star[a].Colour.B) * MathHelper.Lerp(0f, 1f, Star[a].Life / Star[a].Life_Max), Star[a].Rotation, new Vector2(Star[a].Image.Width / 2, Star[a].Image.Height / 2), 1, SpriteEffects.None, 0);
                    else spriteBatch.Draw(Star[a].Image, Star[a].Position, null, new Color((int)Star[a].Colour.R, (int)Star[a].Colour.G, (int)Star[a].Colour.B) * MathHelper.Lerp(0f, 1f, Star[a].Life / Star[a].Life_Max), Star[a].Rotation, new Vector2(Star[a].Image.Width / 2, Star[a].Image.Height / 2), MathHelper.Lerp(0f, 1f, Star[a].Life / Star[a].Life_Max), SpriteEffects.None, 0);
                }
            }
            spriteBatch.End();
            spriteBatch.Begin();
        }
    }
}
