using System;
using System.Windows.Forms;

namespace TestDxxx
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Runs the main form's message loop; the process ends when the form closes.
            Application.Run(new MainForm());
        }
    }
}
