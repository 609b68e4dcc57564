// Stand-in for the Xbox 360 gamepad (a device; these machines have none): an SDL virtual game
// controller attached in the game's process, on the SDL library MonoGame itself loaded, so that
// GamePad.GetState reads it as the first pad. Keys drive it (Enter Start, Escape Back, Space or Z A,
// X B, C X, V Y, arrows the D-pad and left stick, W/A/S/D the right stick); tests call Press,
// Release and Stick. A real controller still works beside it.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Input
{
    public class VirtualGamePad : GameComponent
    {
        public enum Button { A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, DPadUp = 11, DPadDown = 12, DPadLeft = 13, DPadRight = 14 }
        public enum Axis { LeftX = 0, LeftY = 1, RightX = 2, RightY = 3 }

        delegate int AttachVirtual(int type, int naxes, int nbuttons, int nhats);
        delegate IntPtr Open(int index);
        delegate void Close(IntPtr joystick);
        delegate int DetachVirtual(int index);
        delegate int SetButton(IntPtr joystick, int button, byte value);
        delegate int SetAxis(IntPtr joystick, int axis, short value);

        readonly IntPtr Sdl = (IntPtr)typeof(Game).Assembly.GetType("Sdl").GetField("NativeLibrary").GetValue(null);
        readonly SetButton Set_Button;
        readonly SetAxis Set_Axis;
        readonly int Index;
        IntPtr Joystick;
        readonly bool[] Held = new bool[15];
        readonly float[] Sticks = new float[4];

        static readonly Keys[][] Button_Keys = new Keys[15][];
        static VirtualGamePad()
        {
            Button_Keys[(int)Button.A] = new[] { Keys.Space, Keys.Z };
            Button_Keys[(int)Button.B] = new[] { Keys.X };
            Button_Keys[(int)Button.X] = new[] { Keys.C };
            Button_Keys[(int)Button.Y] = new[] { Keys.V };
            Button_Keys[(int)Button.Back] = new[] { Keys.Escape };
            Button_Keys[(int)Button.Start] = new[] { Keys.Enter };
            Button_Keys[(int)Button.DPadUp] = new[] { Keys.Up };
            Button_Keys[(int)Button.DPadDown] = new[] { Keys.Down };
            Button_Keys[(int)Button.DPadLeft] = new[] { Keys.Left };
            Button_Keys[(int)Button.DPadRight] = new[] { Keys.Right };
        }

        public VirtualGamePad(Game game) : base(game)
        {
            Set_Button = Function<SetButton>("SDL_JoystickSetVirtualButton");
            Set_Axis = Function<SetAxis>("SDL_JoystickSetVirtualAxis");
            Index = Function<AttachVirtual>("SDL_JoystickAttachVirtual")(1, 6, 15, 0);
            Joystick = Function<Open>("SDL_JoystickOpen")(Index);
        }

        // attaches the stand-in to a game, as Program.Main does before the game runs
        public static VirtualGamePad Attach(Game game)
        {
            VirtualGamePad pad = new VirtualGamePad(game);
            game.Components.Add(pad);
            return pad;
        }

        T Function<T>(string name) where T : Delegate
        {
            return Marshal.GetDelegateForFunctionPointer<T>(NativeLibrary.GetExport(Sdl, name));
        }

        public void Press(Button button) { Held[(int)button] = true; }

        public void Release(Button button) { Held[(int)button] = false; }

        // -1 is left or up, 1 right or down, as XNA's sticks read them
        public void Stick(Axis axis, float value) { Sticks[(int)axis] = value; }

        public override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();

            for (int b = 0; b < Held.Length; b++)
            {
                bool down = Held[b];
                if (Button_Keys[b] != null)
                    foreach (Keys key in Button_Keys[b]) down |= keys.IsKeyDown(key);
                Set_Button(Joystick, b, (byte)(down ? 1 : 0));
            }

            float[] axes = (float[])Sticks.Clone();
            if (keys.IsKeyDown(Keys.Left)) axes[(int)Axis.LeftX] = -1;
            if (keys.IsKeyDown(Keys.Right)) axes[(int)Axis.LeftX] = 1;
            if (keys.IsKeyDown(Keys.Up)) axes[(int)Axis.LeftY] = -1;
            if (keys.IsKeyDown(Keys.Down)) axes[(int)Axis.LeftY] = 1;
            if (keys.IsKeyDown(Keys.A)) axes[(int)Axis.RightX] = -1;
            if (keys.IsKeyDown(Keys.D)) axes[(int)Axis.RightX] = 1;
            if (keys.IsKeyDown(Keys.W)) axes[(int)Axis.RightY] = -1;
            if (keys.IsKeyDown(Keys.S)) axes[(int)Axis.RightY] = 1;
            for (int a = 0; a < axes.Length; a++)
                Set_Axis(Joystick, a, (short)(MathHelper.Clamp(axes[a], -1, 1) * short.MaxValue));
        }

        protected override void Dispose(bool disposing)
        {
            if (Joystick != IntPtr.Zero)
            {
                Function<Close>("SDL_JoystickClose")(Joystick);
                Function<DetachVirtual>("SDL_JoystickDetachVirtual")(Index);
                Joystick = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }
    }
}
