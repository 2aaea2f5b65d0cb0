using System;
using System.IO;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs managedframework in the test host as Start launches it: from the root, on the device tree's plugins,
    /// configuration and devices, without a window. Once it runs, inProgram does what a plugin does in it; then
    /// the program's loop ends. Once per test host (the program's parts are singletons).
    /// </summary>
    public static class Terminal
    {
        public static void Run(Action inProgram)
        {
            Exception failure = null;
            Timer timer = new Timer { Interval = 500 };
            timer.Tick += delegate
            {
                timer.Stop();
                try { inProgram(); }
                catch (Exception e) { failure = e; }
                Application.ExitThread();
            };
            timer.Start();
            string saved = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory("/");
            try { global::ManagedFramework.Program.Main(new[] { "-utility", "-silent" }); }
            finally
            {
                timer.Dispose();
                Directory.SetCurrentDirectory(saved);
            }
            if (failure != null)
                throw new Exception("In the program: " + failure.Message, failure);
        }
    }
}
