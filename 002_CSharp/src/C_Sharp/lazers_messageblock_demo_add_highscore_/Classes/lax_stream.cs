namespace The_Jump_Hero
{
    /// <summary>
    /// This is the Laser Class for the Lax Pole Lazer Stream Hazzard.
    /// Each Stream Pole Length is Random.
    /// </summary>
    class lax_stream
    { 
        public float Delay, Pole;

        public lax_stream()
        {
            Pole = MyMath.GetRandomInteger(60 * 2, 600);
        }
    }
}
