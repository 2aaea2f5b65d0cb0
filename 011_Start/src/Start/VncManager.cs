/*
 * Applies a one-shot password drop. When a password file exists on the extern flash path, its
 * bytes are written as a binary value under a CurrentUser registry key, and the file is then
 * deleted. Read and registry errors are logged and rethrown before the delete, so the file stays
 * in place for a later call.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Start
{
    /// <summary>
    /// Classe di utility per il setup di vnc
    /// </summary>
    class VncManager
    {
        static readonly string pVncAuthReg = "Software\\RealVNC\\WinVNC4\\";
		static readonly string pVncPwdKey = "Password";
        static readonly string pVncPwdPath = "\\nand_flash\\extern\\vncpwd.bin";

        /// <summary>
        /// Returns false when there is no file, and true after the value is written and the file
        /// removed.
        /// </summary>
        public static bool WriteVNCPassword()
        {
            if (!File.Exists(pVncPwdPath)) 
				return false;
                
			writeRegistry(readpwdfile());
            File.Delete(pVncPwdPath);
            return true;
        }

        private static void writeRegistry(byte[] pwd)
        {
            RegistryKey reg = Registry.CurrentUser;
            try
            {
                // Opens the key writable and creates it when it is absent; the finally block
                // closes the handle.
                reg = reg.OpenSubKey(pVncAuthReg, true);
                if (reg == null)
                {
                    reg = Registry.CurrentUser;
                    reg = reg.CreateSubKey(pVncAuthReg);
                }
                if (reg != null)
                    reg.SetValue(pVncPwdKey, pwd, RegistryValueKind.Binary);
            }
            catch (Exception e)
            {
                ApplicationLogger.WriteLog("VncManager writeRegistry error: " + e.Message);
                throw e;
            }
            finally
            {
                if (reg != null)
                    reg.Close();
            }
        }
		/// <summary>
		/// Reads into an 8-byte buffer until Read returns 0, then returns a copy sized to the bytes
		/// read. A 5-byte file yields a 5-byte array, and no result is longer than 8 bytes.
		/// </summary>
		private static byte[] readpwdfile()
		{
			byte[] pwd = new byte[8];
			BinaryReader br = null;
			try
			{
				using (br = new BinaryReader(File.Open(pVncPwdPath, FileMode.Open)))
				{
					int offset = 0;
					int count = pwd.Length;
					do
					{
						// Leggo dal file...
						int read_count = br.Read(pwd, offset, count);
						if (read_count <= 0) // eof
						{
							byte[] pwd2 = new byte[offset];
							Array.Copy(pwd, pwd2, offset);
							return pwd2;
						}
						count -= read_count;
						offset += read_count;
					} while (count >= 0);
					// password troppo grande...
					throw new Exception("Password file too long");
				}
			}
			catch (Exception e)
			{
				ApplicationLogger.WriteLog("VncManager readpwdfile error: " + e.Message);
				throw e;
			}
			finally
			{
				if (br != null)
					br.Close();
			}
		}
    }
}
