/*
 * Classifies a path by probing it separately as a directory and as a file and folding both answers
 * into one IOType value.
 */
using System.IO;
using XSystem.Text;

namespace XSystem.IO
{
    public class Tools
    {
        public enum IOType
        {
            Directory,
            File,
            Both,
            NotExists
        }

        public Tools()
        {

        }

        public static IOType GetIOExistence(string path)
        {
            bool d = false;
            bool f = false;
            if (Directory.Exists(path))
                d = true;
            if (File.Exists(path))
                f = true;

            // Neither flag being set, as for a null, empty or missing path, gives NotExists.
            if (f && !d)
                return IOType.File;
            else if (!f && d)
                return IOType.Directory;
            else if (f && d)
                return IOType.Both;
            else
                return IOType.NotExists;
        }
    }
}
