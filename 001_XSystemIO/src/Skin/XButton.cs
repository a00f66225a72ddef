/*
 * Makes a Button whose border colour and on/off border map onto FlatAppearance, and whose Image
 * follows the mouse. It shows the hover image on enter, the normal one on leave, the pressed one
 * on down and the hover one again on up. Each state image is optional; a null one leaves the
 * current Image as it is.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XSystem.Drawing;

namespace XSystem.Skin
{
    /// <summary>
    /// A flat button with a coloured border and an image for each of its states.
    /// </summary>
    public class XButton : Button
    {
        public Color BorderColor
        {
            get { return FlatAppearance.BorderColor; }
            set { FlatAppearance.BorderColor = value; }
        }

        public bool ShowBorder
        {
            get { return FlatAppearance.BorderSize > 0; }
            // On sets a 1-pixel border and off sets 0; any other size set elsewhere still reads as
            // on.
            set { FlatAppearance.BorderSize = value ? 1 : 0; }
        }

        public CornersInfo CornersInfo { get; set; }

        public Image ImageNormal { get; set; }

        public Image ImageHover { get; set; }

        public Image ImagePressed { get; set; }

        public Image TImage { get; set; }

        private void ShowImage(Image image)
        {
            if (image != null)
                Image = image;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            ShowImage(ImageHover);
            // The image is swapped before the base handler runs, so MouseEnter subscribers already
            // see the new Image.
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            ShowImage(ImageNormal);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ShowImage(ImagePressed);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ShowImage(ImageHover);
            base.OnMouseUp(e);
        }
    }
}
