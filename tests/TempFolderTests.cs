using System;
using System.IO;

namespace IMGManager.Tests
{
    /// <summary>
    /// Gives each test a folder of its own, deleted afterwards.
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
    }
}
