using System;
using System.IO;
using System.Text;
using XArchiveMonster;

namespace IMGManager.Tests
{
    /// <summary>
    /// Gives each test a folder of its own, deleted afterwards, and writes and reads archives in it.
    /// </summary>
    public abstract class TempFolderTests : IDisposable
    {
        internal readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected TempFolderTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        internal string WriteFile(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Writes a version 2 archive of the given entries (name, then text), one sector each.
        /// </summary>
        internal string Archive(string name, params string[] entries)
        {
            string path = Path.Combine(dir, name);
            int count = entries.Length / 2;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("VER2"));
                w.Write(count);
                for (int i = 0; i < count; i++)
                {
                    w.Write((uint)(1 + i));
                    w.Write((ushort)1);
                    w.Write((ushort)0);
                    w.Write(Encoding.ASCII.GetBytes(entries[2 * i].PadRight(24, '\0')));
                }
                for (int i = 0; i < count; i++)
                {
                    w.BaseStream.Position = (1 + i) * 2048;
                    w.Write(Encoding.ASCII.GetBytes(entries[2 * i + 1].PadRight(2048, '\0')));
                }
            }
            return path;
        }

        /// <summary>
        /// The text of an entry of the archive at the path, as the archive opens anew.
        /// </summary>
        internal static string Read(string archivePath, string name)
        {
            ImgArchiveItem item = new ImgArchive(archivePath).GetItemByName(name);
            if (item == null)
                return null;
            using (FileStream stream = File.OpenRead(archivePath))
            {
                byte[] data = new byte[item.Size * 2048];
                stream.Position = item.Offset * 2048L;
                stream.Read(data, 0, data.Length);
                return Encoding.ASCII.GetString(data).TrimEnd('\0');
            }
        }
    }
}
