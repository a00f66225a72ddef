using System;

namespace XArchiveMonster
{
    /// <summary>
    /// The checks that a file put into an archive must pass.
    /// </summary>
    [Flags]
    public enum AddValidations
    {
        None = 0,
        /// <summary>Fails when the name is already in the archive.</summary>
        ExistsInCurrent = 1,
        /// <summary>Fails when the name is not in the archive.</summary>
        DoesNotExistsInCurrent = 2
    }

    /// <summary>
    /// A file to put into an archive and the check it must pass.
    /// </summary>
    public struct AddInfo
    {
        public AddInfo(string filePath, AddValidations validations)
        {
            FilePath = filePath;
            Validations = validations;
        }

        public string FilePath { get; private set; }

        public AddValidations Validations { get; private set; }
    }
}
