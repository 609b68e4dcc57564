using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jump_Hero.Tests
{
    // Starts the real Game1 as Program.Main does and runs a test's script one frame at a time,
    // from inside the game's own loop (after Game1.Update), until the script ends.
    static class GameRun
    {
        /// <summary>
        /// Each Update advances the script by one step. When the script ends or throws, the game
        /// exits, and a thrown exception is kept so Run can rethrow it once game.Run returns.
        /// </summary>
        class Driver : GameComponent
        {
            readonly IEnumerator<bool> Steps;
            public Exception Failure;

            public Driver(Game game, IEnumerable<bool> steps) : base(game) { Steps = steps.GetEnumerator(); }

            public override void Update(GameTime gameTime)
            {
                // The yielded value is never read; only whether MoveNext took a step matters.
                try { if (!Steps.MoveNext()) Game.Exit(); }
                catch (Exception e) { Failure = e; Game.Exit(); }
            }
        }

        /// <summary>
        /// Every game started stays referenced here for the rest of the process, so none becomes
        /// collectable.
        /// </summary>
        static readonly List<Game1> Games = new List<Game1>();

        // a fresh save folder for each game started
        public static string SaveFolder;

        // answers: the lines typed at the stand-in's console dialogs (none: every dialog is cancelled)
        public static void Run(Func<Game1, VirtualGamePad, IEnumerable<bool>> script, string answers = "")
        {
            // Each dialog reads the next line, in order, across the whole run. Once the lines run
            // out, every later read gets end of input.
            Console.SetIn(new StringReader(answers));
            // No profile is signed in at the start, so every run passes through the title's
            // sign-in step that Sign_In_And_Load expects.
            Gamer.SignedInGamers[PlayerIndex.One] = null;
            // The save folder is set before the game is created. SaveFile builds its path under
            // this same folder.
            SaveFolder = Directory.CreateTempSubdirectory("jump_hero_").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            // The game is not disposed: its SDL_Quit leaves Mesa's GLX broken for the next game in this
            // process (a segmentation fault). Only its stand-in pad is detached, and the game is kept
            // from its finalizer.
            Game1 game = new Game1();
            Games.Add(game);
            // With a variable time step, each tick runs one Update, so the frame counts in Until,
            // Frames and Tap count Updates rather than elapsed time.
            game.IsFixedTimeStep = false;
            VirtualGamePad pad = VirtualGamePad.Attach(game);
            // The scripts are iterators, so nothing in them runs until the first Update. A
            // WriteSave at the top of a script therefore runs inside the loop, after SaveFolder is
            // set.
            Driver driver = new Driver(game, script(game, pad));
            game.Components.Add(driver);
            try { game.Run(); }
            finally { pad.Dispose(); }
            // Capture keeps the script's own stack trace when the exception is rethrown.
            if (driver.Failure != null) ExceptionDispatchInfo.Capture(driver.Failure).Throw();
        }

        // what the stand-in's dialogs printed while the game ran
        public static string Printed(Func<Game1, VirtualGamePad, IEnumerable<bool>> script, string answers = "")
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Console.Out is restored even when Run throws, so later tests print to the real
            // console.
            Console.SetOut(output);
            try { Run(script, answers); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        // runs frames until the condition holds; fails after the given number of frames
        public static IEnumerable<bool> Until(Func<bool> condition, int frames = 1200)
        {
            // The condition is checked before each frame, so one that already holds costs no
            // frame. With frames = 1200, the throw comes at the 1201st check.
            for (int i = 0; !condition(); i++)
            {
                if (i >= frames) throw new TimeoutException("condition not met in " + frames + " frames");
                yield return true;
            }
        }

        // the game shows this state, with no fade under way
        public static bool Settled(this Game1 game, string state)
        {
            // Both Fade and Fade_Target must be 0, not just the state name.
            return game.State() == state && (int)game.Field("Fade") == 0 && (int)game.Field("Fade_Target") == 0;
        }

        // from the start to the title screen, "PRESS START", with the fade done
        public static IEnumerable<bool> Title(Game1 game)
        {
            return Until(() => game.Settled("Title"));
        }

        public static IEnumerable<bool> Frames(int frames)
        {
            for (int i = 0; i < frames; i++) yield return true;
        }

        public static object Field(this object owner, string name)
        {
            // GetField returns null for an unknown name, so a misspelled or renamed field shows up
            // here as a NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void SetField(this object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }

        // presses a button for a few frames, then lets it go
        public static IEnumerable<bool> Tap(VirtualGamePad pad, VirtualGamePad.Button button)
        {
            // A Tap takes 8 frames: 4 held, then 4 released. The release frames make two Taps in a
            // row count as two separate presses.
            pad.Press(button);
            foreach (var f in Frames(4)) yield return f;
            pad.Release(button);
            foreach (var f in Frames(4)) yield return f;
        }

        // from the start, on the title screen: Start signs a profile in, Start again begins loading the save data
        public static IEnumerable<bool> Sign_In_And_Load(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in Title(game)) yield return f;
            foreach (var f in Tap(pad, VirtualGamePad.Button.Start)) yield return f;
            // The second wait comes after signing in, so the next Start is pressed only once the
            // title has settled again.
            foreach (var f in Title(game)) yield return f;
            foreach (var f in Tap(pad, VirtualGamePad.Button.Start)) yield return f;
        }

        // from the start to the title's main menu, the save data loaded
        public static IEnumerable<bool> Menu(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in Sign_In_And_Load(game, pad)) yield return f;
            // The menu counts as ready only when PRESS START is gone, the data is loaded and no
            // save request is pending.
            foreach (var f in Until(() => !(bool)game.Field("Press_Start") && (bool)game.Field("DataLoaded") && (int)game.Field("SaveGameRequested") == 0)) yield return f;
        }

        // writes a save file before the game loads it: every row "........" / 0, then the test's changes
        public static void WriteSave(Action<Game1.SaveGameData> change)
        {
            var data = new Game1.SaveGameData();
            // Only score[] fields are filled; a field holding null fails the pattern and is
            // skipped. Other fields keep their defaults unless the change sets them.
            foreach (var field in typeof(Game1.SaveGameData).GetFields())
                if (field.GetValue(data) is score[] rows)
                    for (int i = 0; i < rows.Length; i++) rows[i] = new score { Name = "........", Score = 0 };
            change(data);
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            using (var file = File.Create(SaveFile)) new XmlSerializer(typeof(Game1.SaveGameData)).Serialize(file, data);
        }

        // from the title's menu into a game: Play, then the players and the mode picked on the select
        // screen (0 Normal, 1 Three Lives, 2 Sudden Death), into the jukebox
        public static IEnumerable<bool> Select_Mode(Game1 game, VirtualGamePad pad, int mode, int players = 1)
        {
            // Players start at 1 and rise with each DPadRight. The mode starts at 0 and rises with
            // each DPadDown.
            foreach (var f in Tap(pad, VirtualGamePad.Button.A)) yield return f;
            foreach (var f in Until(() => game.Settled("Select"))) yield return f;
            for (int i = 1; i < players; i++)
                foreach (var f in Tap(pad, VirtualGamePad.Button.DPadRight)) yield return f;
            for (int i = 0; i < mode; i++)
                foreach (var f in Tap(pad, VirtualGamePad.Button.DPadDown)) yield return f;
            foreach (var f in Tap(pad, VirtualGamePad.Button.A)) yield return f;
            foreach (var f in Until(() => game.Settled("Play"))) yield return f;
        }

        // from the jukebox: X plays the song, and without jumping the man runs until he falls
        public static IEnumerable<bool> Play_Until_Fall(Game1 game, VirtualGamePad pad)
        {
            // X is pressed only once the jukebox is up and the fade is done.
            foreach (var f in Until(() => (bool)game.Field("Builder").Field("Practice") && (int)game.Field("Fade") == 0)) yield return f;
            foreach (var f in Tap(pad, VirtualGamePad.Button.X)) yield return f;
            // 2400 frames are allowed here instead of the default 1200, because a full run to the
            // fall can take longer.
            foreach (var f in Until(() => (bool)game.Field("Lose"), 2400)) yield return f;
            // 30 frames are let pass after Lose before the caller's next input.
            foreach (var f in Frames(30)) yield return f;
        }

        public static string SaveFile
        {
            // This path is where the game's save is expected under the folder set as
            // XDG_DATA_HOME.
            get { return Path.Combine(SaveFolder, "SavedGames", "Jump_Hero_Save", "Jump_Hero_Save.sav"); }
        }

        public static string State(this Game1 game)
        {
            return game.Field("State").ToString();
        }
    }
}
