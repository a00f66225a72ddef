/*
 * Exercises the XSystem.IO helpers in memory and on files in the per-test temporary folder. The
 * helpers covered are existence checks, XBinaryReader's typed reads, copying with progress,
 * recursive listing, renaming, size lookup, hashing and size text. The assembly-wide
 * CollectionBehavior attribute turns off parallel runs for every test class. This keeps tests that
 * change Settings, such as the update URL or the associated programs, from overlapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using XSystem.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IMGManager.Tests
{
    public class XSystemIOTests : TempFolderTests
    {
        [Fact]
        public void GetIOExistence_TellsFileDirectoryAndMissing()
        {
            string file = Path.Combine(dir, "f");
            File.WriteAllText(file, "x");
            Assert.Equal(Tools.IOType.File, Tools.GetIOExistence(file));
            Assert.Equal(Tools.IOType.Directory, Tools.GetIOExistence(dir));
            Assert.Equal(Tools.IOType.NotExists, Tools.GetIOExistence(Path.Combine(dir, "none")));
        }

        [Fact]
        public void XBinaryReader_ReadsTypedValuesCountPrefixedAndJoinedArrays()
        {
            // The values are written in the same order that the XBinaryReader calls below read
            // them, so any change to one list must be made in the other.
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(3); w.Write(10); w.Write(20); w.Write(30);   // count-prefixed ints
            w.Write((short)-1); w.Write((short)7);              // two shorts, joined
            w.Write((byte)1); w.Write((byte)2); w.Write((byte)3); // three bytes, joined
            // Alpha is zero here. Color equality also compares names, so the reader must return
            // Color.Transparent itself for this to pass.
            w.Write(0x00FF0000);                                // a colour without alpha
            w.Write(unchecked((int)0xFF00FF00));                // an opaque colour
            w.Write(4); w.Write(5);                             // point
            w.Write(6); w.Write(7);                             // size
            // The date is stored as its Ticks, a long.
            w.Write(new DateTime(2020, 5, 6).Ticks);
            // An empty string is expected to read back as no font, and the int 0 below as no
            // image.
            w.Write("");                                        // no font
            w.Write(0);                                         // no image
            w.Write(2); w.Write("a"); w.Write("b");              // count-prefixed strings
            w.Flush();
            stream.Position = 0;

            XBinaryReader r = new XBinaryReader(stream);
            Assert.Equal(new[] { 10, 20, 30 }, r.ReadInts());
            // Shorts and bytes come back as one string joined with the given separator.
            Assert.Equal("-1, 7", r.ReadShorts(2, ", "));
            Assert.Equal("1|2|3", r.ReadBytes(3, "|"));
            Assert.Equal(Color.Transparent, r.ReadColor());
            // 0xFF00FF00 is alpha 255, red 0, green 255, blue 0. ToArgb is compared so that only
            // the value counts, not the name.
            Assert.Equal(Color.FromArgb(255, 0, 255, 0).ToArgb(), r.ReadColor().ToArgb());
            Assert.Equal(new Point(4, 5), r.ReadPoint());
            Assert.Equal(new Size(6, 7), r.ReadSize());
            Assert.Equal(new DateTime(2020, 5, 6), r.ReadDateTime());
            Assert.Null(r.ReadFont());
            Assert.Null(r.ReadImage());
            Assert.Equal(new[] { "a", "b" }, r.ReadStrings());
        }

        [Fact]
        public void Copy_ReadsASourceHeldOpen_ReportsProgressUpTo100_AndRefusesAnExistingDestination()
        {
            string source = Path.Combine(dir, "source.bin");
            string dest = Path.Combine(dir, "sub", "dest.bin");
            // A fixed seed makes the data the same on each run.
            byte[] data = new byte[20000];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(source, data);
            List<int> progress = new List<int>();
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (s, e) => progress.Add(e.ProgressPercentage);

            // The source may be held open for reading by another handle.
            using (File.OpenRead(source))
                XFile.Copy(source, dest, false, worker);

            // dest sits in "sub", which did not exist, so the copy is expected to create that
            // folder.
            Assert.Equal(data, File.ReadAllBytes(dest));
            // The expected values match whole percentages of 8192-byte steps. 8192 of 20000 is
            // 40.96, giving 40, then 16384 gives 81, and the end gives 100.
            Assert.Equal(new[] { 40, 81, 100 }, progress);
            // dest now exists and overwrite is false, so the second copy must fail.
            Assert.ThrowsAny<Exception>(() => XFile.Copy(source, dest, false, null));
        }

        [Fact]
        public void GetFilesPaths_FindsNestedFiles_RenameAndGetFileSize()
        {
            Directory.CreateDirectory(Path.Combine(dir, "a", "b"));
            File.WriteAllText(Path.Combine(dir, "top.txt"), "12345");
            File.WriteAllText(Path.Combine(dir, "a", "b", "deep.txt"), "1");

            // The listing recurses, so deep.txt in a/b counts. The folders a and b are not files
            // and are not counted.
            Assert.Equal(2, XFile.GetFilesPaths(dir).Length);
            // Rename takes only the new file name and keeps the file in its folder.
            Assert.True(XFile.Rename(Path.Combine(dir, "top.txt"), "renamed.txt"));
            Assert.Equal(5, XFile.GetFileSize(Path.Combine(dir, "renamed.txt")));
            // Renaming a missing file throws instead of returning false.
            Assert.Throws<FileNotFoundException>(() => XFile.Rename(Path.Combine(dir, "top.txt"), "again.txt"));
        }

        [Fact]
        public void GetMD5AndSHA1Value_HashKnownBytes()
        {
            string file = Path.Combine(dir, "abc");
            File.WriteAllBytes(file, Encoding.ASCII.GetBytes("abc"));
            // These are the MD5 and SHA-1 test values for "abc", given as upper-case hex with no
            // separators.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", XFile.GetMD5Value(file));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", XFile.GetSHA1Value(file));
        }

        [Fact]
        public void GetSizeDetails_ChangesUnitAboveEachThreshold()
        {
            // Exactly 1024 stays in bytes, so a unit changes only above its threshold. 1048576
            // stays as 1024.00 KB, and 1099511627777, one byte over 1024 GB, is the first to show
            // TB.
            Assert.Equal("1024 B", XFile.GetSizeDetails(1024));
            // The expected text is built with ToString("0.00"), so the decimal separator follows
            // the current culture, as GetSizeDetails does.
            Assert.Equal((1.5).ToString("0.00") + " KB", XFile.GetSizeDetails(1536));
            Assert.Equal((1024.0).ToString("0.00") + " KB", XFile.GetSizeDetails(1048576));
            Assert.Equal((2.0).ToString("0.00") + " MB", XFile.GetSizeDetails(2097152));
            Assert.Equal((3.0).ToString("0.00") + " GB", XFile.GetSizeDetails(3221225472UL));
            Assert.Equal((1.0).ToString("0.00") + " TB", XFile.GetSizeDetails(1099511627777UL));
        }
    }
}
