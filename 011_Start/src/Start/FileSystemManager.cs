/*
 * Wraps the file-system operations the program uses: a free-space check through the native
 * GetDiskFreeSpaceEx export of coredll, recursive size measurement, recursive delete, copying and
 * folder creation. Most methods catch their own exceptions, write them to ApplicationLogger and
 * return a neutral value instead of throwing. DeleteDirectory and CreateFolder are the ones that
 * pass an exception to the caller. DeleteDirectory and its recursive helper share the static
 * pDelErrors counter: the helper increments it, and DeleteDirectory resets it before the fallback
 * pass and reads it afterwards.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace Start
{
    class FileSystemManager
    {
        /// <summary>
        /// Counts the files and folders the fallback delete pass could not remove. DeleteDirectory
        /// resets it before each pass, so it only reflects the latest pass.
        /// </summary>
        private static Int32 pDelErrors;
        [DllImport("coredll.dll")]
        static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
            ref long lpFreeBytesAvailable,
            ref long lpTotalNumberOfBytes,
            ref long lpTotalNumberOfFreeBytes);
        /// <summary>
        /// Receives the three 64-bit outputs of GetDiskFreeSpaceEx; its fields are passed by ref
        /// straight into the native call.
        /// </summary>
        private struct DiskFreeSpace
        {
            public long FreeBytesAvailable;
            public long TotalBytes;
            public long TotalFreeBytes;
        }

        /// <summary>
        /// Returns true only when the space available to the caller on the volume holding
        /// directoryName is at least dim bytes. An exception is logged and treated as not enough
        /// space.
        /// </summary>
        public static bool HasEnoughDiskSpace(string directoryName, long dim)
        {
            try
            {
                DiskFreeSpace dfs = new DiskFreeSpace();
                // The native result flag is not read. If the call fails without throwing, the
                // fields stay 0, so any positive dim gives false while a dim of 0 still gives
                // true.
                GetDiskFreeSpaceEx(directoryName,
                    ref dfs.FreeBytesAvailable,
                    ref dfs.TotalBytes,
                    ref dfs.TotalFreeBytes);

                if (dfs.FreeBytesAvailable < dim)
                    return false;
            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog("GetDiskFreeSpace " + directoryName + " " + e.Message);
                return false; // errore per sicurezza
            }

            return true;
        }

        /// <summary>
        /// Returns the total byte length of all files below d, or 0 when d does not exist. When
        /// listing or reading fails it returns long.MaxValue, so a failed measurement looks as
        /// large as possible rather than empty.
        /// </summary>
        public static long GetDirSize(string d)
        {
            try
            {
                if (Directory.Exists(d))
                {
                    DirectoryInfo di = new DirectoryInfo(d);
                    return GetDirSize(di);
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog("Get dir size error " + d + " " + e.Message);
                return long.MaxValue;
            }
            return 0;
        }
        /// <summary>
        /// Depth-first sum of this folder's file lengths plus the recursive size of each subfolder.
        /// Exceptions propagate to the public overload, which logs them.
        /// </summary>
        private static long GetDirSize(DirectoryInfo d)
        {
            long size = 0;
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis)
            {
                size += fi.Length;
            }
            DirectoryInfo[] dis = d.GetDirectories();
            foreach (DirectoryInfo di in dis)
            {
                size += GetDirSize(di);
            }
            return size;
        }

		/// <summary>
		/// Tenta di cancellare la directory specificata
		/// nel caso la directory non sia vuota cancella il
		///  contenuto e poi la directory
		/// </summary>
		/// <param name="directory"></param>
        public static void DeleteDirectory(string directory)
        {
            // A missing directory is a no-op. If the recursive Directory.Delete throws for any
            // reason, the item-by-item pass below runs instead. That pass keeps going past
            // failures and throws one localized message if at least one item could not be removed.
            try
            {
                if( Directory.Exists(directory))
                    Directory.Delete(directory,true);
            }
            catch
            {
                pDelErrors = 0;
                DeepDeleteDirectory(new DirectoryInfo(directory));
                if( pDelErrors > 0 )
                    throw new Exception(StartResourceManager.Instance.GetString("msg_DelError"));
            }
        }
        /// <summary>
        /// Removes subfolders first, then this folder's files, then the folder itself, because the
        /// non-recursive DirectoryInfo.Delete needs an empty folder. Each failed file or folder
        /// increments pDelErrors and is logged, and the pass continues.
        /// </summary>
        private static void DeepDeleteDirectory(DirectoryInfo directory)
        {
            if (!directory.Exists)
                return;
            DirectoryInfo[] subDirs = directory.GetDirectories();
            foreach (DirectoryInfo subDir in subDirs)
                DeepDeleteDirectory(subDir);
            FileInfo[] files = directory.GetFiles();
            foreach (FileInfo f in files)
            {
                try
                {
                    f.Delete();
                }
                catch (Exception e) {
                    pDelErrors++;
                    string s = string.Format("Delete error\nFile: {0}\nDirectory: {1}\nFile attributes: {2}\nException: {3}", f.Name, f.DirectoryName, f.Attributes.ToString(), e.Message);
                    ApplicationLogger.WriteLog(s);
                }
            }
            try
            {
                directory.Delete();
            }
            catch (Exception e) {
                pDelErrors++;
                string s = string.Format("Delete error\nDirectory: {0}\nDirectory attributes: {1}\nException: {2}",
                    directory.FullName, directory.Attributes.ToString(), e.Message);
                ApplicationLogger.WriteLog(s);
            }
        }

        /// <summary>
        /// Copia la cartella path1 in path2
        /// </summary>
        /// <param name="path1">Cartella da copiare</param>
        /// <param name="path2">Cartella destinazione</param>
        public static void CopyFolder(string path1, string path2)
        {
            // A missing source does nothing. Destination paths are made by replacing the path1
            // text with path2 inside each child path: with path1 \A and path2 \B, file \A\x.txt
            // becomes \B\x.txt, and subfolders recurse with the same rule. An error is logged and
            // ends this level of the copy without reaching the caller.
            try
            {
                if (Directory.Exists(path1))
                {
                    if (!Directory.Exists(path2))
                        Directory.CreateDirectory(path2);

                    string[] files = Directory.GetFiles(path1);
                    foreach (string fpath in files)
                        CopyFile(fpath, fpath.Replace(path1, path2));

                    string[] subpaths = Directory.GetDirectories(path1);
                    foreach (string subpath in subpaths)
                        CopyFolder(subpath, subpath.Replace(path1, path2));
                }
            }
            catch (Exception e)
            {
                string s = string.Format("Copy error (DIR)\nSource: {0}\nDest: {1}\nException: {2}", path1, path2, e.Message);
                ApplicationLogger.WriteLog(s);
            }
        }
        /// <summary>
        /// Copia il file path1 nel path2
        /// </summary>
        /// <param name="path1"></param>
        /// <param name="path2"></param>
        public static void CopyFile(string path1, string path2)
        {
            try
            {
                if (!File.Exists(path1))
                    return;

                // File.Copy without the overwrite flag throws when the target exists, so an
                // existing destination is deleted first. A missing source returns without logging.
                if (File.Exists(path2))
                    File.Delete(path2);

                File.Copy(path1, path2);
            }
            catch (Exception e)
            {
                FileInfo fi1 = new FileInfo(path1);
                string s = string.Format("Copy error (FILE)\nFile: {0}\nSource: {1}\nDest: {2}\nFile attributes: {3}\nException: {4}", fi1.Name, fi1.DirectoryName, path2, fi1.Attributes.ToString(), e.Message);
                ApplicationLogger.WriteLog(s);
            }
        }
        /// <summary>
        /// Deletes path only if it exists; failures are logged and not passed to the caller.
        /// </summary>
        public static void DeleteFile(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return;

                File.Delete(path);
            }
            catch (Exception e)
            {
                FileInfo fi1 = new FileInfo(path);
                string s = string.Format("Delete error (FILE)\nFile: {0}\nSource: {1}\n File attributes: {2}\nException: {3}", fi1.Name, fi1.DirectoryName, fi1.Attributes.ToString(), e.Message);
                ApplicationLogger.WriteLog(s);
            }
        }

        /// <summary>
        /// Treats an existing folder as an error. The "already exists" exception is caught by the
        /// method's own catch, so the caller gets a new exception whose message wraps it:
        /// "CreateFolder error X: Exception: CreateFolder error X: folder already exists". Every
        /// failure is logged before being rethrown.
        /// </summary>
        public static void CreateFolder(string path1)
        {
            try
            {
                if (Directory.Exists(path1))
                {
                    string msg = string.Format("CreateFolder error {0}: folder already exists", path1);
                    throw new Exception(msg);
                }
                else
                    Directory.CreateDirectory(path1);
            }
            catch (Exception e)
            {
                DirectoryInfo di1 = new DirectoryInfo(path1);
                string msg = string.Format("CreateFolder error {0}: Exception: {1}", path1, e.Message);
                ApplicationLogger.WriteLog(msg);
                throw new Exception(msg);
            }
        }
    }
}
