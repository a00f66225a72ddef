/*
 * Builds a small always-on-top tool window from the manager's Info. A centred label names the
 * program and its new version, and a Download button is docked below it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XSystem.Update
{
    /// <summary>
    /// Says which new version is out and offers to download it.
    /// </summary>
    public class NewVersionAvailableDialog : Form
    {
        public NewVersionAvailableDialog(CheckForNewVersionManager manager)
        {
            Label message = new Label();
            message.Text = string.Format("{0} {1} is out.", manager.Info.Name, manager.Info.NewVersion);
            message.Dock = DockStyle.Fill;
            message.TextAlign = ContentAlignment.MiddleCenter;

            Button download = new Button();
            download.Text = "Download";
            download.Dock = DockStyle.Bottom;
            // Download asks the manager to open the new version's URL and then closes the dialog;
            // closing it any other way opens nothing.
            download.Click += delegate(object sender, EventArgs e)
            {
                manager.OpenNewVersionUrl();
                Close();
            };

            Controls.Add(message);
            Controls.Add(download);
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(250, 90);
        }
    }
}
