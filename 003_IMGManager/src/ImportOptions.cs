/*
 * Builds a dialog that previews how a set of chosen files would be imported into open IMG
 * archives, then performs the import on confirmation. The left radio list picks the target (the
 * current archive or all opened ones), and the right list picks a rule; both feed
 * UpdateEverything. UpdateEverything turns FilePaths into ItemInfo rows, each with an effect (add,
 * replace or ignore) and a target manager, and the list view groups the rows by that manager.
 * Deleting or adding files edits FilePaths and rebuilds the rows. OK validates each manager's
 * group before any archive is changed, then adds them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using XSystem.Core;
using TextCodec = TextDecoder;

namespace IMGManager {
    public class ImportOptions : Form {
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private XSystem.WinControls.ListViews.FastObjectListView listview;
		private Panel panel1;
		private Panel panel3;
		private XSystem.Skin.XButton xButton1;
		private XSystem.Skin.XButton ok_BTN;
		private XSystem.WinControls.RadioListBox radioListBox1;
		private XSystem.WinControls.RadioListBox options_rlb;
		private XSystem.WinControls.ListViews.OLVColumn name_col;
		private XSystem.WinControls.ListViews.OLVColumn effect_col;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private ToolStripMenuItem addMoreToolStripMenuItem;
		private XSystem.Globalization.LanguageHelper xlanguageHelper1;

        /// <summary>
        /// Rebuilt from scratch on every UpdateEverything; the OK handler reads rows from it by the
        /// index the list view groups store.
        /// </summary>
        List<ItemInfo> ItemsAccepted = new List<ItemInfo>();
        /// <summary>
        /// Holds the very list the caller passed in, so deletions and additions made here also
        /// change the caller's list.
        /// </summary>
        List<string> FilePaths = new List<string>();

        /// <summary>
        /// Remembers the rule index last picked for each target, so switching targets back restores
        /// that rule.
        /// </summary>
        Dictionary<TabOptions, int> lastSelectedOptionIndexes = new Dictionary<TabOptions, int>();

        /// <summary>
        /// Gates options_rlb_SelectedIndexChanged; while false, changes to the rule list do not
        /// update SelectedOption or rebuild the rows.
        /// </summary>
        bool optionsEnabled = true;

        public ImportOptions(List<string> filePaths, bool bulkReplace) {
			FilePaths = filePaths;

			InitializeComponent();
			this.Icon = Properties.Resources.IMG_Manager_2;

            #region PLMenusConfigs
            // Add our images to group images list
            this.listview.GroupImageList = Main.Instance.imageList1;
            #endregion

			this.radioListBox1.DisplayMember = "Name";
			this.radioListBox1.DataSource = XSystem.Globalization.EnumHelper.GetItems(typeof(TabOptions));

			if (bulkReplace) {
				// Preselects the second rule before the first UpdateEverything call at the end of
				// the constructor.
				this.options_rlb.SelectedIndex = 1;
			}

			#region Config Columns/Items
			// Rows are grouped by their target manager, so all rows an archive will receive share
			// one group and ignored rows (null manager) form their own group.
			name_col.GroupKeyGetter = this.effect_col.GroupKeyGetter = delegate(object x) {
				return ((ItemInfo)x).Manager;
			};
			name_col.GroupKeyToTitleConverter = effect_col.GroupKeyToTitleConverter = delegate(object key) {
				return key == null ? LocalizedTexts.ImportDialog_Texts_Ignored : ((IMGManagerFile)key).FileInfo.Name;
			};
			name_col.GroupFormatter = effect_col.GroupFormatter = delegate(XSystem.WinControls.ListViews.OLVGroup group, XSystem.WinControls.ListViews.GroupingParameters parms) {
				group.Collapsible = true;

				// The ignored group has no archive, so it keeps only the collapsible setting and
				// gets no subtitle or image.
				if (group.Key == null) {
					return;
				}

				IMGManagerFile imgManager = (IMGManagerFile)group.Key;
                XArchiveMonster.IImgArchive archive = imgManager.Archive;

                group.Subtitle = archive.ArchivePath;
				group.TitleImage = archive.Type.ToString();
			};
			name_col.AspectGetter = delegate(object rowObject) {
				ItemInfo item = (ItemInfo)rowObject;

				return item.Name;
			};
			effect_col.AspectGetter = delegate(object rowObject) {
			ItemInfo item = (ItemInfo)rowObject;

			if (item.Effect == ItemInfo.EffectTypes.Add) {
				return LocalizedTexts.ImportDialog_Texts_Add;
			} else if (item.Effect == ItemInfo.EffectTypes.Replace) {
				return LocalizedTexts.ImportDialog_Texts_Replace;
			}

			return "Ignore";
			};
			// Rows marked Ignore get a light red background so the files that will not be imported
			// stand out.
			listview.RowFormatter = delegate(XSystem.WinControls.ListViews.OLVListItem olvItem) {
				ItemInfo item = (ItemInfo)olvItem.RowObject;

				if (item.Effect == ItemInfo.EffectTypes.Ignore) {
					olvItem.BackColor = Color.FromArgb(255, 206, 206);
				}
			};
			this.listview.EmptyListMsg = LocalizedTexts.List_Texts_Empty;
			#endregion

			this.UpdateEverything();
		}

        public ImportOptions(List<string> filePaths) : this(filePaths, false) {

		}

        TabOptions SelectedImportOption { get; set; }

		int SelectedOption { get; set; }

        private void ImportOptionscs_Load(object sender, EventArgs e) {

		}

		/// <summary>
		/// This method is called always a new <see cref="TabOptions"/> or option is selected. It contains the logic to the update.
		/// </summary>
		void UpdateEverything() {
			ItemsAccepted.Clear();
			listview.ShowGroups = true;

			if (this.SelectedImportOption == TabOptions.Current) {
				IMGManagerFile ActiveManager = Main.Instance.CurrentManager;

				// ItemsAccepted has already been cleared at this point, but the list view is not
				// refreshed before the early return.
				if (ActiveManager.IsBusy) {
					CoreTools.ShowInfo(LocalizedTexts.Info_ArchiveIsBeingProcessed(ActiveManager.FileInfo.Name));
					return;
				}

				ImportToCurrentOptions currentOption = (ImportToCurrentOptions)this.SelectedOption;

				if (currentOption == ImportToCurrentOptions.AddOnly || currentOption == ImportToCurrentOptions.ReplaceOnly) {
					// Under AddOnly or ReplaceOnly every non-ignored row has the same effect, so
					// the effect column is hidden.
					effect_col.IsVisible = false;
				} else {
					effect_col.IsVisible = true;
				}

				listview.RebuildColumns();

				foreach (string path in FilePaths) {
					string name = System.IO.Path.GetFileName(path);
					bool existsInCurrentActive = ActiveManager.Archive.GetItemByName(name) != null;

					ItemInfo.EffectTypes effect = ItemInfo.EffectTypes.Ignore;

					#region Choosed Options
					if (currentOption == ImportToCurrentOptions.AddOnly) {
						if (!existsInCurrentActive) {
							effect = ItemInfo.EffectTypes.Add;
						} else {
							effect = ItemInfo.EffectTypes.Ignore;
						}
					} else if (currentOption == ImportToCurrentOptions.ReplaceOnly) {
						if (existsInCurrentActive) {
							effect = ItemInfo.EffectTypes.Replace;
						} else {
							effect = ItemInfo.EffectTypes.Ignore;
						}
					} else if (currentOption == ImportToCurrentOptions.AddOrReplace) {
						if (existsInCurrentActive) {
							effect = ItemInfo.EffectTypes.Replace;
						} else {
							effect = ItemInfo.EffectTypes.Add;
						}
					}
					#endregion

					// Ignored rows get a null manager so they land in the ignored group rather
					// than in the archive's group.
					if (effect == ItemInfo.EffectTypes.Ignore) {
						ItemsAccepted.Add(new ItemInfo(path, name, effect, null));
					} else {
						ItemsAccepted.Add(new ItemInfo(path, name, effect, ActiveManager));
					}
				}
			} else {
				ImportToAllOpenedOptions option = (ImportToAllOpenedOptions)this.SelectedOption;

				if (option == ImportToAllOpenedOptions.ReplaceOnly) {
					effect_col.IsVisible = false;
				} else {
					effect_col.IsVisible = true;
				}

				listview.RebuildColumns();

				foreach (string path in FilePaths) {
					string name = System.IO.Path.GetFileName(path);
					IMGManagerFile manager = null;
					bool exists = false;

					ItemInfo.EffectTypes effect = ItemInfo.EffectTypes.Ignore;

					// The first non-busy manager whose archive holds the name wins, so a name
					// present in several archives is routed to one of them only. Busy archives are
					// treated as not containing it.
					foreach (IMGManagerFile m in Main.Instance.Managers.Values) {
						if (m.IsBusy) {
							continue;
						}

						if (m.Archive.GetItemByName(name) != null) {
							exists = true;
							manager = m;
							break;
						}
					}

					#region Choosed Options
					if (option == ImportToAllOpenedOptions.ReplaceOnly) {
						if (exists) {
							effect = ItemInfo.EffectTypes.Replace;
						} else {
							effect = ItemInfo.EffectTypes.Ignore;
						}
					} else if (option == ImportToAllOpenedOptions.ReplaceOrAddInCurrent) {
						if (exists) {
							effect = ItemInfo.EffectTypes.Replace;
						} else {
							effect = ItemInfo.EffectTypes.Add;
							// An unmatched file is redirected to the current manager only under
							// this rule; under ReplaceOnly it stays with a null manager and is
							// ignored.
							manager = Main.Instance.CurrentManager;
						}
					}
					#endregion

					ItemsAccepted.Add(new ItemInfo(path, name, effect, manager));
				}
			}

			// ItemsAccepted is the same list instance every time, so the view is emptied first and
			// then given the list again.
			listview.SetObjects(null);
			listview.SetObjects(ItemsAccepted);
		}

		private void radioListBox1_SelectedIndexChanged(object sender, EventArgs e) {
			XSystem.XItemI xItem = (XSystem.XItemI)this.radioListBox1.SelectedItem;
            // Loads the rule list that matches the chosen target, restores that target's
            // remembered rule index, and then rebuilds the rows.
            SelectedImportOption = (TabOptions)xItem.Value;

            if (SelectedImportOption == TabOptions.Current) {
				if (lastSelectedOptionIndexes.ContainsKey(TabOptions.Current) && lastSelectedOptionIndexes[TabOptions.Current] > 0) {
					optionsEnabled = false;
				}

				this.options_rlb.DisplayMember = "Name";
				this.options_rlb.DataSource = XSystem.Globalization.EnumHelper.GetItems(typeof(ImportToCurrentOptions));

				optionsEnabled = true;

				if (lastSelectedOptionIndexes.ContainsKey(TabOptions.Current)) {
					this.options_rlb.SelectedIndex = lastSelectedOptionIndexes[TabOptions.Current];
				}
			} else if (SelectedImportOption == TabOptions.AllOpened) {
				if (lastSelectedOptionIndexes.ContainsKey(TabOptions.AllOpened) && lastSelectedOptionIndexes[TabOptions.AllOpened] > 0) {
					optionsEnabled = false;
				}

				this.options_rlb.DisplayMember = "Name";
				this.options_rlb.DataSource = XSystem.Globalization.EnumHelper.GetItems(typeof(ImportToAllOpenedOptions));

				optionsEnabled = true;

				if (lastSelectedOptionIndexes.ContainsKey(TabOptions.AllOpened)) {
					this.options_rlb.SelectedIndex = lastSelectedOptionIndexes[TabOptions.AllOpened];
				}
			}

			this.UpdateEverything();
		}

		private void options_rlb_SelectedIndexChanged(object sender, EventArgs e) {
			if (optionsEnabled) {
				XSystem.XItemI xItem = (XSystem.XItemI)this.options_rlb.SelectedItem;
				SelectedOption = xItem.Value;
				// Stores the index under the current target so radioListBox1_SelectedIndexChanged
				// can restore it later.
				lastSelectedOptionIndexes[SelectedImportOption] = this.options_rlb.SelectedIndex;
				UpdateEverything();
            }
        }

		private void listview_KeyUp(object sender, KeyEventArgs e) {
			// Only a bare Delete key deletes; with a modifier held the key is ignored.
			if (!e.Alt && !e.Control && !e.Shift) {
				if (e.KeyCode == Keys.Delete) {
					DeleteSelected();
				}
			}
		}

		/// <summary>
		/// Asks for confirmation, then removes the selected rows' paths from FilePaths and
		/// rebuilds. List.Remove drops only the first matching entry, so selecting two rows for the
		/// same path removes two occurrences.
		/// </summary>
		void DeleteSelected() {
			IList selectedObjects = listview.SelectedObjects;

			if (selectedObjects == null || selectedObjects.Count == 0) {
				return;
			}

			if (!CoreTools.ShowQuestion(LocalizedTexts.Question_ConfirmDeleteSelectedItems(selectedObjects.Count))) {
				return;
			}

			foreach (ItemInfo info in selectedObjects) {
				FilePaths.Remove(info.FilePath);
			}

			UpdateEverything();
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
			DeleteSelected();
		}

		private void addMoreToolStripMenuItem_Click(object sender, EventArgs e) {
			string[] files = Main.Instance.ShowOFDImportFiles();

			if (files != null) {
				FilePaths.AddRange(files);
				UpdateEverything();
			}
		}

		/// <summary>
		/// Walks the list view's groups and collects one list of AddInfo per manager, skipping the
		/// ignored group. Each group's Contents are indexes into ItemsAccepted. Each non-empty list
		/// is validated against its archive, and a null result from ConfirmOutput aborts the whole
		/// dialog before any archive is changed. Only after every group passes are the adds run,
		/// and then DialogResult is set to OK, which closes the modal dialog.
		/// </summary>
		private void ok_BTN_Click(object sender, EventArgs e) {
			Dictionary<IMGManagerFile, XSystem.UniqueList<XArchiveMonster.AddInfo>> sortedItems = new Dictionary<IMGManagerFile, XSystem.UniqueList<XArchiveMonster.AddInfo>>();

			foreach (XSystem.WinControls.ListViews.OLVGroup group in listview.OLVGroups) {
				IMGManagerFile manager = (IMGManagerFile)group.Key;

				if (manager == null) {
					continue;
				}

                XArchiveMonster.IImgArchive imgArchive = manager.Archive;
				XSystem.UniqueList<XArchiveMonster.AddInfo> infos = new XSystem.UniqueList<XArchiveMonster.AddInfo>();

				foreach (object index in group.Contents) {
					ItemInfo item = ItemsAccepted[(int)index];

					#region Add item
					if (item.Effect == ItemInfo.EffectTypes.Add) {
						infos.Add(new XArchiveMonster.AddInfo(item.FilePath, XArchiveMonster.AddValidations.ExistsInCurrent));
					} else
					#endregion
						if (item.Effect == ItemInfo.EffectTypes.Replace) {
						infos.Add(new XArchiveMonster.AddInfo(item.FilePath, XArchiveMonster.AddValidations.DoesNotExistsInCurrent));
                    }
                }

                if (infos.Count > 0) {
					XArchiveMonster.AddValidations valRes = imgArchive.Validate_Add(infos);

					if (valRes.ConfirmOutput(imgArchive) == null) {
						return;
					}
				}

				// Stored even when empty, so a group with no add or replace rows still gets an Add
				// call with an empty array.
				sortedItems[manager] = infos;
			}

			foreach (IMGManagerFile m in sortedItems.Keys) {
				m.Add(sortedItems[m].ToArray(), false);
			}

			this.DialogResult = DialogResult.OK;
        }

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOptions));
			this.groupBox1 = new GroupBox();
			this.radioListBox1 = new XSystem.WinControls.RadioListBox();
			this.groupBox2 = new GroupBox();
			this.options_rlb = new XSystem.WinControls.RadioListBox();
			this.listview = new XSystem.WinControls.ListViews.FastObjectListView();
			this.name_col = new XSystem.WinControls.ListViews.OLVColumn();
			this.effect_col = new XSystem.WinControls.ListViews.OLVColumn();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem = new ToolStripMenuItem();
			this.addMoreToolStripMenuItem = new ToolStripMenuItem();
			this.panel1 = new Panel();
			this.panel3 = new Panel();
			this.xButton1 = new XSystem.Skin.XButton();
			this.ok_BTN = new XSystem.Skin.XButton();
			this.xlanguageHelper1 = new XSystem.Globalization.LanguageHelper(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listview)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioListBox1);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = TextCodec.DecodeBase64("ZwByAG8AdQBwAEIAbwB4ADEA");
			this.groupBox1.Padding = new Padding(10, 3, 5, 8);
			this.groupBox1.Size = new Size(200, 82);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = TextCodec.DecodeBase64("SQBtAHAAbwByAHQAIAB0AG8A");
			this.xlanguageHelper1.SetTextLanguageKey(this.groupBox1, TextCodec.DecodeBase64("SQBtAHAAbwByAHQARABpAGEAbABvAGcAXwBUAGUAeAB0AHMAXwBPAHAAdABpAG8AbgBzAA=="));
			// 
			// radioListBox1
			// 
			this.radioListBox1.BackColor = Color.Transparent;
			this.radioListBox1.BorderStyle = BorderStyle.None;
			this.radioListBox1.Dock = DockStyle.Fill;
			this.radioListBox1.DrawMode = DrawMode.OwnerDrawFixed;
			this.radioListBox1.ForeColor = SystemColors.WindowText;
			this.radioListBox1.FormattingEnabled = true;
			this.radioListBox1.ItemHeight = 18;
			this.radioListBox1.Location = new Point(10, 16);
			this.radioListBox1.Name = TextCodec.DecodeBase64("");
			this.radioListBox1.Size = new Size(185, 58);
			this.radioListBox1.TabIndex = 0;
			this.radioListBox1.SelectedIndexChanged += new EventHandler(this.radioListBox1_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.options_rlb);
			this.groupBox2.Location = new Point(218, 12);
			this.groupBox2.Name = TextCodec.DecodeBase64("ZwByAG8AdQBwAEIAbwB4ADIA");
			this.groupBox2.Padding = new Padding(10, 3, 5, 8);
			this.groupBox2.Size = new Size(200, 82);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = TextCodec.DecodeBase64("");
			this.xlanguageHelper1.SetTextLanguageKey(this.groupBox2, TextCodec.DecodeBase64("SQBtAHAAbwByAHQARABpAGEAbABvAGcAXwBUAGUAeAB0AHMAXwBPAHAAdABpAG8AbgBzADIA"));
			// 
			// options_rlb
			// 
			this.options_rlb.BackColor = Color.Transparent;
			this.options_rlb.BorderStyle = BorderStyle.None;
			this.options_rlb.Dock = DockStyle.Fill;
			this.options_rlb.DrawMode = DrawMode.OwnerDrawFixed;
			this.options_rlb.ForeColor = SystemColors.WindowText;
			this.options_rlb.FormattingEnabled = true;
			this.options_rlb.ItemHeight = 18;
			this.options_rlb.Location = new Point(10, 16);
			this.options_rlb.Name = TextCodec.DecodeBase64("");
			this.options_rlb.Size = new Size(185, 58);
			this.options_rlb.TabIndex = 0;
			this.options_rlb.SelectedIndexChanged += new EventHandler(this.options_rlb_SelectedIndexChanged);
			// 
			// listview
			// 
			this.listview.Activation = ItemActivation.TwoClick;
			this.listview.AllColumns.Add(this.name_col);
			this.listview.AllColumns.Add(this.effect_col);
			this.listview.BackColor = Color.White;
			this.listview.CheckBoxes = false;
			this.listview.Columns.AddRange(new ColumnHeader[] {
				this.name_col,
				this.effect_col});
			this.listview.ContextMenuStrip = this.contextMenuStrip1;
			this.listview.Cursor = Cursors.Default;
			this.listview.Dock = DockStyle.Fill;
			this.listview.EmptyListMsg = TextCodec.DecodeBase64("RQBtAHAAdAB5AA==");
			this.listview.EmptyListMsgFont = new Font(TextCodec.DecodeBase64("TAB1AGMAaQBkAGEAIABDAG8AbgBzAG8AbABlAA=="), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.listview.ForeColor = Color.Black;
			this.listview.FullRowSelect = true;
			this.listview.Location = new Point(0, 100);
			this.listview.Name = TextCodec.DecodeBase64("");
			this.listview.OwnerDraw = true;
			this.listview.ShowGroups = false;
			this.listview.ShowItemCountOnGroups = true;
			this.listview.Size = new Size(607, 318);
			this.listview.TabIndex = 1;
			this.listview.UseCompatibleStateImageBehavior = false;
			this.listview.UseTranslucentSelection = true;
			this.listview.View = View.Details;
			this.listview.VirtualMode = true;
			this.listview.KeyUp += new KeyEventHandler(this.listview_KeyUp);
			// 
			// name_col
			// 
			this.name_col.Text = TextCodec.DecodeBase64("TgBhAG0AZQA=");
			this.xlanguageHelper1.SetTextLanguageKey(this.name_col, TextCodec.DecodeBase64(""));
			this.name_col.Width = 200;
			// 
			// effect_col
			// 
			this.effect_col.Text = TextCodec.DecodeBase64("RQBmAGYAZQBjAHQA");
			this.xlanguageHelper1.SetTextLanguageKey(this.effect_col, TextCodec.DecodeBase64("SQBtAHAAbwByAHQARABpAGEAbABvAGcAXwBIAGUAYQBkAGUAcgBzAF8ARQBmAGYAZQBjAHQA"));
			this.effect_col.Width = 100;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.deleteToolStripMenuItem,
				this.addMoreToolStripMenuItem});
			this.contextMenuStrip1.Name = TextCodec.DecodeBase64("");
			this.contextMenuStrip1.Size = new Size(128, 48);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Image = Properties.Resources.delete_16_16;
			this.deleteToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.deleteToolStripMenuItem.Name = TextCodec.DecodeBase64("ZABlAGwAZQB0AGUAVABvAG8AbABTAHQAcgBpAHAATQBlAG4AdQBJAHQAZQBtAA==");
			this.deleteToolStripMenuItem.Size = new Size(127, 22);
			this.deleteToolStripMenuItem.Text = TextCodec.DecodeBase64("");
			this.xlanguageHelper1.SetTextLanguageKey(this.deleteToolStripMenuItem, TextCodec.DecodeBase64("SQBtAHAAbwByAHQARABpAGEAbABvAGcAXwBNAGUAbgB1AF8ARABlAGwAZQB0AGUA"));
			this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// addMoreToolStripMenuItem
			// 
			this.addMoreToolStripMenuItem.Image = Properties.Resources.add_16_16;
			this.addMoreToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.addMoreToolStripMenuItem.Name = TextCodec.DecodeBase64("YQBkAGQATQBvAHIAZQBUAG8AbwBsAFMAdAByAGkAcABNAGUAbgB1AEkAdABlAG0A");
			this.addMoreToolStripMenuItem.Size = new Size(127, 22);
			this.addMoreToolStripMenuItem.Text = TextCodec.DecodeBase64("QQBkAGQAIABNAG8AcgBlAA==");
			this.xlanguageHelper1.SetTextLanguageKey(this.addMoreToolStripMenuItem, TextCodec.DecodeBase64("SQBtAHAAbwByAHQARABpAGEAbABvAGcAXwBNAGUAbgB1AF8AQQBkAGQA"));
			this.addMoreToolStripMenuItem.Click += new EventHandler(this.addMoreToolStripMenuItem_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = TextCodec.DecodeBase64("");
			this.panel1.Size = new Size(607, 100);
			this.panel1.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.xButton1);
			this.panel3.Controls.Add(this.ok_BTN);
			this.panel3.Dock = DockStyle.Bottom;
			this.panel3.Location = new Point(0, 418);
			this.panel3.Name = TextCodec.DecodeBase64("");
			this.panel3.Size = new Size(607, 30);
			this.panel3.TabIndex = 2;
			// 
			// xButton1
			// 
			this.xButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.xButton1.BackgroundImage = (Image)resources.GetObject(TextCodec.DecodeBase64("eABCAHUAdAB0AG8AbgAxAC4AQgBhAGMAawBnAHIAbwB1AG4AZABJAG0AYQBnAGUA"));
			this.xButton1.BorderColor = Color.FromArgb(119, 147, 185);
			this.xButton1.CornersInfo = new XSystem.Drawing.CornersInfo(3F);
			this.xButton1.DialogResult = DialogResult.Cancel;
			this.xButton1.FlatAppearance.BorderSize = 0;
			this.xButton1.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.xButton1.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.xButton1.FlatStyle = FlatStyle.Flat;
			this.xButton1.ForeColor = Color.FromArgb(21, 66, 189);
			this.xButton1.Image = null;
			this.xButton1.ImageHover = (Image)resources.GetObject(TextCodec.DecodeBase64("eABCAHUAdAB0AG8AbgAxAC4ASQBtAGEAZwBlAEgAbwB2AGUAcgA="));
			this.xButton1.ImageNormal = (Image)resources.GetObject(TextCodec.DecodeBase64("eABCAHUAdAB0AG8AbgAxAC4ASQBtAGEAZwBlAE4AbwByAG0AYQBsAA=="));
			this.xButton1.ImagePressed = (Image)resources.GetObject(TextCodec.DecodeBase64("eABCAHUAdAB0AG8AbgAxAC4ASQBtAGEAZwBlAFAAcgBlAHMAcwBlAGQA"));
			this.xButton1.Location = new Point(520, 4);
			this.xButton1.Name = TextCodec.DecodeBase64("eABCAHUAdAB0AG8AbgAxAA==");
			this.xButton1.ShowBorder = true;
			this.xButton1.Size = new Size(75, 23);
			this.xButton1.TabIndex = 1;
			this.xButton1.Text = TextCodec.DecodeBase64("");
			this.xlanguageHelper1.SetTextLanguageKey(this.xButton1, TextCodec.DecodeBase64(""));
			this.xButton1.TImage = (Image)resources.GetObject(TextCodec.DecodeBase64("eABCAHUAdAB0AG8AbgAxAC4AVABJAG0AYQBnAGUA"));
			this.xButton1.UseVisualStyleBackColor = true;
			// 
			// ok_BTN
			// 
			this.ok_BTN.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ok_BTN.BackgroundImage = (Image)resources.GetObject(TextCodec.DecodeBase64(""));
			this.ok_BTN.BorderColor = Color.FromArgb(119, 147, 185);
			this.ok_BTN.CornersInfo = new XSystem.Drawing.CornersInfo(3F);
			this.ok_BTN.FlatAppearance.BorderSize = 0;
			this.ok_BTN.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.ok_BTN.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.ok_BTN.FlatStyle = FlatStyle.Flat;
			this.ok_BTN.ForeColor = Color.FromArgb(21, 66, 189);
			this.ok_BTN.Image = null;
			this.ok_BTN.ImageHover = (Image)resources.GetObject(TextCodec.DecodeBase64(""));
			this.ok_BTN.ImageNormal = (Image)resources.GetObject(TextCodec.DecodeBase64(""));
			this.ok_BTN.ImagePressed = (Image)resources.GetObject(TextCodec.DecodeBase64("bwBrAF8AQgBUAE4ALgBJAG0AYQBnAGUAUAByAGUAcwBzAGUAZAA="));
			this.ok_BTN.Location = new Point(439, 4);
			this.ok_BTN.Name = TextCodec.DecodeBase64("");
			this.ok_BTN.ShowBorder = true;
			this.ok_BTN.Size = new Size(75, 23);
			this.ok_BTN.TabIndex = 0;
			this.ok_BTN.Text = TextCodec.DecodeBase64("TwBrAGEAeQA=");
			this.xlanguageHelper1.SetTextLanguageKey(this.ok_BTN, TextCodec.DecodeBase64("SQBtAHAAbwByAHQARABpAGEAbABvAGcAXwBCAHUAdAB0AG8AbgBzAF8ATwBLAA=="));
			this.ok_BTN.TImage = (Image)resources.GetObject(TextCodec.DecodeBase64(""));
			this.ok_BTN.UseVisualStyleBackColor = true;
			this.ok_BTN.Click += new EventHandler(this.ok_BTN_Click);
			// 
			// ImportOptions
			// 
			this.AcceptButton = this.ok_BTN;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.CancelButton = this.xButton1;
			this.ClientSize = new Size(607, 448);
			this.Controls.Add(this.listview);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.ForeColor = Color.Black;
			this.Name = TextCodec.DecodeBase64("SQBtAHAAbwByAHQATwBwAHQAaQBvAG4AcwA=");
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = TextCodec.DecodeBase64("SQBtAHAAbwByAHQAIABPAHAAdABpAG8AbgBzAA==");
			this.Load += new EventHandler(this.ImportOptionscs_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listview)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

        #region Nested Types
        /// <summary>
        /// One preview row: the file's full path, its file name, the chosen effect, and the target
        /// manager (null when ignored). It is immutable once built.
        /// </summary>
        private class ItemInfo {
			public ItemInfo(string path, string name, EffectTypes effect, IMGManagerFile manager) {
				FilePath = path;
				Name = name;
				Effect = effect;
				Manager = manager;
			}

			public string FilePath { get; private set; }

			public string Name { get; private set; }

			public EffectTypes Effect { get; private set; }

			public IMGManagerFile Manager { get; private set; }

			public enum EffectTypes {
				Add,
				Replace,
				Ignore
			}
        }

        private enum CommonOptions {
			ReplaceOnly = 1,
		}

		/// <summary>
		/// UpdateEverything casts SelectedOption to this enum when the target is the current
		/// archive, so its numeric values must match the Value of the items listed for that target.
		/// </summary>
		private enum ImportToCurrentOptions {
			AddOnly,
			ReplaceOnly,
			AddOrReplace
		}

		/// <summary>
		/// ReplaceOnly starts at 1, so a SelectedOption of 0 matches no rule here and every file
		/// becomes Ignore.
		/// </summary>
		private enum ImportToAllOpenedOptions {
			ReplaceOnly = 1,
			ReplaceOrAddInCurrent
		}
		#endregion
	}
}
