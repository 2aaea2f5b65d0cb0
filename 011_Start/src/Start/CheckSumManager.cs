/*
 * Checks a set of files against expected SHA-1 checksums and reports the first failure in a
 * message box. CheckFile calls ReadCheckFile, which decrypts the check file at
 * EnvInfo.CheckFilePath through Cryptography.DecryptTextFromFile and fills pCheckList with
 * Path-to-Checksum pairs from its Module elements. Each listed path is then hashed by EncryptFile
 * and compared with its stored value. One shared instance holds the list and the SHA-1 object, and
 * the list is refilled on every check.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Xml;

namespace Start
{
    class CheckSumManager
    {
        private static readonly CheckSumManager instance;
        private Dictionary<string, string> pCheckList = new Dictionary<string, string>();
        /// <summary>
        /// A single hasher is reused for every file, so calls are not meant to overlap.
        /// </summary>
        private SHA1Managed pSHA = new SHA1Managed();
        static CheckSumManager()
        {
            instance = new CheckSumManager();
        }
        private CheckSumManager() { }

        public static CheckSumManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Returns the SHA-1 of the file as uppercase hex without separators, e.g. hash bytes 0A 1F
        /// give "0A1F"; a missing file throws instead.
        /// </summary>
        private string EncryptFile(string filename)
        {

            if (File.Exists(filename))
            {
                FileStream fs = null;
                Byte[] hash = null;
                try
                {
                    fs = File.OpenRead(filename);
                    hash = pSHA.ComputeHash(fs);
                }
                catch (Exception exp)
                {
                    throw exp;
                }
                finally
                {
                    if (fs != null) { fs.Close(); }
                }
                if (hash != null)
                {
                    return BitConverter.ToString(hash).Replace("-", String.Empty);
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                throw new Exception(filename + " not exixst!");
            }
            

        }
        private bool ReadCheckFile()
        {
            string returnString = Cryptography.DecryptTextFromFile(EnvInfo.CheckFilePath);
            // DecryptTextFromFile returns null after showing its own error, so a failed decryption
            // lands here too.
            if (string.IsNullOrEmpty(returnString)) return false;
            StringReader sr = new StringReader(returnString);
            XmlTextReader reader = new XmlTextReader(sr);
            // With no resolver, external DTDs or entities in the decrypted text are not fetched.
            reader.XmlResolver = null;
            // Clearing first keeps a repeated check from mixing in entries from an earlier read.
            pCheckList.Clear();
            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.                             
                            if (reader.Name == "Module")
                            {
                                // A duplicate Path throws ArgumentException and a missing Path
                                // gives a null key; both are SystemExceptions, so the read ends in
                                // the catch below and returns false.
                                pCheckList.Add(reader.GetAttribute("Path"), reader.GetAttribute("Checksum"));
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;
                        case XmlNodeType.Text:
                            break;

                        case XmlNodeType.EndElement:
                            break;

                    }
                }
                return true;
            }
            catch (SystemException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                reader.Close();

            }

            // Reached only when parsing failed.
            return false;
        }

        public bool CheckFile()
        {
            if (ReadCheckFile())
            {
                // An empty list passes with true; otherwise the loop stops at the first bad file.
                foreach (string s in pCheckList.Keys)
                {
                    try
                    {
                        // The comparison ignores case, so lowercase checksums in the file still
                        // match the uppercase hex from EncryptFile.
                        if (!string.Equals(EncryptFile(s), pCheckList[s], StringComparison.OrdinalIgnoreCase))
                        {
                            // Throwing here sends a mismatch through the same message path as a
                            // missing or unreadable file.
                            throw new Exception(s + " checksum mismatch!");
                        }
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message, s + " checksum error:", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        
    }
}
