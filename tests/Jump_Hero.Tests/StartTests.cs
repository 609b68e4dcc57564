/*
 * Steps the game frame by frame until the title screen has finished fading in, recording each
 * state it passes through, and expects exactly Load, Splash and Title in that order.
 */
using System.Collections.Generic;
using Xunit;

namespace Jump_Hero.Tests
{
    public class StartTests
    {
        [Fact]
        public void Game_Loads_Shows_Splash_Then_Title_Press_Start()
        {
            var seen = new List<string>();
            GameRun.Run((game, pad) => Script(game, seen));
            Assert.Equal(new[] { "Load", "Splash", "Title" }, seen);
        }

        IEnumerable<bool> Script(Game1 game, List<string> seen)
        {
            foreach (var frame in GameRun.Until(() =>
            {
                // a state is appended only when it differs from the last one recorded, so many
                // frames in one state add a single entry
                if (seen.Count == 0 || seen[seen.Count - 1] != game.State()) seen.Add(game.State());
                return game.State() == "Title" && (int)game.Field("Fade") == 0;
            })) yield return frame;
            Assert.True((bool)game.Field("Press_Start"));
        }
    }
}
