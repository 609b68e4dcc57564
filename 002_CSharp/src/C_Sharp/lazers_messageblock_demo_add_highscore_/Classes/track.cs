using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is the Music Controls for the 5 Minute Soundtrack and the Hazzard 
    /// Activation Times (lazer blasters...)
    /// </summary>
    class track
    {
        public int Hazzard;
        public float Volume;
        public List<int> Music_Time = new List<int>();
    }
}
