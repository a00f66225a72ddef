/*
 * Extends BinaryReader to read arrays and drawing types from a binary stream in a fixed layout.
 * Each array type has up to three readers. One takes an explicit count and reads that many items
 * in order. One first reads an Int32 count prefix and then delegates to the first. One joins the
 * counted items into text with Utils.Join. Images, colors, points, sizes, dates and fonts each
 * have a single-item reader that the array readers call in a loop, so the stream must hold values
 * in exactly the order these methods consume them.
 */
using System;
using System.Linq;
using System.IO;
using XSystem.Text;
using System.Drawing;

namespace XSystem.IO
{
    public class XBinaryReader : BinaryReader
    {
        /// <summary>
        /// Reads from the wrapped reader's underlying stream, so both readers share one position,
        /// and disposing this reader closes that stream too.
        /// </summary>
        public XBinaryReader(BinaryReader br)
            : base(br.BaseStream)
        {
        }

        public XBinaryReader(Stream input)
            : base(input)
        {
        }

        /// <summary>
        /// Opens the file read-only; the reader owns that stream and closes it when disposed.
        /// </summary>
        public XBinaryReader(string filePath)
            : base(File.OpenRead(filePath))
        {
        }

        /// <summary>
        /// A negative count makes the array allocation throw before anything is read; a stream that
        /// ends early throws EndOfStreamException partway through.
        /// </summary>
        public float[] ReadSingles(int count)
        {
            float[] fl = new float[count];
            for (int i = 0; i < fl.Length; i++)
            {
                fl[i] = ReadSingle();
            }

            return fl;
        }

        public string ReadSingles(int count, string separator)
        {
            return Utils.Join(ReadSingles(count), separator);
        }

        /// <summary>
        /// Layout is an Int32 item count followed by that many 4-byte floats, so a prefix of 3
        /// consumes 4 + 12 bytes.
        /// </summary>
        public float[] ReadSingles()
        {
            return ReadSingles(ReadInt32());
        }

        public Double[] ReadDoubles(int count)
        {
            Double[] dl = new Double[count];
            for (int i = 0; i < dl.Length; i++)
            {
                dl[i] = ReadDouble();
            }

            return dl;
        }

        public string ReadDoubles(int count, string separator)
        {
            return Utils.Join(ReadDoubles(count), separator);
        }

        public Double[] ReadDoubles()
        {
            return ReadDoubles(ReadInt32());
        }

        /// <summary>
        /// Unlike the typed readers, the base ReadBytes returns a shorter array instead of throwing
        /// when the stream ends early, so fewer values may be joined.
        /// </summary>
        public string ReadBytes(int count, string separator)
        {
            return Utils.Join(ReadBytes(count), separator);
        }

        public byte[] ReadBytes()
        {
            return ReadBytes(ReadInt32());
        }

        public Int16[] ReadShorts(int count)
        {
            Int16[] i16 = new Int16[count];
            for (int i = 0; i < i16.Length; i++)
            {
                i16[i] = ReadInt16();
            }

            return i16;
        }

        public string ReadShorts(int count, string separator)
        {
            return Utils.Join(ReadShorts(count), separator);
        }

        public Int16[] ReadShorts()
        {
            return ReadShorts(ReadInt32());
        }

        public Int32[] ReadInts(int count)
        {
            Int32[] i32 = new Int32[count];
            for (int i = 0; i < i32.Length; i++)
            {
                i32[i] = ReadInt32();
            }

            return i32;
        }

        public string ReadInts(int count, string separator)
        {
            return Utils.Join(ReadInts(count), separator);
        }

        public Int32[] ReadInts()
        {
            return ReadInts(ReadInt32());
        }

        public Int64[] ReadLongs(int count)
        {
            Int64[] i64 = new Int64[count];
            for (int i = 0; i < i64.Length; i++)
            {
                i64[i] = ReadInt64();
            }

            return i64;
        }

        public string ReadLongs(int count, string separator)
        {
            return Utils.Join(ReadLongs(count), separator);
        }

        public Int64[] ReadLongs()
        {
            return ReadLongs(ReadInt32());
        }

        public UInt32[] ReadUInt32s(int count)
        {
            UInt32[] ui32 = new UInt32[count];
            for (int i = 0; i < ui32.Length; i++)
            {
                ui32[i] = ReadUInt32();
            }

            return ui32;
        }

        public string ReadUInt32s(int count, string separator)
        {
            return Utils.Join(ReadUInt32s(count), separator);
        }

        public UInt32[] ReadUInt32s()
        {
            return ReadUInt32s(ReadInt32());
        }

