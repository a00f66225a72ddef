/*
 * Shows a developer message as plain text in a read-only, vertically scrolling box that fills the
 * form, with the priority's name as the title.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using XSystem.Update.Checker;

namespace XSystem.Update
{
    /// <summary>
    /// Shows the developer's message as text, with its markup taken out.
    /// </summary>
    public class DeveloperMessageDialog : Form
    {
        private readonly TextBox message_TB = new TextBox();

        public DeveloperMessageDialog()
        {
            message_TB.Multiline = true;
            message_TB.ReadOnly = true;
            message_TB.ScrollBars = ScrollBars.Vertical;
            message_TB.Dock = DockStyle.Fill;
            Controls.Add(message_TB);
            ClientSize = new System.Drawing.Size(400, 250);
            StartPosition = FormStartPosition.CenterParent;
        }

        public void DisplayHtml(string html, Priority priority)
        {
            // Tags are stripped before entities are decoded, so an encoded tag such as &lt;b&gt;
            // is shown as <b> instead of being removed.
            message_TB.Text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty));
            Text = priority.ToString();
        }
    }
}
