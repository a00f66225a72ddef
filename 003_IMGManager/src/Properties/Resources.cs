/*
 * Loads the program's icon and two 16-pixel bitmaps from resources embedded in the assembly. Each
 * property opens the embedded stream again and builds a new object on every read, so callers get a
 * fresh instance each time.
 */
using System.Drawing;
using System.IO;

namespace IMGManager.Properties
{
    /// <summary>
    /// The program's images: blank placeholders, embedded from the Resources folder.
    /// </summary>
    internal static class Resources
    {
        private static Stream Get(string fileName)
        {
            // The manifest name is the fixed prefix plus the file name, so the files must be
            // embedded under exactly these names.
            return typeof(Resources).Assembly.GetManifestResourceStream("IMGManager.Resources." + fileName);
        }

        internal static Icon IMG_Manager_2
        {
            get { return new Icon(Get("IMG_Manager_2.ico")); }
        }

        internal static Bitmap delete_16_16
        {
            get { return new Bitmap(Get("delete_16_16.png")); }
        }

        internal static Bitmap add_16_16
        {
            get { return new Bitmap(Get("add_16_16.png")); }
        }
    }
}
