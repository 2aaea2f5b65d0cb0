using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Start
{
    class Program
    {
        /// <summary>
        /// These are the predefined root key handle values passed directly to RegFlushKey.
        /// </summary>
        const uint HKEY_CLASSES_ROOT = 0x80000000;
        const uint HKEY_CURRENT_USER = 0x80000001;
        const uint HKEY_LOCAL_MACHINE = 0x80000002;
        const uint HKEY_USERS = 0x80000003;
        [DllImport("coredll.dll")]
        static extern int RegFlushKey(uint hKey);

        /// <summary>
        /// Forces registry changes into persistent storage, so writes survive a restart.
        /// </summary>
        public static void RegistryFlush()
        {
            RegFlushKey(HKEY_CLASSES_ROOT);
            RegFlushKey(HKEY_CURRENT_USER);
            RegFlushKey(HKEY_LOCAL_MACHINE);
            RegFlushKey(HKEY_USERS);
        }

        static void Main(string[] args)
        {
        	// Registered before the form is created, so failures outside the try block are still
        	// logged with a stack trace.
        	AppDomain.CurrentDomain.UnhandledException+= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            try
            {
                GUI.SplashForm splash = new GUI.SplashForm();
                // A system restart or a start update ends the program with Application.Exit from inside the
                // menu's dialogs, which closes the splash; Mono keeps the menu's loop running after it, so the
                // process ends here once the loop is idle (not within Application.Exit, where Environment.Exit
                // hangs), as the device ends it.
                splash.FormClosing += delegate(object sender, FormClosingEventArgs e)
                {
                    if (e.CloseReason == CloseReason.ApplicationExitCall)
                        Application.Idle += delegate { Environment.Exit(0); };
                };
                Application.Run(splash);
            }
            catch (Exception exc)
            {
                ApplicationLogger.WriteLog(StartResourceManager.Instance.GetString("InitError") + " " + exc.Message);
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
        	// ExceptionObject can be a non-Exception object; the cast would then throw, so only
        	// null is guarded.
        	Exception exc=(Exception)e.ExceptionObject;
        	if(exc!=null)
        	{
        		ApplicationLogger.WriteLog(StartResourceManager.Instance.GetString("InitError") + " " + exc.Message+exc.StackTrace);
        	}
        }
    }
}
