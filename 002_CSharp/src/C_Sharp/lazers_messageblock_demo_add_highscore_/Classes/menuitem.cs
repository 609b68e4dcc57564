using Microsoft.Xna.Framework.Graphics;

namespace The_Jump_Hero
{
    /// <summary>
    /// These are for the Menus.
    /// </summary>
    class menuitem
    {
        public Texture2D Image;
        public int Delay;
        public float Scale_Min = 0.8f, Scale, Scale_Target, Y, Target_Y;

        public menuitem(Texture2D image)
        {
            Image = image;
            Scale = Scale_Min;
            Scale_Target = Scale;
        }
    }
}
