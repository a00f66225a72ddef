/*
 * Declares the callbacks a column uses to turn a model object into cell text and group data, and
 * the column type that holds them. FastObjectListView calls GetText for every cell, and reads the
 * group callbacks only from its first displayed column.
 */
using System.Windows.Forms;

namespace XSystem.WinControls.ListViews
{
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate object GroupKeyGetterDelegate(object rowObject);

    public delegate string GroupKeyToTitleConverterDelegate(object groupKey);

    public delegate void GroupFormatterDelegate(OLVGroup group, GroupingParameters parms);

    /// <summary>
    /// A column that takes its cells, and the rows' groups, from the model objects.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn()
        {
            // New columns are visible by default, so RebuildColumns shows them unless IsVisible is
            // turned off.
            IsVisible = true;
        }

        public AspectGetterDelegate AspectGetter { get; set; }

        public GroupKeyGetterDelegate GroupKeyGetter { get; set; }

        public GroupKeyToTitleConverterDelegate GroupKeyToTitleConverter { get; set; }

        public GroupFormatterDelegate GroupFormatter { get; set; }

        public bool IsVisible { get; set; }

        public string ToolTipText { get; set; }

        internal string GetText(object rowObject)
        {
            // A missing getter and a null aspect both give an empty cell; otherwise the aspect's
            // ToString is used.
            object aspect = AspectGetter == null ? null : AspectGetter(rowObject);
            return aspect == null ? string.Empty : aspect.ToString();
        }
    }
}
