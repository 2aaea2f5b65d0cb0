/*
 * Builds, checks and restores device backups and applies software updates on a flash-based device,
 * working through a zip library and helper managers for files, logs and processes. Init must run
 * first: it reads the seal status once into static state and loads the program name and version
 * from build.xml, and both end up in checksum files and decide whether checksums are enforced.
 * Backup and ghost archives are nested: an inner zip plus a checksum.txt describing it are packed
 * under a timestamped header folder inside an outer zip of the same name. The restore methods
 * unpack the outer layer, verify the checksum, then unpack the inner one and copy its folders over
 * the live ones. All temporary work happens in fixed or caller-derived scratch folders that are
 * deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using System.IO;
using Renvaren.IO.Zip;

namespace Start
{
    /// <summary>
    /// All members are static and share the seal flag, the init flag and the version strings, so
    /// the class acts as one per-process service; methods that build or verify checksums depend on
    /// Init having run.
    /// </summary>
    class UpdateManager
    {

        /// <summary>
        /// These three paths are relative and start with a backslash; they are joined to
        /// PUBLIC_FOLDER for the live folders and to MOVE_FOLDER for the staged copies made by
        /// FolderBackup.
        /// </summary>
        public static readonly string NATIVE_CONFIG_FOLDER = @"\NativeFramework\Config";
        public static readonly string MANAGED_CONFIG_FOLDER = @"\ManagedFramework\Config";
        public static readonly string MANAGED_DB_FOLDER = @"\ManagedFramework\DBStore";
        /// <summary>
        /// Suffixes appended to the header from GetFileHeader to name ghost, backup and MPP
        /// archives; GetFileInfo searches a file name for the backup suffix to find where the
        /// header ends.
        /// </summary>
        public static readonly string GHOST_EXTENSION = "_img.zip";
        public static readonly string BKP_EXTENSION = "_bkp.zip";
        public static readonly string MPP_EXTENSION = "_mpp.zip";
        /// <summary>
        /// SYSTEM_FOLDER and CUSTOMIZED_FOLDER are const rather than static readonly because
        /// BackupRestore uses them as switch case labels, which C# accepts only for compile-time
        /// constants.
        /// </summary>
        public const string SYSTEM_FOLDER = @"\nand_flash\system\";
        public const string CUSTOMIZED_FOLDER = @"\nand_flash\extern\customized";
        public static readonly string EXTERN_FOLDER = @"\nand_flash\extern\";
        public static readonly string PUBLIC_FOLDER = @"\NAND_Flash\Public\";
        public static readonly string ACCESS_LEVEL_FILE = @"\AccessLevel.sdf";

        /// <summary>
        /// Name of the checksum file placed beside every inner archive; its lines are checksum,
        /// program, version and creation time, in that order, as written by WriteChecksum.
        /// </summary>
        private static readonly string CHECKSUM_FILENAME = "checksum.txt";
        /// <summary>
        /// Fixed scratch folders under the flash root; Init deletes all of them at startup, so
        /// nothing left in them survives the next start.
        /// </summary>
        private static readonly string BKP_FOLDER = @"\NAND_Flash\bkp\";
        private static readonly string MOVE_FOLDER = @"\NAND_Flash\move\";
        private static readonly string TMP_ZIP_DIR = @"\NAND_Flash\TmpZip\";
        private static readonly string NAND_FLASH = @"\NAND_Flash\";
        private static readonly string BKP_FOLDER_TMP = @"\NAND_Flash\bkp\tmp\";
        private static readonly string BKP_FOLDER_COPY = @"\NAND_Flash\bkp\copy\";

        /// <summary>
        /// START_FILE is appended to the folder passed to UpdateStart; the exe names are the files
        /// whose checksums are verified after extraction into BKP_FOLDER.
        /// </summary>
        private static readonly string BSP_PATCH_FILE = @"\491036.zip";
        private static readonly string BSP_PATCH_EXE = "DeviceStartUp.exe";
        private static readonly string START_FILE = @"\491051.zip";
        private static readonly string START_EXE = "Start.exe";
        /// <summary>
        /// Appended to by WriteBkpList on sealed devices and searched line by line by
        /// BkpListContains; InitSeal deletes it when the seal file reports an unsealed device.
        /// </summary>
        private static readonly string BKPLIST_FILE = @"\nand_flash\system\bkplist.txt";
        /// <summary>
        /// When this file exists, InitSeal takes the seal status from its first two bytes; when it
        /// is absent, the native library is asked instead.
        /// </summary>
        private static readonly string SEAL_FILE = @"\nand_flash\System\cnttr.cbc";
        /// <summary>
        /// Source of the program name and version; InitVersion keeps a copy of it under the extern
        /// folder.
        /// </summary>
        private static readonly string BUILD_FILE = @"\nand_flash\public\build.xml";
        private static readonly string BUILD_FILE_EXTERN = @"\nand_flash\extern\build.xml";

        private static readonly string NATIVE_EVENT_FOLDER = @"\nativeframework\Event\";

        /// <summary>
        /// Full paths of the logs gathered by ExportLog; the *_FILE names below give each copy its
        /// name inside the export folder.
        /// </summary>
        private static readonly string NATIVE_LOG = @"\nand_flash\extern\nativeerrorlog.txt";
        private static readonly string MANAGED_LOG = @"\nand_flash\extern\mf_errorlog.txt";
        private static readonly string INFO_LOG = @"\nand_flash\extern\info.txt";
        private static readonly string START_LOG = @"\nand_flash\extern\startlog.txt";
        private static readonly string METRO_LOG = @"\nand_flash\system\metroconfigurationlog.txt";
        private static readonly string CONFIG_LOG = @"\nand_flash\system\configurationlog.txt";

        private static readonly string NATIVE_LOG_FILE = @"\nativeerrorlog.txt";
        private static readonly string MANAGED_LOG_FILE = @"\mf_errorlog.txt";
        private static readonly string START_LOG_FILE = @"\startlog.txt";
        private static readonly string METRO_LOG_FILE = @"\metroconfigurationlog.txt";
        private static readonly string CONFIG_LOG_FILE = @"\configurationlog.txt";
        private static readonly string INFO_LOG_FILE = @"\info.txt";

        /// <summary>
        /// Seal status, set once by InitSeal. While false, VerifyChecksum accepts any backup
        /// without reading it and WriteChecksum records nothing in the backup list.
        /// </summary>
        private static bool pIsSelaed = false;
        /// <summary>
        /// Guards InitSeal so the seal status is determined only once per process, even if Init is
        /// called again.
        /// </summary>
        private static bool pIsInit = false;
        /// <summary>
        /// Program name and version read from build.xml and written into every checksum file; they
        /// stay null if Init has not run or build.xml is missing, which leaves those lines empty.
        /// </summary>
        private static string pProgram;
        private static string pVersion;

        public static bool IsSealed
        {
            // Reads false until Init has run InitSeal.
            get { return pIsSelaed; }
        }

        private static long PublicDim
        {
            // Recomputed on every read by sizing the public folder, so each use reflects its
            // current contents; it serves as the free-space requirement for updates and restores.
            get { return FileSystemManager.GetDirSize(PUBLIC_FOLDER); }
        }

        [DllImport("coredll.dll", SetLastError = true)]
        static extern IntPtr LoadLibrary(string lpFileName);


        /// <summary>
        /// Bound by absolute path on flash; InitSeal calls it only when the seal file is absent,
        /// after loading both native libraries explicitly.
        /// </summary>
        [DllImport(@"\nand_flash\public\nativeframework\frameworklib.dll", SetLastError = true)]
        static extern void GetSealingStatus(ref int law, ref int sealType, ref int swCount);


        [DllImport("coredll.dll", SetLastError = true)]
        static extern bool FreeLibrary(IntPtr hLibModule);

        private static string GetFileHeader(DateTime datetime)
        {
            // Produces names of the form <MAC>_yyyyMMdd_HHmmss; the same string names both an
            // archive file and the top folder inside it, which is what GetFileInfo and the restore
            // methods rely on.
            return NetworkInfo.GetMACString() + "_" + datetime.ToString("yyyyMMdd_HHmmss");
        }

        /// <summary>
        /// Creates zipfilename and adds the contents of sourcedir under the folder destdir inside
        /// it, using TMP_ZIP_DIR as the library's scratch folder. Failures are logged with all
        /// three paths and rethrown. The archive is closed and its temp data cleaned before the
        /// scratch folder goes, and the inner finally removes that folder even if Close throws.
        /// </summary>
        private static void AddZip(string zipfilename, string sourcedir, string destdir, ProgressDelegate progress)
        {
            ZipArchive zipArchive = null;
            try
            {
                zipArchive = ZipArchive.Create(zipfilename, true);

                // TMP_ZIP_DIR is shared by AddZip, ExtractZip, ExportMPP and GetFileInfo, so it is
                // wiped first to drop leftovers; two of these running at once would delete each
                // other's scratch files.
                FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
                Directory.CreateDirectory(TMP_ZIP_DIR);
                zipArchive.Temp = TMP_ZIP_DIR;

                zipArchive.Add(sourcedir, destdir, false, progress);
            }
            catch (Exception ex)
            {
                string error = string.Format(@"[Error] ZIP ADD
Archive: {0}
Source: {1}
Dest: {2}
Exception: {3}",
                    zipfilename, sourcedir, destdir, ex.Message);
                ApplicationLogger.WriteLog(error);
                throw ex;
            }
            finally
            {
                try
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                        zipArchive.CleanTemp();
                        zipArchive = null;
                    }
                }
                finally
                {
                    FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
                }
            }
        }

        /// <summary>
        /// Builds a checked backup in two layers. The first AddZip packs tmpdir into
        /// &lt;header&gt;&lt;extension&gt; inside tmpdir. WriteChecksum then writes checksum.txt
        /// beside that file. The second AddZip packs tmpdir, now holding both files, into the same
        /// file name directly under bkpDir. Both layers use the header as their folder name, which
        /// is the layout ExtractDirZip and VerifyChecksum expect on restore.
        /// </summary>
        private static void CreateZipCheck(string bkpDir, string extension, ProgressDelegate progress)
        {
            DateTime now = DateTime.Now;
            string header = GetFileHeader(now);
            string zipfilename = "\\" + header + extension;

            string tmpdir = bkpDir + @"\tmpzip\";

            try
            {
                // tmpdir is wiped and recreated so only files produced by this call are packed;
                // the finally below removes it whatever happens.
                FileSystemManager.DeleteDirectory(tmpdir);
                Directory.CreateDirectory(tmpdir);

                AddZip(tmpdir + zipfilename, tmpdir, header, progress);
                WriteChecksum(tmpdir + zipfilename, tmpdir + CHECKSUM_FILENAME, now);
                AddZip(bkpDir + zipfilename, tmpdir, header, null);
            }
            catch (Exception ex)
            {
                string error = string.Format(@"[Error] ZIP CREATE CHK 
Archive: {0}
Exception: {1}",
                    zipfilename, ex.Message);
                ApplicationLogger.WriteLog(error);
                throw ex;
            }
            finally
            {
                FileSystemManager.DeleteDirectory(tmpdir);
            }
        }

        /// <summary>
        /// Extracts only the archive's first root directory into destdir and returns that
        /// directory's name wrapped in backslashes, so a root folder named H gives \H\, which
        /// callers append to destdir to reach the extracted files. An archive with no root
        /// directory makes directories[0] throw, and that is logged and rethrown like any other
        /// failure. The caller supplies the scratch folder, and it is deleted in every case.
        /// </summary>
        private static string ExtractDirZip(string zipfilename, string destdir, string tmpzipdir, ProgressDelegate progress)
        {
            ZipArchive zipArchive = null;
            string sourcedir = null;
            try
            {
                zipArchive = ZipArchive.Open(zipfilename);

                //Extraemos el directorio raiz
                FileSystemManager.DeleteDirectory(tmpzipdir);
                Directory.CreateDirectory(tmpzipdir);
                zipArchive.Temp = tmpzipdir;
                // Only the first root entry is used; any other root folders in the archive are not
                // extracted.
                string[] directories = zipArchive.GetDirectories(zipArchive.GetDirectoryRoot());
                sourcedir = @"\" + directories[0] + @"\";

                zipArchive.Extract(sourcedir, destdir, progress);
            }
            catch (Exception ex)
            {
                string error = string.Format(@"[Error] ZIP EXTRACT DIR
Archive: {0}
Dest: {1}
Exception: {2}",
                    zipfilename, destdir, ex.Message);
                ApplicationLogger.WriteLog(error);
                throw ex;
            }
            finally
            {
                try
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                        zipArchive.CleanTemp();
                        zipArchive = null;
                    }
                }
                finally
                {
                    FileSystemManager.DeleteDirectory(tmpzipdir);
                }
            }

            return sourcedir;
        }

        /// <summary>
        /// Extracts the archive into destdir, passing null as the source path where ExtractDirZip
        /// names a root folder, with the shared TMP_ZIP_DIR as scratch; errors are logged with
        /// archive and destination and then rethrown.
        /// </summary>
        private static void ExtractZip(string zipfilename, string destdir, ProgressDelegate progress)
        {
            ZipArchive zipArchive = null;
            try
            {
                zipArchive = ZipArchive.Open(zipfilename);

                FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
                Directory.CreateDirectory(TMP_ZIP_DIR);
                zipArchive.Temp = TMP_ZIP_DIR;

                zipArchive.Extract(null, destdir, progress);
            }
            catch (Exception ex)
            {
                string error = string.Format(@"[Error] ZIP EXTRACT
Archive: {0}
Dest: {1}
Exception: {2}",
                    zipfilename, destdir, ex.Message);
                ApplicationLogger.WriteLog(error);
                throw ex;
            }
            finally
            {
                try
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                    }
                }
                finally
                {
                    FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
                }
            }
        }

        /// <summary>
        /// Decides whether an extracted inner archive may be restored. On an unsealed device it
        /// returns true without reading anything. Otherwise the first line of checksum.txt in dir
        /// must equal GetChecksum of dir plus filename, which mixes in this device's MAC, and that
        /// value must also be listed in the backup list. dir must end in a separator because the
        /// names are appended directly, and any read or compute error returns false instead of
        /// throwing.
        /// </summary>
        private static bool VerifyChecksum(string filename, string dir)
        {
            if (!pIsSelaed) return true;
            if (!File.Exists(dir + CHECKSUM_FILENAME))
                return false;

            StreamReader sr = null;
            string checksum = string.Empty;
            try
            {
                sr = new StreamReader(dir + CHECKSUM_FILENAME);
                checksum = sr.ReadLine();
                if (string.IsNullOrEmpty(checksum)) return false;

                // GetChecksum logs and rethrows on failure; the catch below turns that into false.
                if (checksum != GetChecksum(dir + filename)) return false;

                if (!pIsSelaed) return true;
                // The list is appended to only by WriteChecksum on a sealed device, so a backup
                // passes here only if its checksum is a whole line in BKPLIST_FILE.
                return (BkpListContains(checksum));
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Checks an update executable against a checksum file. The whole file is read with
        /// ReadToEnd and compared exactly, so it must hold just the string GetStartChecksum
        /// returns, with no trailing line break. A missing, empty or unreadable file, or any
        /// failure computing the value, throws Checksum_err; only a plain mismatch returns false.
        /// </summary>
        private static bool VerifyStartChecksum(string filename, string checksumfilename, string dir)
        {
            if (!File.Exists(checksumfilename))
                throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));

            StreamReader sr = null;
            string checksum = null;
            try
            {
                sr = new StreamReader(checksumfilename);
                checksum = sr.ReadToEnd();
                // This throw is caught just below and replaced by a new exception with the same
                // message.
                if (string.IsNullOrEmpty(checksum)) throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));

                return (checksum == GetStartChecksum(dir + filename));
            }
            catch (Exception)
            {
                throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Passes the raw bytes of the file to Cryptography.Encrypt without the MAC that
        /// GetChecksum appends, so the value does not depend on which device computes it. A missing
        /// file, an empty result or any other error becomes a Checksum_err exception.
        /// </summary>
        private static string GetStartChecksum(string filename)
        {
            if (!File.Exists(filename))
                throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));

            Stream fs = null;

            try
            {
                fs = File.Open(filename, FileMode.Open);
                byte[] readData = new byte[fs.Length];
                fs.Read(readData, 0, Convert.ToInt32(fs.Length));

                string str = Cryptography.Encrypt(readData);
                if (string.IsNullOrEmpty(str)) throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));

                return str;
            }
            catch (Exception)
            {
                throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Writes the four-line checksum file: the checksum, pProgram, pVersion and the time
        /// formatted with the invariant culture as yyyy MM dd HH:mm. VerifyChecksum reads back the
        /// first line and GetFileInfo the other three. Callers pass the same DateTime they used for
        /// the archive header, so the name and the recorded time agree.
        /// </summary>
        private static void WriteChecksum(string zipFileName, string checkFileName, DateTime datetime)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(checkFileName);
                string checksum = GetChecksum(zipFileName);

                sw.WriteLine(checksum);
                sw.WriteLine(pProgram);
                sw.WriteLine(pVersion);
                sw.WriteLine(datetime.ToString("yyyy MM dd HH:mm", System.Globalization.CultureInfo.InvariantCulture));

                if (pIsSelaed)
                {
                    // Recording in the backup list is what later lets VerifyChecksum accept this
                    // archive on a sealed device; a failure here is rethrown through the caller
                    // and aborts the backup.
                    WriteBkpList(checksum);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("WriteChecksum error: {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Reads the whole archive into a buffer sized file length plus MAC length and copies the
        /// MAC bytes after the content. For a 1000-byte file and a 6-byte MAC the buffer holds 1006
        /// bytes, with the MAC at offsets 1000 to 1005. The encrypted string of that buffer is the
        /// checksum, so it is computed over both the file and the device's MAC. An empty result or
        /// any error is logged and thrown.
        /// </summary>
        private static string GetChecksum(string zipFileName)
        {
            Stream fs = null;
            try
            {
                byte[] mac = NetworkInfo.GetMACByte();

                fs = File.Open(zipFileName, FileMode.Open);
                byte[] readData = new byte[fs.Length + mac.Length];
                fs.Read(readData, 0, Convert.ToInt32(fs.Length));
                mac.CopyTo(readData, Convert.ToInt32(fs.Length));

                string str = Cryptography.Encrypt(readData);
                if (string.IsNullOrEmpty(str))
                    throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));

                return str;
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("GetChecksum error: {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Opens the list in append mode, creating it if needed, and adds one checksum per line;
        /// BkpListContains compares whole lines against it.
        /// </summary>
        private static void WriteBkpList(string checksum)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(BKPLIST_FILE, true);
                sw.WriteLine(checksum);
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("WriteBkpList error: {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Scans the list for an exact, case-sensitive line match. A missing file or a read error,
        /// which is logged, gives false, so on a sealed device an unreadable list rejects every
        /// backup.
        /// </summary>
        private static bool BkpListContains(string checksum)
        {
            if (!File.Exists(BKPLIST_FILE))
                return false;

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(BKPLIST_FILE);
                string line = sr.ReadLine();
                while (line != null)
                {
                    if (line == checksum)
                    {
                        return true;
                    }
                    line = sr.ReadLine();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("BkpListContains error: {0} {1}", ex.Message, ex.StackTrace));
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Sets pIsSelaed once per process. Without the seal file it loads both native libraries
        /// and calls GetSealingStatus, treating any nonzero law value as sealed and any exception
        /// as unsealed. With the seal file it reads the first two bytes b0 and b1 as b0 + b1 * 10.
        /// Both bytes are non-negative, so the device is unsealed only when both are zero; bytes 3
        /// and 1, for example, give 13 and mean sealed.
        /// </summary>
        private static void InitSeal()
        {
            if (!pIsInit)
            {
                if (!File.Exists(SEAL_FILE))
                {
                    IntPtr handleFrameworklib = IntPtr.Zero;
                    IntPtr handle = IntPtr.Zero;
                    try
                    {
                        handle = LoadLibrary(@"\Nand_Flash\Public\NativeFramework\Ce600ARM4IoxfdllR.dll");
                        handleFrameworklib = LoadLibrary(@"\Nand_Flash\Public\NativeFramework\frameworklib.dll");

                        int law = 0;
                        int sealType = 0;
                        int swCount = 0;

                        GetSealingStatus(ref law, ref sealType, ref swCount);
                        pIsSelaed = law != 0;
                    }
                    catch (Exception ex)
                    {
                        ApplicationLogger.WriteLog(string.Format("InitSeal error GetSealingStatus: {0} {1}", ex.Message, ex.StackTrace));
                        pIsSelaed = false;
                    }
                    finally
                    {
                        while (FreeLibrary(handleFrameworklib)) Thread.Sleep(100);
                        while (FreeLibrary(handle)) Thread.Sleep(100);
                        // The flag is set in finally so a failed query is not retried. The
                        // FreeLibrary loops above repeat until the call returns false, releasing
                        // every reference this process holds on each module.
                        pIsInit = true;
                    }
                }
                else
                {
                    FileStream fs = null;
                    try
                    {
                        fs = File.Open(SEAL_FILE, FileMode.Open);
                        byte[] reader = new byte[2];
                        fs.Read(reader, 0, 2);

                        int value = Convert.ToInt16(reader[0]) + Convert.ToInt16(reader[1]) * 10;

                        if (value == 0)
                        {
                            pIsSelaed = false;
                        }
                        else
                        {
                            pIsSelaed = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the native branch, an error here counts as sealed, so checksums
                        // stay enforced when the seal file exists but cannot be read.
                        pIsSelaed = true;
                        ApplicationLogger.WriteLog(string.Format("InitSeal error: {0} {1}", ex.Message, ex.StackTrace));
                    }
                    finally
                    {
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        // Runs in finally and clears the backup list whenever this branch ends
                        // unsealed; the native branch leaves the list in place.
                        if (!pIsSelaed) FileSystemManager.DeleteFile(BKPLIST_FILE);
                        pIsInit = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps an extern copy of build.xml and loads the PlatformVersion element's Name and
        /// Version attributes into pProgram and pVersion. The copy is made when the extern folder
        /// or the copy is missing, and refreshed when the two creation times differ; the values are
        /// read from the public original. Without build.xml it returns before touching anything,
        /// and any error is logged and swallowed, leaving the fields as they were.
        /// </summary>
        public static void InitVersion()
        {
            FileStream buildStream = null;
            XmlReader buildReader = null;

            try
            {
                if (!File.Exists(BUILD_FILE)) return;

                //El directorio externo no existe, lo creamos y copiamos el build original
                if (!Directory.Exists(EXTERN_FOLDER))
                {
                    Directory.CreateDirectory(EXTERN_FOLDER);
                    File.Copy(BUILD_FILE, BUILD_FILE_EXTERN);
                }
                //Actualizamos la copia externa si el build original ha cambiado
                else if (File.Exists(BUILD_FILE_EXTERN))
                {
                    // Only a difference in creation time triggers the overwrite; file contents are
                    // not compared.
                    if (File.GetCreationTime(BUILD_FILE) != File.GetCreationTime(BUILD_FILE_EXTERN))
                    {
                        File.Copy(BUILD_FILE, BUILD_FILE_EXTERN, true);
                    }
                }
                //El archivo externo no existe, lo creamos basandonos en el build original y seguimos leyendo del original
                else
                {
                    File.Copy(BUILD_FILE, BUILD_FILE_EXTERN);
                }

                //Leemos del original
                buildStream = new FileStream(BUILD_FILE, FileMode.Open, FileAccess.Read, FileShare.Read);
                buildReader = XmlReader.Create(buildStream);
                // Moves to the first PlatformVersion element; the two attributes below are read
                // from it.
                buildReader.ReadToFollowing("PlatformVersion");

                //Leemos del original
                pProgram = buildReader.GetAttribute("Name");
                pVersion = buildReader.GetAttribute("Version");
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("InitVersion error: {0} {1}", ex.Message, ex.StackTrace));
            }
            finally
            {
                if (buildReader != null)
                {
                    buildReader.Close();
                }
                if (buildStream != null)
                {
                    buildStream.Close();
                }
            }
        }

        /// <summary>
        /// Must run before any backup, restore or checksum work: InitSeal sets the seal flag and
        /// InitVersion sets the program and version written into checksum files. The scratch
        /// folders are then wiped; MOVE_FOLDER is among them, so folders staged by FolderBackup do
        /// not survive an Init.
        /// </summary>
        public static void Init()
        {
            InitSeal();
            InitVersion();

            FileSystemManager.DeleteDirectory(BKP_FOLDER);
            FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
            FileSystemManager.DeleteDirectory(MOVE_FOLDER);
            FileSystemManager.DeleteDirectory(BKP_FOLDER_TMP);
            FileSystemManager.DeleteDirectory(BKP_FOLDER_COPY);
        }

        /// <summary>
        /// Packs every *.mpp file found directly in EnvInfo.MppPath, not in its subfolders, under
        /// an Mpp folder of a new &lt;header&gt;_mpp.zip in dest. A missing source folder throws
        /// DirNotExist. Errors are logged and rethrown, and in every case the archive is closed and
        /// TMP_ZIP_DIR removed.
        /// </summary>
        public static void ExportMPP(string dest)
        {
            ZipArchive zipArchive = null;
            try
            {
                string destfile = dest + "\\" + GetFileHeader(DateTime.Now) + UpdateManager.MPP_EXTENSION;

                zipArchive = ZipArchive.Create(destfile, true);

                FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
                System.IO.Directory.CreateDirectory(TMP_ZIP_DIR);
                zipArchive.Temp = TMP_ZIP_DIR;

                if (Directory.Exists(EnvInfo.MppPath))
                {
                    string[] Mpps = Directory.GetFiles(EnvInfo.MppPath, "*.mpp");
                    foreach (string Mpp in Mpps)
                    {
                        zipArchive.Add(Mpp, "Mpp", false, null);
                    }
                }
                else
                {
                    throw new Exception(string.Format(StartResourceManager.Instance.GetString("DirNotExist"), EnvInfo.MppPath));
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("ExportMPP error: {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                if (zipArchive != null) zipArchive.Close();
                FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
            }
        }

        /// <summary>
        /// Copies the device's log files and an ipconfig dump into a new &lt;header&gt;_Log folder
        /// under dest. Each file is copied only if it exists, and any error is logged and
        /// swallowed, so the caller cannot tell whether the export finished.
        /// </summary>
        public static void ExportLog(string dest)
        {
            try
            {
                string logFolder = dest + "\\" + GetFileHeader(DateTime.Now) + "_Log\\";

                FileSystemManager.CreateFolder(logFolder);

                //Fichero de log de nativos
                string[] files = Directory.GetFiles(EXTERN_FOLDER, "nativeerrorlog*.txt");
                foreach (string file in files)
                {
                    // Substring from the last backslash keeps the separator and the file name, so
                    // \nand_flash\extern\nativeerrorlog1.txt gives \nativeerrorlog1.txt.
                    string dest1 = logFolder + file.Substring(file.LastIndexOf("\\"));
                    FileSystemManager.CopyFile(file, dest1);
                }

                //Fichero de log de nativos
                if (File.Exists(NATIVE_LOG))
                {
                    FileSystemManager.CopyFile(NATIVE_LOG, logFolder + NATIVE_LOG_FILE);
                }

                //Fichero de log de manageds
                if (File.Exists(MANAGED_LOG))
                {
                    FileSystemManager.CopyFile(MANAGED_LOG, logFolder + MANAGED_LOG_FILE);
                }

                //Fichero de log de start
                if (File.Exists(START_LOG))
                {
                    FileSystemManager.CopyFile(START_LOG, logFolder + START_LOG_FILE);
                }

                //Metroconfigurationlog
                if (File.Exists(METRO_LOG))
                {
                    FileSystemManager.CopyFile(METRO_LOG, logFolder + METRO_LOG_FILE);
                }

                //Fichero de configurationlog
                if (File.Exists(CONFIG_LOG))
                {
                    FileSystemManager.CopyFile(CONFIG_LOG, logFolder + CONFIG_LOG_FILE);
                }

                //Fichero de info
                if (File.Exists(INFO_LOG))
                {
                    FileSystemManager.CopyFile(INFO_LOG, logFolder + INFO_LOG_FILE);
                }

                //IPConfig
                Process p = new Process();
                // ipconfig runs through cmd so its output can be redirected into ipconfig.txt in
                // the export folder; WaitForExit waits on the cmd process itself.
                p.StartInfo.FileName = "cmd";
                p.StartInfo.Arguments = string.Format("/C start ipconfig -all > {0}ipconfig.txt", logFolder);
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Close();
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("Export log error {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Deletes the native and managed config folders, the managed DB store and the native event
        /// folder under the public folder. FolderBackup is the method here that copies the first
        /// three to MOVE_FOLDER, and it has to run before this one for that copy to exist.
        /// </summary>
        public static void InitFolderes()
        {
            FileSystemManager.DeleteDirectory(PUBLIC_FOLDER + NATIVE_CONFIG_FOLDER);
            FileSystemManager.DeleteDirectory(PUBLIC_FOLDER + MANAGED_CONFIG_FOLDER);
            FileSystemManager.DeleteDirectory(PUBLIC_FOLDER + MANAGED_DB_FOLDER);
            FileSystemManager.DeleteDirectory(PUBLIC_FOLDER + NATIVE_EVENT_FOLDER);
        }

        /// <summary>
        /// Builds a full image of the public, system and customized folders as a nested,
        /// checksummed archive in destdir. It first requires free space equal to the three folders'
        /// combined size. It then packs them into an inner zip under destdir\bkp\, with public at
        /// the header root and the other two in System and Customized subfolders. checksum.txt is
        /// written beside it, and the bkp folder is packed into the outer &lt;header&gt;_img.zip in
        /// destdir. GhostRestore unpacks this layout, and the bkp and tmp work folders are deleted
        /// in every case.
        /// </summary>
        public static void GhostCreation(string destdir, ProgressDelegate progress)
        {
            long publicDim = PublicDim + FileSystemManager.GetDirSize(SYSTEM_FOLDER) + FileSystemManager.GetDirSize(CUSTOMIZED_FOLDER);

            if (!FileSystemManager.HasEnoughDiskSpace(destdir, publicDim))
            {
                throw new Exception(StartResourceManager.Instance.GetString("No_DiskSpace") + destdir);
            }

            DateTime now = DateTime.Now;
            string header = GetFileHeader(now);
            string zipfilename = "\\" + header + GHOST_EXTENSION;

            string backupCreate = destdir + @"\bkp\";
            string tmpdir = destdir + @"\tmp\";

            try
            {
                ZipArchive zipArchive = null;
                try
                {
                    FileSystemManager.DeleteDirectory(backupCreate);
                    Directory.CreateDirectory(backupCreate);

                    zipArchive = new ZipArchive(backupCreate + zipfilename, ZipArchiveMode.Create, FileShare.None);
                    zipArchive.AutoUpdate = true;

                    FileSystemManager.DeleteDirectory(tmpdir);
                    Directory.CreateDirectory(tmpdir);
                    zipArchive.Temp = tmpdir;

                    // Each source folder is added only if it exists, so a device without
                    // customized resources still produces an image.
                    if (Directory.Exists(PUBLIC_FOLDER))
                    {
                        zipArchive.Add(PUBLIC_FOLDER, header, false, progress);
                    }

                    if (Directory.Exists(SYSTEM_FOLDER))
                    {
                        zipArchive.Add(SYSTEM_FOLDER, header + "\\\\System", false, progress);
                    }
                    if (Directory.Exists(CUSTOMIZED_FOLDER))
                    {
                        zipArchive.Add(CUSTOMIZED_FOLDER, header + "\\\\Customized", false, progress);
                    }
                }
                catch (Exception ex)
                {
                    string error = string.Format(@"Error on zip file creation {0} message {1}", BKP_FOLDER_TMP + zipfilename, ex.Message);
                    ApplicationLogger.WriteLog(error);
                    throw ex;
                }
                finally
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                        zipArchive.CleanTemp();
                        zipArchive = null;
                    }
                }

                // Runs after the finally above has closed the inner archive, so the checksum is
                // computed over the finished file.
                WriteChecksum(backupCreate + zipfilename, backupCreate + CHECKSUM_FILENAME, now);

                try
                {
                    // The outer archive has the same file name but sits directly in destdir,
                    // holding the inner zip and checksum.txt under the header folder.
                    zipArchive = new ZipArchive(destdir + zipfilename, ZipArchiveMode.Create, FileShare.None);
                    zipArchive.AutoUpdate = true;

                    FileSystemManager.DeleteDirectory(tmpdir);
                    Directory.CreateDirectory(tmpdir);
                    zipArchive.Temp = tmpdir;

                    if (Directory.Exists(backupCreate))
                    {
                        zipArchive.Add(backupCreate, header, false, progress);
                    }
                }
                catch (Exception ex)
                {
                    string error = string.Format(@"Error on zip file creation {0} message {1}", destdir + zipfilename, ex.Message);
                    ApplicationLogger.WriteLog(error);
                    throw ex;
                }
                finally
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                        zipArchive.CleanTemp();
                        zipArchive = null;
                    }
                }

            }
            catch (Exception ex)
            {
                string error = string.Format(@"[Error] ZIP CREATE CHK 
Archive: {0}
Exception: {1}",
                    zipfilename, ex.Message);
                ApplicationLogger.WriteLog(error);
                throw ex;
            }
            finally
            {
                FileSystemManager.DeleteDirectory(backupCreate);
                FileSystemManager.DeleteDirectory(tmpdir);
            }
        }

        /// <summary>
        /// Backs up the listed folders plus the system folder into a nested, checksummed
        /// &lt;header&gt;_bkp.zip in bkpDir and returns how many of them existed and were packed.
        /// SYSTEM_FOLDER is appended to the caller's list, so the list has changed after the call.
        /// The space check adds every listed folder's size to the public folder size, and the tmp
        /// and tmpzip work folders under bkpDir are removed whatever happens.
        /// </summary>
        public static int Backup(List<string> dirList, string bkpDir)
        {
            dirList.Add(SYSTEM_FOLDER);

            long publicDim = PublicDim;

            foreach (string dir in dirList)
            {
                publicDim += FileSystemManager.GetDirSize(dir);
            }

            if (!FileSystemManager.HasEnoughDiskSpace(bkpDir, publicDim))
            {
                throw new Exception(StartResourceManager.Instance.GetString("No_DiskSpace") + bkpDir);
            }

            int numDir = 0;

            string tmpdir = bkpDir + @"\tmp\";
            string tmpzipdir = bkpDir + @"\tmpzip\";
            DateTime now = DateTime.Now;
            string header = GetFileHeader(now);
            string file = "\\" + header + BKP_EXTENSION;

            try
            {
                ZipArchive zipArchive = null;
                try
                {
                    FileSystemManager.DeleteDirectory(tmpzipdir);
                    Directory.CreateDirectory(tmpzipdir);

                    zipArchive = new ZipArchive(tmpzipdir + file, ZipArchiveMode.Create, FileShare.None);
                    zipArchive.AutoUpdate = true;

                    FileSystemManager.DeleteDirectory(tmpdir);
                    Directory.CreateDirectory(tmpdir);
                    zipArchive.Temp = tmpdir;

                    foreach (string destDir in dirList)
                    {
                        if (Directory.Exists(destDir))
                        {
                            string dest = destDir;
                            // Strips the first 12 characters, the length of \nand_flash\; for
                            // example \nand_flash\extern\customized becomes extern\customized and
                            // SYSTEM_FOLDER becomes system\, the sub-paths BackupRestore looks
                            // for.
                            dest = destDir.Substring(12);

                            // Other folders also lose their next path segment, so a path such as
                            // \NAND_Flash\Public\X becomes Public\X and then \X, placing it
                            // directly under the header.
                            if (destDir != CUSTOMIZED_FOLDER && destDir != SYSTEM_FOLDER)
                                dest = dest.Substring(dest.IndexOf('\\'));

                            zipArchive.Add(destDir, header + @"\" + dest, false, null);
                            numDir++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string error = string.Format(@"[Error] ZIP ADD
Archive: {0}
Source: {1}
Dest: {2}
Exception: {3}",
                        tmpzipdir + file, tmpdir, tmpzipdir, ex.Message);
                    ApplicationLogger.WriteLog(error);
                    throw ex;
                }
                finally
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                        zipArchive.CleanTemp();
                        zipArchive = null;
                    }
                }

                // The checksum is taken from the closed inner archive; on a sealed device this
                // also records it in the backup list.
                WriteChecksum(tmpzipdir + file, tmpzipdir + CHECKSUM_FILENAME, now);

                try
                {
                    zipArchive = new ZipArchive(bkpDir + file, ZipArchiveMode.Create, FileShare.None);
                    zipArchive.AutoUpdate = true;

                    FileSystemManager.DeleteDirectory(tmpdir);
                    Directory.CreateDirectory(tmpdir);
                    zipArchive.Temp = tmpdir;

                    // The whole tmpzip folder, holding the inner zip and checksum.txt, goes under
                    // the header in an outer archive of the same name in bkpDir.
                    zipArchive.Add(tmpzipdir, header, false, null);
                }
                catch (Exception ex)
                {
                    string error = string.Format(@"[Error] ZIP ADD
Archive: {0}
Source: {1}
Dest: {2}
Exception: {3}",
                        tmpzipdir + file, tmpdir, tmpzipdir, ex.Message);
                    ApplicationLogger.WriteLog(error);
                    throw ex;
                }
                finally
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                        zipArchive.CleanTemp();
                        zipArchive = null;
                    }
                }
            }
            catch (Exception ex)
            {
                string error = string.Format(@"[Error] ZIP CREATE CHK 
Archive: {0}
Exception: {1}",
                    file, ex.Message);
                ApplicationLogger.WriteLog(error);
                throw ex;
            }
            finally
            {
                FileSystemManager.DeleteDirectory(tmpzipdir);
                FileSystemManager.DeleteDirectory(tmpdir);
            }
            return numDir;
        }

        /// <summary>
        /// Stages copies of the native and managed config folders, the managed DB store and the
        /// customized folder in MOVE_FOLDER, after checking the flash has room for their combined
        /// size. Any earlier staged copy is deleted first. FolderRestore copies them back,
        /// DeleteMoveFolder discards them, and Init also wipes them.
        /// </summary>
        public static void FolderBackup()
        {
            FileSystemManager.DeleteDirectory(MOVE_FOLDER);

            long publicDim = FileSystemManager.GetDirSize(PUBLIC_FOLDER + NATIVE_CONFIG_FOLDER) +
                FileSystemManager.GetDirSize(PUBLIC_FOLDER + MANAGED_CONFIG_FOLDER) +
                FileSystemManager.GetDirSize(PUBLIC_FOLDER + MANAGED_DB_FOLDER) + FileSystemManager.GetDirSize(CUSTOMIZED_FOLDER);

            if (!FileSystemManager.HasEnoughDiskSpace(NAND_FLASH, publicDim))
            {
                throw new Exception(StartResourceManager.Instance.GetString("No_DiskSpace") + NAND_FLASH);
            }

            FileSystemManager.CopyFolder(PUBLIC_FOLDER + NATIVE_CONFIG_FOLDER, MOVE_FOLDER + NATIVE_CONFIG_FOLDER);
            FileSystemManager.CopyFolder(PUBLIC_FOLDER + MANAGED_CONFIG_FOLDER, MOVE_FOLDER + MANAGED_CONFIG_FOLDER);
            FileSystemManager.CopyFolder(PUBLIC_FOLDER + MANAGED_DB_FOLDER, MOVE_FOLDER + MANAGED_DB_FOLDER);
            FileSystemManager.CopyFolder(CUSTOMIZED_FOLDER, MOVE_FOLDER + @"\customized\");
        }

        public static void DeleteMoveFolder()
        {
            FileSystemManager.DeleteDirectory(MOVE_FOLDER);
        }

        /// <summary>
        /// Replaces the public folder with the Public tree of an update zip. The archive root must
        /// contain a folder named public in any letter case, or Update_zipError is thrown. That
        /// tree is extracted to dirpath\bkp\, the live public folder is deleted, and the extracted
        /// copy is copied in. The staging folder is removed even if copying throws, and free space
        /// is checked against the current public folder size.
        /// </summary>
        public static void Update(string filepath, string dirpath, ProgressDelegate ProgressDelegate)
        {
            if (!FileSystemManager.HasEnoughDiskSpace(dirpath, PublicDim))
            {
                throw new Exception(StartResourceManager.Instance.GetString("No_DiskSpace") + dirpath);
            }

            ZipArchive zipArchive = null;
            string tmpzipdir = dirpath + @"\tmpzip\";
            string bkpCreate = dirpath + @"\bkp\";

            try
            {
                zipArchive = ZipArchive.Open(filepath);

                //comprobamos que el zip tiene como raiz \public
                FileSystemManager.DeleteDirectory(tmpzipdir);
                Directory.CreateDirectory(tmpzipdir);
                zipArchive.Temp = tmpzipdir;
                string[] directories = zipArchive.GetDirectories(zipArchive.GetDirectoryRoot());
                bool found = false;

                foreach (string dir in directories)
                {
                    if (dir.ToLower() == "public")
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    throw new Exception(filepath + StartResourceManager.Instance.GetString("Update_zipError"));
                }

                // The staging folder is emptied before extraction so files left from an earlier
                // run are not copied into the public folder.
                FileSystemManager.DeleteDirectory(bkpCreate);
                Directory.CreateDirectory(bkpCreate);
                zipArchive.Extract("Public", bkpCreate, ProgressDelegate);
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("Update extraction error {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                if (zipArchive != null)
                {
                    zipArchive.Close();
                    zipArchive.CleanTemp();
                    zipArchive = null;
                }

                FileSystemManager.DeleteDirectory(tmpzipdir);
            }

            try
            {
                // Deleting before copying means files absent from the update do not remain in the
                // public folder.
                FileSystemManager.DeleteDirectory(PUBLIC_FOLDER);
                FileSystemManager.CopyFolder(bkpCreate + "\\Public\\", PUBLIC_FOLDER);
            }
            finally
            {
                FileSystemManager.DeleteDirectory(bkpCreate);
            }
        }

        /// <summary>
        /// Restores the listed folders from a &lt;header&gt;_bkp.zip made by Backup. The outer
        /// archive's root folder is extracted to bkpDir\tmp, the inner zip is checked with
        /// VerifyChecksum and then extracted beside itself. For each listed folder whose copy
        /// exists, the live folder is deleted and replaced. A failed check throws Checksum_err, and
        /// bkpDir\tmp is removed in every case.
        /// </summary>
        public static void BackupRestore(List<string> dirList, string bkpfile, string bkpDir)
        {
            string dirname = string.Empty;
            string dirtmp = string.Empty;

            try
            {
                long publicDim = PublicDim;

                foreach (string dir in dirList)
                {
                    publicDim += FileSystemManager.GetDirSize(dir);
                }

                if (!FileSystemManager.HasEnoughDiskSpace(bkpDir, publicDim))
                {
                    throw new Exception(StartResourceManager.Instance.GetString("No_DiskSpace") + bkpDir);
                }

                //Extraemos el zip de bkp a un directorio temporal
                dirtmp = bkpDir + @"\tmp";
                // dirtmp has no trailing separator while dirname is wrapped in backslashes, so
                // dirtmp + dirname gives bkpDir\tmp\<header>\, the folder holding the inner zip
                // and checksum.txt.
                dirname = ExtractDirZip(bkpfile, dirtmp, bkpDir + @"\tmpzip\", null);

                int separator = bkpfile.LastIndexOf("\\");
                // The inner zip has the same file name as the outer one, so the part after the
                // last backslash locates it; \dir\H_bkp.zip gives H_bkp.zip.
                string sbkpfile = bkpfile.Substring(separator + 1);

                string newDirtmp = string.Empty;

                //verificaremos que la copia es correcta mediante el checksum
                if (VerifyChecksum(sbkpfile, dirtmp + dirname))
                {
                    //extraemos el directorio
                    newDirtmp = ExtractDirZip(dirtmp + dirname + sbkpfile, dirtmp + dirname, bkpDir + @"\tmpzip\", null);
                }
                else
                {
                    throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));
                }

                //Con la nueva dir temporal copiamos
                foreach (string dir in dirList)
                {
                    // Restored copies live under the inner archive's root folder; the switch picks
                    // the sub-path Backup stored each folder at and the live folder it replaces.
                    string destFolderTemp = dirtmp + dirname + newDirtmp;
                    string destFolderReal = dir;

                    switch (dir)
                    {
                        case CUSTOMIZED_FOLDER:
                            destFolderTemp += @"\extern\customized";
                            destFolderReal = CUSTOMIZED_FOLDER;
                            break;
                        case SYSTEM_FOLDER:
                            destFolderTemp += @"\system";
                            destFolderReal = SYSTEM_FOLDER;
                            break;
                        // Any other entry is appended as is to both the extracted tree and
                        // PUBLIC_FOLDER, so it has to be a path below the public folder that
                        // starts with a backslash.
                        default:
                            destFolderTemp += dir;
                            destFolderReal = PUBLIC_FOLDER + dir;
                            break;
                    }

                    // Folders missing from the backup are skipped, leaving the live folder
                    // untouched.
                    if (Directory.Exists(destFolderTemp))
                    {
                        FileSystemManager.DeleteDirectory(destFolderReal);
                        FileSystemManager.CopyFolder(destFolderTemp, destFolderReal);
                        FileSystemManager.DeleteDirectory(destFolderTemp);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("Restore error {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                FileSystemManager.DeleteDirectory(dirtmp);
            }
        }

        /// <summary>
        /// Copies folders staged by FolderBackup back into place. The customized entry maps to
        /// MOVE_FOLDER\customized, while any other entry is joined to both MOVE_FOLDER and
        /// PUBLIC_FOLDER, matching the relative config and DB paths FolderBackup used. A live
        /// folder is replaced only if its staged copy exists, and MOVE_FOLDER is deleted at the end
        /// even after an error.
        /// </summary>
        public static void FolderRestore(List<string> dirList)
        {
            try
            {
                long publicDim = PublicDim;

                foreach (string dir in dirList)
                {
                    publicDim += FileSystemManager.GetDirSize(dir);
                }

                if (!FileSystemManager.HasEnoughDiskSpace(NAND_FLASH, publicDim))
                {
                    throw new Exception(StartResourceManager.Instance.GetString("No_DiskSpace") + NAND_FLASH);
                }

                foreach (string dir in dirList)
                {
                    if (dir == CUSTOMIZED_FOLDER)
                    {
                        if (Directory.Exists(MOVE_FOLDER + "\\customized\\"))
                        {
                            FileSystemManager.DeleteDirectory(CUSTOMIZED_FOLDER);
                            FileSystemManager.CopyFolder(MOVE_FOLDER + "\\customized", CUSTOMIZED_FOLDER);
                            FileSystemManager.DeleteDirectory(MOVE_FOLDER + "\\customized");
                        }
                    }
                    else if (Directory.Exists(MOVE_FOLDER + dir))
                    {
                        FileSystemManager.DeleteDirectory(PUBLIC_FOLDER + dir);
                        FileSystemManager.CopyFolder(MOVE_FOLDER + dir, PUBLIC_FOLDER + dir);
                        FileSystemManager.DeleteDirectory(MOVE_FOLDER + dir);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("Resore list error {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                FileSystemManager.DeleteDirectory(MOVE_FOLDER);
            }
        }

        /// <summary>
        /// Restores an image made by GhostCreation into the live folders. The outer archive's root
        /// folder is extracted into dirname and the inner zip is checked with VerifyChecksum. Its
        /// System folder is then deleted from that extracted copy and the rest is extracted to
        /// dirname\bkp\. The customized folder is replaced if present, and the public folder only
        /// when both framework folders came back, so the system folder is never restored from an
        /// image.
        /// </summary>
        public static void GhostRestore(string dirname, string bkpfile, ProgressDelegate progress)
        {
            string dirnameZip = string.Empty;
            string destDir1 = string.Empty;
            string destDir2 = string.Empty;
            string restoreDir = string.Empty;
            string newdestDir1 = string.Empty;

            try
            {
                long publicDim = PublicDim + FileSystemManager.GetDirSize(SYSTEM_FOLDER) + FileSystemManager.GetDirSize(CUSTOMIZED_FOLDER);

                if (!FileSystemManager.HasEnoughDiskSpace(dirname, publicDim))
                {
                    throw new Exception(StartResourceManager.Instance.GetString("No_DiskSpace") + dirname);
                }

                ZipArchive zipArchive = null;
                try
                {
                    zipArchive = new ZipArchive(bkpfile, ZipArchiveMode.Open, FileShare.None);
                    zipArchive.AutoUpdate = true;

                    destDir1 = dirname + @"\tmp\";
                    FileSystemManager.DeleteDirectory(destDir1);
                    Directory.CreateDirectory(destDir1);
                    zipArchive.Temp = destDir1;

                    string[] directories = zipArchive.GetDirectories(zipArchive.GetDirectoryRoot());
                    // Wrapped in backslashes so dirname + dirnameZip names the extracted header
                    // folder, for example dirname\H\.
                    dirnameZip = @"\" + directories[0] + @"\";

                    zipArchive.Extract(dirnameZip, dirname, progress);
                }
                catch (Exception ex)
                {
                    string error = string.Format(@"[Error] ZIP EXTRACT DIR Archive: {0}  Exception: {1} at {2}", bkpfile, ex.Message, ex.StackTrace);
                    ApplicationLogger.WriteLog(error);
                    throw ex;
                }
                finally
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                        zipArchive.CleanTemp();
                        zipArchive = null;
                    }
                }

                int separator = bkpfile.LastIndexOf("\\");
                string sbkpfile = bkpfile.Substring(separator + 1);

                if (VerifyChecksum(sbkpfile, dirname + dirnameZip))
                {
                    //extraemos el zip de bkp a un directorio temporal
                    try
                    {
                        zipArchive = new ZipArchive(dirname + dirnameZip + sbkpfile, ZipArchiveMode.Open, FileShare.None);
                        zipArchive.AutoUpdate = true;

                        destDir2 = dirname + @"\tmp2\";
                        FileSystemManager.DeleteDirectory(destDir2);
                        Directory.CreateDirectory(destDir2);
                        zipArchive.Temp = destDir2;

                        string[] directories = zipArchive.GetDirectories(zipArchive.GetDirectoryRoot());
                        restoreDir = @"\" + directories[0] + @"\";
                        string sourceDir = restoreDir + "System\\";

                        if (zipArchive.Exist(sourceDir))
                        {
                            // The delete acts on the copy extracted into dirname, before
                            // extraction; the image file passed in is not opened here.
                            zipArchive.Delete(sourceDir, true);
                        }

                        newdestDir1 = dirname + @"\bkp\";

                        if (Directory.Exists(newdestDir1))
                        {
                            FileSystemManager.DeleteDirectory(newdestDir1);
                        }

                        FileSystemManager.CreateFolder(newdestDir1);

                        zipArchive.Extract(restoreDir, newdestDir1, progress);
                    }
                    catch (Exception ex)
                    {
                        string error = string.Format(@"[Error] ZIP EXTRACT DIR Archive: {0}  Exception: {1} at {2}", dirname + dirnameZip + sbkpfile, ex.Message, ex.StackTrace);
                        ApplicationLogger.WriteLog(error);
                        throw ex;
                    }
                    finally
                    {
                        if (zipArchive != null)
                        {
                            zipArchive.Close();
                            zipArchive.CleanTemp();
                            zipArchive = null;
                        }
                    }

                    // The inner zip and its checksum are no longer needed once extracted; finally
                    // also deletes the folder they were in.
                    if (File.Exists(dirname + dirnameZip + sbkpfile)) File.Delete(dirname + dirnameZip + sbkpfile);
                    if (File.Exists(dirname + dirnameZip + CHECKSUM_FILENAME)) File.Delete(dirname + dirnameZip + CHECKSUM_FILENAME);

                    //Recursos personalitzats
                    string customizedDir1 = dirname + "\\bkp\\" + restoreDir + "\\Customized";
                    // Customized is moved out of the extracted tree before the public copy below,
                    // so it does not end up inside the public folder.
                    if (Directory.Exists(customizedDir1))
                    {
                        FileSystemManager.DeleteDirectory(CUSTOMIZED_FOLDER);
                        FileSystemManager.CopyFolder(customizedDir1, CUSTOMIZED_FOLDER);
                        FileSystemManager.DeleteDirectory(customizedDir1);
                    }

                    // Both framework folders must be present before the live public folder is
                    // deleted, so an image lacking either leaves the current public folder as it
                    // is.
                    if (Directory.Exists(dirname + "\\bkp\\" + restoreDir + "\\managedframework") &&
                        Directory.Exists(dirname + "\\bkp\\" + restoreDir + "\\nativeframework"))
                    {
                        FileSystemManager.DeleteDirectory(PUBLIC_FOLDER);
                        FileSystemManager.CopyFolder(dirname + "\\bkp\\" + restoreDir, PUBLIC_FOLDER);
                    }
                }
                else
                {
                    throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(string.Format("Restore Ghost Error: {0} {1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                // dirnameZip is still empty if extraction failed before the root folder was read;
                // the guard keeps dirname itself from being deleted.
                if (!string.IsNullOrEmpty(dirnameZip)) FileSystemManager.DeleteDirectory(dirname + dirnameZip);
                FileSystemManager.DeleteDirectory(newdestDir1);
                FileSystemManager.DeleteDirectory(destDir1);
                FileSystemManager.DeleteDirectory(destDir2);
            }
        }

        /// <summary>
        /// Extracts the Start package from the given folder into BKP_FOLDER. Only if both start.exe
        /// and startupdater.exe match their checksum files does it hand over to the updater and
        /// exit the application. A mismatch deletes BKP_FOLDER and throws Checksum_err. A missing
        /// or unreadable checksum file makes VerifyStartChecksum throw before that branch, and Init
        /// clears BKP_FOLDER on the next start.
        /// </summary>
        public static void UpdateStart(string filename)
        {
            ExtractZip(filename + START_FILE, BKP_FOLDER, null);
            if (VerifyStartChecksum(START_EXE, BKP_FOLDER + CHECKSUM_FILENAME, BKP_FOLDER) &&
                VerifyStartChecksum("startupdater.exe", BKP_FOLDER + "\\checksumup.txt", BKP_FOLDER))
            {
                ProcessManager.StartUpdater(BKP_FOLDER + "\\startupdater.exe", BKP_FOLDER + "\\start.exe");
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                FileSystemManager.DeleteDirectory(BKP_FOLDER);
                throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));
            }
        }

        /// <summary>
        /// Follows the UpdateStart pattern for a package given by full path: extract into
        /// BKP_FOLDER, verify DeviceStartUp.exe against checksum.txt and run it, without exiting
        /// the application.
        /// </summary>
        public static void DeviceStartUp(string filename)
        {
            ExtractZip(filename, BKP_FOLDER, null);
            if (VerifyStartChecksum(BSP_PATCH_EXE, BKP_FOLDER + CHECKSUM_FILENAME, BKP_FOLDER))
            {
                ProcessManager.StartExe(BKP_FOLDER + "\\" + BSP_PATCH_EXE);
            }
            else
            {
                FileSystemManager.DeleteDirectory(BKP_FOLDER);
                throw new Exception(StartResourceManager.Instance.GetString("Checksum_err"));
            }
        }

        /// <summary>
        /// Reads a backup's recorded program, version and time, and lists the folders it holds
        /// under nativeframework and managedframework. The header is cut from the file name between
        /// the last backslash and _bkp.zip, so \dir\H_bkp.zip gives \H. That folder is extracted to
        /// \nand_flash\, the second to fourth lines of its checksum.txt fill the out parameters,
        /// and the inner zip is opened to list directories. It returns null when either marker is
        /// missing, when the last backslash is at position zero, or on any error, which is logged.
        /// </summary>
        public static List<string> GetFileInfo(string zipfilename, out string program, out string version, out string time)
        {
            ZipArchive zipArchive = null;
            ZipArchive zipArchive2 = null;
            program = string.Empty;
            version = string.Empty;
            time = string.Empty;
            string tmpdir = string.Empty;

            StreamReader sr = null;

            try
            {
                zipArchive = ZipArchive.Open(zipfilename);

                int posInit = zipfilename.LastIndexOf('\\');
                int posEnd = zipfilename.IndexOf("_bkp.zip");
                if (posInit > 0 && posEnd > 0)
                {
                    //extreiem el directori actual
                    tmpdir = zipfilename.Substring(posInit, posEnd - posInit);
                    //creem el directori temporal i l'extreiem el checksum
                    FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
                    Directory.CreateDirectory(TMP_ZIP_DIR);
                    zipArchive.Temp = TMP_ZIP_DIR;
                    string filechecksum = tmpdir + "\\checksum.txt";

                    zipArchive.Extract(tmpdir, "\\nand_flash\\", null);
                    //llegim les dades del checksum
                    sr = new StreamReader("\\nand_flash\\" + filechecksum);
                    sr.ReadLine();
                    program = sr.ReadLine();
                    version = sr.ReadLine();
                    time = sr.ReadLine();

                    posInit = zipfilename.LastIndexOf('\\');
                    string zipbkp = zipfilename.Substring(posInit, zipfilename.Length - posInit);
                    zipArchive2 = ZipArchive.Open("\\nand_flash\\" + tmpdir + zipbkp);
                    List<string> dirs = new List<string>();
                    // Each listed path is cut after the first occurrence of tmp, which is tmpdir
                    // without its first two characters.
                    string tmp = tmpdir.Remove(0, 2);

                    foreach (string dir in zipArchive2.GetDirectories(tmpdir + "\\nativeframework"))
                    {
                        int pos = dir.IndexOf(tmp);
                        dirs.Add(dir.Remove(0, pos + tmp.Length));
                    }
                    foreach (string dir in zipArchive2.GetDirectories(tmpdir + "\\managedframework"))
                    {
                        int pos = dir.IndexOf(tmp);
                        dirs.Add(dir.Remove(0, pos + tmp.Length));
                    }
                    return dirs;
                }
            }
            catch (Exception ex)
            {
                string error = string.Format(@"[Error] ZIP EXTRACT
Archive: {0}
Dest: {1}
Exception: {2}",
                   zipfilename, "\\nand_flash\\", ex.Message);
                ApplicationLogger.WriteLog(error);
            }
            finally
            {
                try
                {
                    if (zipArchive != null)
                    {
                        zipArchive.Close();
                    }
                    if (zipArchive2 != null)
                    {
                        zipArchive2.Close();
                    }
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
                finally
                {
                    FileSystemManager.DeleteDirectory(TMP_ZIP_DIR);
                    // Removes the extracted header folder as well as the scratch folder; tmpdir
                    // stays empty if the name check failed, so \nand_flash\ itself is never the
                    // target.
                    if (!string.IsNullOrEmpty(tmpdir)) FileSystemManager.DeleteDirectory("\\nand_flash\\" + tmpdir);
                }
            }
            // Reached when the name check fails or an exception was caught and logged.
            return null;
        }
    }
}
