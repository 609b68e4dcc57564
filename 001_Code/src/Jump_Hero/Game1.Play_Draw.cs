/*
 * Renders one frame of the play screen in two stages. First it draws the previous frame's
 * offscreen layer, faded and (with Slo_On) shifted one pixel left, into an offscreen target. On
 * top of that it draws the level, firecrackers, glass, stars and Man, then copies the target into
 * a second one so the next frame can read it back. Fading and redrawing the old frame each time
 * leaves trails behind moving sprites. It then draws the back buffer from back to front: a black
 * fill, the scrolling background, video, the offscreen layer, effects, the visualiser, gameplay
 * objects, then the HUD, practice and tutorial panels, and finally the pause menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Jump_Hero
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Entered with the sprite batch already begun and returns with a new batch still open on
        /// the back buffer, so the caller's own Begin/End pairing stays balanced.
        /// </summary>
        void Play_Draw()
        {
            // The open batch must be ended before the render target changes, because queued
            // sprites are only sent to whichever target is set when End runs.
            spriteBatch.End();
            GraphicsDevice.SetRenderTarget(renderTarget);
            // Clearing to transparent rather than black lets the background show through this
            // layer's empty pixels when it is drawn onto the back buffer further down.
            GraphicsDevice.Clear(Color.Transparent);
            // Drawing last frame's copy first, at reduced opacity, is the feedback step. Each pass
            // multiplies old pixels by 0.95 (with Slo_On, a blue-leaning tint and a one-pixel
            // leftward shift) or by 0.9. So after ten frames an unrefreshed pixel keeps about
            // 0.95^10 ≈ 0.60 or 0.9^10 ≈ 0.35 of its strength. On the first frame the copy is null
            // and nothing is drawn.
            spriteBatch.Begin();


            //BACKGROUND
            if (image_renderTarget2 != null)
                if (Builder.Slo_On)
                    spriteBatch.Draw(image_renderTarget2, new Vector2(-1, 0), new Color(225, 225, 255) * .95f);//Draw Slow
                else
                    spriteBatch.Draw(image_renderTarget2, Vector2.Zero, Color.White * .9f);//Draw Fast

            //LEVEL
            if (Builder.Slow_Down_Counter > 0)
                Level_Draw();

            //FIRECRACKERS
            Firecracker_Draw();

            //GLASS
            if (Builder.Slo_On)
                Glass_Draw();

            //STARS
            Star_Draw_Render();

            //MAN
            if (!Lose && Builder.Slo_On)
            {
                // Man is drawn here only while alive and with Slo_On. Flying uses a pose and a
                // wing picked from Wing's progress toward Wing_Max. Otherwise the pose is picked
                // in priority order: the double-jump roll (rotated DJ_Rot degrees about its
                // centre, 20 px right and 26 px down from Man's corner), uppercut, kick, dive,
                // then the plain jump frame. The folding wing below is drawn whenever Fold_Wing is
                // above zero, flying or not.
                if (Man.Fly)
                {
                    // The frame index spreads the Wing/Wing_Max ratio over the array and is
                    // truncated by the int cast. With five frames and a ratio of 0.6 the lerp
                    // gives 2.4, so frame 2 is drawn; only a ratio of exactly 1 reaches the last
                    // frame.
                    spriteBatch.Draw(image_man_fly[(int)MathHelper.Lerp(0, image_man_fly.Length - 1, Man.Wing / Man.Wing_Max)],
                        new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour);
                    // The wing pivots on (24, 2) in its own image and is placed 20 px right and 15
                    // px down from Man's corner. Its angle (0 to 90 degrees) and scale (0 to 1)
                    // follow the same ratio, so halfway it is drawn at 45 degrees and half size.
                    // Once Wing reaches Wing_Max, MyMath.Lerp(-5, 5) degrees is added to the
                    // 90-degree angle.
                    if (Man.Wing < Man.Wing_Max)
                        spriteBatch.Draw(image_wing, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y) + new Vector2(20, 15), null, Man.Colour, MathHelper.ToRadians(MathHelper.Lerp(0, 90, Man.Wing / Man.Wing_Max)), new Vector2(24, 2), MathHelper.Lerp(0f, 1f, Man.Wing / Man.Wing_Max), SpriteEffects.None, 0);
                    else
                        spriteBatch.Draw(image_wing, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y) + new Vector2(20, 15), null, Man.Colour, MathHelper.ToRadians(MathHelper.Lerp(0, 90, Man.Wing / Man.Wing_Max) + MyMath.Lerp(-5, 5)), new Vector2(24, 2), MathHelper.Lerp(0f, 1f, Man.Wing / Man.Wing_Max), SpriteEffects.None, 0);
                }
                else
                    if (Man.Double_Jump && !Man.Dived)//double jump
                        spriteBatch.Draw(image_man_roll, new Vector2(Man.Position_Slow.X + 20, Man.Position_Slow.Y + 26 + Builder.View_Y), null, Man.Colour, MathHelper.ToRadians(Man.DJ_Rot), new Vector2(image_man_roll.Width / 2, image_man_roll.Height / 2), 1, SpriteEffects.None, 0);
                    else if (Man.Action == action.Uppercut)
                        spriteBatch.Draw(image_man_upper, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour);
                    else if (Man.Action == action.Kick)
                        spriteBatch.Draw(image_man_kick, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour);
                    else if (Man.Dived)
                        spriteBatch.Draw(image_man_kick, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour);
                    else//normal jump
                        spriteBatch.Draw(image_man_jump[Man.Frame], new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y), null, Man.Colour);


                //closing the wing
                if (Man.Fold_Wing > 0)
                    spriteBatch.Draw(image_wing, new Vector2(Man.Position_Slow.X, Man.Position_Slow.Y + Builder.View_Y) + new Vector2(20, 15), null, Man.Colour, MathHelper.ToRadians(MathHelper.Lerp(0, 90, Man.Fold_Wing / Man.Fold_Wing_Max)), new Vector2(24, 2), MathHelper.Lerp(0f, 1f, Man.Fold_Wing / Man.Fold_Wing_Max), SpriteEffects.None, 0);
            }


            // Ending this batch flushes every layer sprite into renderTarget, and unsetting the
            // target is what makes its content usable as a texture.
            spriteBatch.End();
            GraphicsDevice.SetRenderTarget(null);
            // image_renderTarget refers to the same target object, so it shows this frame's layer
            // until that target is drawn into again next frame.
            image_renderTarget = renderTarget;



            // The layer is copied into a second target because next frame draws the old layer
            // while renderTarget itself is the destination, and a target cannot be sampled while
            // it is being rendered to. Without this copy the feedback draw at the top of the
            // method would have nothing valid to read.
            GraphicsDevice.SetRenderTarget(renderTarget2);
            GraphicsDevice.Clear(Color.Transparent);
            spriteBatch.Begin();
            // A plain full-white draw, so renderTarget2 holds an unaltered copy of this frame's
            // layer.
            spriteBatch.Draw(image_renderTarget, Vector2.Zero, Color.White);
            spriteBatch.End();
            GraphicsDevice.SetRenderTarget(null);
            image_renderTarget2 = renderTarget2;

            // This batch draws to the back buffer and is left open when the method returns,
            // matching the state it was entered with.
            spriteBatch.Begin();



            //AGAINST BLACK
            spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.Black);

            //BACKGROUND
            if (Builder.Background == 5)//lightning
            {
                // Background 5 switches to the lightning image only while Lightning_Delay is zero
                // and Lightning_On is set. In every other case the normal image for that index is
                // used.
                if (VisualEffects.Lightning_Delay == 0)
                {
                    if (!VisualEffects.Lightning_On)
                    {
                        // Each background is drawn twice, 1280 px apart, so the second copy fills
                        // the gap the first leaves as Back scrolls. Background 5 moves vertically
                        // by View_Y / 2 against View_Y / 2.5 for the others, so with View_Y = 100
                        // it sits at y 50 and the others at y 40.
                        spriteBatch.Draw(image_background[Builder.Background], new Vector2(Back, Builder.View_Y / 2), Color.White);
                        spriteBatch.Draw(image_background[Builder.Background], new Vector2(Back + 1280, Builder.View_Y / 2), Color.White);
                    }
                    else
                    {
                        // The lightning frame uses the same tiling and vertical offset as the
                        // plain image it replaces.
                        spriteBatch.Draw(image_lightning, new Vector2(Back, Builder.View_Y / 2), Color.White);
                        spriteBatch.Draw(image_lightning, new Vector2(Back + 1280, Builder.View_Y / 2), Color.White);
                    }
                }
                else
                {
                    // While Lightning_Delay is non-zero the plain image is shown whatever
                    // Lightning_On holds.
                    spriteBatch.Draw(image_background[Builder.Background], new Vector2(Back, Builder.View_Y / 2), Color.White);
                    spriteBatch.Draw(image_background[Builder.Background], new Vector2(Back + 1280, Builder.View_Y / 2), Color.White);
                }
            }
            else
            {
                // All other backgrounds use the gentler View_Y / 2.5 offset.
                spriteBatch.Draw(image_background[Builder.Background], new Vector2(Back, Builder.View_Y / 2.5f), Color.White);
                spriteBatch.Draw(image_background[Builder.Background], new Vector2(Back + 1280, Builder.View_Y / 2.5f), Color.White);
            }


            //VIDEO
            if (player.State != MediaState.Stopped && Laser_Control.Cue_Video_Counter == 0)
            {
                // The null check below keeps a frame with no available texture from being drawn.
                videoTexture = player.GetTexture();

                if (videoTexture != null)
                {
                    // The video is centred, doubled in size and drawn at half opacity. In its last
                    // 2000 ms the opacity falls linearly with the time left, so 500 ms before the
                    // end it is 0.5 × 500 / 2000 = 0.125.
                    if (player.PlayPosition.TotalMilliseconds > video.Duration.TotalMilliseconds - 2000)
                        spriteBatch.Draw(videoTexture, new Vector2(640, 360), null, Color.White * MathHelper.Lerp(0f, .5f, (float)(video.Duration.TotalMilliseconds - player.PlayPosition.TotalMilliseconds) / 2000f), 0, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 2, SpriteEffects.None, 0);
                    else
                        spriteBatch.Draw(videoTexture, new Vector2(640, 360), null, Color.White * .5f, 0, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 2, SpriteEffects.None, 0);
                }

            }


            // Next come the offscreen layer, light and smog, then a sun whose opacity is
            // Position_Slow.Y clamped to -500..0 and divided by -500 (0 at Y ≥ 0, 0.5 at -250, 1
            // at -500 or less). After it comes the visualiser. Its 4 px bars use every fourth of
            // Frequencies' first 253 entries and reach the bottom edge, each Frequencies[i] × 250
            // − View_Y / 1.5 tall (0.4 with View_Y 0 gives 100 px). The plain set runs from x 0 to
            // 640 and the mirrored set from 1280 back to 640, skipping i = 0, which would land at
            // 1280. Both sets repeat 1280 px further right as ForegroundOffset shifts them.
            Laser_Draw();


            //UNDERGROUND
            spriteBatch.Draw(image_renderTarget, Vector2.Zero, Color.White);

            //LIGHT
            Light_Draw();

            //SMOG
            Smog_Draw();


            //SUN
            spriteBatch.Draw(image_sun, Vector2.Zero, Color.White * MathHelper.Lerp(0f, 1, MathHelper.Clamp(Man.Position_Slow.Y, -500, 0) / (-500)));

            //LAX
            Lax_Draw_Back();


            //VISUALISER
            for (int i = 0; i < 256; i += 4)
            {
                //normal
                spriteBatch.Draw(image_box,
                    new Rectangle((int)MathHelper.Lerp(0, 1280 / 2, (float)i / 255f) + (int)ForegroundOffset, 720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f),
                    4,
                    720 - (720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f))),
                    Color.White * .25f);

                //spectrum
                if (i > 0)
                    spriteBatch.Draw(image_box,
                   new Rectangle((int)MathHelper.Lerp(1280 / 2, 0, (float)i / 255f) + 640 + (int)ForegroundOffset, 720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f),
                       4,
                       720 - (720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f))),
                       Color.White * .25f);

                //repeat //normal
                spriteBatch.Draw(image_box,
                    new Rectangle((int)MathHelper.Lerp(0, 1280 / 2, (float)i / 255f) + 1280 + (int)ForegroundOffset, 720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f),
                    4,
                    720 - (720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f))),
                    Color.White * .25f);

                //repeat
                //spectrum
                if (i > 0)
                spriteBatch.Draw(image_box,
                   new Rectangle((int)MathHelper.Lerp(1280 / 2, 0, (float)i / 255f) + 1280 + 640 + (int)ForegroundOffset, 720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f),
                       4,
                       720 - (720 - (int)(Visualization.Frequencies[i] * 250 - Builder.View_Y / 1.5f))),
                       Color.White * .25f);
            }

            //DOT
            Dot_Draw();

            //SHIP
            if (Builder.Background == 4 && VisualEffects.Ship_Delay == 0)
                spriteBatch.Draw(image_ship, new Vector2(VisualEffects.Ship_Position.X, VisualEffects.Ship_Position.Y + Builder.View_Y * .5f), null, Color.White, 0, new Vector2(image_ship.Width / 2, image_ship.Height / 2), MathHelper.Lerp(1f, 1f, 0f / 360f), SpriteEffects.None, 0);

            //BUBBLE
            Bubble_Draw();

            //FIRE
            Fire_Draw();


            //HELP FLOAT
            if (Help_Float.Active)
            {
                // A help float marked Slow is drawn in screen space, while the other kind moves
                // with View_Y. Both are centred on Position.X with their top edge at Position.Y.
                if (Help_Float.Slow)
                    spriteBatch.Draw(Help_Float.Image, new Vector2(Help_Float.Position.X, Help_Float.Position.Y), null, Color.White, 0, new Vector2(Help_Float.Image.Width / 2, 0), 1f, SpriteEffects.None, 0);
                else
                    spriteBatch.Draw(Help_Float.Image, new Vector2(Help_Float.Position.X, Help_Float.Position.Y + Builder.View_Y), null, Color.White, 0, new Vector2(Help_Float.Image.Width / 2, 0), 1f, SpriteEffects.None, 0);
            }


            //LEVEL
            Level_Draw();

            //GLASS
            Glass_Draw();

            //LIFE
            Life_Draw();

            //L
            L_Draw();
            // Level_Draw and Glass_Draw above are also called in the offscreen pass, there only
            // when Slow_Down_Counter is above zero and when Slo_On is set respectively.
            L_Stream_Draw();

            //PANE
            Pane_Draw();

            //STAR
            Star_Draw();

            //BOOM
            Boom_Draw();

            //MAN
            Man_Draw();

            //NEMESIS
            Nemesis_Draw();

            //RAIN
            Rain_Draw();

            //LEAF
            Leaf_Draw();

            //LIFE CHAIN
            Life_Chain_Draw();


            //TEXT
            Text_Draw();


            //FOR LIVES
            for (int i = 0; i < MathHelper.Clamp(Man.Lives, 0, 20); i++)
            {
                // Up to 20 life icons are drawn in a row from x 128, centred vertically on 72 plus
                // half an icon's height, and negative Lives draws none. While Xtra_Life is active
                // the icon for the last life (i = Lives - 1) is skipped here, so with 3 lives only
                // two are drawn.
                if (i < Man.Lives - 1 || !Xtra_Life.Active)
                    spriteBatch.Draw(image_life, new Vector2(128 + image_life.Width * i, 72 + image_life.Height / 2), null, Color.White, 0, new Vector2(0, image_life.Height / 2), 1, SpriteEffects.None, 0);
            }


            //XTRA LIFE
            Xtra_Life_Draw();


            //L ADD
            L_Add_Draw();


            //DEATH
            Death_Draw();


            //LAX
            Lax_Draw_Front();


            //FADE
            if (Builder.Fade > 0)
                spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.White * MathHelper.Lerp(0f, 1f, Builder.Fade / Builder.Fade_Max));


            // After a loss the screen darkens toward 75% black, reaching it when Lose_Fade is 120;
            // at 60 the overlay is 37.5%.
            if (Lose)
            {
                spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.Black * MathHelper.Lerp(0f, .75f, Lose_Fade / 120f));

                // The X button hint sits 5 px past the right edge of the score panel and is hidden
                // while Enter_Highscores is set.
                if (!Enter_Highscores)
                    spriteBatch.Draw(image_control_x, new Vector2(640 + image_score_back.Width / 2 + 5 + image_control_x.Width / 2, 356), null, Color.White, 0,
                        new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1, SpriteEffects.None, 0);
            }


            // Wow_Draw runs after the loss overlay, so its output is not darkened by it.
            Wow_Draw();


            //HAZZARD
            if (!Lose)
            {
                // The hazard banner's y follows Score_Y. At Score_Y 91 it sits at minus half its
                // height, just above the screen, and at 200 its centre is at y 155. While
                // Score_Y_Target is 200 it is drawn only with Slo_On; for any other target it is
                // always drawn, and never after a loss.
                if (Builder.Score_Y_Target == 200)
                {
                    if (Builder.Slo_On)
                        spriteBatch.Draw(image_hazzard,
                        new Vector2(640, MathHelper.Lerp(-image_hazzard.Height / 2, 91 + 64, (Builder.Score_Y - 91) / (200 - 91))), null, Color.White, 0,
                        new Vector2(image_hazzard.Width / 2, image_hazzard.Height / 2), 1, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.Draw(image_hazzard,
                 new Vector2(640, MathHelper.Lerp(-image_hazzard.Height / 2, 91 + 64, (Builder.Score_Y - 91) / (200 - 91))), null, Color.White, 0,
                 new Vector2(image_hazzard.Width / 2, image_hazzard.Height / 2), 1, SpriteEffects.None, 0);
                }
            }


            //SCORE
            spriteBatch.Draw(image_score_back, new Vector2(640, Builder.Score_Y - 6), null, Color.White, 0,
                new Vector2(image_score_back.Width / 2, image_score_back.Height / 2), 1, SpriteEffects.None, 0);
            // The centre of the score panel shows the boss's life pips while a live boss is active
            // and the game isn't lost. Otherwise it shows tutorial text in practice, or else the
            // score.
            if (Nemesis.Active && !Nemesis.Is_Dying && !Lose)
            {
                // A one-life boss gets a single centred pip because the spread below divides by
                // Life_Max - 1. For Life_Max 3 the pips sit at x 585, 640 and 695, and only those
                // with an index below Life are drawn. A one-life boss at zero life falls through
                // to the loop, which then draws nothing.
                if (Nemesis.Life_Max == 1 && Nemesis.Life == 1)
                    spriteBatch.Draw(image_boss_life, new Vector2(640, Builder.Score_Y - 6), null, Nemesis.Colour, 0,
                new Vector2(image_boss_life.Width / 2, image_boss_life.Height / 2), 1, SpriteEffects.None, 0);
                else
                    for (int i = 0; i < Nemesis.Life_Max; i++)
                    {
                        if (Nemesis.Life > i)
                            spriteBatch.Draw(image_boss_life, new Vector2(MathHelper.Lerp(585, 695, (float)i / (Nemesis.Life_Max - 1)), Builder.Score_Y - 6), null, Nemesis.Colour, 0,
                    new Vector2(image_boss_life.Width / 2, image_boss_life.Height / 2), 1, SpriteEffects.None, 0);
                    }
            }
            else
            {
                // During the practice tutorial the slot shows TUTORIAL plus the one-based stage
                // number for stages 0 to 3 and READY after that. The text is hidden on frames
                // where Flash_Counter is non-zero and Flash is 3 or more.
                if (Tutorial.Active && Builder.Practice)
                {
                    if (Tutorial.Stage < 4)
                    {
                        if (Tutorial.Flash_Counter == 0 || Tutorial.Flash < 3)
                            spriteBatch.DrawString(Font_Wow, "TUTORIAL " + (Tutorial.Stage + 1), new Vector2(640, Builder.Score_Y - 5), Color.White,
                                        0, new Vector2(Font_Wow.MeasureString("TUTORIAL " + (Tutorial.Stage + 1)).X / 2, Font_Wow.MeasureString("0").Y / 2), 0.55f, SpriteEffects.None, 0);
                    }
                    else
                        if (Tutorial.Flash_Counter == 0 || Tutorial.Flash < 3)
                            spriteBatch.DrawString(Font_Wow, "READY", new Vector2(640, Builder.Score_Y - 5), Color.White,
                                        0, new Vector2(Font_Wow.MeasureString("READY").X / 2, Font_Wow.MeasureString("0").Y / 2), 0.55f, SpriteEffects.None, 0);
                }
                else
                {
                    // The score is centred on x 643 and turns sky blue while Star_Trail is on with
                    // Slo_On, outside a loss.
                    if (!Lose && Builder.Slo_On && Man.Star_Trail)
                        spriteBatch.DrawString(Font_Num, Man.Score_Display, new Vector2(643, Builder.Score_Y + 1), Color.SkyBlue,
                            0, new Vector2(Font_Num.MeasureString(Man.Score_Display).X / 2, Font_Num.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    else
                        spriteBatch.DrawString(Font_Num, Man.Score_Display, new Vector2(643, Builder.Score_Y + 1), Color.White,
                            0, new Vector2(Font_Num.MeasureString(Man.Score_Display).X / 2, Font_Num.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
               
                }
            }
            // The front frame is drawn last so it overlays the pips or text, and it is centred
            // with the back image's dimensions.
            spriteBatch.Draw(image_score_front, new Vector2(640, Builder.Score_Y - 6), null, Color.White, 0,
                new Vector2(image_score_back.Width / 2, image_score_back.Height / 2), 1, SpriteEffects.None, 0);


            // Outside practice a progress bar shows how much of the current track has played: a
            // sky-blue outline, a black inside and a fill of up to 1022 px. For example, 90 s into
            // a 180 s track gives 511 px.
            if (!Builder.Practice)
            {
                //SPEED BAR
                spriteBatch.Draw(image_box, new Rectangle(128, 110, 1024, 5), Color.SkyBlue);
                spriteBatch.Draw(image_box, new Rectangle(129, 111, 1020, 3), Color.Black);
                // Before a loss the fill follows MediaPlayer's live position; after one it uses
                // Man.Death_Track_Position instead.
                if (!Lose)
                    spriteBatch.Draw(image_box, new Rectangle(129, 111, (int)MathHelper.Lerp(0, 1022, (float)MediaPlayer.PlayPosition.TotalMilliseconds / (float)Music[Juke.Num].Duration.TotalMilliseconds), 3), Color.SkyBlue);
                else
                    spriteBatch.Draw(image_box, new Rectangle(129, 111, (int)MathHelper.Lerp(0, 1022, Man.Death_Track_Position / (float)Music[Juke.Num].Duration.TotalMilliseconds), 3), Color.SkyBlue);
            }

            //SCORE BAR
            if (Leader_Score > 0 && Score <= Leader_Score)
            {
                // The leader bar appears only when Leader_Score is positive and Score has not
                // passed it. The first check keeps the divisions below from dividing by zero, and
                // the second keeps the fill within its 1018 px track. For example, 2500 against
                // 10000 gives 254.5, cast to 254 px.
                spriteBatch.Draw(image_box, new Rectangle(128, 115, 1024, 10), Color.White);
                spriteBatch.Draw(image_box, new Rectangle(130, 117, 1020, 6), Color.Black);

                spriteBatch.Draw(image_box, new Rectangle(131, 118, (int)MathHelper.Lerp(0, 1018, (float)Score / Leader_Score), 4), Color.White);

                // A glow rotated by Leader_Rot degrees marks the current score's end of the fill
                // at y 120.
                spriteBatch.Draw(image_glow_white, new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score / Leader_Score), 120), null, Color.White,
                    MathHelper.ToRadians(Builder.Leader_Rot), new Vector2(image_glow_white.Width / 2, image_glow_white.Height / 2), 1, SpriteEffects.None, 0);

                // With one player a leader image is right-aligned to the bar's end at x 1152. With
                // more, numbered tags mark each player's positions on the bar.
                if (Players == 1)
                    spriteBatch.Draw(image_leader, new Vector2(1152 - image_leader.Width, 125), Color.White);
                else
                {
                    // The first pass draws every tag dark grey: one for the current player's live
                    // score and one for each player's best score above zero.
                    for (int i = 0; i < Score_Best.Length; i++)
                    {
                        if (i == Current_Player)
                        {
                            // Each tag is a backing centred at y 140 with the one-based player
                            // number above it at y 126, drawn in that player's colour at half
                            // size.
                            spriteBatch.Draw(image_num_back, new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score / Leader_Score), 140), null, Color.DarkGray,
                                0, new Vector2(image_num_back.Width / 2, image_num_back.Height / 2), 1, SpriteEffects.None, 0);

                            spriteBatch.DrawString(Font_Wow, (i + 1).ToString(), new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score / Leader_Score), 126), Player_Colour[i],
                                0, new Vector2(Font_Wow.MeasureString((i + 1).ToString()).X / 2, 0), .5f, SpriteEffects.None, 0);
                        }
                        if (Score_Best[i] > 0)
                        {
                            spriteBatch.Draw(image_num_back, new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score_Best[i] / Leader_Score), 140), null, Color.DarkGray,
                                0, new Vector2(image_num_back.Width / 2, image_num_back.Height / 2), 1, SpriteEffects.None, 0);

                            spriteBatch.DrawString(Font_Wow, (i + 1).ToString(), new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score_Best[i] / Leader_Score), 126), Player_Colour[i],
                                0, new Vector2(Font_Wow.MeasureString((i + 1).ToString()).X / 2, 0), .5f, SpriteEffects.None, 0);
                        }
                    }

                    // The second pass redraws only Tag_Show's tags in white after all the grey
                    // ones, so that player's tags sit on top wherever positions overlap.
                    for (int i = 0; i < Score_Best.Length; i++)
                    {
                        if (i == Tag_Show)
                        {
                            if (i == Current_Player)
                            {
                                spriteBatch.Draw(image_num_back, new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score / Leader_Score), 140), null, Color.White,
                                    0, new Vector2(image_num_back.Width / 2, image_num_back.Height / 2), 1, SpriteEffects.None, 0);

                                spriteBatch.DrawString(Font_Wow, (i + 1).ToString(), new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score / Leader_Score), 126), Player_Colour[i],
                                    0, new Vector2(Font_Wow.MeasureString((i + 1).ToString()).X / 2, 0), .5f, SpriteEffects.None, 0);
                            }
                            if (Score_Best[i] > 0)
                            {
                                spriteBatch.Draw(image_num_back, new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score_Best[i] / Leader_Score), 140), null, Color.White,
                                    0, new Vector2(image_num_back.Width / 2, image_num_back.Height / 2), 1, SpriteEffects.None, 0);

                                spriteBatch.DrawString(Font_Wow, (i + 1).ToString(), new Vector2(131 + MathHelper.Lerp(0, 1018, (float)Score_Best[i] / Leader_Score), 126), Player_Colour[i],
                                    0, new Vector2(Font_Wow.MeasureString((i + 1).ToString()).X / 2, 0), .5f, SpriteEffects.None, 0);
                            }
                        }
                    }
                }
            }


            // In multiplayer the current player's number is shown at the lower left in that
            // player's colour.
            if (Players > 1)
                spriteBatch.DrawString(Font_Num, "PLAYER " + (Current_Player + 1), new Vector2(128, 578), Player_Colour[Current_Player], 0, Vector2.Zero, .65f, SpriteEffects.None, 0);



            //FREE RUN
            if (Free_Run && Builder.Practice)
            {
                // The speed dial is placed so its top lines up with the top of the hazard level
                // panel centred on y 360.
                spriteBatch.Draw(image_speed_back, new Vector2(640, 360 - image_hazzard_level.Height / 2 + image_speed_back.Height / 2), null, Color.White, 0, new Vector2(image_speed_back.Width / 2, image_speed_back.Height / 2), 1, SpriteEffects.None, 0);
                // The needle pivots on its bottom centre, 53 px below the dial's centre. Speed is
                // clamped to Speed_Min..Speed_Max and mapped onto 315..405 degrees. So the
                // midpoint gives 360 (the unrotated pose), the minimum is 45 degrees anticlockwise
                // of it and the maximum 45 degrees clockwise.
                spriteBatch.Draw(image_speed_arrow, new Vector2(640, 360 - image_hazzard_level.Height / 2 + image_speed_back.Height / 2 + 53), null, Color.White, MathHelper.ToRadians(MathHelper.Lerp(315, 405, (MathHelper.Clamp(Speed, (float)Speed_Min, (float)Speed_Max) - (float)Speed_Min) / ((float)Speed_Max - (float)Speed_Min))), new Vector2(image_speed_arrow.Width / 2, image_speed_arrow.Height), 1, SpriteEffects.None, 0);
                spriteBatch.Draw(image_speed_front, new Vector2(640, 360 - image_hazzard_level.Height / 2 + image_speed_back.Height / 2), null, Color.White, 0, new Vector2(image_speed_front.Width / 2, image_speed_front.Height / 2), 1, SpriteEffects.None, 0);

                spriteBatch.Draw(image_hazzard_level, new Vector2(525, 360), null, Color.White, 0, new Vector2(image_hazzard_level.Width / 2, image_hazzard_level.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.Draw(image_hazzard_name, new Vector2(485, 360), null, Color.White, 0, new Vector2(image_hazzard_name.Width / 2, image_hazzard_name.Height / 2), 1, SpriteEffects.None, 0);
                // Ten pips, for i = 1 to 10, run from y 504 up to 216 in 32 px steps. Pips up to
                // Hazzard_Level are drawn full and the rest at 25%, so level 3 lights the bottom
                // three.
                for (int i = 0; i < 11; i++)
                {
                    if (i > 0)
                        if (i <= Hazzard_Level)
                            spriteBatch.Draw(image_ball, new Vector2(525, MathHelper.Lerp(504, 216, (i - 1) / 9f)), null, Color.White, 0, new Vector2(image_ball.Width / 2, image_ball.Height / 2), 1, SpriteEffects.None, 0);
                        else
                            spriteBatch.Draw(image_ball, new Vector2(525, MathHelper.Lerp(504, 216, (i - 1) / 9f)), null, Color.White * .25f, 0, new Vector2(image_ball.Width / 2, image_ball.Height / 2), 1, SpriteEffects.None, 0);
                }

                // The free-run control hints hang from the hazard panel's right edge, level with
                // the bottom of the dial.
                spriteBatch.Draw(image_free_controls, new Vector2(525 + image_hazzard_level.Width / 2, 360 - image_hazzard_level.Height / 2 + image_speed_back.Height), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
            }


            // In practice this draws the tutorial panels or a GO button, the jukebox or the unlock
            // notice, and a quit hint. Outside practice only the tutorial danger banner can appear
            // here, its opacity pulsing as 0.75 + sin(Danger) / 5, between 0.55 and 0.95.
            if (Builder.Practice)
            {
                if (Tutorial.Active)
                {
                    // Each tutorial panel k appears once Stage passes k - 1 and zooms in. While
                    // its Fade value is below Fade_Speed, its scale goes from 4 to 1 and its
                    // opacity from 0 to 1, so halfway it is drawn at 2.5× and 50%.
                    if (Tutorial.Stage > -1)
                    {
                        if (Tutorial.Fade0 < Tutorial.Fade_Speed)
                            spriteBatch.Draw(image_tutorial[0], new Vector2(640, 360), null, Color.White * MathHelper.Lerp(0, 1f, Tutorial.Fade0 / Tutorial.Fade_Speed), 0, new Vector2(image_tutorial[0].Width / 2, image_tutorial[0].Height / 2), MathHelper.Lerp(4, 1, Tutorial.Fade0 / Tutorial.Fade_Speed), SpriteEffects.None, 0);
                        else
                        {
                            // Once fully faded in, a panel dims to 25% with a check mark when its
                            // step is done. For panel 0 that means stage 0 with Cue_Stage1 set, or
                            // stage 1, 2 or 3.
                            if (Tutorial.Stage == 0 && Tutorial.Cue_Stage1 || Tutorial.Stage >= 1 && Tutorial.Stage <= 2 || Tutorial.Stage == 3)
                            {
                                spriteBatch.Draw(image_tutorial[0], new Vector2(640, 360), null, Color.White * .25f, 0, new Vector2(image_tutorial[0].Width / 2, image_tutorial[0].Height / 2), 1, SpriteEffects.None, 0);
                                spriteBatch.Draw(image_check, new Vector2(400, 273), null, Color.White, 0, new Vector2(image_check.Width / 2, image_check.Height / 2), 1, SpriteEffects.None, 0);
                            }
                            else
                                spriteBatch.Draw(image_tutorial[0], new Vector2(640, 360), null, Color.White, 0, new Vector2(image_tutorial[0].Width / 2, image_tutorial[0].Height / 2), 1, SpriteEffects.None, 0);
                        }
                    }

                    if (Tutorial.Stage > 0)
                    {
                        if (Tutorial.Fade1 < Tutorial.Fade_Speed)
                            spriteBatch.Draw(image_tutorial[1], new Vector2(640, 360), null, Color.White * MathHelper.Lerp(0, 1f, Tutorial.Fade1 / Tutorial.Fade_Speed), 0, new Vector2(image_tutorial[1].Width / 2, image_tutorial[1].Height / 2), MathHelper.Lerp(4, 1, Tutorial.Fade1 / Tutorial.Fade_Speed), SpriteEffects.None, 0);
                        else
                        {
                            // Panel 1 counts as done in stage 1 with Cue_Stage2 set, or in stage 2
                            // or 3.
                            if (Tutorial.Stage == 1 && Tutorial.Cue_Stage2 || Tutorial.Stage == 2 || Tutorial.Stage == 3)
                            {
                                spriteBatch.Draw(image_tutorial[1], new Vector2(640, 360), null, Color.White * .25f, 0, new Vector2(image_tutorial[1].Width / 2, image_tutorial[1].Height / 2), 1, SpriteEffects.None, 0);
                                spriteBatch.Draw(image_check, new Vector2(481, 423), null, Color.White, 0, new Vector2(image_check.Width / 2, image_check.Height / 2), 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(image_tutorial[1], new Vector2(640, 360), null, Color.White, 0, new Vector2(image_tutorial[1].Width / 2, image_tutorial[1].Height / 2), 1, SpriteEffects.None, 0);
                                // In stage 1, unless Wait is set, a jump guide line is centred at
                                // y 200 over Man's horizontal centre, measured with the first run
                                // frame's width.
                                if (Tutorial.Stage == 1 && !Tutorial.Wait)
                                    spriteBatch.Draw(image_jump_line, new Vector2(Man.Position.X + image_man_run[0].Width / 2, 200), null, Color.White, 0, new Vector2(image_jump_line.Width / 2, image_jump_line.Height / 2), 1, SpriteEffects.None, 0);
                            }
                        }
                    }

                    if (Tutorial.Stage > 1)
                    {
                        if (Tutorial.Fade2 < Tutorial.Fade_Speed)
                            spriteBatch.Draw(image_tutorial[2], new Vector2(640, 360), null, Color.White * MathHelper.Lerp(0, 1f, Tutorial.Fade2 / Tutorial.Fade_Speed), 0, new Vector2(image_tutorial[2].Width / 2, image_tutorial[2].Height / 2), MathHelper.Lerp(4, 1, Tutorial.Fade2 / Tutorial.Fade_Speed), SpriteEffects.None, 0);
                        else
                        {
                            // Panel 2 counts as done in stage 2 with Cue_Stage3 set, or in stage
                            // 3.
                            if (Tutorial.Stage == 2 && Tutorial.Cue_Stage3 || Tutorial.Stage == 3)
                            {
                                spriteBatch.Draw(image_tutorial[2], new Vector2(640, 360), null, Color.White * .25f, 0, new Vector2(image_tutorial[2].Width / 2, image_tutorial[2].Height / 2), 1, SpriteEffects.None, 0);
                                spriteBatch.Draw(image_check, new Vector2(821, 441), null, Color.White, 0, new Vector2(image_check.Width / 2, image_check.Height / 2), 1, SpriteEffects.None, 0);
                            }
                            else
                                spriteBatch.Draw(image_tutorial[2], new Vector2(640, 360), null, Color.White, 0, new Vector2(image_tutorial[2].Width / 2, image_tutorial[2].Height / 2), 1, SpriteEffects.None, 0);
                        }
                    }

                    // From stage 3 the fourth panel, zoomed in by Fade3, has three variants. After
                    // down is pressed it shows a combined image with two checks. After up only, it
                    // shows the Dive count beside a spinning glow. Otherwise it shows the glide
                    // meter once the panel has fully faded in.
                    if (Tutorial.Stage > 2)
                        if (!Tutorial.Down_Pressed)
                        {
                            if (Tutorial.Up_Pressed)
                            {
                                spriteBatch.Draw(image_tutorial3_up_trans, new Vector2(640, 360), null, Color.White * MathHelper.Lerp(0, 1f, Tutorial.Fade3 / Tutorial.Fade_Speed), 0, new Vector2(image_tutorial3_up_trans.Width / 2, image_tutorial3_up_trans.Height / 2), MathHelper.Lerp(4, 1, Tutorial.Fade3 / Tutorial.Fade_Speed), SpriteEffects.None, 0);
                                spriteBatch.Draw(image_glow_big, new Vector2(886, 303), null, Color.White,
                                MathHelper.ToRadians(Practice_Rot),
                                new Vector2(image_glow_big.Width / 2, image_glow_big.Height / 2), 1.5f, SpriteEffects.None, 0);
                                // Tutorial.Dive is printed in black, left-aligned at x 871 and
                                // centred vertically on y 305.5.
                                spriteBatch.DrawString(Font_Wow, Tutorial.Dive.ToString(), new Vector2(871, 305.5f), new Color(0, 0, 0),
                                    0, new Vector2(0, Font_Wow.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                                spriteBatch.Draw(image_check, new Vector2(720, 228), null, Color.White, 0, new Vector2(image_check.Width / 2, image_check.Height / 2), 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(image_tutorial3_up_solid, new Vector2(640, 360), null, Color.White * MathHelper.Lerp(0, 1f, Tutorial.Fade3 / Tutorial.Fade_Speed), 0, new Vector2(image_tutorial3_up_solid.Width / 2, image_tutorial3_up_solid.Height / 2), MathHelper.Lerp(4, 1, Tutorial.Fade3 / Tutorial.Fade_Speed), SpriteEffects.None, 0);

                                if (Tutorial.Fade3 == Tutorial.Fade_Speed)
                                {
                                    spriteBatch.Draw(image_box, new Rectangle(864, 265, 29, 81), Color.Black);
                                    // The green fill rises from y 346 inside the 29 × 81 black box
                                    // as Glide grows. A Glide of 0.5 gives a 40 px bar starting at
                                    // y 305, and 1 fills the whole box.
                                    spriteBatch.Draw(image_box, new Rectangle(864, (int)MathHelper.Lerp(346, 265, Tutorial.Glide), 29, (int)MathHelper.Lerp(0, 81, Tutorial.Glide)), new Color(0, 255, 0));
                                    // The glass frame is centred on the meter box and drawn over
                                    // the fill.
                                    spriteBatch.Draw(image_tutorial_glass, new Vector2(878.5f, 305.5f), null, Color.White, 0, new Vector2(image_tutorial_glass.Width / 2, image_tutorial_glass.Height / 2), 1, SpriteEffects.None, 0);
                                }
                            }
                        }
                        else
                        {
                            spriteBatch.Draw(image_tutorial3_all, new Vector2(640, 360), null, Color.White * MathHelper.Lerp(0, 1f, Tutorial.Fade3 / Tutorial.Fade_Speed), 0, new Vector2(image_tutorial3_all.Width / 2, image_tutorial3_all.Height / 2), MathHelper.Lerp(4, 1, Tutorial.Fade3 / Tutorial.Fade_Speed), SpriteEffects.None, 0);
                            spriteBatch.Draw(image_check, new Vector2(720, 228), null, Color.White, 0, new Vector2(image_check.Width / 2, image_check.Height / 2), 1, SpriteEffects.None, 0);
                            spriteBatch.Draw(image_check, new Vector2(720, 352), null, Color.White, 0, new Vector2(image_check.Width / 2, image_check.Height / 2), 1, SpriteEffects.None, 0);
                        }

                    //4th stage
                    if (Tutorial.Stage == 4)
                    {
                        // Stage 4 shows the GO button with a glow spun by Practice_Rot behind it,
                        // 15 px left of the button's centre.
                        spriteBatch.Draw(image_glow_big, new Vector2(1152 - image_go.Width / 2 - 15, 560), null, Color.White,
                                MathHelper.ToRadians(Practice_Rot),
                                new Vector2(image_glow_big.Width / 2, image_glow_big.Height / 2), 1.5f, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_go, new Vector2(1152 - image_go.Width / 2, 560), null, Color.White, 0,
                            new Vector2(image_go.Width / 2, image_go.Height / 2), 1, SpriteEffects.None, 0);
                    }
                }
                else
                {
                    // Outside the tutorial the GO button and its glow are always shown in
                    // practice.
                    spriteBatch.Draw(image_glow_big, new Vector2(1152 - image_go.Width / 2 - 15, 560), null, Color.White,
                                MathHelper.ToRadians(Practice_Rot),
                                new Vector2(image_glow_big.Width / 2, image_glow_big.Height / 2), 1.5f, SpriteEffects.None, 0);
                    spriteBatch.Draw(image_go, new Vector2(1152 - image_go.Width / 2, 560), null, Color.White, 0,
                        new Vector2(image_go.Width / 2, image_go.Height / 2), 1, SpriteEffects.None, 0);
                }


                // The jukebox is drawn only outside the tutorial; during the tutorial the
                // unlock-music notice takes its place.
                if (!Tutorial.Active)
                {
                    // Two track images swing about their bottom centre at (360, 577) by Counter /
                    // Counter_Max. With Up set and Counter at Counter_Max, the track at Num is
                    // transparent at 180 degrees and the one at Old_Num opaque at 90. At Counter 0
                    // the Num track is opaque at 90 and the Old_Num one transparent at 0.
                    if (Juke.Up)
                    {
                        spriteBatch.Draw(image_juke[Juke.Num], new Vector2(360, 577), null, Color.White * MathHelper.Lerp(1f, 0f, Juke.Counter / Juke.Counter_Max), MathHelper.ToRadians(MathHelper.Lerp(90f, 180f, Juke.Counter / Juke.Counter_Max)),
                            new Vector2(image_juke[Juke.Num].Width / 2, image_juke[Juke.Num].Height), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_juke[Juke.Old_Num], new Vector2(360, 577), null, Color.White * MathHelper.Lerp(0f, 1f, Juke.Counter / Juke.Counter_Max), MathHelper.ToRadians(MathHelper.Lerp(0f, 90f, Juke.Counter / Juke.Counter_Max)),
                            new Vector2(image_juke[Juke.Old_Num].Width / 2, image_juke[Juke.Old_Num].Height), 1, SpriteEffects.None, 0);
                    }
                    else
                    {
                        // Without Up the swing is mirrored: the Num track comes from 0 degrees and
                        // the Old_Num track goes toward 180.
                        spriteBatch.Draw(image_juke[Juke.Num], new Vector2(360, 577), null, Color.White * MathHelper.Lerp(1f, 0f, Juke.Counter / Juke.Counter_Max), MathHelper.ToRadians(MathHelper.Lerp(90f, 0f, Juke.Counter / Juke.Counter_Max)),
                            new Vector2(image_juke[Juke.Num].Width / 2, image_juke[Juke.Num].Height), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_juke[Juke.Old_Num], new Vector2(360, 577), null, Color.White * MathHelper.Lerp(0f, 1f, Juke.Counter / Juke.Counter_Max), MathHelper.ToRadians(MathHelper.Lerp(180f, 90f, Juke.Counter / Juke.Counter_Max)),
                            new Vector2(image_juke[Juke.Old_Num].Width / 2, image_juke[Juke.Old_Num].Height), 1, SpriteEffects.None, 0);
                    }

                    // The jukebox top is drawn over both track images.
                    spriteBatch.Draw(image_juke_top, new Vector2(360, 571), null, Color.White, 0, new Vector2(image_juke_top.Width / 2, image_juke_top.Height / 2), 1, SpriteEffects.None, 0);
                }
                else
                    if (Builder.Practice)
                        spriteBatch.Draw(image_unlock_music, new Vector2(640, 648 - image_unlock_music.Height), null, Color.White, 0, new Vector2(image_unlock_music.Width / 2, 0), 1, SpriteEffects.None, 0);


                // The B button hint sits at the left margin, vertically centred on 648 minus half
                // the sdg bar's height, with QUIT 5 px to its right.
                spriteBatch.Draw(image_control_b, new Vector2(128 + image_control_a.Width / 2, 648 - image_sdg_bar.Height / 2), null, Color.White, 0,
                    new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Font, "QUIT", new Vector2(128 + image_control_a.Width + 5, 648 - image_sdg_bar.Height / 2), Text_Color,
                    0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            }
            else 
                if (Tutorial.Active && Tutorial.Danger_Timer > 0)
                    spriteBatch.Draw(image_danger, new Vector2(640, 720 - image_danger.Height), null, Color.White * (.75f + (float)Math.Sin(Danger) / 5), 0, new Vector2(image_danger.Width / 2, 0), 1, SpriteEffects.None,0);


            //SNAPSHOTS
            Trophy_Draw();




            //PAUSE MENU
            if (Pause && !Guide_Paused && !Builder.Practice)
            {
                // Pausing outside practice shows only one item: the first help image whose flag is
                // set, in this order, or else the pause bar. Stunt and sky help hang below Man by
                // a run frame's height plus 25 px and follow View_Y. Hazard and roof help use
                // Show_Y, and dive help is centred on screen.
                if (Tutorial.Show_Stunt_Jump)
                    spriteBatch.Draw(image_stunt_help, new Vector2(640, Man.Position_Slow.Y + Builder.View_Y + image_man_run[0].Height + 25), null, Color.White, 0, new Vector2(image_stunt_help.Width / 2, 0), 1, SpriteEffects.None, 0);
                else if (Tutorial.Show_Sky_Bar)
                    spriteBatch.Draw(image_sun_help, new Vector2(640, Man.Position_Slow.Y + Builder.View_Y + image_man_run[0].Height + 25), null, Color.White, 0, new Vector2(image_sun_help.Width / 2, 0), 1, SpriteEffects.None, 0);
                else if (Tutorial.Show_Hazzard)
                    spriteBatch.Draw(image_hazzard_help, new Vector2(640, Tutorial.Show_Y), null, Color.White, 0, new Vector2(image_hazzard_help.Width / 2, 0), 1, SpriteEffects.None, 0);
                else if (Tutorial.Show_Roof)
                    spriteBatch.Draw(image_roof_help, new Vector2(640, Tutorial.Show_Y), null, Color.White, 0, new Vector2(image_roof_help.Width / 2, 0), 1, SpriteEffects.None, 0);
                else if (Tutorial.Show_Dive)
                    spriteBatch.Draw(image_dive_help, new Vector2(640, 360), null, Color.White, 0, new Vector2(image_dive_help.Width / 2, image_dive_help.Height/2), 1, SpriteEffects.None, 0);
                else
                {
                    spriteBatch.Draw(image_sdg_bar, new Vector2(640 - image_sdg_bar.Width / 2, 360 - image_sdg_bar.Height / 2), Color.White);

                    // PAUSE is drawn only while Pause_Counter is below 15.
                    if (Pause_Counter < 15)
                    spriteBatch.DrawString(Font, "PAUSE", new Vector2(640 - Font.MeasureString("PAUSE").X / 2, 360 - Font.MeasureString("0").Y / 2 + 2), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);

                    // The return hint is right-aligned to x 1152 with its label 5 px to its left,
                    // and the quit hint starts at x 128 with its label 5 px to its right. Both
                    // labels are centred vertically on y 360 plus 2 px.
                    spriteBatch.Draw(image_control_b, new Vector2(1152 - image_control_b.Width, 360 - image_control_b.Height / 2), Color.White);
                    spriteBatch.DrawString(Font, "RETURN TO GAME", new Vector2(1152 - image_control_b.Width - 5 - Font.MeasureString("RETURN TO GAME").X, 360 - Font.MeasureString("0").Y / 2 + 2), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);

                    spriteBatch.Draw(image_control_back, new Vector2(128, 360 - image_control_back.Height / 2), Color.White);
                    spriteBatch.DrawString(Font, "QUIT GAME", new Vector2(128 + image_control_back.Width + 5, 360 - Font.MeasureString("0").Y / 2 + 2), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                }
            }
        }
    }
}