        public UInt16[] ReadUInt16s(int count)
        {
            UInt16[] ui16 = new UInt16[count];
            for (int i = 0; i < ui16.Length; i++)
            {
                ui16[i] = ReadUInt16();
            }

            return ui16;
        }

        public string ReadUInt16s(int count, string separator)
        {
            return Utils.Join(ReadUInt16s(count), separator);
        }

        public UInt16[] ReadUInt16s()
        {
            return ReadUInt16s(ReadInt32());
        }

        /// <summary>
        /// Each string carries the base reader's own 7-bit encoded length prefix, so the count here
        /// only sets how many strings follow.
        /// </summary>
        public string[] ReadStrings(int count)
        {
            string[] ss = new string[count];
            for (int i = 0; i < ss.Length; i++)
            {
                ss[i] = ReadString();
            }

            return ss;
        }
        public string[] ReadStrings()
        {
            return ReadStrings(ReadInt32());
        }

        /// <summary>
        /// Layout is an Int32 byte length followed by encoded image bytes that Bitmap decodes; a
        /// length of 0 marks a missing image and yields null without reading further.
        /// </summary>
        public Bitmap ReadImage()
        {
            int size = ReadInt32();
            if (size == 0)
                return null;

            return new Bitmap(new MemoryStream(ReadBytes(size)));
        }

        public Bitmap[] ReadImages(int count)
        {
            Bitmap[] bs = new Bitmap[count];
            for (int i = 0; i < bs.Length; i++)
            {
                bs[i] = ReadImage();
            }

            return bs;
        }

        public Bitmap[] ReadImages()
        {
            return ReadImages(ReadInt32());
        }

        /// <summary>
        /// Reads a packed ARGB Int32, and any value with alpha 0 becomes Color.Transparent whatever
        /// its RGB bits; for example, 0x00FF0000 reads back as Transparent, not as a red with zero
        /// alpha.
        /// </summary>
        public Color ReadColor()
        {
            Color c = Color.FromArgb(ReadInt32());
            return (c.A == 0) ? Color.Transparent : c;
        }

        public Color[] ReadColors(int count)
        {
            Color[] cs = new Color[count];
            for (int i = 0; i < cs.Length; i++)
            {
                cs[i] = ReadColor();
            }

            return cs;
        }

        public Color[] ReadColors()
        {
            return ReadColors(ReadInt32());
        }

        /// <summary>
        /// C# evaluates arguments left to right, so X is read before Y; Size below likewise reads
        /// width then height.
        /// </summary>
        public Point ReadPoint()
        {
            return new Point(ReadInt32(), ReadInt32());
        }

        public Point[] ReadPoints(int count)
        {
            Point[] pts = new Point[count];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = ReadPoint();
            }

            return pts;
        }

        public Point[] ReadPoints()
        {
            return ReadPoints(ReadInt32());
        }

        public Size ReadSize()
        {
            return new Size(ReadInt32(), ReadInt32());
        }

        public Size[] ReadSizes(int count)
        {
            Size[] szs = new Size[count];
            for (int i = 0; i < szs.Length; i++)
            {
                szs[i] = ReadSize();
            }

            return szs;
        }

        public Size[] ReadSizes()
        {
            return ReadSizes(ReadInt32());
        }

        /// <summary>
        /// Reads a 64-bit tick count; the result has Kind Unspecified, and a value outside the
        /// DateTime range throws ArgumentOutOfRangeException.
        /// </summary>
        public DateTime ReadDateTime()
        {
            return new DateTime(ReadInt64());
        }

        public DateTime[] ReadDateTimes(int count)
        {
            DateTime[] dts = new DateTime[count];
            for (int i = 0; i < dts.Length; i++)
            {
                dts[i] = ReadDateTime();
            }

            return dts;
        }

        public DateTime[] ReadDateTimes()
        {
            return ReadDateTimes(ReadInt32());
        }

        /// <summary>
        /// An empty name is the null-font marker and is followed by no size or style, so only the
        /// string is consumed; otherwise a float size and an Int32 FontStyle bit set follow.
        /// </summary>
        public Font ReadFont()
        {
            string fn = ReadString();
            if (fn == "")
                return null;
            float fs = ReadSingle();
            int fa = ReadInt32();
            return new Font(fn, fs, (FontStyle)fa);
        }

        public Font[] ReadFonts(int count)
        {
            Font[] fs = new Font[count];
            for (int i = 0; i < fs.Length; i++)
            {
                fs[i] = ReadFont();
            }

            return fs;
        }

        public Font[] ReadFonts()
        {
            return ReadFonts(ReadInt32());
        }
    }
}
