/*
 * Renders one frame of the game-mode selection screen from shared game state, without changing any
 * of it. It draws the background, then a mirrored bar display driven by Visualization.Frequencies
 * and Builder.View_Y, then the foreground, the lock indicators and three potion choices around the
 * highlighted Sel_Y row. Last come the player-count digit, the description of mode Sel_Num and the
 * A/B button hints. The caller must have started spriteBatch, and Players must be at least 1
 * because it indexes image_num[Players - 1].
 */
#region Using Statements
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Jump_Hero
{
    /// <summary>
    /// Provides the ability to select one of the game modes.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// Draw for Select screen

        void Select_Draw()
        {
            // The background is drawn first, at the screen origin, as the backdrop for everything
            // after it.
            spriteBatch.Draw(image_select, Vector2.Zero, Color.White);

            // The tutorial toggle only appears when neither LOCKED nor Free_Run is set, and the
            // check mark only when Tutorial.Active is also true.
            if (!LOCKED && !Free_Run)
            {
                spriteBatch.Draw(image_tutorial_on_off, new Vector2(128, 72), Color.White);
                if (Tutorial.Active)
                    spriteBatch.Draw(image_check, new Vector2(339, 64 + 1), Color.White);
            }

            // Animation

            // Draws from center of screen
            for (int a = 0; a < 256; a += 4)
            {
                // There are 64 passes, with a = 0, 4, …, 252, so Frequencies needs at least 253
                // entries. Each bar is 2 px wide and h = (int)(F * 360 - View_Y / 2) px tall,
                // ending at y = 720. For example, F = 0.5 with View_Y = 0 gives a bar from y = 540
                // to y = 720. The left copy moves from x = 0 toward x = 632, and its opacity rises
                // from 0 toward about 0.49.
                spriteBatch.Draw(image_box,
                new Rectangle((int)MathHelper.Lerp(0, 640, (float)a / 255.0f),
                720 - (int)(Visualization.Frequencies[a] * 360.0f - Builder.View_Y / 2.0f),
                2, 720 - (720 - (int)(Visualization.Frequencies[a] * 360.0f - Builder.View_Y / 2.0f))),
                new Color(0, 255, 255) * MathHelper.Lerp(0.0f, 0.5f, (float)a / 255.0f));

                // The mirrored copy sits at x = 1280 - 640 * a / 255, so the same value appears on
                // both sides. At a = 0 it would land at x = 1280 with zero opacity, so that case
                // is skipped.
                if (a > 0)
                    spriteBatch.Draw(image_box,
                    new Rectangle((int)MathHelper.Lerp(640, 0, (float)a / 255.0f) + 640,
                    720 - (int)(Visualization.Frequencies[a] * 360.0f - Builder.View_Y / 2.0f),
                    2, 720 - (720 - (int)(Visualization.Frequencies[a] * 360.0f - Builder.View_Y / 2.0f))),
                    new Color(0, 255, 255) * MathHelper.Lerp(0.0f, 0.5f, (float)a / 255.0f));
            }

            // Foreground
            spriteBatch.Draw(image_select_top, new Vector2(0, -Sel_Offset - 60), Color.White);

            // The image is centred on its origin at x = 1152 - Width / 2, so its right edge lines
            // up with x = 1152.
            if(LOCKED)
                spriteBatch.Draw(image_remove_locks, new Vector2(1152 - image_remove_locks.Width / 2, 250), null, Color.White, 0, new Vector2(image_remove_locks.Width / 2, image_remove_locks.Height / 2), 1, SpriteEffects.None, 0);
            
            // While the tutorial is active, a lock is drawn centred at (697, 293).
            if (Tutorial.Active)
                spriteBatch.Draw(image_lock, new Vector2(1057 - 360, 293), null, Color.White, 0, new Vector2(image_lock.Width / 2, image_lock.Height / 2), 1, SpriteEffects.None, 0);

            // 3 Potions

            // Highlight behind the selected potion
            spriteBatch.Draw(image_sel_back, new Vector2(640, Sel_Y - 4), null, Color.White, 0, new Vector2(image_sel_back.Width / 2, image_sel_back.Height / 2), 1, SpriteEffects.None, 0);

            // Iterate to draw the 3 potions
            for (int a = 0; a < 3; a++)
            {
                // Each potion is centred on Sel_Pos[a], so image_sel and Sel_Pos both need three
                // entries.
                spriteBatch.Draw(image_sel[a], Sel_Pos[a], null, Color.White, 0, new Vector2(image_sel[a].Width / 2, image_sel[a].Height / 2), 1, SpriteEffects.None, 0);

                // Potions 1 and 2 get a lock during the tutorial, and potion 0 never does. The
                // lock is offset by half the potion width plus half the lock width, which puts its
                // right edge against the potion's left edge, 7 px higher.
                if (Tutorial.Active && a > 0)
                    spriteBatch.Draw(image_lock, Sel_Pos[a] - new Vector2(image_sel[a].Width / 2 + image_lock.Width / 2, 7), null, Color.White, 0, new Vector2(image_lock.Width / 2, image_lock.Height / 2), 1, SpriteEffects.None, 0);
            }

            // Number of Players
            if (Control.DPad.Left == ButtonState.Pressed || Control.ThumbSticks.Left.X < -0.5f)
                spriteBatch.Draw(image_num[Players - 1], new Vector2(640 - 10, 360 - Sel_Offset - 60), null, Color.White, 0,
                    new Vector2(image_num[Players - 1].Width / 2,
                    image_num[Players - 1].Height / 2), 1, SpriteEffects.None, 0);
            else if (Control.DPad.Right == ButtonState.Pressed || Control.ThumbSticks.Left.X > 0.5f)
                spriteBatch.Draw(image_num[Players - 1], new Vector2(640 + 10, 360 - Sel_Offset - 60), null, Color.White, 0,
                    new Vector2(image_num[Players - 1].Width / 2,
                    image_num[Players - 1].Height / 2), 1, SpriteEffects.None, 0);
            else
                spriteBatch.Draw(image_num[Players - 1], new Vector2(640, 360 - Sel_Offset - 60), null, Color.White, 0,
                    new Vector2(image_num[Players - 1].Width / 2,
                    image_num[Players - 1].Height / 2), 1, SpriteEffects.None, 0);

            // Mode Info
            spriteBatch.Draw(image_sdg_bar, new Vector2(640, 648 - image_sdg_bar.Height / 2), null, Color.White * MathHelper.Lerp(1.0f, 0, Help_Fade / Help_Fade_Max), 0,
                new Vector2(image_sdg_bar.Width / 2, image_sdg_bar.Height / 2), MathHelper.Lerp(1, 2, Help_Fade / Help_Fade_Max), SpriteEffects.None, 0);

            // First mode description
            if (Sel_Num == 0)
                spriteBatch.DrawString(Font, "COLLECT STARS TO GAIN LIVES",
                    new Vector2(640, 648 - image_sdg_bar.Height / 2), Color.White * MathHelper.Lerp(1.0f, 0, Help_Fade / Help_Fade_Max), 0, new Vector2(Font.MeasureString("COLLECT STARS TO GAIN LIVES").X / 2, Font.MeasureString("0").Y / 2), MathHelper.Lerp(1, 2, Help_Fade / Help_Fade_Max), SpriteEffects.None, 0);

            // Second mode description
            if (Sel_Num == 1)
                spriteBatch.DrawString(Font, "3 LIVES ONLY. NO MORE. NO LESS", new Vector2(640, 648 - image_sdg_bar.Height / 2), Color.White * MathHelper.Lerp(1.0f, 0, Help_Fade / Help_Fade_Max), 0, new Vector2(Font.MeasureString("3 LIVES ONLY. NO MORE. NO LESS").X / 2, Font.MeasureString("0").Y / 2), MathHelper.Lerp(1, 2, Help_Fade / Help_Fade_Max), SpriteEffects.None, 0);

            // Third mode description
            if (Sel_Num == 2)
                spriteBatch.DrawString(Font, "DIE ONCE AND IT'S GAME OVER", new Vector2(640, 648 - image_sdg_bar.Height / 2), Color.White * MathHelper.Lerp(1.0f, 0, Help_Fade / Help_Fade_Max), 0, new Vector2(Font.MeasureString("DIE ONCE AND IT'S GAME OVER").X / 2, Font.MeasureString("0").Y / 2), MathHelper.Lerp(1, 2, Help_Fade / Help_Fade_Max), SpriteEffects.None, 0);

            // A and B button descriptions
            spriteBatch.Draw(image_control_a, new Vector2(1152 - image_control_a.Width / 2, 648 - image_sdg_bar.Height / 2), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
            // The text is left-anchored at x = 1152 - iconWidth - 5 - textWidth, so it ends 5 px
            // left of the A icon's left edge. It is vertically centred on the bar row, using the
            // height of "0" as the line height.
            spriteBatch.DrawString(Font, "PLAY", new Vector2(1152 - image_control_a.Width - 5 - Font.MeasureString("PLAY").X, 648 - image_sdg_bar.Height / 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);

            // The B icon is positioned and centred using image_control_a's dimensions.
            spriteBatch.Draw(image_control_b, new Vector2(128 + image_control_a.Width / 2, 648 - image_sdg_bar.Height / 2), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
            // "BACK" starts 5 px to the right of x = 128 + image_control_a.Width and shares the
            // row height of the other labels.
            spriteBatch.DrawString(Font, "BACK", new Vector2(128 + image_control_a.Width + 5, 648 - image_sdg_bar.Height / 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
        }
    }
}
