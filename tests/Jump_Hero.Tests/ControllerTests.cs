/*
 * Waits for the settled title screen, holds Start on the virtual pad, and expects the PRESS START
 * prompt gone within 60 frames with pad index 0 recorded as the primary pad.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Jump_Hero.Tests
{
    public class ControllerTests
    {
        [Fact]
        public void Start_On_The_Stand_In_Pad_Leaves_Press_Start()
        {
            GameRun.Run(Script);
        }

        IEnumerable<bool> Script(Game1 game, VirtualGamePad pad)
        {
            foreach (var f in GameRun.Title(game)) yield return f;
            // Start stays held, with no release, so only the press is needed here.
            pad.Press(VirtualGamePad.Button.Start);
            foreach (var f in GameRun.Until(() => !(bool)game.Field("Press_Start"), 60)) yield return f;
            Assert.Equal(0, (int)game.Field("Primary_Pad"));
        }
    }
}
