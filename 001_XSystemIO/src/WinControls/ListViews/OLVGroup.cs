using System.Collections.Generic;

namespace XSystem.WinControls.ListViews
{
    /// <summary>
    /// A group of rows that share a key.
    /// </summary>
    public class OLVGroup
    {
        public OLVGroup(object key)
        {
            Key = key;
            Contents = new List<int>();
        }

        public object Key { get; private set; }

        /// <summary>
        /// The indices, into the objects given to SetObjects, of the group's rows.
        /// </summary>
        public List<int> Contents { get; private set; }

        public bool Collapsible { get; set; }

        public string Subtitle { get; set; }

        /// <summary>
        /// The key of the group's image in the list view's GroupImageList.
        /// </summary>
        public string TitleImage { get; set; }
    }

    /// <summary>
    /// What the groups were built with.
    /// </summary>
    public class GroupingParameters
    {
    }
}
