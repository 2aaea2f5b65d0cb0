/*
 * Maps each example name to its entry method. Main runs the one named by the single argument and
 * returns 0; on any other input it prints the usage to stderr and returns 2.
 */
using System;
using System.Collections.Generic;

namespace Examples
{
    /// <summary>
    /// Runs one example by name: Examples.exe pdf|pcl|cbscale|dblib|datamanager.
    /// </summary>
    internal static class Program
    {
        private static readonly Dictionary<string, Action> All = new Dictionary<string, Action>
        {
            { "pdf", PtPrintExample.Pdf },
            { "pcl", PtPrintExample.Pcl },
            { "cbscale", CbScaleExample.Run },
            { "dblib", DBLibExample.Run },
            { "datamanager", DataManagerExample.Run },
        };

        /// <summary>
        /// The examples open Windows Forms dialogs, which need a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            Action example;
            // The lookup uses the default case-sensitive comparer, so "PDF" is rejected just like
            // an unknown name.
            if (args.Length != 1 || !All.TryGetValue(args[0], out example))
            {
                Console.Error.WriteLine("usage: Examples.exe " + string.Join("|", All.Keys));
                return 2;
            }
            example();
            return 0;
        }
    }
}
