/*
 * Adds scales 3 and 4 to the scale manager for the length of one test, and searches WinForms
 * control trees. WithScales writes EXTRA plus the test's own lines to a temporary file and points
 * SCALE_SERVICE_STATE at it. It then puts two Scale objects under the names 3 and 4, and undoes
 * all of this in a finally block even when the test throws. Find and All search a control's
 * descendants depth-first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CbScaleCommunication;
using global::PluginCbMpp;

namespace Tests.BelneMex
{
    /// <summary>
    /// The scale stand-in with two more scales (3 on a serial port, 4 a sum scale of 1+2), modal
    /// screens run under a timer, and the private fields of the screens.
    /// </summary>
    internal static class Stand
    {
        /// <summary>
        /// Key=value lines for scales 3 and 4, each prefixed with its scale's name, followed by the
        /// WEIGHT lines for each of them.
        /// </summary>
        private static readonly string EXTRA =
            "0.SCALES=1234\n3.NAME=3\n3.TYPE=Single\n3.DIGITAL=0\n3.INTERNAL=0\n3.MAX=30\n3.DD=0.01\n3.UNITM=kg\n3.PARAM_DISTARA=AUTOP\n" +
            "3.PARAM_TBLOC=1\n3.PARAM_PORT=COM2\n3.PARAM_DDSTAB=2\n3.PARAM_NCSTAB=20\n3.PARAM_FILTRD=ADVANCED\n3.PARAM_FILT_SOM=8\n" +
            "3.PARAM_FILT_MON=16\n3.PARAM_FILT_FIR=5Hz/60db\n3.PARAM_F_HIMON=1\n3.PARAM_TARAIMP=1\n3.SUMSETTING=\n" +
            "4.NAME=4\n4.TYPE=SUMMABLE\n4.DIGITAL=0\n4.INTERNAL=1\n4.SUMSETTING=2\n4.PARAM_DISTARA=SI\n4.PARAM_TBLOC=0\n4.PARAM_DDSTAB=1\n" +
            "4.PARAM_NCSTAB=10\n4.PARAM_FILTRD=8\n4.PARAM_TARAIMP=NO\n4.MAX=630\n4.DD=0.1\n4.UNITM=kg\n" +
            WEIGHT.Replace("#", "3") + WEIGHT.Replace("#", "4");

        /// <summary>
        /// This is a const, so EXTRA above can use it with no initialization-order problem. "#"
        /// stands for the scale name: WEIGHT.Replace("#", "3") gives "3.WEIGHT=1.5\n3.ZERO=0\n...".
        /// </summary>
        private const string WEIGHT = "#.WEIGHT=1.5\n#.ZERO=0\n#.TARE=0\n#.TARETYPE=NoTare\n#.STABLE=1\n#.DEC=2\n#.UNITSEL=1\n#.UNIT2=\n#.FACTOR2=1\n#.CELLS=0\n";

        public static void WithScales(string lines, Action action)
        {
            string file = System.IO.Path.GetTempFileName();
            File.WriteAllText(file, EXTRA + lines);
            Environment.SetEnvironmentVariable("SCALE_SERVICE_STATE", file);
            Dictionary<string, Scale> scales = ScaleManager.Instance.ScaleListByName;
            scales["3"] = new Scale('3', new LocalCommunication());
            scales["4"] = new Scale('4', new LocalCommunication());
            // The cleanup runs in finally, so a failing assertion still removes entries 3 and 4,
            // the variable and the file.
            try { action(); }
            finally
            {
                scales.Remove("3");
                scales.Remove("4");
                Environment.SetEnvironmentVariable("SCALE_SERVICE_STATE", null);
                File.Delete(file);
            }
        }

        public static Scale Get(string name)
        {
            return ScaleManager.Instance.ScaleListByName[name];
        }

        public static T Find<T>(Control parent) where T : Control
        {
            List<T> all = All<T>(parent);
            // Returns the first match in the order All produces, or null when there is none.
            return all.Count == 0 ? null : all[0];
        }

        public static List<T> All<T>(Control parent) where T : Control
        {
            List<T> all = new List<T>();
            // Pre-order: a matching child comes before its own descendants, and those come before
            // the next sibling. The parent itself is never included.
            foreach (Control child in parent.Controls)
            {
                if (child is T) all.Add((T)child);
                all.AddRange(All<T>(child));
            }
            return all;
        }
    }
}
