using System;

namespace AdvUIControls.Media
{
    /// <summary>
    /// The key click played on every press. It must not hold up the UI thread, so it rings the
    /// console bell (BEL) and returns at once.
    /// </summary>
    public class Beeper
    {
        private static readonly Beeper pInstance = new Beeper();

        private Beeper()
        {
        }

        public static Beeper Instance
        {
            get { return pInstance; }
        }

        public void Play()
        {
            Console.Out.Write('\a');
            Console.Out.Flush();
        }
    }
}
