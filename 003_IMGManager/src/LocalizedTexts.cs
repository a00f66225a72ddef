/*
 * Holds the fixed English texts for the list and the import dialog, builds the two messages that
 * take a value, and names the import targets.
 */
namespace IMGManager
{
    internal static class LocalizedTexts
    {
        public const string List_Texts_Empty = "Empty";
        public const string ImportDialog_Texts_Ignored = "Ignored";
        public const string ImportDialog_Texts_Add = "Add";
        public const string ImportDialog_Texts_Replace = "Replace";

        /// <summary>
        /// For 3 this gives "Delete the 3 selected items?".
        /// </summary>
        public static string Question_ConfirmDeleteSelectedItems(int count)
        {
            return string.Format("Delete the {0} selected items?", count);
        }

        public static string Info_ArchiveIsBeingProcessed(string name)
        {
            return string.Format("{0} is being processed.", name);
        }
    }

    /// <summary>
    /// Where files are imported to.
    /// </summary>
    public enum TabOptions
    {
        /// <summary>
        /// By declaration order, Current is 0 and AllOpened is 1.
        /// </summary>
        Current,
        AllOpened
    }
}
