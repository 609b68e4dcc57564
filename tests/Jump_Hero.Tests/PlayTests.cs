/*
 * Plays whole games with the virtual pad: the kinds of jump, losing lives in Three Lives, pausing
 * and quitting, the first tutorial stage, and a two-player Sudden Death round. Each test reads the
 * man and the game through reflection and waits with frame limits, so a behaviour that never
 * happens fails with a timeout instead of hanging. Into_Game writes a save with LOCKED false, so
 * every test but the tutorial's starts without the tutorial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Button = Microsoft.Xna.Framework.Input.VirtualGamePad.Button;
using Axis = Microsoft.Xna.Framework.Input.VirtualGamePad.Axis;

namespace Jump_Hero.Tests
{
    public class PlayTests
    {
        static IEnumerable<bool> Tap(VirtualGamePad pad, Button button) { return GameRun.Tap(pad, button); }

        static object Man(Game1 game) { return game.Field("Man"); }

        /// <summary>
        /// Screen y grows downward, so a smaller Y means the man is higher.
        /// </summary>
        static float Y(Game1 game) { return ((Vector2)Man(game).Field("Position")).Y; }

        /// <summary>
        /// Texts of the banners currently listed in Wow.
        /// </summary>
        static IEnumerable<string> Banners(Game1 game) { return ((IEnumerable)game.Field("Wow")).Cast<object>().Select(w => (string)w.Field("Text")); }

        // from a fresh start with the tutorial done into the jukebox of the given mode
        static IEnumerable<bool> Into_Game(Game1 game, VirtualGamePad pad, int mode, int players = 1)
        {
            // Runs on the script's first frame, before the game loads the save.
            GameRun.WriteSave(data => data.LOCKED = false);
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            foreach (var f in GameRun.Select_Mode(game, pad, mode, players)) yield return f;
        }

        [Fact]
        public void A_Jumps_And_Lands_A_Again_Double_Jumps_Up_Glides_Down_Dives()
        {
            GameRun.Run(Jump);
        }

        IEnumerable<bool> Jump(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in Into_Game(game, pad, 0)) yield return f;
            // Thirty frames let the man settle before his ground height is taken.
            foreach (var f in GameRun.Frames(30)) yield return f;
            float ground = Y(game);

            foreach (var f in Tap(pad, Button.A)) yield return f;
            // A tap lasts 8 frames, and by then he must be more than 20 above the ground.
            Assert.True(Y(game) < ground - 20);
            // Landing means back at exactly the ground Y with Jumped cleared, within 120 frames.
            foreach (var f in GameRun.Until(() => Y(game) == ground && !(bool)Man(game).Field("Jumped"), 120)) yield return f;

            foreach (var f in Tap(pad, Button.A)) yield return f;
            // A second tap while he is still in the air gives the double jump.
            foreach (var f in Tap(pad, Button.A)) yield return f;
            Assert.True((bool)Man(game).Field("Double_Jump"));
            // LeftY at -1 for 10 frames makes him glide (Fly); LeftY at 1 for 2 frames then ends
            // the glide with a dive.
            pad.Stick(Axis.LeftY, -1);
            foreach (var f in GameRun.Frames(10)) yield return f;
            Assert.True((bool)Man(game).Field("Fly"));
            pad.Stick(Axis.LeftY, 1);
            foreach (var f in GameRun.Frames(2)) yield return f;
            pad.Stick(Axis.LeftY, 0);
            Assert.False((bool)Man(game).Field("Fly"));
            Assert.True((bool)Man(game).Field("Dived"));
            foreach (var f in GameRun.Until(() => Y(game) == ground && !(bool)Man(game).Field("Jumped"), 120)) yield return f;
        }

        [Fact]
        public void Falling_Loses_A_Life_Then_The_Game_With_The_Best_Score_Kept()
        {
            GameRun.Run(Three_Lives);
        }

        IEnumerable<bool> Three_Lives(Game1 game, VirtualGamePad pad)
        {
            // Mode 1 is Three Lives, which starts with Lives at 2.
            foreach (var f in Into_Game(game, pad, 1)) yield return f;
            Assert.Equal(2, (int)Man(game).Field("Lives"));
            // X plays the song, and without jumping he falls.
            foreach (var f in Tap(pad, Button.X)) yield return f;
            // The first fall gets up to 2400 frames, and the game goes on after it with Lose still
            // false.
            foreach (var f in GameRun.Until(() => (int)Man(game).Field("Lives") == 1, 2400)) yield return f;
            Assert.Contains("LIFE LOST", Banners(game));
            Assert.False((bool)game.Field("Lose"));
            // The remaining falls get up to 4800 frames before Lose is set.
            foreach (var f in GameRun.Until(() => (bool)game.Field("Lose"), 4800)) yield return f;
            Assert.Contains("GAME OVER", Banners(game));
            // Slot 0 of Score_Best, player one's best, equals the final score.
            Assert.Equal((int)game.Field("Score"), ((int[])game.Field("Score_Best"))[0]);
            Assert.True((int)game.Field("Score") > 0);
        }

        [Fact]
        public void Start_Pauses_And_Resumes_Back_Asks_Then_Keeps_Playing_Or_Quits_To_The_Title()
        {
            // Two answer lines: the first dialog reads 0 and play goes on, and the second reads 1
            // and quits to the title.
            GameRun.Run(Pause_Quit, answers: "0\n1\n");
        }

        IEnumerable<bool> Pause_Quit(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in Into_Game(game, pad, 0)) yield return f;
            foreach (var f in Tap(pad, Button.X)) yield return f;
            // Thirty frames of play so that the score is running.
            foreach (var f in GameRun.Frames(30)) yield return f;

            foreach (var f in Tap(pad, Button.Start)) yield return f;
            Assert.True((bool)game.Field("Pause"));
            int score = (int)game.Field("Score");
            foreach (var f in GameRun.Frames(20)) yield return f;
            // While paused the score does not change over 20 frames; five frames after resuming it
            // has grown.
            Assert.Equal(score, (int)game.Field("Score"));
            foreach (var f in Tap(pad, Button.Start)) yield return f;
            Assert.False((bool)game.Field("Pause"));
            foreach (var f in GameRun.Frames(5)) yield return f;
            Assert.True((int)game.Field("Score") > score);

            foreach (var f in Tap(pad, Button.Back)) yield return f;
            // The warning box is shown and answered with 0; 20 frames later the game is still in
            // Play.
            foreach (var f in GameRun.Until(() => !(bool)game.Field("Error").Field("Show"))) yield return f;
            Assert.Equal("WARNING", game.Field("Error").Field("Title"));
            foreach (var f in GameRun.Frames(20)) yield return f;
            Assert.Equal("Play", game.State());

            // The second Back's dialog reads 1, and the game leaves for the title.
            foreach (var f in Tap(pad, Button.Back)) yield return f;
            foreach (var f in GameRun.Until(() => game.State() == "Title")) yield return f;
        }

        [Fact]
        public void Tutorial_A_Jump_Passes_The_First_Stage()
        {
            GameRun.Run(Tutorial);
        }

        IEnumerable<bool> Tutorial(Game1 game, VirtualGamePad pad)
        {
            // No save is written, so the tutorial is not done and Select_Mode with mode 0 starts
            // it.
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            foreach (var f in GameRun.Select_Mode(game, pad, 0)) yield return f;
            var tutorial = game.Field("Tutorial");
            Assert.True((bool)tutorial.Field("Active"));
            Assert.Equal(0, (int)tutorial.Field("Stage"));
            foreach (var f in GameRun.Frames(30)) yield return f;
            // One jump must finish stage 0 within 120 frames of the tap, and the next voice cue is
            // then set.
            foreach (var f in Tap(pad, Button.A)) yield return f;
            foreach (var f in GameRun.Until(() => (int)tutorial.Field("Stage") == 1, 120)) yield return f;
            Assert.Equal("24_PressAndHold", ((Cue)game.Field("VoiceCue")).Name);
        }

        [Fact]
        public void Multiplayer_Turn_Passes_To_Player_Two_And_The_Players_Are_Ranked()
        {
            GameRun.Run(Multiplayer);
        }

        IEnumerable<bool> Multiplayer(Game1 game, VirtualGamePad pad)
        {
            // Mode 2 is Sudden Death; Select_Mode's single DPadRight tap makes two players.
            foreach (var f in Into_Game(game, pad, 2, players: 2)) yield return f;
            Assert.Equal(2, (int)game.Field("Players"));
            for (int player = 0; player < 2; player++)
            {
                Assert.Equal(player, (int)game.Field("Current_Player"));
                // Each player plays the song until falling.
                foreach (var f in GameRun.Play_Until_Fall(game, pad)) yield return f;
                // After player 0's fall, X and then the end of Lose hand the turn to player 1.
                if (player == 0) foreach (var f in Tap(pad, Button.X)) yield return f;
                if (player == 0) foreach (var f in GameRun.Until(() => !(bool)game.Field("Lose"))) yield return f;
            }
            // Score_Best holds each player's best, indexed by player.
            var best = (int[])game.Field("Score_Best");
            var ranked = ((IEnumerable)game.Field("Player_Sorted")).Cast<object>().Select(p => ((int)p.Field("Player"), (int)p.Field("Score"))).ToList();
            // The expected ranking is by score, highest first. OrderByDescending keeps ties in
            // their order, so equal scores expect player 0 before player 1.
            Assert.Equal(new[] { (0, best[0]), (1, best[1]) }.OrderByDescending(p => p.Item2), ranked);
        }
    }
}
