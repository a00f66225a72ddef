/*
 * Runs the main window: a menu bar over a tab control, with one tab per opened IMG archive and a
 * detail list of that archive's items in each tab. Managers maps each archive's full path,
 * ignoring case, to its IMGManagerFile. The same object sits in its tab's Tag, which
 * CurrentManager, FillList and CloseCurrent read back. Opening, closing and importing change the
 * tabs or refill the lists; Close, Import and Replace are enabled only while a tab is selected. A
 * version check runs when the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMGManager.Properties;
using XArchiveMonster;
using XSystem.Core;
using XSystem.IO;
using XSystem.Update;

namespace IMGManager
{
    /// <summary>
    /// The main window: the opened IMG archives, one tab each.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// This program's file version ID on the update server.
        /// </summary>
        public const int FileVersionID = 1;

        /// <summary>
        /// Holds the update checker, so Dispose releases it together with the form.
        /// </summary>
        private readonly IContainer components = new Container();
        private readonly TabControl tabs = new TabControl();
        private readonly ToolStripMenuItem close_MI, import_MI, replace_MI;
        private readonly CheckForNewVersionManager checkForNewVersionManager;
        /// <summary>
        /// Gets one blank 16x16 image per ImgArchiveTypes name, keyed by that name.
        /// </summary>
        internal readonly ImageList imageList1 = new ImageList();

        public Main(params string[] archivePaths)
        {
            // Instance points to the last Main constructed.
            Instance = this;
            // Paths are compared case-insensitively, so the same file opened with different casing
            // counts once.
            Managers = new Dictionary<string, IMGManagerFile>(StringComparer.OrdinalIgnoreCase);
            foreach (string type in Enum.GetNames(typeof(ImgArchiveTypes)))
                imageList1.Images.Add(type, new Bitmap(16, 16));

            // These three are fields because UpdateMenus toggles them.
            close_MI = new ToolStripMenuItem("Close", null, delegate { CloseCurrent(); });
            import_MI = new ToolStripMenuItem("Import files...", null, delegate { Import(false); });
            replace_MI = new ToolStripMenuItem("Replace files...", null, delegate { Import(true); });
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem("File", null,
                new ToolStripMenuItem("Open...", null, delegate { OpenArchives(ShowOFD("IMG archives (*.img)|*.img|All files (*.*)|*.*")); }),
                close_MI,
                new ToolStripMenuItem("Exit", null, delegate { Close(); })));
            menu.Items.Add(new ToolStripMenuItem("Archive", null, import_MI, replace_MI));
            menu.Items.Add(new ToolStripMenuItem("Tools", null,
                new ToolStripMenuItem("Associated programs...", null, delegate
                {
                    using (AssociatedProgramsDialog dialog = new AssociatedProgramsDialog())
                        dialog.ShowDialog(this);
                })));
            menu.Items.Add(new ToolStripMenuItem("Help", null,
                new ToolStripMenuItem("Check for a new version", null, delegate { checkForNewVersionManager.Check(false); }),
                new ToolStripMenuItem("Developer message", null, delegate { checkForNewVersionManager.ShowDeveloperMessage(); })));

            tabs.Dock = DockStyle.Fill;
            tabs.SelectedIndexChanged += delegate { UpdateMenus(); };
            Controls.Add(tabs);
            Controls.Add(menu);
            MainMenuStrip = menu;
            Icon = Resources.IMG_Manager_2;
            Text = Application.ProductName;
            ClientSize = new Size(640, 420);

            checkForNewVersionManager = new CheckForNewVersionManager(components);
            checkForNewVersionManager.FileVersionID = FileVersionID;
            checkForNewVersionManager.ShowNewVersionNotification = true;
            // A null exception is ignored, and any other is shown with its message.
            checkForNewVersionManager.Error += delegate(Exception ex)
            {
                if (ex != null)
                    CoreTools.ShowError(ex);
            };
            // The first check runs on Load with true, while the Help item runs it with false.
            Load += delegate { checkForNewVersionManager.Check(true); };

            // This call comes last because selecting a new tab fires SelectedIndexChanged, and its
            // UpdateMenus needs the menu items created above.
            OpenArchives(archivePaths);
        }

        public static Main Instance { get; private set; }

        /// <summary>
        /// The opened archives by path.
        /// </summary>
        public Dictionary<string, IMGManagerFile> Managers { get; private set; }

        /// <summary>
        /// The selected archive's, or null.
        /// </summary>
        public IMGManagerFile CurrentManager
        {
            get { return tabs.SelectedTab == null ? null : (IMGManagerFile)tabs.SelectedTab.Tag; }
        }

        private void OpenArchives(string[] paths)
        {
            // Null comes from a cancelled open dialog, or from no paths being given.
            if (paths == null)
                return;

            foreach (string path in paths)
            {
                IMGManagerFile manager;
                try
                {
                    // A path that fails to open shows its error, and the loop goes on with the
                    // next path.
                    manager = new IMGManagerFile(path);
                }
                catch (Exception ex)
                {
                    CoreTools.ShowError(ex);
                    continue;
                }
                // An archive that is already open is skipped, and its new IMGManagerFile is
                // dropped; the existing tab is not selected.
                if (Managers.ContainsKey(manager.FileInfo.FullName))
                    continue;
                Managers[manager.FileInfo.FullName] = manager;

                TabPage page = new TabPage(manager.FileInfo.Name);
                page.Tag = manager;
                // FillList expects this list to be the page's first control.
                ListView list = new ListView();
                list.Dock = DockStyle.Fill;
                list.View = View.Details;
                list.FullRowSelect = true;
                list.Columns.Add("Name", 250);
                list.Columns.Add("Size", 100);
                page.Controls.Add(list);
                tabs.TabPages.Add(page);
                tabs.SelectedTab = page;
                FillList(page);
            }
            // Runs once after the loop, so the menus match the tabs even when no tab was added.
            UpdateMenus();
        }

        private void CloseCurrent()
        {
            TabPage page = tabs.SelectedTab;
            if (page == null)
                return;

            // The archive is removed from Managers before its tab is disposed, so it can be opened
            // again later.
            Managers.Remove(((IMGManagerFile)page.Tag).FileInfo.FullName);
            tabs.TabPages.Remove(page);
            page.Dispose();
            UpdateMenus();
        }

        /// <summary>
        /// Asks for the files to import: the chosen paths, or null.
        /// </summary>
        public string[] ShowOFDImportFiles()
        {
            return ShowOFD("All files (*.*)|*.*");
        }

        private string[] ShowOFD(string filter)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = filter;
                ofd.Multiselect = true;
                // Multiselect lets one dialog return several paths; cancelling gives null.
                return ofd.ShowDialog(this) == DialogResult.OK ? ofd.FileNames : null;
            }
        }

        private void Import(bool bulkReplace)
        {
            string[] files = ShowOFDImportFiles();
            if (files == null)
                return;

            // The dialog gets the chosen files and whether to replace in bulk. Whatever it
            // returns, every tab's list is refilled afterwards, not only the current one.
            using (ImportOptions dialog = new ImportOptions(new List<string>(files), bulkReplace))
                dialog.ShowDialog(this);
            foreach (TabPage page in tabs.TabPages)
                FillList(page);
        }

        private static void FillList(TabPage page)
        {
            ListView list = (ListView)page.Controls[0];
            list.Items.Clear();
            // The size is item.Size times ImgArchive.SectorSize, formatted by
            // XFile.GetSizeDetails; item.Size is cast to ulong first, so the product is taken in
            // 64 bits.
            foreach (ImgArchiveItem item in ((IMGManagerFile)page.Tag).Archive.Items)
                list.Items.Add(new ListViewItem(new string[] { item.Name, XFile.GetSizeDetails((ulong)item.Size * ImgArchive.SectorSize) }));
        }

        private void UpdateMenus()
        {
            // All three actions need a selected archive.
            close_MI.Enabled = import_MI.Enabled = replace_MI.Enabled = CurrentManager != null;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer path.
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
