/*
 * Drives the import and associated-programs dialogs against real archives written into each test's
 * own temporary folder. Each test then reads the entries back from disk with Read to see what was
 * written. ImportOptions is built without any reference to Main, yet the tests expect it to act on
 * the archives that Main opened. Import shows the dialog, sets the selected index of the first
 * RadioListBox in its control tree once for each given index in order, and clicks the accept
 * button. The last test expects closing the programs dialog to save what the editor accepted.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IMGManager.Properties;
using XSystem.WinControls;
using Xunit;

namespace IMGManager.Tests
{
    public class IMGManagerTests : TempFolderTests
    {
        /// <summary>
        /// Shows the import dialog, picks where to import to (each given index in turn), and presses OK.
        /// </summary>
        private static void Import(ImportOptions dialog, params int[] importTo)
        {
            dialog.Show();
            List<RadioListBox> lists = new List<RadioListBox>();
            // The walk is depth-first, so lists[0] is the first RadioListBox in control order. The
            // import target is taken to be that list.
            FindRadioLists(dialog, lists);
            foreach (int index in importTo)
                lists[0].SelectedIndex = index;
            ((Button)dialog.AcceptButton).PerformClick();
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            dialog.Dispose();
        }

        private static void FindRadioLists(Control control, List<RadioListBox> lists)
        {
            // Each child is added before its own children are searched.
            foreach (Control child in control.Controls)
            {
                if (child is RadioListBox)
                    lists.Add((RadioListBox)child);
                FindRadioLists(child, lists);
            }
        }

        [Fact]
        public void ImportAddOnly_AddsTheNewFilesToTheCurrentArchive()
        {
            string a = Archive("a.img", "car.dff", "car");
            string b = Archive("b.img", "bike.dff", "bike");
            Main main = new Main(a, b);
            // The last path given to Main becomes the current manager.
            Assert.Equal(b, main.CurrentManager.FileInfo.FullName);

            // With no option picked, only b changes. boat.dff is added to it, while bike.dff,
            // which b already holds, keeps its old text.
            Import(new ImportOptions(new List<string> { WriteFile("boat.dff", "boat"), WriteFile("bike.dff", "new bike") }));

            Assert.Equal("boat", Read(b, "boat.dff"));
            Assert.Equal("bike", Read(b, "bike.dff"));
            Assert.Null(Read(a, "boat.dff"));
            main.Dispose();
        }

        [Fact]
        public void ImportReplaceOnlyIntoAllOpened_ReplacesInEachArchiveThatHoldsTheName()
        {
            string a = Archive("a.img", "car.dff", "car");
            string b = Archive("b.img", "bike.dff", "bike");
            Main main = new Main(a, b);

            // Replace only, the first option, stays picked when the user comes back to it.
            Import(new ImportOptions(new List<string> { WriteFile("car.dff", "new car"), WriteFile("bike.dff", "new bike"), WriteFile("boat.dff", "boat") }), 1, 0, 1);

            // With the picks 1, 0, 1, each archive that already holds a name gets the new text.
            // boat.dff, which no archive holds, is added nowhere.
            Assert.Equal("new car", Read(a, "car.dff"));
            Assert.Equal("new bike", Read(b, "bike.dff"));
            Assert.Null(Read(a, "boat.dff"));
            Assert.Null(Read(b, "boat.dff"));
            main.Dispose();
        }

        [Fact]
        public void BulkReplace_PreselectsReplaceOnly()
        {
            string a = Archive("a.img", "car.dff", "car");
            Main main = new Main(a);

            // The true argument preselects replace only. With no pick made, car.dff is replaced
            // and boat.dff is not added.
            Import(new ImportOptions(new List<string> { WriteFile("car.dff", "new car"), WriteFile("boat.dff", "boat") }, true));

            Assert.Equal("new car", Read(a, "car.dff"));
            Assert.Null(Read(a, "boat.dff"));
            main.Dispose();
        }

        [Fact]
        public void AssociatedPrograms_SavedOnClosingTheDialog_AreFoundByTheNextLoad()
        {
            // Clearing the settings first means the editor's entry should be the only one saved,
            // so Assert.Single can check it.
            Settings.AssociatedProgramInfos.Clear();
            AssociateProgramsEditor editor = new AssociateProgramsEditor(new AssociatedProgramInfo { Extension = ".txd", ProgramPath = "/usr/bin/viewer", ArgumentFormat = "\"{0}\"" });
            editor.Show();
            ((Button)editor.AcceptButton).PerformClick();
            Assert.Equal(DialogResult.OK, editor.DialogResult);

            AssociatedProgramsDialog dialog = new AssociatedProgramsDialog();
            dialog.Show();
            // No save call is made here; the Load below must see what closing the dialog stored.
            dialog.Close();

            AssociatedProgramInfo saved = Assert.Single(AssociatedProgramInfoCollection.Load());
            Assert.Equal(".txd", saved.Extension);
            Assert.Equal("/usr/bin/viewer", saved.ProgramPath);
            Assert.Equal("\"{0}\"", saved.ArgumentFormat);
        }
    }
}
