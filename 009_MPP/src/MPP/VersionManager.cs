using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using PluginCbMpp;
using ScaleDefinition;

namespace MPP
{
    /// <summary>
    /// Versions of the terminal: OS image (BSP), application (build.xml) and model.
    /// </summary>
    public static class VersionManager
    {
        private const string BUILD_FILE = @"\nand_flash\public\build.xml";

        /// <summary>
        /// IOCTL_CPLD_GET_REGISTER of the CPLD driver: CTL_CODE(0x22, 2140, 0, 0).
        /// </summary>
        private const int IOCTL_CPLD_GET_REGISTER = 0x222170;

        [DllImport("coredll", SetLastError = true)]
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("coredll", SetLastError = true)]
        private static extern int DeviceIoControl(IntPtr hDevice, int dwIoControlCode, byte[] lpInBuffer, int nInBufferSize, byte[] lpOutBuffer, int nOutBufferSize, ref int lpBytesReturned, IntPtr lpOverlapped);

        [DllImport("coredll", SetLastError = true)]
        private static extern int CloseHandle(IntPtr hObject);

        /// <summary>
        /// The OS image's BSP code (HKLM\Platform); empty when the key is missing.
        /// </summary>
        public static string BSPInfo
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Platform"))
                {
                    return key == null ? string.Empty : Convert.ToString(key.GetValue("BSPCode", string.Empty));
                }
            }
        }

        public static string SoftwareInfo
        {
            get { return build("Name") + " " + build("Version"); }
        }

        public static string PatchVersion
        {
            get { return build("Patch"); }
        }

        /// <summary>
        /// The CPLD's register 0 names the DD1010 (0xC?) and the X models (0xD?); the screen height
        /// tells the 1050 (480) from the 2050 (600).
        /// </summary>
        public static DeviceType DDType
        {
            get
            {
                byte[] register = new byte[4];
                byte[] value = new byte[4];
                int returned = 0;
                IntPtr cpld = CreateFile("CIO1:", 0, 0, IntPtr.Zero, 4, 0, IntPtr.Zero);
                DeviceIoControl(cpld, IOCTL_CPLD_GET_REGISTER, register, register.Length, value, value.Length, ref returned, IntPtr.Zero);
                CloseHandle(cpld);
                bool small = Screen.PrimaryScreen.Bounds.Height < 500;
                if ((value[0] & 0xF0) == 0xC0)
                    return DeviceType.DD1010;
                if ((value[0] & 0xF0) == 0xD0)
                    return small ? DeviceType.DD1050X : DeviceType.DD2050X;
                return small ? DeviceType.DD1050 : DeviceType.DD2050;
            }
        }

        /// <summary>
        /// An attribute of build.xml's PlatformVersion element; "---" when it is not there.
        /// </summary>
        private static string build(string attribute)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(new FileStream(BUILD_FILE, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    reader.ReadToFollowing("PlatformVersion");
                    return reader.GetAttribute(attribute) ?? "---";
                }
            }
            catch (IOException)
            {
                return "---";
            }
        }
    }

    /// <summary>
    /// Metrological identity of the instrument, read from the scale board.
    /// </summary>
    public static class MetroVersionManager
    {
        public static string SerialNumber
        {
            get
            {
                string sn = ScaleManager.Instance.Communication.Get(ScaleManager.BOARD, "SN");
                if (sn == CbScaleCommunication.LocalCommunication.ERROR_REPLY) throw new MPPException(ExceptionCategory.SN, ExceptionDetail.GET_SN_ERROR);
                return sn;
            }
        }
    }
}
