using System;
using System.IO;
using System.Text;
using XArchiveMonster;
using Xunit;

namespace IMGManager.Tests
{
    public class ArchiveTests : TempFolderTests
    {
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

        [Fact]
        public void Add_AppendsNewNamesAndReplacesExistingOnes_AndTheArchiveOpensAgain()
        {
            string path = Archive("a.img", "car.dff", "old car");
            IMGManagerFile manager = new IMGManagerFile(path);
            string big = new string('b', 5000);

            manager.Add(new[] { new AddInfo(WriteFile("bike.dff", big), AddValidations.ExistsInCurrent), new AddInfo(WriteFile("boat.dff", "boat"), AddValidations.ExistsInCurrent) }, false);
            manager.Add(new[] { new AddInfo(WriteFile("CAR.DFF", "new car"), AddValidations.DoesNotExistsInCurrent) }, true);

            Assert.Equal(new[] { "car.dff", "bike.dff", "boat.dff" }, new ImgArchive(path).Items.ConvertAll(i => i.Name));
            Assert.Equal("new car", Read(path, "car.dff"));
            Assert.Equal(big, Read(path, "bike.dff"));
            Assert.Equal("boat", Read(path, "boat.dff"));
            Assert.False(manager.IsBusy);
        }

        [Fact]
        public void Validate_Add_FlagsAnAddOfAnExistingNameAndAReplaceOfAMissingOne()
        {
            IImgArchive archive = new ImgArchive(Archive("a.img", "car.dff", "car"));
            AddInfo addExisting = new AddInfo(WriteFile("Car.dff", "x"), AddValidations.ExistsInCurrent);
            AddInfo replaceMissing = new AddInfo(WriteFile("bike.dff", "x"), AddValidations.DoesNotExistsInCurrent);

            Assert.Equal(AddValidations.None, archive.Validate_Add(new[] { new AddInfo(WriteFile("boat.dff", "x"), AddValidations.ExistsInCurrent) }));
            Assert.Equal(AddValidations.ExistsInCurrent, archive.Validate_Add(new[] { addExisting }));
            Assert.Equal(AddValidations.ExistsInCurrent | AddValidations.DoesNotExistsInCurrent, archive.Validate_Add(new[] { addExisting, replaceMissing }));
            Assert.Equal(AddValidations.None, AddValidations.None.ConfirmOutput(archive));
        }

        [Fact]
        public void AnArchiveThatIsNotVersion2IsRefused()
        {
            Assert.Throws<NotSupportedException>(() => new IMGManagerFile(WriteFile("old.img", "not an archive")));
        }
    }
}
