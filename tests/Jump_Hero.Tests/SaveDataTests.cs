/*
 * xUnit tests for the save file, each driving Game1 one frame per yield from a script that
 * GameRun.Run steps through, with GameRun helpers (Menu, Sign_In_And_Load, Until, Title) moving
 * the game between screens. Private game state is read by name through Field, and the save file at
 * GameRun.SaveFile is inspected or prepared directly on disk. The tests cover the file created on
 * a first start, a pre-written save being loaded, and the error titles shown when the file cannot
 * be read or written.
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
    public class SaveDataTests
    {
        [Fact]
        public void First_Start_Signs_In_Creates_The_Save_File_And_Shows_The_Menu()
        {
            GameRun.Run((game, pad) => GameRun.Menu(game, pad));

            // the empty file made before the first save is not left open
            Assert.False(Save_File_Open());
            Assert.NotNull(Gamer.SignedInGamers[PlayerIndex.One]);
            Assert.False(Gamer.SignedInGamers[PlayerIndex.One].IsGuest);
            XDocument save = XDocument.Load(GameRun.SaveFile);
            Assert.Equal("true", save.Root.Element("LOCKED").Value);
            var tables = save.Root.Elements().Where(e => e.Name.LocalName.StartsWith("Score_")).ToList();
            // every element named Score_ is a score table, 18 in all, each with 10 placeholder
            // rows of dots and a zero score
            Assert.Equal(18, tables.Count);
            foreach (var table in tables)
            {
                Assert.Equal(10, table.Elements("score").Count());
                Assert.All(table.Elements("score"), row => { Assert.Equal("........", row.Element("Name").Value); Assert.Equal("0", row.Element("Score").Value); });
            }
        }

        [Fact]
        public void Second_Start_Loads_Scores_Medals_And_Lock_From_The_Save_File()
        {
            GameRun.Run(Write_Then_Menu);
        }

        /// <summary>
        /// the save is written before the menu is reached, so the values seen afterwards can only
        /// have come from loading it
        /// </summary>
        IEnumerable<bool> Write_Then_Menu(Game1 game, VirtualGamePad pad)
        {
            GameRun.WriteSave(data =>
            {
                data.Score_Doomed_3Lives[0] = new score { Name = "ACE", Score = 4321 };
                data.Medals2[5] = 3;
                data.LOCKED = false;
            });

            foreach (var f in GameRun.Menu(game, pad)) yield return f;

            var table = (score[])game.Field("Highscore").Field("Score_Doomed_3Lives");
            Assert.Equal("ACE", table[0].Name);
            Assert.Equal(4321, table[0].Score);
            // entry 5 of Medals2 in the file is expected at Medals[2, 5], the row numbered by the
            // suffix of the saved array
            Assert.Equal(3, ((int[,])game.Field("Medals"))[2, 5]);
            Assert.False((bool)game.Field("LOCKED"));
        }

        [Fact]
        public void A_Save_File_That_Is_Not_Xml_Gives_Save_Corrupt_And_Press_Start()
        {
            string printed = GameRun.Printed(Corrupt);
            Assert.Contains("Save Corrupt", printed);
        }

        IEnumerable<bool> Corrupt(Game1 game, VirtualGamePad pad)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(GameRun.SaveFile));
            File.WriteAllText(GameRun.SaveFile, "this is not a save file");

            foreach (var f in GameRun.Sign_In_And_Load(game, pad)) yield return f;
            // waits for the error dialog to carry this title, then for it to close before
            // expecting the title screen
            foreach (var f in GameRun.Until(() => game.Field("Error").Field("Title") as string == "Save Corrupt")) yield return f;
            // nor is the file that failed to load
            Assert.False(Save_File_Open());
            foreach (var f in GameRun.Until(() => !(bool)game.Field("Error").Field("Show"))) yield return f;
            foreach (var f in GameRun.Title(game)) yield return f;
            Assert.True((bool)game.Field("Press_Start"));
            // after a corrupt file nothing counts as loaded, though the title still asks for start
            Assert.False((bool)game.Field("DataLoaded"));
        }

        [Fact]
        public void A_Save_File_That_Cannot_Be_Written_Gives_Save_Failed()
        {
            GameRun.Run(Unwritable);
        }

        IEnumerable<bool> Unwritable(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in GameRun.Sign_In_And_Load(game, pad)) yield return f;
            // waiting for the load first means the failure comes from the later save, not from the
            // first read
            foreach (var f in GameRun.Until(() => (bool)game.Field("DataLoaded"))) yield return f;
            // a folder stands where the first save's file goes
            File.Delete(GameRun.SaveFile);
            // with a folder at that path the file cannot be created, so the next save must fail
            Directory.CreateDirectory(GameRun.SaveFile);
            foreach (var f in GameRun.Until(() => game.Field("Error").Field("Title") as string == "Save Failed")) yield return f;
        }

        static bool Save_File_Open()
        {
            // lists this process's open descriptors on Linux; non-link entries give a null target,
            // treated as empty so they never match
            return Directory.GetFiles("/proc/self/fd").Any(fd => (new FileInfo(fd).LinkTarget ?? "").StartsWith(GameRun.SaveFile));
        }
    }
}
