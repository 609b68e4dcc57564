using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    /// <summary>
    /// This class Belongs to Lazers If They Dont Fit Riddim.
    /// This for the Tron Jetty Lazers.
    /// This for the Cross Section Lazers.
    /// </summary>
    class juke
    {
        public bool Up;
        public int Num, Old_Num;
        /// <summary>
        /// 20 / 2 = 10. The other fields start at their default values.
        /// </summary>
        public float Counter, Length, Counter_Max = 20 / 2;
    }
}
