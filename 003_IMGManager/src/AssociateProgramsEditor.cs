/*
 * Shows a small fixed dialog with extension, program and argument fields, filled from the given
 * AssociatedProgramInfo when there is one. OK checks that the extension and program aren't blank.
 * It then stores a new AssociatedProgramInfo in Settings.AssociatedProgramInfos under the trimmed
 * extension and closes with DialogResult.OK. Cancel closes without storing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMGManager.Properties;
using XSystem.Core;

namespace IMGManager
{
    /// <summary>
    /// Edits an associated program, or a new one when given null.
    /// </summary>
    public class AssociateProgramsEditor : Form
    {
        /// <summary>
        /// Null when adding; otherwise its Extension is the key removed on OK.
        /// </summary>
        private readonly AssociatedProgramInfo info;
        private readonly TextBox extension_TB = new TextBox();
        private readonly TextBox programPath_TB = new TextBox();
        private readonly TextBox argument_TB = new TextBox();

        public AssociateProgramsEditor(AssociatedProgramInfo info)
        {
            this.info = info;
            if (info != null)
            {
                extension_TB.Text = info.Extension;
                programPath_TB.Text = info.ProgramPath;
                argument_TB.Text = info.ArgumentFormat;
            }

            // Rows are 28 pixels apart, and each label sits 3 pixels lower than its text box so
            // the texts line up.
            AddRow(0, "Extension", extension_TB);
            AddRow(1, "Program", programPath_TB);
            AddRow(2, "Arguments", argument_TB);
            // AddRow set the width to 245, and trimming 45 leaves 200. The box then ends at 285,
            // and the 40-pixel browse button placed at 290 ends at 330, level with the other
            // boxes' right edge.
            programPath_TB.Width -= 45;
            Button browse_BTN = new Button { Text = "...", Location = new Point(programPath_TB.Right + 5, programPath_TB.Top - 1), Width = 40 };
            browse_BTN.Click += browse_BTN_Click;
            Button ok_BTN = new Button { Text = "OK", Location = new Point(175, 100) };
            ok_BTN.Click += ok_BTN_Click;
            // Cancel closes the dialog through its DialogResult. OK has no DialogResult and closes
            // only when its click handler sets one, so a failed check keeps the dialog open.
            Button cancel_BTN = new Button { Text = "Cancel", Location = new Point(255, 100), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { browse_BTN, ok_BTN, cancel_BTN });

            AcceptButton = ok_BTN;
            CancelButton = cancel_BTN;
            Icon = Resources.IMG_Manager_2;
            Text = "Associated program";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 135);
        }

        private void AddRow(int row, string label, TextBox textBox)
        {
            Controls.Add(new Label { Text = label, Location = new Point(10, 13 + row * 28), AutoSize = true });
            textBox.Location = new Point(85, 10 + row * 28);
            textBox.Width = 245;
            Controls.Add(textBox);
        }

        private void browse_BTN_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // The file dialog starts from the current path, and the field changes only when
                // the user confirms.
                ofd.FileName = programPath_TB.Text;
                if (ofd.ShowDialog(this) == DialogResult.OK)
                    programPath_TB.Text = ofd.FileName;
            }
        }

        private void ok_BTN_Click(object sender, EventArgs e)
        {
            // Fields holding only whitespace count as empty.
            if (extension_TB.Text.Trim().Length == 0 || programPath_TB.Text.Trim().Length == 0)
            {
                CoreTools.ShowInfo("Give the extension and the program.");
                return;
            }

            // The old entry is removed first, so changing the extension moves the program rather
            // than leaving a copy under the old key. When the extension is unchanged, the
            // assignment below puts the entry back.
            if (info != null)
                Settings.AssociatedProgramInfos.Remove(info.Extension);
            // Extension and program are trimmed, while the argument text is kept exactly as typed.
            // Whatever was stored under the trimmed extension is replaced by this new object.
            Settings.AssociatedProgramInfos[extension_TB.Text.Trim()] = new AssociatedProgramInfo
            {
                Extension = extension_TB.Text.Trim(),
                ProgramPath = programPath_TB.Text.Trim(),
                ArgumentFormat = argument_TB.Text
            };
            DialogResult = DialogResult.OK;
        }
    }
}
