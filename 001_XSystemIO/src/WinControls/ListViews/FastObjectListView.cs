/*
 * Fills a standard ListView from a list of model objects. SetObjects copies the models and
 * RebuildColumns picks the visible OLVColumns; both then call BuildList, which rebuilds every row,
 * the groups and the empty-list label from scratch. Each cell's text comes from its column's
 * AspectGetter. When ShowGroups is on, the first displayed column supplies the group keys, titles
 * and formatting. OLVGroups mirrors the ListView groups and is rebuilt with fresh objects on each
 * build.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XSystem.WinControls.ListViews
{
    /// <summary>
    /// Called once per row after its cell texts are set and before grouping, so it can restyle the
    /// item.
    /// </summary>
    public delegate void RowFormatterDelegate(OLVListItem olvItem);

    /// <summary>
    /// A list view that shows model objects, one row each, grouped when ShowGroups is on.
    /// </summary>
    public class FastObjectListView : ListView, ISupportInitialize
    {
        /// <summary>
        /// Placed over the list at (4, 28), and shown only while BuildList leaves no rows.
        /// </summary>
        private readonly Label _emptyListLabel = new Label();
        /// <summary>
        /// Starts as an empty array, so BuildList works before the first SetObjects.
        /// </summary>
        private IList _objects = new object[0];

        public FastObjectListView()
        {
            AllColumns = new List<OLVColumn>();
            OLVGroups = new List<OLVGroup>();
            _emptyListLabel.AutoSize = true;
            _emptyListLabel.Location = new Point(4, 28);
            Controls.Add(_emptyListLabel);
        }

        /// <summary>
        /// Every column, the hidden ones too.
        /// </summary>
        public List<OLVColumn> AllColumns { get; private set; }

        public List<OLVGroup> OLVGroups { get; private set; }

        public RowFormatterDelegate RowFormatter { get; set; }

        public ImageList GroupImageList { get; set; }

        public bool ShowItemCountOnGroups { get; set; }

        public bool UseTranslucentSelection { get; set; }

        /// <summary>
        /// Accepted; the rows are always real items.
        /// </summary>
        public new bool VirtualMode { get; set; }

        /// <summary>
        /// Accepted; the rows are drawn by the list view itself.
        /// </summary>
        public new bool OwnerDraw { get; set; }

        public string EmptyListMsg
        {
            get { return _emptyListLabel.Text; }
            set { _emptyListLabel.Text = value; }
        }

        public Font EmptyListMsgFont
        {
            get { return _emptyListLabel.Font; }
            set { _emptyListLabel.Font = value; }
        }

        public IList SelectedObjects
        {
            get
            {
                ArrayList selected = new ArrayList();
                // Gives the model objects in SelectedItems order, as a new list on each call;
                // every selected item must be an OLVListItem, which holds for rows made by
                // BuildList.
                foreach (OLVListItem item in SelectedItems)
                    selected.Add(item.RowObject);
                return selected;
            }
        }

        public OLVListItem SelectedItem
        {
            get { return SelectedItems.Count == 0 ? null : (OLVListItem)SelectedItems[0]; }
        }

        /// <summary>
        /// Both do nothing; they satisfy ISupportInitialize for designer-generated code.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the given objects, one row each; null clears the list.
        /// </summary>
        public void SetObjects(IEnumerable objects)
        {
            // The models are copied into a fresh list, so later changes to the caller's collection
            // don't show until SetObjects is called again.
            ArrayList list = new ArrayList();
            if (objects != null)
                foreach (object model in objects)
                    list.Add(model);
            _objects = list;
            BuildList();
        }

        /// <summary>
        /// Shows the visible columns of AllColumns.
        /// </summary>
        public void RebuildColumns()
        {
            // Columns added straight to Columns are dropped here; only AllColumns entries with
            // IsVisible set come back, in AllColumns order.
            Columns.Clear();
            foreach (OLVColumn column in AllColumns)
                if (column.IsVisible)
                    Columns.Add(column);
            BuildList();
        }

        private void BuildList()
        {
            // Repainting is held off until EndUpdate, after the whole rebuild.
            BeginUpdate();
            Items.Clear();
            Groups.Clear();
            OLVGroups.Clear();

            // Grouping follows the first displayed column; with no columns, or with ShowGroups
            // off, no groups are made.
            OLVColumn groupColumn = Columns.Count > 0 ? Columns[0] as OLVColumn : null;
            List<OLVListItem> items = new List<OLVListItem>();
            for (int i = 0; i < _objects.Count; i++)
            {
                object model = _objects[i];
                OLVListItem item = new OLVListItem(model);
                // Each column in Columns must be an OLVColumn or this cast throws. Column 0 fills
                // the item's own text, and the rest become subitems in order.
                for (int c = 0; c < Columns.Count; c++)
                {
                    string text = ((OLVColumn)Columns[c]).GetText(model);
                    if (c == 0)
                        item.Text = text;
                    else
                        item.SubItems.Add(text);
                }
                if (RowFormatter != null)
                    RowFormatter(item);

                if (ShowGroups && groupColumn != null)
                {
                    object key = groupColumn.GroupKeyGetter == null ? null : groupColumn.GroupKeyGetter(model);
                    // Keys are matched with object.Equals in first-seen order, so all null keys
                    // share one group; the search is linear in the number of groups.
                    OLVGroup group = OLVGroups.Find(g => Equals(g.Key, key));
                    if (group == null)
                    {
                        group = new OLVGroup(key);
                        OLVGroups.Add(group);
                    }
                    // Stores the row index i, which is both its index in _objects and its index in
                    // items, since each model gets exactly one item.
                    group.Contents.Add(i);
                }
                items.Add(item);
            }

            foreach (OLVGroup group in OLVGroups)
            {
                // groupColumn is not null here, because groups are only made when it is set.
                // Without a converter, a null key gives an empty title.
                string header = groupColumn.GroupKeyToTitleConverter == null ? (group.Key ?? string.Empty).ToString() : groupColumn.GroupKeyToTitleConverter(group.Key);
                // The formatter runs before Subtitle is read, so a subtitle it sets appears in the
                // header. For example, key "A", subtitle "x", three rows and ShowItemCountOnGroups
                // give "A - x [3]".
                if (groupColumn.GroupFormatter != null)
                    groupColumn.GroupFormatter(group, new GroupingParameters());
                if (!string.IsNullOrEmpty(group.Subtitle))
                    header += " - " + group.Subtitle;
                if (ShowItemCountOnGroups)
                    header += " [" + group.Contents.Count + "]";
                ListViewGroup listViewGroup = new ListViewGroup(header);
                Groups.Add(listViewGroup);
                foreach (int index in group.Contents)
                    items[index].Group = listViewGroup;
            }

            // All items are added in one AddRange, after their groups have been assigned.
            Items.AddRange(items.ToArray());
            EndUpdate();
            // Set after EndUpdate; the label shows only when there are no models.
            _emptyListLabel.Visible = items.Count == 0;
        }
    }
}
