using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace Jump_Hero {
    // Main Math
	static class MyMath {
		private static Random randomize = new Random();
        /// <summary>
        /// Gets the angle at which the vector is pointing, in radians.
        /// </summary>
        public static float GetAngle(Vector2 Vector) 
		{
		return (float)Math.Atan2(Vector.X, -Vector.Y);
		}
        /// <summary>
        /// Gets a vector in which direction its pointing, does not account for size.
        /// </summary>
        public static Vector2 GetVector(float Angle)
        {
            return new Vector2((float)Math.Sin(Angle), -(float)Math.Cos(Angle));
        }
		// Point the source to the target.
        public static Vector2 PointTo(Vector2 Source, Vector2 Target)
		{
			Target -= Source;
			Target.Normalize();
			return Target;
		}
		// Gets a random number.
		public static int GetRandomInteger(int Min, int Max) { return randomize.Next(Min, Max + 1); }
		// Gets a random number between 0 and 1.
		public static double GetRandomDouble() { return randomize.NextDouble(); }
		// Picks a random value between A and B.
		public static float Lerp(float a, float b)
		{
			return MathHelper.Lerp(a, b, (float)randomize.NextDouble());
		}
		/// <summary>
		/// Wraps an angle into the 0 to 360 range.
		/// </summary>
		public static float WrapAngle360(float angle)
		{
			if (angle < 0.0f)
				angle = angle + 360.0f;
			
			if (angle >= 360.0f)
				angle = angle - 360.0f;

			return angle;
		}
		/// <summary>
		/// Turns an angle towards a desired angle by at most the turn speed. Great for missiles.
		/// </summary>
		public static float Turn(float currentAngle, float desiredAngle, float turnSpeed)
		{
			float difference = MathHelper.WrapAngle(desiredAngle - currentAngle);
			difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);
			return MathHelper.WrapAngle(currentAngle + difference);
		}
		// A random pastel RGB color.
		public static Color Color_Pastel() {
			return new Color(randomize.Next(128, 256), randomize.Next(128, 256), randomize.Next(128, 256));
		}
		// A random RGB color.
		public static Color Color_All() {
			return new Color(randomize.Next(0, 256), randomize.Next(0, 256), randomize.Next(0, 256));
		}
    }

	// Goes randomly off
    class firecracker {
        public float Life_Max = 120;

        public bool Active;
        public bool Alpha;

        public float Rotation;
        public float Life;
        public float Timer;

        public Vector2 Position;
        public Vector2 Direction;

        public Texture2D Image;
        public Color Color1;
        public Color Color2;

        public firecracker(Texture2D image, Vector2 position, Vector2 direction, float rotation, Color color1, Color color2) {
            Image = image;
            Position = position;
            Direction = direction;
            Rotation = rotation;
            Color1 = color1;
            Color2 = color2;

            Active = false;
            Life = Life_Max;
        }
    }

    class bubble {
        public Vector2 Position;
        public float Size;
        public float Wave;

        public bubble(float x) {
            Position = new Vector2(x, 745);
            Size = MyMath.Lerp(0.25f, 1f);
            Wave = MathHelper.ToRadians(MyMath.Lerp(0f, 360f));
        }
    }

    class menuitem {
        public float Scale_Min = 0.8f;

        public Texture2D Image;
        public int Delay;

        public float Scale;
        public float Scale_Target;
        public float Y;
        public float Target_Y;

        public menuitem(Texture2D image) {
            Image = image;
            Scale = Scale_Min;
            Scale_Target = Scale;
        }
    }

    class LeafSprite {
        public Vector2 Position;
        public float Rotation;

        public LeafSprite() {
            Position = new Vector2(1300, MyMath.GetRandomInteger(-360, 360));
            Rotation = MyMath.Lerp(0f, 360f);
        }
    }

    class help_float {
        public bool Active;
        public bool Slow;

        public Vector2 Position;
        public Texture2D Image;

        public help_float() { }

        public help_float(Texture2D image, Vector2 position, bool slow) {
            Active = true;

            Image = image;
            Position = position;
            Slow = slow;
        }
    }

    class xtra_life {
        public bool Active;
        public int Stage;

        public Vector2 Position;
        public float Rotation;
    }

    class Banner {
        public float Counter_Max = 60;

        public int Stage;
        public int Spot;
        public float Counter;
        public string Text;
        public List<letter> Letter = new List<letter>();

        public Banner(string text) {
            Text = text;

            Counter = Counter_Max;
        }
    }

    class l_stream {
        public int Timer_Max = MyMath.GetRandomInteger(600, 1200);

        public bool Complete;
        public int Timer;
        public int Com_Counter;
        public float Com_Timer;

        public float Y = 90;
        public float[] X = new float[8];
        public bool[] Got = new bool[8];
    }    

    class error {
        public PlayerIndex Player;

        public bool Requested;
        public bool Show;
        public bool No_Load;
        public IAsyncResult Result;

        public string Title;
        public string Text;
        public List<string> Buttons;
        public MessageBoxIcon Alert;
    }

    class death {
        public Vector2 Position;

        public float Life_Max = 120;
        public float Life;

        public death(Vector2 position) { 
            Position = position;
        }
    }

    class LifeIcon {
        public bool Collect;

        public int Type;
        public float Rotation;

        public Vector2 Position;
        public BoundingSphere Boundry;

        public LifeIcon(int type, Vector2 position) { 
            Type = type;
            Position = position;
            Boundry.Radius = 20;
            Rotation = MyMath.GetRandomInteger(0, 359);
        }
    }

    class track {
        // This will define what a world should use
        public int Hazzard;

        public float Volume;
        public List<int> Music_Time = new List<int>();

        public track() {
        }
    }

    enum state {
        Load,
        Title,
        Play,
        Splash,
        Highscores,
        Select
    }

    enum track_name { 
        Perception,
        PsyFi,
        TechnikalSupport,
        Pacemaker,
        Overdrive,
        Doomed
    }

    enum boss_action { 
        Find_Landing,
        Jump_Down,
        Kneel,
        Stand,
        Wait,
        Hit_Punch,
        Hit_Upper
    }

    enum action { 
        None,
        Punch,
        Uppercut,
        Kick
    }

    enum GameMode {
        Normal,
        Three_Lives,
        Sudden_Death
    }

#if WINDOWS || XBOX

    static class Program
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                Microsoft.Xna.Framework.Input.VirtualGamePad.Attach(game);
                game.Run();
            }
        }
    }
#endif
}
