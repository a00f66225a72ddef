/*
 * Provides static file helpers: a chunked copy that can report progress through a
 * BackgroundWorker, a recursive file listing, renaming within the same directory, MD5 and SHA-1
 * digests as hex text, and byte counts formatted with binary units. The three Copy overloads
 * funnel into one buffered loop, and GetFilesPaths fills a shared list through a recursive helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.ComponentModel;

namespace XSystem.IO
{
    public class XFile
    {
        public XFile()
        {
        }

        /// <summary>
        /// Without overwrite, an existing destination throws before anything is touched; any
        /// missing parent directories of the destination are created first.
        /// </summary>
        public static void Copy(string sourcePath, string destPath, bool overwrite, int bufferSize, BackgroundWorker bworker)
        {
            if (!overwrite && File.Exists(destPath))
                throw new Exception("Specify destination path does not exist");

            string destDir = Path.GetDirectoryName(destPath);
            if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                Directory.CreateDirectory(destDir);

            using FileStream source = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
            using FileStream dest = new FileStream(destPath, FileMode.Create);
            long sourceLength = new FileInfo(sourcePath).Length;
            // Shrinking the buffer to the file size keeps a small file to one chunk: a 100-byte
            // file with an 8192-byte buffer copies one 100-byte chunk and no remainder, while an
            // empty file copies nothing and only reports 100.
            if (sourceLength < bufferSize && sourceLength > 0)
                bufferSize = (int)sourceLength;

            long chunkCount = sourceLength / bufferSize;

            for (int i = 0; i < chunkCount; i++)
            {
                byte[] chunk = new byte[bufferSize];

                source.Read(chunk, 0, bufferSize);
                dest.Write(chunk, 0, bufferSize);
                if (bworker != null)
                    bworker.ReportProgress(XGXTCrocodile.Vault.GetPercentage(dest.Length, sourceLength));
            }

            // Whatever the whole chunks leave is copied in one final read with no progress report;
            // 20000 bytes with an 8192-byte buffer gives two chunks (16384 bytes) and a rest of
            // 3616.
            int restCount = (int)(sourceLength - source.Position);

            if (restCount > 0)
            {
                byte[] rest = new byte[restCount];
                source.Read(rest, 0, restCount);
                dest.Write(rest, 0, restCount);
            }

            if (bworker != null)
                bworker.ReportProgress(100);
            source.Close();
            dest.Flush();
            dest.Close();
        }

        public static void Copy(string sourcePath, string destPath, bool overwrite, BackgroundWorker bworker)
        {
            Copy(sourcePath, destPath, overwrite, 8192, bworker);
        }

        /// <summary>
        /// Defaults to overwriting and an 8192-byte buffer.
        /// </summary>
        public static void Copy(string sourcePath, string destPath, BackgroundWorker bworker)
        {
            Copy(sourcePath, destPath, true, 8192, bworker);
        }

        public static string[] GetFilesPaths(string directory)
        {
            List<string> path = new List<string>();
            GetDirectories(directory, path);
            return path.ToArray();
        }

        /// <summary>
        /// Depth-first: a directory's own files are added before any file in its subdirectories.
        /// </summary>
        private static void GetDirectories(string dir, List<string> filesPaths)
        {
            filesPaths.AddRange(Directory.GetFiles(dir));
            string[] directories = Directory.GetDirectories(dir);
            foreach (string str in directories)
            {
                GetDirectories(str, filesPaths);
            }
        }

        /// <summary>
        /// The new name is joined to the file's current directory, so this only renames in place;
        /// it returns true or throws, and File.Move throws if that name is already taken.
        /// </summary>
        public static bool Rename(string fullPath, string newName)
        {
            if (string.IsNullOrEmpty(newName))
                throw new ArgumentNullException();

            if (File.Exists(fullPath))
            {
                File.Move(fullPath, Path.Combine(Path.GetDirectoryName(fullPath), newName));
                return true;
            }

            throw new FileNotFoundException();
        }

        /// <summary>
        /// Yields the 16-byte digest as 32 uppercase hex characters; GetSHA1Value below does the
        /// same with a 20-byte digest and 40 characters.
        /// </summary>
        public static string GetMD5Value(string filePath)
        {
            MD5CryptoServiceProvider md5Serv = new MD5CryptoServiceProvider();
            using FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
            md5Serv.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            foreach (byte b in md5Serv.Hash)
            {
                sb.Append(string.Format("{0:X2}", b));
            }

            return sb.ToString();
        }

        public static string GetSHA1Value(string filePath)
        {
            SHA1CryptoServiceProvider sha1Serv = new SHA1CryptoServiceProvider();
            using FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
            sha1Serv.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            foreach (byte b in sha1Serv.Hash)
            {
                sb.Append(string.Format("{0:X2}", b));
            }

            return sb.ToString();
        }

        public static long GetFileSize(string path)
        {
            return new FileInfo(path).Length;
        }

        /// <summary>
        /// Units are powers of 1024 and each test is strict, so exactly 1024 gives "1024 B" while
        /// 1536 gives "1.50 KB"; the decimal separator follows the current culture.
        /// </summary>
        public static string GetSizeDetails(ulong size)
        {
            if (size > 1125899906842624UL) //Petabyte
                return ((double)size / 1125899906842624UL).ToString("0.00") + " PB";
            if (size > 1099511627776UL) //Terabyte
                return ((double)size / 1099511627776UL).ToString("0.00") + " TB";
            if (size > 1073741824) //GigaByte
                return ((double)size / 1073741824).ToString("0.00") + " GB";
            if (size > 1048576) //MegaByte
                return ((double)size / 1048576).ToString("0.00") + " MB";
            if (size > 1024) //KiloByte
                return ((double)size / 1024).ToString("0.00") + " KB";
            return size + " B";
        }
    }
}
