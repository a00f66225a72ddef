using System.Collections.Generic;

namespace XArchiveMonster
{
    /// <summary>
    /// The formats of IMG archives.
    /// </summary>
    public enum ImgArchiveTypes
    {
        Version2
    }

    /// <summary>
    /// An IMG archive: its entries, and the adding of files to it.
    /// </summary>
    public interface IImgArchive
    {
        string ArchivePath { get; }

        ImgArchiveTypes Type { get; }

        List<ImgArchiveItem> Items { get; }

        /// <summary>
        /// The entry of the given name, compared without case, or null.
        /// </summary>
        ImgArchiveItem GetItemByName(string name);

        /// <summary>
        /// The checks that the given files fail, None when all pass.
        /// </summary>
        AddValidations Validate_Add(IEnumerable<AddInfo> infos);

        /// <summary>
        /// Appends the files whose names are new, gives the others' entries the files' bytes, and writes the archive.
        /// </summary>
        void Add(IEnumerable<AddInfo> infos);
    }
}
