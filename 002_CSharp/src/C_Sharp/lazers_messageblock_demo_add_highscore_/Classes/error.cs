using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using System;
using System.Collections.Generic;

namespace The_Jump_Hero
{
    /// <summary>
    /// This Class and Variables are for Controlling Xbox Controllers being Unplugged and Replugged In.
    /// </summary>
    class error
    {
        public PlayerIndex Player;
        public bool Requested, Show, No_Load;
        public IAsyncResult Result;
        public string Title, Text;
        public List<string> Buttons;
        public MessageBoxIcon Alert;
    }
}
