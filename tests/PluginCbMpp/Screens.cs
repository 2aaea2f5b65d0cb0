using System;
using System.IO;

namespace Tests.PluginCbMpp
{
    internal static class Screens
    {
        /// <summary>
        /// Overrides registers of the scale service stand-in for the duration of the action.
        /// </summary>
        public static void WithScaleState(string lines, Action action)
        {
            string file = System.IO.Path.GetTempFileName();
            File.WriteAllText(file, lines);
            Environment.SetEnvironmentVariable("SCALE_SERVICE_STATE", file);
            try { action(); }
            finally
            {
                Environment.SetEnvironmentVariable("SCALE_SERVICE_STATE", null);
                File.Delete(file);
            }
        }
    }
}
