/*
 * Reads a version 2 IMG archive's directory into a list of entries, checks planned additions
 * against it, and rebuilds the whole file when files are added. Add marks each affected entry with
 * the source file that should supply its bytes. Write then lays out fresh offsets in list order
 * and writes the header, the directory and the data to a temporary file. Unchanged entries are
 * copied from the old file and marked ones come from their sources. The temporary file then
 * replaces the old one, and the entries take their new offsets and sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace XArchiveMonster
{
    /// <summary>
    /// An entry of an IMG archive; offset and size are in sectors.
    /// </summary>
    public class ImgArchiveItem
    {
        public string Name { get; internal set; }

        public uint Offset { get; internal set; }

        public ushort Size { get; internal set; }

        /// <summary>
        /// The file whose bytes the entry gets when the archive is written; null keeps its own.
        /// </summary>
        internal string SourcePath { get; set; }
    }

    /// <summary>
    /// An IMG archive of version 2: "VER2", the entry count, 32-byte directory records, the data sector-aligned.
    /// </summary>
    public class ImgArchive : IImgArchive
    {
        /// <summary>
        /// The directory's offsets and sizes count units of this many bytes.
        /// </summary>
        public const int SectorSize = 2048;

        public ImgArchive(string archivePath)
        {
            ArchivePath = archivePath;
            Items = new List<ImgArchiveItem>();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(archivePath)))
            {
                // A file shorter than four bytes also fails this test, so it is refused before any
                // entry is read.
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "VER2")
                    throw new NotSupportedException(archivePath + " is not an IMG archive of version 2.");
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    ImgArchiveItem item = new ImgArchiveItem();
                    // Each 32-byte record holds a 4-byte offset, a 2-byte size, two bytes skipped
                    // here, and a 24-byte name padded with zero bytes.
                    item.Offset = reader.ReadUInt32();
                    item.Size = reader.ReadUInt16();
                    reader.ReadUInt16();
                    item.Name = Encoding.ASCII.GetString(reader.ReadBytes(24)).TrimEnd('\0');
                    Items.Add(item);
                }
            }
        }

        public string ArchivePath { get; private set; }

        public ImgArchiveTypes Type { get { return ImgArchiveTypes.Version2; } }

        public List<ImgArchiveItem> Items { get; private set; }

        public ImgArchiveItem GetItemByName(string name)
        {
            // When names repeat, the first match in list order is returned.
            return Items.Find(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public AddValidations Validate_Add(IEnumerable<AddInfo> infos)
        {
            AddValidations failed = AddValidations.None;
            foreach (AddInfo info in infos)
            {
                // Only the file-name part is looked up, so a path ending in car.dff matches the
                // entry CAR.DFF.
                bool exists = GetItemByName(Path.GetFileName(info.FilePath)) != null;
                // Failures accumulate as flags over all infos, and a check an info does not
                // request is never raised for it.
                if (exists && (info.Validations & AddValidations.ExistsInCurrent) != 0)
                    failed |= AddValidations.ExistsInCurrent;
                if (!exists && (info.Validations & AddValidations.DoesNotExistsInCurrent) != 0)
                    failed |= AddValidations.DoesNotExistsInCurrent;
            }
            return failed;
        }

        public void Add(IEnumerable<AddInfo> infos)
        {
            foreach (AddInfo info in infos)
            {
                string name = Path.GetFileName(info.FilePath);
                ImgArchiveItem item = GetItemByName(name);
                if (item == null)
                {
                    // New names go at the end in input order; existing entries keep their place.
                    // If two infos share a file name, the later path wins.
                    item = new ImgArchiveItem { Name = name };
                    Items.Add(item);
                }
                item.SourcePath = info.FilePath;
            }
            // Write runs once after every info is marked, and it runs even when infos is empty.
            Write();
        }

        private static int Sectors(long length)
        {
            // Rounds up: 5000 bytes give (5000 + 2047) / 2048 = 3 sectors, and 0 bytes give 0.
            return (int)((length + SectorSize - 1) / SectorSize);
        }

        /// <summary>
        /// Writes the archive anew beside the old one, then puts it in the old one's place.
        /// </summary>
        private void Write()
        {
            string tempPath = ArchivePath + ".tmp";
            uint[] offsets = new uint[Items.Count];
            ushort[] sizes = new ushort[Items.Count];
            using (FileStream old = File.OpenRead(ArchivePath))
            using (BinaryWriter writer = new BinaryWriter(File.Create(tempPath)))
            {
                // Data starts at the first sector after the header and directory: three entries
                // take 8 + 96 = 104 bytes, which rounds up to sector 1.
                uint offset = (uint)Sectors(8 + 32 * Items.Count);
                writer.Write(Encoding.ASCII.GetBytes("VER2"));
                writer.Write(Items.Count);
                for (int i = 0; i < Items.Count; i++)
                {
                    ImgArchiveItem item = Items[i];
                    offsets[i] = offset;
                    // Unchanged entries keep their old sector count, and marked ones are measured
                    // from their source file.
                    sizes[i] = item.SourcePath == null ? item.Size : (ushort)Sectors(new FileInfo(item.SourcePath).Length);
                    offset += sizes[i];
                    writer.Write(offsets[i]);
                    writer.Write(sizes[i]);
                    writer.Write((ushort)0);
                    byte[] name = new byte[24];
                    // At most 23 characters are copied, so the 24-byte field always ends with a
                    // zero byte.
                    Encoding.ASCII.GetBytes(item.Name, 0, Math.Min(item.Name.Length, 23), name, 0);
                    writer.Write(name);
                }
                for (int i = 0; i < Items.Count; i++)
                {
                    ImgArchiveItem item = Items[i];
                    byte[] data;
                    if (item.SourcePath == null)
                    {
                        data = new byte[item.Size * SectorSize];
                        // Old data is read from the position the entry held before this write,
                        // which is why offsets change only after the file is replaced.
                        old.Position = (long)item.Offset * SectorSize;
                        old.Read(data, 0, data.Length);
                    }
                    else
                        data = File.ReadAllBytes(item.SourcePath);
                    // Seeking to each entry's sector start keeps the layout computed above, even
                    // when a source file ends partway through its last sector.
                    writer.BaseStream.Position = (long)offsets[i] * SectorSize;
                    writer.Write(data);
                }
                // This trims or extends the file to end exactly at the last entry's final sector.
                writer.BaseStream.SetLength((long)offset * SectorSize);
            }
            // Both streams are closed by now, so the old file can be deleted and the temporary one
            // renamed into its place.
            File.Delete(ArchivePath);
            File.Move(tempPath, ArchivePath);
            // SourcePath is cleared so that a later Write copies these bytes from their new
            // positions.
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Offset = offsets[i];
                Items[i].Size = sizes[i];
                Items[i].SourcePath = null;
            }
        }
    }
}
