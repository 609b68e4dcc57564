/*
 * Tests the Sudden Death table of the Perception track through whole games. Each test writes a
 * save before the game loads it, reaches the menu and starts Sudden Death, and the man runs
 * without jumping until he falls. In the full version the typed name enters the table, or the
 * gamertag when the dialog is cancelled, and the table is then saved. In trial mode no name is
 * asked and the table stays as written. A third test walks the Leaders screen through every mode
 * and track table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Jump_Hero.Tests
{
    public class HighscoreTests
    {
        // Sudden Death on Perception: rows 400, 360, ... 40, so a first fall's score lands among them
        static void Unlocked_With_Scores(Game1.SaveGameData data)
        {
            // With LOCKED false the select screen opens with the tutorial off (see MenuTests), so
            // Select_Mode can pick Sudden Death.
            data.LOCKED = false;
            // Scores drop by 40 per row: ROW0 has 400 and ROW9 has 40, so ROW9 is the row a new
            // entry pushes out.
            for (int i = 0; i < 10; i++) data.Score_Perception_SuddenDeath[i] = new score { Name = "ROW" + i, Score = 400 - 40 * i };
        }

        /// <summary>
        /// Reads the table the game holds in memory, not the save file; Full_Version compares the
        /// two.
        /// </summary>
        static score[] Table(Game1 game) { return (score[])game.Field("Highscore").Field("Score_Perception_SuddenDeath"); }

        // plays the song from the jukebox without jumping until the man falls, then X for the highscores
        static IEnumerable<bool> Fall_Then_X(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in GameRun.Play_Until_Fall(game, pad)) yield return f;
            // The tap after the fall moves on, and SaveGameRequested is then watched for the
            // table's save.
            foreach (var f in GameRun.Tap(pad, VirtualGamePad.Button.X)) yield return f;
        }

        [Fact]
        public void Full_Version_Enters_The_Typed_Name_Cut_To_15_Then_The_Gamertag_When_Cancelled()
        {
            // Trial mode is switched off for this test only. The finally puts it back because all
            // tests run one after another in the same process, and the others expect trial mode.
            Guide.SimulateTrialMode = false;
            // One answer line of 26 letters, cut to its first 15, ABCDEFGHIJKLMNO. After it is
            // read the console has no more lines, so the second game's dialog is cancelled.
            try { GameRun.Run(Full_Version, answers: "ABCDEFGHIJKLMNOPQRSTUVWXYZ\n"); }
            finally { Guide.SimulateTrialMode = true; }
        }

        IEnumerable<bool> Full_Version(Game1 game, VirtualGamePad pad)
        {
            // Runs on the first frame, inside the script, so SaveFolder already points to this
            // run's new folder and the game has not loaded yet.
            GameRun.WriteSave(Unlocked_With_Scores);
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            // Mode 2 is Sudden Death.
            foreach (var f in GameRun.Select_Mode(game, pad, 2)) yield return f;

            foreach (var f in Fall_Then_X(game, pad)) yield return f;
            // The fall's score is taken before the save so it can be looked for in the table
            // afterwards.
            int score = (int)game.Field("Score");
            // The save is first requested and then finished (back to 0), and only then is the file
            // read.
            foreach (var f in GameRun.Until(() => (int)game.Field("SaveGameRequested") > 0)) yield return f;
            foreach (var f in GameRun.Until(() => (int)game.Field("SaveGameRequested") == 0)) yield return f;
            // The table must still be sorted from highest to lowest after the insert.
            Assert.Equal(Table(game).Select(r => r.Score).OrderByDescending(s => s), Table(game).Select(r => r.Score));
            Assert.Contains(Table(game), r => r.Name == "ABCDEFGHIJKLMNO" && r.Score == score);
            // Ten rows are kept, so the new score drops the lowest, ROW9 with 40.
            Assert.DoesNotContain(Table(game), r => r.Name == "ROW9");
            // XmlSerializer names the elements after SaveGameData's fields; names and scores must
            // match the in-memory table row by row.
            var saved = XDocument.Load(GameRun.SaveFile).Root.Element("Score_Perception_SuddenDeath").Elements("score");
            Assert.Equal(Table(game).Select(r => r.Name + r.Score), saved.Select(r => r.Element("Name").Value + r.Element("Score").Value));

            // the next game: the dialog is cancelled (no more input) and the gamertag is entered
            foreach (var f in Fall_Then_X(game, pad)) yield return f;
            score = (int)game.Field("Score");
            foreach (var f in GameRun.Until(() => (int)game.Field("SaveGameRequested") > 0)) yield return f;
            // Run signed player one out, but the Start taps at the title signed a profile in, and
            // its gamertag is what is entered here.
            Assert.Contains(Table(game), r => r.Name == Gamer.SignedInGamers[PlayerIndex.One].Gamertag && r.Score == score);
        }

        [Fact]
        public void Trial_Version_Asks_No_Name_And_Keeps_The_Table()
        {
            // Printed captures the console while the game runs; no answers are given.
            string printed = GameRun.Printed(Trial_Version);
            // No highscore dialog text may be printed at all.
            Assert.DoesNotContain("NEW HIGHSCORE!", printed);
        }

        IEnumerable<bool> Trial_Version(Game1 game, VirtualGamePad pad)
        {
            GameRun.WriteSave(Unlocked_With_Scores);
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            foreach (var f in GameRun.Select_Mode(game, pad, 2)) yield return f;
            foreach (var f in Fall_Then_X(game, pad)) yield return f;
            // Waiting until Lose clears lets the game finish handling the fall before the table is
            // checked.
            foreach (var f in GameRun.Until(() => !(bool)game.Field("Lose"))) yield return f;
            // The ten rows keep their written names and order, ROW0 to ROW9.
            Assert.Equal(Enumerable.Range(0, 10).Select(i => "ROW" + i), Table(game).Select(r => r.Name));
            Assert.Equal(0, (int)game.Field("SaveGameRequested"));
        }

        [Fact]
        public void Leaders_Y_Steps_The_Modes_X_The_Tracks_Both_Wrap_And_Show_The_Picked_Table()
        {
            GameRun.Run(Leaders);
        }

        /// <summary>
        /// Tracks must follow the game's track numbers, and Modes its Mode values 0 to 2, because
        /// shows indexes both arrays with those numbers.
        /// </summary>
        static readonly string[] Tracks = { "Perception", "PsyFi", "TechnikalSupport", "Pacemaker", "Overdrive", "Doomed" };
        static readonly string[] Modes = { "Normal", "3Lives", "SuddenDeath" };

        IEnumerable<bool> Leaders(Game1 game, VirtualGamePad pad)
        {
            // every table's names say which table they are
            GameRun.WriteSave(data =>
            {
                foreach (var track in Tracks) foreach (var mode in Modes)
                {
                    // Builds field names such as Score_Perception_SuddenDeath, the same field
                    // Table reads.
                    var rows = (score[])data.GetType().GetField("Score_" + track + "_" + mode).GetValue(data);
                    // Names such as PsyFi3Lives4 tell table and row apart; scores 100 down to 91
                    // keep each table sorted.
                    for (int i = 0; i < 10; i++) rows[i] = new score { Name = track + mode + i, Score = 100 - i };
                }
            });
            foreach (var f in GameRun.Menu(game, pad)) yield return f;
            // Two downs from item 0 reach item 2, the Leaders, whose A opens the Highscores state.
            foreach (var f in GameRun.Tap(pad, VirtualGamePad.Button.DPadDown)) yield return f;
            foreach (var f in GameRun.Tap(pad, VirtualGamePad.Button.DPadDown)) yield return f;
            foreach (var f in GameRun.Tap(pad, VirtualGamePad.Button.A)) yield return f;
            foreach (var f in GameRun.Until(() => game.Settled("Highscores"))) yield return f;

            var highscore = game.Field("Highscore");
            Action<int, int> shows = (track, mode) =>
            {
                Assert.Equal(Tracks[track], highscore.Field("Track_Name").ToString());
                Assert.Equal(mode, (int)highscore.Field("Mode"));
                Assert.Equal(Enumerable.Range(0, 10).Select(i => Tracks[track] + Modes[mode] + i), (string[])highscore.Field("Display"));
            };
            // The screen opens on the first track in mode 0.
            shows(0, 0);
            // Three Y taps step the mode to 1 and then 2, and then wrap to 0, which mode % 3
            // gives.
            for (int mode = 1; mode <= 3; mode++)
            {
                foreach (var f in GameRun.Tap(pad, VirtualGamePad.Button.Y)) yield return f;
                shows(0, mode % 3);
            }
            // Six X taps step the track from 1 to 5 and then wrap to 0; the mode stays 0 after the
            // wrap above.
            for (int track = 1; track <= 6; track++)
            {
                foreach (var f in GameRun.Tap(pad, VirtualGamePad.Button.X)) yield return f;
                shows(track % 6, 0);
            }
            // B leaves the Leaders for the title screen.
            foreach (var f in GameRun.Tap(pad, VirtualGamePad.Button.B)) yield return f;
            foreach (var f in GameRun.Title(game)) yield return f;
        }
    }
}
