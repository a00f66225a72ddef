using System.IO;
using XArchiveMonster;
using XSystem.Core;

namespace IMGManager
{
    /// <summary>
    /// An opened IMG archive.
    /// </summary>
    public class IMGManagerFile
    {
        public IMGManagerFile(string path)
        {
            Archive = new ImgArchive(path);
            FileInfo = new FileInfo(path);
        }

        public IImgArchive Archive { get; private set; }

        public FileInfo FileInfo { get; private set; }

        /// <summary>
        /// true while an Add runs.
        /// </summary>
        public bool IsBusy { get; private set; }

        /// <summary>
        /// Puts the files into the archive; with validate, the user is asked first when a check fails.
        /// </summary>
        public void Add(AddInfo[] infos, bool validate)
        {
            if (validate && Archive.Validate_Add(infos).ConfirmOutput(Archive) == null)
                return;

            IsBusy = true;
            try
            {
                Archive.Add(infos);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }

    public static class AddValidationsExtensions
    {
        /// <summary>
        /// Goes on when all checks passed; otherwise asks the user, and gives null when the user says no.
        /// </summary>
        public static AddValidations? ConfirmOutput(this AddValidations validations, IImgArchive archive)
        {
            if (validations == AddValidations.None
                || CoreTools.ShowQuestion(string.Format("{0}: {1}. Go on?", archive.ArchivePath, validations)))
                return validations;
            return null;
        }
    }
}
