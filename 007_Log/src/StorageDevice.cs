/*
 * Reports which of six fixed storage roots exist and lists the ones that are present. Each EnableX
 * method tests the directory of one root. GetDeviceList calls them in a fixed order, so the list
 * always begins with the Extern folder, which EnableExternDir creates when it is missing.
 */
using System.Collections.Generic;
using System.IO;

namespace Path
{
    public class StorageDevice
    {
        public const string EXTERN = @"\NAND_Flash\Extern";
        public const string STORAGE_CARD = @"\Storage Card";
        public const string HARD_DISK = @"\Hard Disk";
        public const string HARD_DISK2 = @"\Hard Disk2";
        public const string HARD_DISK3 = @"\Hard Disk3";
        public const string HARD_DISK4 = @"\Hard Disk4";

        public static List<string> GetDeviceList()
        {
            // The capacity is only a starting size; at most six paths are ever added.
            List<string> list = new List<string>(10);
            if (EnableExternDir())
                list.Add(EXTERN);
            if (EnableStorageCard())
                list.Add(STORAGE_CARD);
            if (EnableHardDisk())
                list.Add(HARD_DISK);
            if (EnableHardDisk2())
                list.Add(HARD_DISK2);
            if (EnableHardDisk3())
                list.Add(HARD_DISK3);
            if (EnableHardDisk4())
                list.Add(HARD_DISK4);

            return list;
        }
        /// <summary>
        /// Returns true on both paths. A missing Extern folder is created first, so only a thrown
        /// exception keeps it off the list.
        /// </summary>
        public static bool EnableExternDir()
        {
            DirectoryInfo di1 = new DirectoryInfo(EXTERN);
            if (di1.Exists)
                return true;
            Directory.CreateDirectory(EXTERN);
            return true;
        }
        /// <summary>
        /// Unlike the Extern folder, these roots are only tested and never created.
        /// </summary>
        public static bool EnableStorageCard()
        {
            DirectoryInfo di1 = new DirectoryInfo(STORAGE_CARD);
            if (di1.Exists)
                return true;
            return false;
        }
        public static bool EnableHardDisk()
        {
            DirectoryInfo di1 = new DirectoryInfo(HARD_DISK);
            if (di1.Exists)
                return true;
            return false;
        }
        public static bool EnableHardDisk2()
        {
            DirectoryInfo di1 = new DirectoryInfo(HARD_DISK2);
            if (di1.Exists)
                return true;
            return false;
        }
        public static bool EnableHardDisk3()
        {
            DirectoryInfo di1 = new DirectoryInfo(HARD_DISK3);
            if (di1.Exists)
                return true;
            return false;
        }
        public static bool EnableHardDisk4()
        {
            DirectoryInfo di1 = new DirectoryInfo(HARD_DISK4);
            if (di1.Exists)
                return true;
            return false;
        }
        /// <summary>
        /// Runs the same existence test on any path the caller names, for example HARD_DISK3 or a
        /// subfolder.
        /// </summary>
        public static bool Enable(string storageName)
        {
            DirectoryInfo di1 = new DirectoryInfo(storageName);
            if (di1.Exists)
                return true;
            return false;
        }
    }
}
