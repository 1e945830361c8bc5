/*
 * Paints a panel as a framed box with a vertical gradient fill, a header text placed left, centre
 * or right with an optional filled header box and image, and a one-pixel border drawn last over
 * the rest. All drawing happens in OnPaintBackground and reads the appearance properties at paint
 * time, so a change shows on the next repaint.
 */
namespace Ber
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Keretes csoport színátmenetes háttérrel és fejléccel
    /// </summary>
    public class GroupBoxControl : Panel
    {
        public enum HeaderPositioning
        {
            Left,
            Center,
            Right
        }

        public GroupBoxControl()
        {
            // Double buffering avoids flicker, and ResizeRedraw repaints the whole surface on
            // resize so the gradient is rebuilt for the new size.
            DoubleBuffered = true;
            ResizeRedraw = true;
            BorderColor = Color.Gray;
            GradientStartColor = Color.White;
            GradientEndColor = SystemColors.Control;
            HeaderColor = Color.LightCoral;
            HeaderFont = new Font("Verdana", 9.75F);
            HeaderText = "";
            // The top padding of 22 keeps docked child controls below the header area.
            Padding = new Padding(3, 22, 3, 3);
        }

        public Color BorderColor { get; set; }

        public Color GradientStartColor { get; set; }

        public Color GradientEndColor { get; set; }

        public bool HeaderBoxFill { get; set; }

        public Color HeaderColor { get; set; }

        public Font HeaderFont { get; set; }

        public Size HeaderMargin { get; set; }

        public HeaderPositioning HeaderPosition { get; set; }

        public string HeaderText { get; set; }

        public Image Image { get; set; }

        public Point ImageLocation { get; set; }

        public bool IsInfoBox { get; set; }

        public bool ModernStyle { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // One pixel less than the size because DrawRectangle with a one-pixel pen covers the
            // right and bottom edge coordinates, which would otherwise fall outside the control.
            Rectangle keret = new Rectangle(0, 0, Width - 1, Height - 1);
            // LinearGradientBrush throws for an empty rectangle, so a zero-sized panel skips the
            // fill.
            if (Width > 0 && Height > 0)
            {
                using (var hatter = new LinearGradientBrush(ClientRectangle, GradientStartColor, GradientEndColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(hatter, ClientRectangle);
                }
            }
            Size meret = TextRenderer.MeasureText(HeaderText, HeaderFont);
            // With Width 200 and a measured text width of 60, Center gives 70 and Right gives 134;
            // the header is then shifted by HeaderMargin and, when an image is set, by the image
            // width plus 4.
            int x = HeaderPosition == HeaderPositioning.Left ? 6 : HeaderPosition == HeaderPositioning.Center ? (Width - meret.Width) / 2 : Width - meret.Width - 6;
            Rectangle fejlec = new Rectangle(x + HeaderMargin.Width + (Image == null ? 0 : Image.Width + 4), 2 + HeaderMargin.Height, meret.Width, meret.Height);
            if (HeaderBoxFill)
            {
                using (var kitoltes = new SolidBrush(HeaderColor))
                {
                    e.Graphics.FillRectangle(kitoltes, fejlec);
                }
            }
            // White text on a filled header box, otherwise the text itself uses HeaderColor.
            TextRenderer.DrawText(e.Graphics, HeaderText, HeaderFont, fejlec, HeaderBoxFill ? Color.White : HeaderColor);
            if (Image != null)
            {
                // The image goes to ImageLocation on its own; the header rectangle only leaves
                // room for it.
                e.Graphics.DrawImage(Image, ImageLocation);
            }
            using (var toll = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(toll, keret);
            }
        }
    }
}
