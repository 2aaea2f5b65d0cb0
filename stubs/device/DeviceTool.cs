// Device stand-in helper for setup.sh: writes what the terminal's OS image and factory set-up hold.
//   mono DeviceTool.exe registry                            seeds the registry keys of the OS image
//   mono DeviceTool.exe check <Start.exe> <file> <module>...  writes Check.crx with Start's own encryption
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

class DeviceTool
{
    static void Main(string[] args)
    {
        if (args[0] == "registry")
            SeedRegistry();
        else
            WriteCheckFile(args);
    }

    static void Set(string key, string name, object value)
    {
        RegistryKey k = Registry.LocalMachine.CreateSubKey(key);
        k.SetValue(name, value, value is int ? RegistryValueKind.DWord : RegistryValueKind.String);
        k.Close();
    }

    // Driver templates that OptManager copies into Drivers\Builtin\Slot{n} for the detected card.
    static void SeedRegistry()
    {
        for (int n = 1; n <= 3; n++)
        {
            Template("Drivers\\OPTIO" + n, "OIO", "optio.dll", n);
            Template("Drivers\\OPTIOD" + n, "OID", "optiod.dll", n);
            Template("Drivers\\OptProf" + n, "OPB", "optprof.dll", n);
            Template("Drivers\\Serial" + n + "1", "COM", "serial.dll", 2 * n + 2);
            Template("Drivers\\Serial" + n + "2", "COM", "serial.dll", 2 * n + 3);
        }
        if (Registry.LocalMachine.OpenSubKey("Drivers\\USB\\FunctionDrivers\\Serial_Class") == null)
            Set("Drivers\\USB\\FunctionDrivers\\Serial_Class", "Index", 5);
        if (Registry.LocalMachine.OpenSubKey("Drivers\\Display\\PXA27x\\Config") == null)
        {
            Set("Drivers\\Display\\PXA27x\\Config", "Backlight", "LED");
            Set("Drivers\\Display\\PXA27x\\Config", "CxScreen", 640);
            Set("Drivers\\Display\\PXA27x\\Config", "CyScreen", 480);
        }
        Set("Platform", "BSPCode", "BSP stand-in");
        Set("Platform", "BSPDate", "2024-01-01");
        Set("Platform", "Target", "XX50");
        Set("Platform", "PatchCode", "");
    }

    static void Template(string key, string prefix, string dll, int index)
    {
        Set(key, "Prefix", prefix);
        Set(key, "Dll", dll);
        Set(key, "Index", index);
    }

    // Check.crx: <Module Path Checksum/> per module (SHA1 of the file), encrypted by Start's Cryptography.
    static void WriteCheckFile(string[] args)
    {
        StringBuilder xml = new StringBuilder("<Modules>");
        for (int i = 3; i < args.Length; i++)
        {
            string path = args[i].Replace('/', '\\');
            string sha1;
            using (FileStream fs = File.OpenRead(args[i]))
                sha1 = BitConverter.ToString(new SHA1Managed().ComputeHash(fs)).Replace("-", "");
            xml.AppendFormat("<Module Path=\"{0}\" Checksum=\"{1}\"/>", path, sha1);
        }
        xml.Append("</Modules>");
        Type cryptography = Assembly.LoadFrom(args[1]).GetType("Start.Cryptography");
        cryptography.GetMethod("EncryptTextToFile").Invoke(null, new object[] { xml.ToString(), args[2] });
    }
}
