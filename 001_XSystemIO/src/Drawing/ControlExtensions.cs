using System.Drawing;
using System.Windows.Forms;

namespace XSystem.Drawing
{
    public static class ControlExtensions
    {
        /// <summary>
        /// The screen point of the control's top left.
        /// </summary>
        public static Point GetScreenPos(this Control control)
        {
            return control.PointToScreen(Point.Empty);
        }

        /// <summary>
        /// The screen point of the item's top left.
        /// </summary>
        public static Point GetScreenPos(this ListViewItem item)
        {
            return item.ListView.PointToScreen(item.Bounds.Location);
        }

        /// <summary>
        /// Opens the form at the given screen point.
        /// </summary>
        public static void SetLocation(this Form form, Point location)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
        }
    }
}
