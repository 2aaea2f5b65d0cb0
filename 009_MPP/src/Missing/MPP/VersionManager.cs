using System;
using System.IO;
using System.Windows.Forms;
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

        public static string BSPInfo
        {
            get { return Environment.OSVersion.Version.ToString(); }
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
        /// The 2050 models have the 800x600 screen, the others 640x480.
        /// </summary>
        public static DeviceType DDType
        {
            get { return Screen.PrimaryScreen.Bounds.Width >= 800 ? DeviceType.DD2050 : DeviceType.DD1050; }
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
