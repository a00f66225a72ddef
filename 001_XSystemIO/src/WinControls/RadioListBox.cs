/*
 * Draws each list box item as a radio-button circle followed by its text; only the item at the
 * selected index is drawn checked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace XSystem.WinControls
{
    /// <summary>
    /// A list box whose items show as radio buttons, the selected one checked.
    /// </summary>
    public class RadioListBox : ListBox
    {
        public RadioListBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // DrawItem can arrive with index -1, for example in an empty list, and there is
            // nothing to draw then.
            if (e.Index < 0)
                return;

            // The circle is the item height less a 2-pixel margin on each side. A 16-pixel item
            // gives a 12-pixel circle at x+2 and text from x+18, leaving a 4-pixel gap.
            int size = e.Bounds.Height - 4;
            ControlPaint.DrawRadioButton(e.Graphics, new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, size, size),
                e.Index == SelectedIndex ? ButtonState.Checked : ButtonState.Normal);
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font,
                new Rectangle(e.Bounds.X + size + 6, e.Bounds.Y, e.Bounds.Width - size - 6, e.Bounds.Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
