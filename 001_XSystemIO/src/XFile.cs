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

        public static void Copy(string sourcePath, string destPath, bool overwrite, int bufferSize, BackgroundWorker bworker)
        {
            if (!overwrite && File.Exists(destPath))
                throw new Exception("Specify destination path does not exist");

            string destDir = Path.GetDirectoryName(destPath);
            if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                Directory.CreateDirectory(destDir);

            using FileStream ps = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
            using FileStream pd = new FileStream(destPath, FileMode.Create);
            long psl = new FileInfo(sourcePath).Length;
            if (psl < bufferSize && psl > 0)
                bufferSize = (int)psl;

            long cpc = psl / bufferSize;

            for (int i = 0; i < cpc; i++)
            {
                byte[] bt1 = new byte[bufferSize];

                ps.Read(bt1, 0, bufferSize);
                pd.Write(bt1, 0, bufferSize);
                if (bworker != null)
                    bworker.ReportProgress(XGXTCrocodile.Vault.GetPercentage(pd.Length, psl));
            }

            int rdc = (int)(psl - ps.Position);

            if (rdc > 0)
            {
                byte[] bt2 = new byte[rdc];
                ps.Read(bt2, 0, rdc);
                pd.Write(bt2, 0, rdc);
            }

            if (bworker != null)
                bworker.ReportProgress(100);
            ps.Close();
            pd.Flush();
            pd.Close();
        }

        public static void Copy(string sourcePath, string destPath, bool overwrite, BackgroundWorker bworker)
        {
            Copy(sourcePath, destPath, overwrite, 8192, bworker);
        }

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

        private static void GetDirectories(string dir, List<string> filesPaths)
        {
            filesPaths.AddRange(Directory.GetFiles(dir));
            string[] directories = Directory.GetDirectories(dir);
            foreach (string str in directories)
            {
                GetDirectories(str, filesPaths);
            }
        }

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

        public static string GetMD5Value(string filePath)
        {
            MD5CryptoServiceProvider md5Serv = new MD5CryptoServiceProvider();
            using FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
            md5Serv.ComputeHash(file);
            file.Close();

            byte[] bs = md5Serv.Hash;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bs)
            {
                sb.Append(string.Format("{0:X2}", b));
            }

            return sb.ToString();
        }

        public static string GetSHA1Value(string filePath)
        {
            SHA1CryptoServiceProvider md5Serv = new SHA1CryptoServiceProvider();
            using FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
            md5Serv.ComputeHash(file);
            file.Close();

            byte[] bs = md5Serv.Hash;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bs)
            {
                sb.Append(string.Format("{0:X2}", b));
            }

            return sb.ToString();
        }

        public static long GetFileSize(string path)
        {
            FileInfo fi = new FileInfo(path);
            return fi.Length;
        }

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
