/*
 * Holds which program, with which argument format, opens the files of an extension. It also holds
 * a list of these, stored as XML in AssociatedPrograms.xml in the application's startup folder.
 * Load gives an empty list when that file doesn't exist and otherwise deserializes it; Save writes
 * the whole list, replacing the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using XSystem.Core;

namespace IMGManager
{
    /// <summary>
    /// The program that opens the files of an extension.
    /// </summary>
    public class AssociatedProgramInfo
    {
        public string Extension { get; set; }

        public string ProgramPath { get; set; }

        public string ArgumentFormat { get; set; }
    }

    /// <summary>
    /// The associated programs, kept in an XML file beside the program.
    /// </summary>
    public class AssociatedProgramInfoCollection : List<AssociatedProgramInfo>
    {
        public static readonly string FilePath = Path.Combine(Application.StartupPath, "AssociatedPrograms.xml");

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to build the list when loading.
        /// </summary>
        public AssociatedProgramInfoCollection()
        {
        }

        /// <summary>
        /// Copies the given entries into the new list.
        /// </summary>
        public AssociatedProgramInfoCollection(IEnumerable<AssociatedProgramInfo> values) : base(values)
        {
        }

        public static AssociatedProgramInfoCollection Load()
        {
            if (!File.Exists(FilePath))
                return new AssociatedProgramInfoCollection();
            return ObjectXMLSerializer<AssociatedProgramInfoCollection>.Load(FilePath);
        }

        public static void Save(AssociatedProgramInfoCollection collection)
        {
            ObjectXMLSerializer<AssociatedProgramInfoCollection>.Save(collection, FilePath);
        }
    }
}
