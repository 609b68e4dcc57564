/*
 * Drives the title menu, the select screen and the jukebox with the virtual pad, and after each
 * tap checks the game's private fields, read by reflection through GameRun. Each test starts a
 * fresh game and reaches the menu with the save data loaded; tests that need the tutorial done
 * first write a save with LOCKED false. The taps rely on this menu order: Play at 0, Free Run at
 * 1, the Leaders at 2, Music at 3 and, in trial mode only, the buy item at 5.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;
using Button = Microsoft.Xna.Framework.Input.VirtualGamePad.Button;

namespace Jump_Hero.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Each tap holds the button for 4 frames and releases it for 4, so the game sees both a
        /// press and a release before the next assertion.
        /// </summary>
        static IEnumerable<bool> Tap(VirtualGamePad pad, Button button) { return GameRun.Tap(pad, button); }

        /// <summary>
        /// Name of the cue the game keeps in VoiceOverSecondaryCue.
        /// </summary>
        static string Voice(Game1 game) { return ((Cue)game.Field("VoiceOverSecondaryCue")).Name; }

        [Fact]
        public void Title_Menu_Wraps_Switches_Music_Keeps_Free_Run_Locked_Answers_Unlock_And_Goes_Back()
        {
            // With no answers the message dialog is cancelled; its printed title is checked after
            // the game ends.
            string printed = GameRun.Printed(Title_Menu);
            Assert.Contains("MESSAGE FOR PLAYER 1", printed);
            // Still in trial mode after the buy item was chosen, so nothing was bought.
            Assert.True(Guide.IsTrialMode);
        }

        IEnumerable<bool> Title_Menu(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            var items = (System.Collections.IList)game.Field("MenuItem");
            // Up from item 0 wraps to the last item, and down from there wraps back to 0.
            foreach (var f in Tap(pad, Button.DPadUp)) yield return f;
            Assert.Equal(items.Count - 1, (int)game.Field("Menu_Selection"));
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            Assert.Equal(0, (int)game.Field("Menu_Selection"));

            // Free Run while the tutorial is not done
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            // Item 1 is Free Run. No save was written, so the tutorial is not done and A plays a
            // voice line instead.
            foreach (var f in Tap(pad, Button.A)) yield return f;
            Assert.Equal("09_CompleteTheTutorial", Voice(game));
            foreach (var f in GameRun.Frames(20)) yield return f;
            // Twenty frames later the title is still shown with no fade, so nothing was started.
            Assert.True(game.Settled("Title"));

            // Music off, then on
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            // Two downs from item 1 reach item 3, Music, and A toggles it.
            foreach (var f in Tap(pad, Button.A)) yield return f;
            Assert.False((bool)game.Field("Music_Is_On"));
            // Muting sets MediaPlayer.Volume to 0 and swaps the item's image for the music-off
            // one.
            Assert.Equal(0f, MediaPlayer.Volume);
            Assert.Same(game.Field("image_menu_musicoff"), items[3].Field("Image"));
            foreach (var f in Tap(pad, Button.A)) yield return f;
            Assert.True((bool)game.Field("Music_Is_On"));
            Assert.Same(game.Field("image_menu_musicon"), items[3].Field("Image"));

            // Unlock Full Game without a LIVE profile: the message, and nothing is bought
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            // Item 5 exists only in trial mode, as The_Buy_Item_Is_Listed_Only_In_Trial_Mode
            // checks.
            Assert.Equal(5, (int)game.Field("Menu_Selection"));
            foreach (var f in Tap(pad, Button.A)) yield return f;
            // Waits until the error box is no longer shown, then reads the title it kept.
            foreach (var f in GameRun.Until(() => !(bool)game.Field("Error").Field("Show"))) yield return f;
            Assert.Equal("MESSAGE FOR PLAYER 1", game.Field("Error").Field("Title"));

            // Back from the menu returns to the PRESS START screen.
            foreach (var f in Tap(pad, Button.Back)) yield return f;
            Assert.True((bool)game.Field("Press_Start"));
        }

        [Fact]
        public void Title_Fire_Burns_Through_Its_Colours_In_Slow_Motion()
        {
            GameRun.Run(Slow_Fire);
        }

        IEnumerable<bool> Slow_Fire(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in GameRun.Title(game)) yield return f;
            // Slo_On is set directly on the Builder, with no menu or button.
            game.Field("Builder").SetField("Slo_On", true);
            foreach (var f in GameRun.Frames(120)) yield return f;
            // After 120 frames at least one fire piece has a colour above 0.
            Assert.Contains(((System.Collections.IList)game.Field("Fire")).Cast<object>(), fire => (int)fire.Field("Colour") > 0);
        }

        [Fact]
        public void The_Buy_Item_Is_Listed_Only_In_Trial_Mode()
        {
            // SimulateTrialMode is set false inside the script. The finally sets it back to true
            // for the later tests, even when the script fails.
            try { GameRun.Run(Trial_Then_Paid); }
            finally { Guide.SimulateTrialMode = true; }
        }

        IEnumerable<bool> Trial_Then_Paid(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            var images = ((System.Collections.IEnumerable)game.Field("MenuItem")).Cast<object>().Select(i => i.Field("Image")).ToList();
            // Six items in trial mode, with the buy item last at index 5.
            Assert.Equal(6, images.Count);
            Assert.Same(game.Field("image_menu_buygame"), images[5]);

            // bought: the next time the title's menu is built (back from the Leaders) it has no buy item
            Guide.SimulateTrialMode = false;
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            foreach (var f in Tap(pad, Button.A)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Highscores"))) yield return f;
            foreach (var f in Tap(pad, Button.B)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Title"))) yield return f;
            images = ((System.Collections.IEnumerable)game.Field("MenuItem")).Cast<object>().Select(i => i.Field("Image")).ToList();
            // Five items now, and the buy item is gone.
            Assert.Equal(5, images.Count);
            Assert.DoesNotContain(game.Field("image_menu_buygame"), images);
        }

        [Fact]
        public void Select_Sets_Players_Mode_And_Tutorial_Then_Starts_Or_Goes_Back()
        {
            GameRun.Run(Select);
        }

        IEnumerable<bool> Select(Game1 game, VirtualGamePad pad)
        {
            // With LOCKED false the select screen opens with the tutorial off, as asserted below.
            GameRun.WriteSave(data => data.LOCKED = false);
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            foreach (var f in Tap(pad, Button.A)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Select"))) yield return f;
            Assert.False((bool)game.Field("Tutorial").Field("Active"));

            // Players wraps: left from 1 gives 9, and right from 9 gives 1 and then 2.
            foreach (var f in Tap(pad, Button.DPadLeft)) yield return f;
            Assert.Equal(9, (int)game.Field("Players"));
            foreach (var f in Tap(pad, Button.DPadRight)) yield return f;
            foreach (var f in Tap(pad, Button.DPadRight)) yield return f;
            Assert.Equal(2, (int)game.Field("Players"));
            // Sel_Num picks the mode; up from 0 wraps to 2, and down from 2 wraps to 0.
            foreach (var f in Tap(pad, Button.DPadUp)) yield return f;
            Assert.Equal(2, (int)game.Field("Sel_Num"));
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            Assert.Equal(0, (int)game.Field("Sel_Num"));
            // This down leaves Sel_Num at 1, so the A below is not on Normal.
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;

            // the tutorial: one player, and only Normal starts
            foreach (var f in Tap(pad, Button.Y)) yield return f;
            // Y turns the tutorial on and forces one player, and after that right adds no players.
            Assert.True((bool)game.Field("Tutorial").Field("Active"));
            Assert.Equal(1, (int)game.Field("Players"));
            foreach (var f in Tap(pad, Button.DPadRight)) yield return f;
            Assert.Equal(1, (int)game.Field("Players"));
            // With the tutorial on and the mode at 1, A starts nothing: 20 frames later Select is
            // still settled.
            foreach (var f in Tap(pad, Button.A)) yield return f;
            foreach (var f in GameRun.Frames(20)) yield return f;
            Assert.True(game.Settled("Select"));

            // B goes back to the title, and A from the menu returns to Select.
            foreach (var f in Tap(pad, Button.B)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Title"))) yield return f;
            foreach (var f in Tap(pad, Button.A)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Select"))) yield return f;
            // Up from Normal wraps to Sudden Death, so this expects the mode back on Normal after
            // the title; Start begins the game just as A does.
            foreach (var f in Tap(pad, Button.DPadUp)) yield return f;
            foreach (var f in Tap(pad, Button.Start)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Play"))) yield return f;
            Assert.Equal("Sudden_Death", game.Field("Mode").ToString());
            // Sudden Death starts the man with 0 lives, where Three Lives starts with 2.
            Assert.Equal(0, (int)game.Field("Man").Field("Lives"));
        }

        [Fact]
        public void Jukebox_Picks_A_Song_Sets_Free_Run_Speed_And_Hazards_Goes_Back_And_Plays()
        {
            GameRun.Run(Jukebox);
        }

        IEnumerable<bool> Jukebox(Game1 game, VirtualGamePad pad)
        {
            GameRun.WriteSave(data => data.LOCKED = false);
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            // Down to item 1, Free Run, before Select_Mode's A.
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            foreach (var f in GameRun.Select_Mode(game, pad, 0)) yield return f;
            // Free Run is set and the Builder is in practice, which is the jukebox.
            Assert.True((bool)game.Field("Free_Run"));
            Assert.True((bool)game.Field("Builder").Field("Practice"));

            // Free Run: the right stick sets the speed and the hazard level
            float speed = (float)game.Field("Speed");
            // The stick is held fully right for 10 frames and then centred, and Speed must have
            // risen.
            pad.Stick(VirtualGamePad.Axis.RightX, 1);
            foreach (var f in GameRun.Frames(10)) yield return f;
            pad.Stick(VirtualGamePad.Axis.RightX, 0);
            Assert.True((float)game.Field("Speed") > speed);
            int hazard = (int)game.Field("Hazzard_Level");
            // Ten frames of full deflection raise Hazzard_Level by exactly one, not once per
            // frame.
            pad.Stick(VirtualGamePad.Axis.RightY, -1);
            foreach (var f in GameRun.Frames(10)) yield return f;
            pad.Stick(VirtualGamePad.Axis.RightY, 0);
            Assert.Equal(hazard + 1, (int)game.Field("Hazzard_Level"));

            var juke = game.Field("Juke");
            // Up from the first song wraps to the last, index 5.
            foreach (var f in Tap(pad, Button.DPadUp)) yield return f;
            foreach (var f in GameRun.Frames(10)) yield return f;
            Assert.Equal(5, (int)juke.Field("Num"));
            // B leaves the jukebox for Select, and A there goes back into play.
            foreach (var f in Tap(pad, Button.B)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Select"))) yield return f;

            foreach (var f in Tap(pad, Button.A)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Play"))) yield return f;
            // Read again after play is entered anew; two downs then reaching 2 means the song
            // choice started from 0 again.
            juke = game.Field("Juke");
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            foreach (var f in GameRun.Frames(10)) yield return f;
            foreach (var f in Tap(pad, Button.DPadDown)) yield return f;
            foreach (var f in GameRun.Frames(10)) yield return f;
            Assert.Equal(2, (int)juke.Field("Num"));
            // X plays the chosen song: practice ends and Track_Num takes the jukebox's 2.
            foreach (var f in Tap(pad, Button.X)) yield return f;
            Assert.False((bool)game.Field("Builder").Field("Practice"));
            Assert.Equal(2, (int)game.Field("Track_Num"));
            var track = ((Array)game.Field("Track")).GetValue(2);
            // The song's Music_Time list must equal these eight values in this order.
            Assert.Equal(new[] { 79173, 131787, 184376, 263309, 319173, 384927, 437531, 480100 }, (List<int>)track.Field("Music_Time"));
            // MediaPlayer reports Playing once the song has started.
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }
    }
}
