using System.Windows.Forms;

namespace XSystem.WinControls.ListViews
{
    /// <summary>
    /// The row of a model object.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }
    }
}
