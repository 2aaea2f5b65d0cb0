// Stand-in for the Renvaren toolkit's IO.Zip (ZipArchive, ZipStream, ProgressDelegate), outside code
// that no package serves, built on System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Comp = System.IO.Compression;

namespace Renvaren.IO.Zip
{
    /// <summary>
    /// Reports each file added or extracted: files done so far and the total.
    /// </summary>
    public delegate void ProgressDelegate(int done, int total);

    public enum ZipArchiveMode
    {
        Create,
        Open
    }

    public enum ZipFileMode
    {
        Extract
    }

    /// <summary>
    /// Read-only stream of one archive entry.
    /// </summary>
    public class ZipStream : Stream
    {
        private Stream pInner;

        internal ZipStream(Stream inner)
        {
            pInner = inner;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return pInner.Read(buffer, offset, count);
        }

        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                pInner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Zip file addressed with Windows paths ("\" separators, names matched without case). Folders
    /// are added recursively; Extract keeps each entry's full path under the destination.
    /// </summary>
    public class ZipArchive
    {
        private string pFileName;
        private Comp.ZipArchive pArchive;

        public bool AutoUpdate { get; set; }
        public string Temp { get; set; }

        public ZipArchive(string fileName, ZipArchiveMode mode, FileShare share)
        {
            pFileName = fileName;
            if (mode == ZipArchiveMode.Create)
                pArchive = new Comp.ZipArchive(new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, share), Comp.ZipArchiveMode.Update);
            else
                pArchive = new Comp.ZipArchive(new FileStream(fileName, FileMode.Open, FileAccess.Read, share), Comp.ZipArchiveMode.Read);
        }

        public static ZipArchive Create(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName))
                throw new IOException(fileName + " already exists");
            return new ZipArchive(fileName, ZipArchiveMode.Create, FileShare.None);
        }

        public static ZipArchive Open(string fileName)
        {
            return new ZipArchive(fileName, ZipArchiveMode.Open, FileShare.Read);
        }

        private static string Normalize(string path)
        {
            if (path == null)
                return String.Empty;
            string[] parts = path.Replace('\\', '/').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            return String.Join("/", parts);
        }

        private static bool Under(string entry, string folder)
        {
            return folder.Length == 0 || entry.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase);
        }

        public void Add(string source, string dirInZip, bool flatten, ProgressDelegate progress)
        {
            string folder = Normalize(dirInZip);
            if (File.Exists(source))
            {
                AddFile(source, (folder.Length > 0 ? folder + "/" : "") + Path.GetFileName(source));
                if (progress != null) progress(1, 1);
                return;
            }
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            Collect(new DirectoryInfo(source), folder, files);
            for (int i = 0; i < files.Count; i++)
            {
                AddFile(files[i].Key, files[i].Value);
                if (progress != null) progress(i + 1, files.Count);
            }
        }

        private void Collect(DirectoryInfo dir, string folder, List<KeyValuePair<string, string>> files)
        {
            if (folder.Length > 0)
                pArchive.CreateEntry(folder + "/");
            foreach (FileInfo file in dir.GetFiles())
                files.Add(new KeyValuePair<string, string>(file.FullName, (folder.Length > 0 ? folder + "/" : "") + file.Name));
            foreach (DirectoryInfo sub in dir.GetDirectories())
                Collect(sub, (folder.Length > 0 ? folder + "/" : "") + sub.Name, files);
        }

        private void AddFile(string source, string entryName)
        {
            Comp.ZipArchiveEntry old = pArchive.GetEntry(entryName);
            if (old != null)
                old.Delete();
            pArchive.CreateEntryFromFile(source, entryName);
        }

        /// <summary>
        /// Writes every entry under dirInZip (all entries when null) to dest, keeping its full path.
        /// </summary>
        public void Extract(string dirInZip, string dest, ProgressDelegate progress)
        {
            string folder = Normalize(dirInZip);
            List<Comp.ZipArchiveEntry> entries = new List<Comp.ZipArchiveEntry>();
            foreach (Comp.ZipArchiveEntry entry in pArchive.Entries)
            {
                if (Under(Normalize(entry.FullName), folder) || Normalize(entry.FullName).Equals(folder, StringComparison.OrdinalIgnoreCase))
                    entries.Add(entry);
            }
            for (int i = 0; i < entries.Count; i++)
            {
                string target = Path.Combine(dest, Normalize(entries[i].FullName));
                if (entries[i].FullName.EndsWith("/") || entries[i].FullName.EndsWith("\\"))
                    Directory.CreateDirectory(target);
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entries[i].ExtractToFile(target, true);
                }
                if (progress != null) progress(i + 1, entries.Count);
            }
        }

        public string GetDirectoryRoot()
        {
            return "\\";
        }

        /// <summary>
        /// Paths (from the archive root, "\" separated, no leading "\") of the folders directly
        /// inside folder.
        /// </summary>
        public string[] GetDirectories(string folder)
        {
            string parent = Normalize(folder);
            List<string> result = new List<string>();
            foreach (Comp.ZipArchiveEntry entry in pArchive.Entries)
            {
                string name = Normalize(entry.FullName);
                if (!Under(name, parent))
                    continue;
                string rest = parent.Length == 0 ? name : name.Substring(parent.Length + 1);
                int slash = rest.IndexOf('/');
                bool isDir = entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\");
                if (slash < 0 && !isDir)
                    continue;
                string child = slash < 0 ? rest : rest.Substring(0, slash);
                string path = (parent.Length == 0 ? child : name.Substring(0, parent.Length) + "/" + child).Replace('/', '\\');
                if (child.Length > 0 && !result.Exists(delegate(string s) { return s.Equals(path, StringComparison.OrdinalIgnoreCase); }))
                    result.Add(path);
            }
            return result.ToArray();
        }

        public bool Exist(string path)
        {
            string name = Normalize(path);
            foreach (Comp.ZipArchiveEntry entry in pArchive.Entries)
            {
                string entryName = Normalize(entry.FullName);
                if (entryName.Equals(name, StringComparison.OrdinalIgnoreCase) || Under(entryName, name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the entry or folder; the archive is rewritten when it is closed.
        /// </summary>
        public void Delete(string path, bool recursive)
        {
            if (pArchive.Mode == Comp.ZipArchiveMode.Read)
            {
                pArchive.Dispose();
                pArchive = new Comp.ZipArchive(new FileStream(pFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None), Comp.ZipArchiveMode.Update);
            }
            string name = Normalize(path);
            foreach (Comp.ZipArchiveEntry entry in new List<Comp.ZipArchiveEntry>(pArchive.Entries))
            {
                string entryName = Normalize(entry.FullName);
                if (entryName.Equals(name, StringComparison.OrdinalIgnoreCase) || (recursive && Under(entryName, name)))
                    entry.Delete();
            }
        }

        public ZipStream OpenFile(string path, ZipFileMode mode)
        {
            string name = Normalize(path);
            foreach (Comp.ZipArchiveEntry entry in pArchive.Entries)
            {
                if (Normalize(entry.FullName).Equals(name, StringComparison.OrdinalIgnoreCase))
                    return new ZipStream(entry.Open());
            }
            throw new FileNotFoundException(path);
        }

        public void Close()
        {
            pArchive.Dispose();
        }

        /// <summary>
        /// Nothing is staged in Temp by this stand-in: the archive is written in place.
        /// </summary>
        public void CleanTemp()
        {
        }
    }
}
