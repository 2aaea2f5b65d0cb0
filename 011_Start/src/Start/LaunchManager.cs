/*
 * Keeps the device's start mode and a timeout value as one-line text files in a system folder on
 * flash, and starts a framework executable according to the stored mode. The read methods create
 * the folder and file with a default when they are missing, so the first read writes
 * STANDALONE_DEFAULT or "0". Every file method catches exceptions, logs them through
 * ApplicationLogger, and falls back to the default. Launch() reads the mode file and maps each
 * mode to a process start, and unknown modes start nothing. Registry functions from coredll.dll
 * are declared alongside as P/Invoke imports.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Start
{
    class LaunchManager
    {

        /// <summary>
        /// Paths start at the file-system root with no drive letter, as on Windows CE, whose
        /// coredll.dll the imports below load.
        /// </summary>
        private static readonly String LAUNCH_FILE_PATH = @"\nand_flash\system\launch.txt";
        private static readonly String TIMEOUT_FILE_PATH = @"\nand_flash\system\timeout.txt";
        private static readonly String SYSTEM_FOLDER = @"\nand_flash\system";

        /// <summary>
        /// These strings are both the text stored in the launch file and the case labels in
        /// Launch(), so the file contents must match one of them exactly, including letter case.
        /// </summary>
        public const String ONLINE_MF_SILENT = "ONLINE_MF_SILENT";
        public const String ONLINE_UMF = "ONLINE_UMF";
        public const String STANDALONE_UMF = "STANDALONE_UMF";
        public const String STANDALONE_DEFAULT = "STANDALONE_DEFAULT";
        public const String STANDALONE_SILENT = "STANDALONE_SILENT";
        public const String STANDALONE_CONSOLE = "STANDALONE_CONSOLE";
        public const String STANDALONE_CONFIG = "STANDALONE_CONFIG";
        
        
        // Реестр пользователя
        private const int HKEY_LOCAL_MACHINE = -2147483646;
        /// <summary>
        /// These are the predefined root key handles 0x80000002 and 0x80000001, written as signed
        /// ints because the imports take hKey as int.
        /// </summary>
        private const int HKEY_CURRENT_USER = -2147483647;

        /// <summary>
        /// Opens the subkey or creates it if absent, and lpdwDisposition reports which of the two
        /// happened.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern int RegCreateKeyEx      
        (
        int hKey,                             
        String lpSubKey,                      
        int Reserved,                         
        String lpClass,                       
        RegOption dwOptions,                  
        RegSAM samDesired,                    
        IntPtr ptr,                           
        out int phkResult,                                          
        out RegResult lpdwDisposition
        );
 
        /// <summary>
        /// String overload of RegSetValueEx, where cbData is the data length in bytes.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int RegSetValueEx      
        (      
        int hKey, 
        String lpValueName, 
        int Reserved, 
        RegistryValueKind dwType, 
        String lpData, 
        int cbData
        );

        /// <summary>
        /// Integer overload that passes a 32-bit value by reference, for DWORD-type values.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern int RegSetValueEx
        (
        int hKey,
        String lpValueName,
        int Reserved,
        RegistryValueKind dwType,
        ref Int32 Data,
        int cbData
        );

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int RegCloseKey          
        (      
        int hKey
        );

        /// <summary>
        /// Flag values are meant to be combined with bitwise OR.
        /// </summary>
        [Flags()]
        private enum RegOption
        {
        NonVolatile = 0x0000,
        Volatile = 0x0001,
        CreateLink = 0x0002,
        BackupRestore = 0x0004,
        OpenLink = 0x0008,
        }

        private enum RegResult
        {
        CreatedNewKey = 0x00000001,
        OpenedExistingKey = 0x00000002,
        }

        [Flags()]
        private enum RegSAM
        {
        QueryValue = 0x00000001,
        SetValue = 0x00000002,
        CreateSubKey = 0x00000004,
        EnumerateSubKeys = 0x00000008,
        Notify = 0x00000010,
        CreateLink = 0x00000020,
        WOW64_32Key = 0x00000200,
        WOW64_64Key = 0x00000100,
        WOW64_Res = 0x00000300,
        /// <summary>
        /// Read and Execute share the same mask value.
        /// </summary>
        Read = 0x00020019,
        Write = 0x00020006,
        Execute = 0x00020019,
        AllAccess = 0x000f003f,
        }

        /// <summary>
        /// Returns only the first line of the file. For an empty file ReadLine gives null, which
        /// Launch() treats like an unknown mode.
        /// </summary>
        public static String ReadLaunchFile()
        {
            try
            {
                
                if (!Directory.Exists(SYSTEM_FOLDER))
                {                    
                    Directory.CreateDirectory(SYSTEM_FOLDER);                    
                }

                if (!File.Exists(LAUNCH_FILE_PATH))
                {
                    // Returning inside the using block still disposes the writer, which flushes
                    // the default text to disk.
                    using (StreamWriter sw = new StreamWriter(LAUNCH_FILE_PATH))
                    {
                        sw.Write(STANDALONE_DEFAULT);
                        return STANDALONE_DEFAULT;
                    }
                }
                else
                {
                    using (StreamReader sr = new StreamReader(LAUNCH_FILE_PATH))
                    {
                        return sr.ReadLine();
                    }
                }
                
            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog("ReadLaunchFile error " + e.Message + " " + e.StackTrace);
            }
            // Reached only after an exception, because both branches above return.
            return STANDALONE_DEFAULT;
        }
        
        /// <summary>
        /// The StreamWriter constructor truncates any existing file, so the whole content is
        /// replaced. The mode is not checked, and a value matching no constant makes Launch() start
        /// nothing.
        /// </summary>
        public static void WriteLaunchFile(String mode)
        {
            try
            {

                if (!Directory.Exists(SYSTEM_FOLDER))
                {
                    Directory.CreateDirectory(SYSTEM_FOLDER);
                }

                using (StreamWriter sw = new StreamWriter(LAUNCH_FILE_PATH))
                {
                    sw.Write(mode);
                    // Logged before the writer is disposed and flushed. A failure during the flush
                    // is still caught below, so a success line can be followed by an error line.
                    ApplicationLogger.WriteLog("Application operating mode set " + mode);
                }

            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog("WriteLaunchFile error " + e.Message + " " + e.StackTrace);
            }
        }

        /// <summary>
        /// The timeout is kept and returned as text and is not parsed here. As with the launch
        /// file, an empty file yields null.
        /// </summary>
        public static String ReadTimeoutFile()
        {
            try
            {

                if (!Directory.Exists(SYSTEM_FOLDER))
                {
                    Directory.CreateDirectory(SYSTEM_FOLDER);
                }

                if (!File.Exists(TIMEOUT_FILE_PATH))
                {
                    using (StreamWriter sw = new StreamWriter(TIMEOUT_FILE_PATH))
                    {
                        sw.Write("0");
                        return "0";
                    }
                }
                else
                {
                    using (StreamReader sr = new StreamReader(TIMEOUT_FILE_PATH))
                    {
                        return sr.ReadLine();
                    }
                }

            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog("ReadTimeoutFile error " + e.Message + " " + e.StackTrace);
            }
            return "0";
        }

        /// <summary>
        /// Despite the parameter name, the value written is the timeout text, and it overwrites the
        /// whole file.
        /// </summary>
        public static void WriteTimeoutFile(String mode)
        {
            try
            {

                if (!Directory.Exists(SYSTEM_FOLDER))
                {
                    Directory.CreateDirectory(SYSTEM_FOLDER);
                }

                using (StreamWriter sw = new StreamWriter(TIMEOUT_FILE_PATH))
                {
                    sw.Write(mode);
                    ApplicationLogger.WriteLog("Timeout operating mode set " + mode);
                }

            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog("WriteTimeoutFile error " + e.Message + " " + e.StackTrace);
            }
        }

        /// <summary>
        /// Starts the process without waiting for it. A start failure is only logged, with the
        /// message but no stack trace.
        /// </summary>
        public static void Launch(String fileName, String arguments)
        {
            try
            {               
                System.Diagnostics.Process pProcess = new System.Diagnostics.Process();
                pProcess.StartInfo.FileName = fileName;
                pProcess.StartInfo.Arguments = arguments;                    
                pProcess.Start();
            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog(fileName + " " + arguments + " failed: " + e.Message);
            }

        }

        /// <summary>
        /// Example: a file containing "STANDALONE_SILENT" leads to managedframework.exe being
        /// started with "-utility -umf -silent".
        /// </summary>
        public static void Launch()
        {
            String par = ReadLaunchFile();
            ApplicationLogger.WriteLog("Application launch " + par);
            switch (par)
            {
                case ONLINE_MF_SILENT:
                    {
                        stdLaunch();
                    }
                    break;
                case ONLINE_UMF:
                    { 
                        stdLaunch();                      
                    }
                    break;
                case STANDALONE_UMF:
                    {                        
                        // The only mode that starts Framework.exe instead of managedframework, and
                        // it passes no arguments. Errors go through the logging overload rather
                        // than propagating.
                        Launch(@"\nand_flash\Public\NativeFramework\Framework.exe", String.Empty);
                    }
                    break;
                case STANDALONE_DEFAULT:
                    {
                        stdLaunch();                        
                    }
                    break;
                case STANDALONE_SILENT:
                    {
                        stdLaunch("-silent");
                    }
                    break;
                case STANDALONE_CONSOLE:
                    {
                        stdLaunch("-console");
                    }
                    break;
                case STANDALONE_CONFIG:
                    {                        
                        stdLaunch("-config");                        
                    }
                    break;
                // Null or unknown text lands here, and nothing is started beyond the log line
                // above.
                default:
                    {                        
                    }
                    break;
            }
        }

        /// <summary>
        /// Shared by ONLINE_MF_SILENT, ONLINE_UMF and STANDALONE_DEFAULT, so these three modes
        /// start the same command line.
        /// </summary>
        private static void stdLaunch()
        {
            stdLaunch(String.Empty);
        }

        /// <summary>
        /// Unlike Launch(fileName, arguments), this has no try/catch, so a failure to start
        /// propagates out of Launch().
        /// </summary>
        private static void stdLaunch(String options)
        {
            ApplicationLogger.WriteLog("Start managedframework");
            System.Diagnostics.Process pProcess = new System.Diagnostics.Process();
            pProcess.StartInfo.FileName = @"\nand_flash\Public\managedframework\managedframework.exe";
            // With empty options the arguments end with a trailing space, as in "-utility -umf ".
            pProcess.StartInfo.Arguments = "-utility -umf " + options;
            pProcess.Start();                
        }
    }
}
