/*
 * Shows the associated-program entries held in Settings.AssociatedProgramInfos as rows of
 * extension, program path and argument format. The Add button and row activation open
 * AssociateProgramsEditor just below the button or row. A confirmed delete removes entries by
 * extension. After an editor returns OK or a delete finishes, ResetList rebuilds the rows from the
 * settings. Closing the form saves the current entries as a new AssociatedProgramInfoCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using XSystem;
using XSystem.Drawing;
using XSystem.IO;
using XModdingUtils;
using XSystem.Core;
using XArchiveMonster;
using IMGManager.Properties;
using XSystem.Globalization;
using XSystem.WinControls.ListViews;
using XSystem.Skin;
using XSystem.Text;

namespace IMGManager
{
    public partial class AssociatedProgramsDialog : Form
    {

        public AssociatedProgramsDialog()
        {
            this.InitializeComponent();
            this.Icon = Resources.IMG_Manager_2;

            // Each getter casts its row object to AssociatedProgramInfo, so the list must be given
            // only objects of that type.
            extension_col.AspectGetter = delegate(Object rowObject) { return ((AssociatedProgramInfo)rowObject).Extension; };
            programPath_col.AspectGetter = delegate(Object rowObject) { return ((AssociatedProgramInfo)rowObject).ProgramPath;};
            argument_col.AspectGetter = delegate(Object rowObject) { return ((AssociatedProgramInfo)rowObject).ArgumentFormat;};

            this.ResetList();

            listview.EmptyListMsg = LocalizedTexts.List_Texts_Empty;
        }


        void ResetList()
        {
            // Replaces every row with the dictionary's current values, so changes appear only
            // after this runs.
            listview.SetObjects(Settings.AssociatedProgramInfos.Values);
        }


        private void AssociatedProgramsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whatever the reason, so the entries are saved even when nothing
            // changed.
            AssociatedProgramInfoCollection.Save(new AssociatedProgramInfoCollection(Settings.AssociatedProgramInfos.Values));
        }

        private void listview_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a bare Delete key deletes; holding Alt, Ctrl or Shift skips it.
            if (!e.Alt && !e.Control && !e.Shift && e.KeyCode == Keys.Delete)
            {
                this.DeleteSelected();
            }

        }

        void DeleteSelected()
        {
            System.Collections.IList selected = listview.SelectedObjects;
            // With no selection nothing happens; otherwise the prompt shows how many items are
            // selected, and declining leaves everything as it was.
            if (selected.Count > 0)
            {
                if (!XSystem.Core.CoreTools.ShowQuestion(LocalizedTexts.Question_ConfirmDeleteSelectedItems(selected.Count)))
                    return;

                foreach (AssociatedProgramInfo item in selected)
                    Settings.AssociatedProgramInfos.Remove(item.Extension);

                this.ResetList();
            }
        }

        private void delete_BTN_Click(object sender, EventArgs e)
        {
            this.DeleteSelected();
        }

        private void add_BTN_Click(object sender, EventArgs e)
        {
            using AssociateProgramsEditor form = new AssociateProgramsEditor(null);
            Control ctrl = (Control)sender;
            var pos = ctrl.GetScreenPos();
            // Shifts the editor's position down by the button's height so it opens under the
            // button.
            pos.Y = pos.Y + ctrl.Height;
            form.SetLocation(pos);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ResetList();
            }
        }

        private void listview_ItemActivate(object sender, EventArgs e)
        {
            var currentItem = listview.SelectedItem;
            if (currentItem == null)
                return;

            using AssociateProgramsEditor form = new AssociateProgramsEditor((AssociatedProgramInfo)currentItem.RowObject);
            var pos = currentItem.GetScreenPos();
            // Places the editor under the activated row by adding the row's height to its screen
            // position.
            pos.Y = pos.Y + currentItem.Bounds.Height;
            form.SetLocation(pos);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ResetList();
            }
        }
    }
}
