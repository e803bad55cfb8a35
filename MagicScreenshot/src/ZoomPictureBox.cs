/*
 * Paints the picture box's image scaled to fit while keeping its aspect ratio, but only when
 * SizeMode is StretchImage; other modes and a missing image use the standard painting. An image at
 * or below the size limits is painted by the base class, and the control then switches to
 * CenterImage.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Magic_Screenshot
{
    public class ZoomPictureBox : PictureBox
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ZoomPictureBox()
        {
            // The stretch path below fills the background itself, since this style skips the
            // separate background-erase step.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        /// <summary>
        /// Paints the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Image == null)
            {
                base.OnPaint(pe);
                return;
            }

            if (SizeMode != PictureBoxSizeMode.StretchImage)
            {
                base.OnPaint(pe);
            }
            else
            {
                // Reads the file at ImageLocation again only to check its size; this copy is
                // disposed, and drawing uses Image.
                using (Image img = Image.FromFile(ImageLocation))
                {
                    if (img.Width <= 184 || img.Height <= 180)
                    {
                        base.OnPaint(pe);
                        // Once the mode changes, later paints take the base branch above.
                        SizeMode = PictureBoxSizeMode.CenterImage;
                        return;
                    }

                }
                using (SolidBrush bgBrush = new SolidBrush(this.BackColor))
                {
                    pe.Graphics.FillRectangle(bgBrush, new Rectangle(0, 0, this.Width, this.Height));
                }
                float imageWidth = 0;
                float imageHeight = 0;
                float scaleFactorH = (float)this.Width / Image.Width;
                float scaleFactorV = (float)this.Height / Image.Height;
                // The smaller ratio is used so the whole image fits. For example, a 400x300
                // control and an 800x400 image give ratios of 0.5 and 0.75, so the image is drawn
                // at 400x200 with offset (0, 50).
                if (scaleFactorH < scaleFactorV)
                {
                    imageWidth = Image.Width * scaleFactorH;
                    imageHeight = Image.Height * scaleFactorH;
                }
                else
                {
                    imageWidth = Image.Width * scaleFactorV;
                    imageHeight = Image.Height * scaleFactorV;
                }
                pe.Graphics.DrawImage(Image,
                                     (this.Width - imageWidth) / 2,
                                     (this.Height - imageHeight) / 2,
                                      imageWidth, imageHeight);
                pe.Graphics.Flush();
            }

        }
    }
}
