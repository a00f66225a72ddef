using TextCodec = TextDecoder;

namespace IMGManager
{
    partial class AssociatedProgramsDialog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssociatedProgramsDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.delete_BTN = new XSystem.Skin.XButton();
            this.add_BTN = new XSystem.Skin.XButton();
            this.listview = new XSystem.WinControls.ListViews.FastObjectListView();
            this.extension_col = new XSystem.WinControls.ListViews.OLVColumn();
            this.programPath_col = new XSystem.WinControls.ListViews.OLVColumn();
            this.argument_col = new XSystem.WinControls.ListViews.OLVColumn();
            this.xlanguageHelper1 = new XSystem.Globalization.LanguageHelper(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listview)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.delete_BTN);
            this.panel1.Controls.Add(this.add_BTN);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(580, 0);
            this.panel1.Name = TextCodec.DecodeBase64("");
            this.panel1.Size = new System.Drawing.Size(88, 313);
            this.panel1.TabIndex = 0;
            // 
            // delete_BTN
            // 
            this.delete_BTN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.delete_BTN.BorderColor = System.Drawing.Color.FromArgb(119, 147, 185);
            this.delete_BTN.CornersInfo = new XSystem.Drawing.CornersInfo(3F);
            this.delete_BTN.FlatAppearance.BorderSize = 0;
            this.delete_BTN.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.delete_BTN.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.delete_BTN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.delete_BTN.ForeColor = System.Drawing.Color.FromArgb(21, 66, 189);
            this.delete_BTN.Image = null;
            this.delete_BTN.ImageHover = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.delete_BTN.ImageNormal = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.delete_BTN.ImagePressed = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.delete_BTN.Location = new System.Drawing.Point(6, 41);
            this.delete_BTN.Name = TextCodec.DecodeBase64("");
            this.delete_BTN.ShowBorder = true;
            this.delete_BTN.Size = new System.Drawing.Size(75, 23);
            this.delete_BTN.TabIndex = 1;
            this.delete_BTN.Text = TextCodec.DecodeBase64("");
            this.xlanguageHelper1.SetTextLanguageKey(this.delete_BTN, TextCodec.DecodeBase64(""));
            this.delete_BTN.TImage = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.delete_BTN.UseVisualStyleBackColor = true;
            this.delete_BTN.Click += new System.EventHandler(this.delete_BTN_Click);
            // 
            // add_BTN
            // 
            this.add_BTN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.add_BTN.BorderColor = System.Drawing.Color.FromArgb(119, 147, 185);
            this.add_BTN.CornersInfo = new XSystem.Drawing.CornersInfo(3F);
            this.add_BTN.FlatAppearance.BorderSize = 0;
            this.add_BTN.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.add_BTN.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.add_BTN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.add_BTN.ForeColor = System.Drawing.Color.FromArgb(21, 66, 189);
            this.add_BTN.Image = null;
            this.add_BTN.ImageHover = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.add_BTN.ImageNormal = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64("YQBkAGQAXwBCAFQATgAuAEkAbQBhAGcAZQBOAG8AcgBtAGEAbAA="))));
            this.add_BTN.ImagePressed = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.add_BTN.Location = new System.Drawing.Point(6, 12);
            this.add_BTN.Name = TextCodec.DecodeBase64("");
            this.add_BTN.ShowBorder = true;
            this.add_BTN.Size = new System.Drawing.Size(75, 23);
            this.add_BTN.TabIndex = 0;
            this.add_BTN.Text = TextCodec.DecodeBase64("QQBkAGQA");
            this.xlanguageHelper1.SetTextLanguageKey(this.add_BTN, TextCodec.DecodeBase64(""));
            this.add_BTN.TImage = ((System.Drawing.Image)(resources.GetObject(TextCodec.DecodeBase64(""))));
            this.add_BTN.UseVisualStyleBackColor = true;
            this.add_BTN.Click += new System.EventHandler(this.add_BTN_Click);
            // 
            // listview
            // 
            this.listview.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.listview.AllColumns.Add(this.extension_col);
            this.listview.AllColumns.Add(this.programPath_col);
            this.listview.AllColumns.Add(this.argument_col);
            this.listview.BackColor = System.Drawing.Color.White;
            this.listview.CheckBoxes = false;
            this.listview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.extension_col,
            this.programPath_col,
            this.argument_col});
            this.listview.Cursor = System.Windows.Forms.Cursors.Default;
            this.listview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listview.EmptyListMsg = TextCodec.DecodeBase64("RQBtAHAAdAB5AA==");
            this.listview.EmptyListMsgFont = new System.Drawing.Font(TextCodec.DecodeBase64("TAB1AGMAaQBkAGEAIABDAG8AbgBzAG8AbABlAA=="), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listview.ForeColor = System.Drawing.Color.Black;
            this.listview.FullRowSelect = true;
            this.listview.Location = new System.Drawing.Point(0, 0);
            this.listview.Name = TextCodec.DecodeBase64("");
            this.listview.OwnerDraw = true;
            this.listview.ShowGroups = false;
            this.listview.ShowItemCountOnGroups = true;
            this.listview.Size = new System.Drawing.Size(580, 313);
            this.listview.TabIndex = 1;
            this.listview.UseCompatibleStateImageBehavior = false;
            this.listview.UseTranslucentSelection = true;
            this.listview.View = System.Windows.Forms.View.Details;
            this.listview.VirtualMode = true;
            this.listview.ItemActivate += new System.EventHandler(this.listview_ItemActivate);
            this.listview.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listview_KeyUp);
            // 
            // extension_col
            // 
            this.extension_col.Text = "";
            this.xlanguageHelper1.SetTextLanguageKey(this.extension_col, TextCodec.DecodeBase64("QQBzAHMAbwBjAGkAYQB0AGUAUAByAG8AZwByAGEAbQBzAF8ASABlAGEAZABlAHIAcwBfAEUAeAB0AGUAbgBzAGkAbwBuAA=="));
            // 
            // programPath_col
            // 
            this.programPath_col.Text = "";
            this.xlanguageHelper1.SetTextLanguageKey(this.programPath_col, TextCodec.DecodeBase64("QQBzAHMAbwBjAGkAYQB0AGUAUAByAG8AZwByAGEAbQBzAF8ASABlAGEAZABlAHIAcwBfAFAAcgBvAGcAcgBhAG0AUABhAHQAaAA="));
            this.programPath_col.Width = 300;
            // 
            // argument_col
            // 
            this.argument_col.Text = "";
            this.xlanguageHelper1.SetTextLanguageKey(this.argument_col, TextCodec.DecodeBase64("QQBzAHMAbwBjAGkAYQB0AGUAUAByAG8AZwByAGEAbQBzAF8ASABlAGEAZABlAHIAcwBfAEEAcgBnAHUAbQBlAG4AdAA="));
            this.argument_col.ToolTipText = "";
            this.argument_col.Width = 150;
            // 
            // AssociatedProgramsDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(668, 313);
            this.Controls.Add(this.listview);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = TextCodec.DecodeBase64("");
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = TextCodec.DecodeBase64("QQBzAHMAbwBjAGkAYQB0AGUAIABQAHIAbwBnAHIAYQBtAHMA");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssociatedProgramsDialog_FormClosing);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listview)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private XSystem.WinControls.ListViews.FastObjectListView listview;
        private XSystem.WinControls.ListViews.OLVColumn extension_col;
        private XSystem.WinControls.ListViews.OLVColumn programPath_col;
        private XSystem.WinControls.ListViews.OLVColumn argument_col;
        private XSystem.Skin.XButton delete_BTN;
        private XSystem.Skin.XButton add_BTN;
        private XSystem.Globalization.LanguageHelper xlanguageHelper1;
    }
}
