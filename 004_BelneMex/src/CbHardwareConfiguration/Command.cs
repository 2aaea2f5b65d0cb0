using System.Collections.Generic;
using Microsoft.Win32;

namespace CbHardwareConfiguration
{
    /// <summary>
    /// Hardware configuration of the terminal.
    /// </summary>
    internal class Command
    {
        /// <summary>
        /// The serial ports: COM1 to COM3 of the main board, then those of the option cards whose
        /// serial driver is installed in Drivers\Builtin\Slot{n} (and Slot{n}b, the second port).
        /// </summary>
        public static List<string> GetCOMList()
        {
            List<string> list = new List<string>(new string[] { "COM1", "COM2", "COM3" });
            for (int slot = 1; slot <= 3; slot++)
            {
                foreach (string key in new string[] { "Slot" + slot, "Slot" + slot + "b" })
                {
                    using (RegistryKey driver = Registry.LocalMachine.OpenSubKey(@"Drivers\Builtin\" + key))
                    {
                        if (driver != null && "COM".Equals(driver.GetValue("Prefix")) && driver.GetValue("Index") != null)
                            list.Add("COM" + driver.GetValue("Index"));
                    }
                }
            }
            return list;
        }
    }
}
