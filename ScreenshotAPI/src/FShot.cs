/*
 * Captures the primary screen into a bitmap, then shows it in a borderless topmost form where the
 * user can drag out a region and, if asked, draw marker strokes or typed text on it before the
 * result is cropped and handed back. MakeShot drives the flow: it captures, sizes the form to the
 * screen, and either shows the dialog and lets a one-tick timer call DoShot, or calls DoShot
 * directly, which picks full-screen close, full-screen edit or region select. Mouse handlers move
 * mState from Select to Edit through GoEdit, and the panel's buttons end the dialog, with
 * MakeImageFromRect replacing mImage by the crop. mImage is shared by painting, marker drawing and
 * text drawing, so strokes land in the returned image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using System.Media;
using System.Drawing.Imaging;

namespace ScreenshotAPI
{
    /// <summary>
    /// Holds one capture session; callers create a new instance per shot, while the sound player
    /// and pointer-visibility flag are static and shared by all instances.
    /// </summary>
    public class FShot : Form, IDisposable
    {
        /// <summary>
        /// As an explicit interface method, this runs only through an IDisposable reference.
        /// Form.Dispose() goes through Dispose(bool) instead; this ends with it. The image that
        /// MakeShot returned is the caller's and is not disposed here.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (mSound != null) mSound.Dispose();
            if (mImage != null) mImage.Dispose();
            if (mGrayImage != null) mGrayImage.Dispose();
            if (mMarkerCopy != null) mMarkerCopy.Dispose();
            if (mMarkerGraphics != null)
            {
                mMarkerGraphics.Flush();
                mMarkerGraphics.Dispose();
            }
            SelectionPen.Dispose();
            if (mPencil != null) mPencil.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// In Select, the drag anchor; in Edit, the previous stroke point, with X set to -1 by
        /// MouseDown to mark that no segment has been drawn yet.
        /// </summary>
        private Point mStartPoint = new Point ( );
        private Point mNewPoint = new Point ( );
        /// <summary>
        /// Region in form coordinates that PaintSelect rebuilds during a drag; it bounds marker
        /// painting, typed text and the final crop, and EditScreen sets it to the whole client
        /// area.
        /// </summary>
        private Rectangle mSelectedRect = new Rectangle ( );
        private bool mFullScreen;
        private bool mUseMarker;
        /// <summary>
        /// The screen capture; GoEdit points mMarkerGraphics at it, so strokes and typed text
        /// change it in place, and MakeImageFromRect replaces it with the crop.
        /// </summary>
        private Image mImage;
        /// <summary>
        /// Grayscale copy drawn outside the selection; it stays null in full-screen edit, which
        /// PaintEdit uses to skip the backdrop and border.
        /// </summary>
        private Image mGrayImage;
        /// <summary>
        /// Unmarked snapshot of mImage taken when editing starts; Clear paints it back over mImage.
        /// </summary>
        private Image mMarkerCopy;
        private Graphics mMarkerGraphics;
        private EShotState mState;
        private bool mMouseDown;
        private Brush SightBrush = Brushes.LimeGreen;
        private Pen SelectionPen = new Pen(Color.Red, 2);
        /// <summary>
        /// Static so the wave file is loaded once per process rather than per shot.
        /// </summary>
        private static SoundPlayer mSound = null;
        private Cursor mPencil;
        /// <summary>
        /// Outcome read by callers after MakeShot: Save or Unknown from the Save and Send buttons,
        /// other values when the shot is abandoned.
        /// </summary>
        public InvalidReturn InvalidReturn;
        /// <summary>
        /// Advanced on each tmrDash tick so the selection border's dashes appear to crawl.
        /// </summary>
        int mDashOffset = 0;
        /// <summary>
        /// Tracks whether this code has hidden the system pointer, so Cursor.Hide and Cursor.Show
        /// are each called only on a real change.
        /// </summary>
        private static bool mCursorVisible = true;

        /// <summary>
        /// Text caret position in form coordinates; startX is the column a carriage return goes
        /// back to.
        /// </summary>
        private int x = 0, y = 0, startX = 0;

        /// <summary>
        /// Thickness in pixels of the crosshair lines; also the gap left for the caret after the
        /// last glyph.
        /// </summary>
        private const int SightWidth = 3;
        /// <summary>
        /// Marker stroke width and first-dot diameter in pixels.
        /// </summary>
        int mMarkerR = 5;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer tmrFlash;
        private WProperties pnlProperties;
        private System.Windows.Forms.Timer tmrDash;
        private System.Windows.Forms.PictureBox pbCursor;
        private System.Windows.Forms.Timer tmrCursor;

        public FShot()
        {
            // Exceptions are swallowed so a missing or unreadable sound file does not stop the
            // capture; LoadAsync reads the file in the background.
            if (mSound == null)
            {
                try
                {
                    mSound = new SoundPlayer(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "photo.wav");
                    mSound.LoadAsync();
                }
                catch
                {
                }
            }
            // The pencil cursor is optional; when it is missing or unreadable mPencil stays null
            // and MouseMove keeps the arrow over the selection.
            if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "Pencil.cur"))
            {
                try
                {
                    mPencil = new Cursor(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "Pencil.cur");
                }
                catch
                {
                    mPencil = null;
                }
            }
            else mPencil = null;
            this.InitializeComponent();
            // Wired after InitializeComponent because pnlProperties exists only from then on.
            pnlProperties.btnCancel.Click += this.btnCancel_Click;
            pnlProperties.btnClear.Click += this.btnClear_Click;
            pnlProperties.btnSend.Click += this.btnSend_Click;
            pnlProperties.btnSave.Click += this.btnSave_Click;
            pnlProperties.OnColorChanged += this.pnlProperties_OnColorChanged;
            pnlProperties.OnInputChanged += this.pnlProperties_OnInputChanged;
            pnlProperties.OnDescriptClick += this.pnlProperties_OnDescriptClick;
            // Flat dashes for the selection border, whose offset tmrDash animates.
            SelectionPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            SelectionPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            TopMost = true;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Ignored outside Edit. An empty selection leaves a null result; otherwise mImage
            // becomes the cropped, marked image that MakeShot returns.
            if (mState == EShotState.Edit)
            {
                if (mSelectedRect.Width > 0 && mSelectedRect.Height > 0)
                {
                    InvalidReturn = InvalidReturn.Save;
                    MakeImageFromRect();
                }
                else
                    mImage = null;
                Close();
            }
        }

        void pnlProperties_OnDescriptClick(object sender, EventArgs e)
        {
            HideCursor();
        }

        void pnlProperties_OnColorChanged(object sender, EventArgs e)
        {
            HideCursor();
        }
        /// <summary>
        /// Builds the text caret image: a solid bar SightWidth - 1 = 2 pixels wide and 20 high in
        /// the current marker colour.
        /// </summary>
        private Image CreateCursor()
        {
            Image res = new Bitmap(SightWidth - 1, 20);
            Graphics g = Graphics.FromImage(res);
            g.FillRectangle(new SolidBrush(pnlProperties.SelectedMarkerColor), 0, 0,
                            res.Width, res.Height);
            g.Dispose();
            return res;
        }

        void pnlProperties_OnInputChanged(object sender, EventArgs e)
        {
            // Takes the panel's cursor for the chosen tool, so MouseMove shows it over the
            // selection.
            mPencil = pnlProperties.mPencil;
            if (pnlProperties.shotState == EShotState.Edit)
            {
                HideCursor();
            }
        }

        private void btnSend_Click(object sender, System.EventArgs e)
        {
            if (mState == EShotState.Edit)
            {
                if (mSelectedRect.Width > 0 && mSelectedRect.Height > 0)
                {
                    // Same path as Save; only the InvalidReturn value differs.
                    InvalidReturn = InvalidReturn.Unknown;
                    MakeImageFromRect();
                }
                else
                    mImage = null;
                Close();
            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            // Null until GoEdit; copying mMarkerCopy back over mImage erases every stroke and
            // typed character at once.
            if (mMarkerGraphics != null)
            {
                mMarkerGraphics.DrawImage(mMarkerCopy, 0, 0);
                HideCursor();
                Invalidate();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                InvalidReturn = InvalidReturn.Cancel;
                mImage = null;
                Close();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs the whole capture synchronously and returns the image, or null when the shot is
        /// cancelled or the selection is empty.
        /// </summary>
        internal Image MakeShot(bool pFullScreen, bool pUseMarkerPaint, bool pUseFlash)
        {
            pbCursor.Visible = false;
            if (mSound != null)
            {
                try
                {
                    mSound.Play();
                }
                catch
                {
                }
            }
            // The capture is taken before the form is shown, so the form itself does not appear in
            // it.
            CaptureScreen();
            this.SuspendLayout();
            // Covering the primary screen from its origin makes form coordinates equal capture
            // pixels, which painting, marker drawing and the crop rely on.
            this.Width = Screen.PrimaryScreen.Bounds.Width;
            this.Height = Screen.PrimaryScreen.Bounds.Height;
            this.Top = 0;
            this.Left = 0;
            mFullScreen = pFullScreen;
            mUseMarker = pUseMarkerPaint;
            this.ResumeLayout();
            // ShowDialog blocks until the form closes; the 1 ms timer then calls DoShot while the
            // form is already showing.
            if (pUseFlash)
            {
                tmrFlash.Start();
                ShowDialog();
            } else {
                DoShot();
            }

            // Handed to the caller, so disposing this form leaves it alone.
            Image shot = mImage;
            mImage = null;
            return shot;
        }


        private void tmrFlash_Tick(System.Object sender, System.EventArgs e)
        {
            tmrFlash.Stop();
            DoShot();
        }

        /// <summary>
        /// Full screen without marker ends at once with the whole capture; full screen with marker
        /// goes straight to editing; otherwise region selection starts. ShowDialog is called only
        /// when the form is not already shown, as on the flash path.
        /// </summary>
        private void DoShot()
        {
            if (mFullScreen && !mUseMarker)
            {
                // mImage still holds the full capture, which MakeShot then returns.
                Close();
                return;
            }
            if (mFullScreen && mUseMarker)
            {
                EditScreen();
                if (!Visible)
                {
                    ShowDialog();
                }
                return;
            }
            if (!mFullScreen)
            {
                SelectArea();
                if (!Visible)
                {
                    ShowDlg();
                }
                return;
            }
        }

        private void ShowDlg()
        {
            ShowDialog();
        }

        private void SelectArea()
        {
            // The green crosshair drawn in PaintSelect stands in for the hidden system pointer.
            CursorVisible = false;
            mGrayImage = new Bitmap(mImage.Width, mImage.Height);

            // The matrix rows weight input R, G and B into every output channel alike, so pure red
            // 255 becomes 0.3 × 255 ≈ 77 in R, G and B, with alpha kept.
            using (Graphics g = Graphics.FromImage(mGrayImage))
            {
                // create grayscale ColorMatrix
                ColorMatrix cm = new ColorMatrix(new float[][] { new float[]{0.3f, 0.3f, 0.3f, 0, 0},
					new float[]{0.59f, 0.59f, 0.59f, 0, 0},
					new float[]{0.11f, 0.11f, 0.11f, 0, 0},
					new float[]{0, 0, 0, 1, 0},
					new float[]{0, 0, 0, 0, 1}
				});

                // create some image attributes
                ImageAttributes attributes = new ImageAttributes();

                // set the color matrix attribute
                attributes.SetColorMatrix(cm);

                // draw the original image on the new image
                // using the image attributes
                g.DrawImage(mImage, new Rectangle(0, 0, mImage.Width, mImage.Height),
                            0, 0, mImage.Width, mImage.Height, GraphicsUnit.Pixel, attributes);
            }

            mState = EShotState.Select;
            // The pointer is centred and MouseMove is called at once so mNewPoint and the
            // crosshair match it before the user moves; the null event args are read only in the
            // Edit branch.
            mNewPoint = new Point(mImage.Width, mImage.Height);
            Cursor.Position = new Point(mImage.Width / 2, mImage.Height / 2);
            FShot_MouseMove(this, null);
            tmrDash.Start();
        }


        private void EditScreen()
        {
            // The whole client area becomes the selection, so editing and the crop cover the full
            // screen.
            mSelectedRect = this.ClientRectangle;
            GoEdit();
        }


        private void CaptureScreen()
        {
            // Only the primary screen is copied, from its top-left corner at its pixel size.
            mImage = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics graph = Graphics.FromImage(mImage);

            try
            {
                graph.CopyFromScreen(0, 0, 0, 0, Screen.PrimaryScreen.Bounds.Size);
            }
            finally
            {
                if (graph != null)
                    graph.Dispose();
            }
        }

        private void FShot_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            switch (mState)
            {
                case EShotState.Select:
                    // Screen coordinates equal client coordinates here because the form sits at
                    // 0,0 with no border.
                    mNewPoint = Control.MousePosition;
                    this.Invalidate();
                    break;

                case EShotState.Edit:
                    // The pencil cursor appears only inside the selection, the arrow elsewhere.
                    if (mSelectedRect.Contains(e.Location) && mPencil != null)
                    {
                        if (Cursor != mPencil)
                            Cursor = mPencil;
                    }
                    else
                    {
                        if (Cursor != Cursors.Arrow)
                            Cursor = Cursors.Arrow;
                    }

                    // Text mode draws nothing on drag; keys draw text instead.
                    if (mMouseDown && !pnlProperties.btnText.Checked)
                    {
                        // The first dot is centred on the pointer, as wide as the stroke.
                        if (mStartPoint.X >= 0)
                            using (Pen pen = new Pen(pnlProperties.SelectedMarkerColor, mMarkerR))
                                mMarkerGraphics.DrawLine(pen, mStartPoint, e.Location);
                        else
                            using (SolidBrush brush = new SolidBrush(pnlProperties.SelectedMarkerColor))
                                mMarkerGraphics.FillEllipse(brush, e.X - mMarkerR / 2f, e.Y - mMarkerR / 2f, mMarkerR, mMarkerR);
                        // Remembered so the next move joins a segment to it; with mMarkerR 5 the
                        // first dot spans e.X - 2.5 to e.X + 2.5. Only the selection is repainted.
                        mStartPoint = e.Location;
                        this.Invalidate(mSelectedRect);
                    }

                    break;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // States other than Select and Edit fall back to the form's default painting.
            switch (mState)
            {
                case EShotState.Select:
                    PaintSelect(e.ClipRectangle, e.Graphics);
                    break;

                case EShotState.Edit:
                    PaintEdit(e.ClipRectangle, e.Graphics);
                    break;

                default:
                    base.OnPaint(e);
                    break;
            }
        }

        /// <summary>
        /// Draws the gray backdrop within the clip, then the live mImage with its strokes inside
        /// the selection, then the red border; in full-screen edit mGrayImage is null, so only the
        /// image is drawn.
        /// </summary>
        private void PaintEdit(Rectangle pRect, Graphics pG)
        {
            if (mGrayImage != null)
                pG.DrawImage(mGrayImage, pRect, pRect, GraphicsUnit.Pixel);
            pG.DrawImage(mImage, mSelectedRect, mSelectedRect, GraphicsUnit.Pixel);
            if (mGrayImage != null)
                pG.DrawRectangle(SelectionPen, mSelectedRect);
        }


        private void PaintSelect(Rectangle pRect, Graphics pG)
        {
            pG.DrawImage(mGrayImage, pRect, pRect, GraphicsUnit.Pixel);

            if (mMouseDown)
            {
                // Normalises the drag corners so width and height are never negative: from
                // (300,200) to (100,250) gives X 100, Y 200, width 200, height 50.
                mSelectedRect = new Rectangle((mNewPoint.X < mStartPoint.X ? mNewPoint.X : mStartPoint.X), (mNewPoint.Y < mStartPoint.Y ? mNewPoint.Y : mStartPoint.Y), Math.Abs(mNewPoint.X - mStartPoint.X), Math.Abs(mNewPoint.Y - mStartPoint.Y));
                pG.DrawImage(mImage, mSelectedRect, mSelectedRect, GraphicsUnit.Pixel);
                SelectionPen.DashOffset = mDashOffset;
                pG.DrawRectangle(SelectionPen, mSelectedRect);
            }
            // Crosshair lines SightWidth pixels thick through mNewPoint, spanning the whole image.
            pG.FillRectangle(SightBrush, mNewPoint.X, 0, SightWidth, mImage.Height);
            pG.FillRectangle(SightBrush, 0, mNewPoint.Y, mImage.Width, SightWidth);
        }

        private void FShot_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            switch (mState)
            {
                case EShotState.Select:
                    if (e.Button != MouseButtons.Left)
                    {
                        InvalidReturn = InvalidReturn.NotLeftClick;
                        mImage = null;
                        Close();
                    }
                    mMouseDown = true;
                    mStartPoint = e.Location;
                    break;

                case EShotState.Edit:
                    mMouseDown = true;
                    // -1 marks a new stroke so MouseMove draws a dot before joining segments.
                    mStartPoint.X = -1;
                    break;
            }

            // The caret origin follows every press; Enter later returns x to startX.
            startX = x = e.X;
            y = e.Y;
            // Clearing isDescr lets KeyPress draw typed characters onto the image again.
            pnlProperties.isDescr = false;

            // The caret is shown only in text mode and only for a press inside the selection.
            if (pnlProperties.shotState == EShotState.TypeText && mSelectedRect.Contains (e.Location))
            {
                pbCursor.Image = CreateCursor();
                pbCursor.Width = pbCursor.Image.Width;
                pbCursor.Height = pbCursor.Image.Height;
                ShowCursor(new Point (x, y));
                ActiveControl = null;
            }
        }

        private void FShot_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            switch (mState)
            {
                case EShotState.Edit:
                    mMouseDown = false;
                    break;

                case EShotState.Select:
                    // With the marker, a non-empty rectangle moves to editing while a click
                    // without drag ends with OnceLeftClick; without it, the rectangle is cropped
                    // at once and the form closes either way.
                    if (mUseMarker)
                    {
                        mMouseDown = false;
                        if (mSelectedRect.Width > 0 && mSelectedRect.Height > 0)
                        {
                            GoEdit();
                            this.Invalidate();
                        }
                        else
                        {
                            InvalidReturn = InvalidReturn.OnceLeftClick;
                            mImage = null;
                            Close();
                        }
                    }
                    else
                    {
                        if (mSelectedRect.Width > 0 && mSelectedRect.Height > 0)
                            MakeImageFromRect();
                        else
                        {
                            InvalidReturn = InvalidReturn.OnceLeftClick;
                            mImage = null;
                        }
                        Close();
                    }
                    break;
            }
        }

        private void GoEdit()
        {
            tmrDash.Stop();

            CursorVisible = true;
            // The panel goes below the selection if it fits, otherwise above, otherwise at the
            // bottom edge: on a 1080-high form with the 113-high panel, Bottom 1000 leaves 80, too
            // little, so with Top 300 it sits at 187.
            if (this.Height - mSelectedRect.Bottom > pnlProperties.Height)
                pnlProperties.Top = mSelectedRect.Bottom;
            else
                if (mSelectedRect.Top > pnlProperties.Height)
                    pnlProperties.Top = mSelectedRect.Top - pnlProperties.Height;
                else
                    pnlProperties.Top = this.Height - pnlProperties.Height;

            // Both branches centre the panel on the selection; the checks below then clamp it
            // inside the form.
            if (mSelectedRect.Width > pnlProperties.Width)
                pnlProperties.Left = mSelectedRect.Left + (mSelectedRect.Width - pnlProperties.Width) / 2;
            else
                pnlProperties.Left = mSelectedRect.Left - (pnlProperties.Width - mSelectedRect.Width) / 2;

            if (pnlProperties.Left < 0)
                pnlProperties.Left = 0;

            if (pnlProperties.Left + pnlProperties.Width > this.Width)
                pnlProperties.Left = this.Width - pnlProperties.Width;

            pnlProperties.Show ();

            // mMarkerCopy keeps the unmarked image for Clear, while mMarkerGraphics draws straight
            // into mImage.
            mState = EShotState.Edit;
            mMarkerCopy = new Bitmap(mImage);
            mMarkerGraphics = Graphics.FromImage(mImage);
            this.Invalidate();
        }

        private void MakeImageFromRect()
        {
            // A selection at (100,200) of 300×150 yields a 300×150 bitmap whose (0,0) is capture
            // pixel (100,200).
            Image img = new Bitmap(mSelectedRect.Width, mSelectedRect.Height);

            using (Graphics graph = Graphics.FromImage(img))
                graph.DrawImage(mImage, new Rectangle(0, 0, mSelectedRect.Width, mSelectedRect.Height), mSelectedRect, GraphicsUnit.Pixel);
            // The crop comes from mImage, so any marker strokes and text are included. The full
            // capture and the marker graphics drawing on it are released.
            if (mMarkerGraphics != null) mMarkerGraphics.Dispose();
            mMarkerGraphics = null;
            mImage.Dispose();
            mImage = img;
        }

        private void FShot_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Restores the system pointer on every close path, since SelectArea hid it.
            CursorVisible = true;
        }

        /// <summary>
        /// Text of the panel's description box, read by callers after MakeShot.
        /// </summary>
        public string ShotDescription
        {
            get { return pnlProperties.txtDescription.Text; }
        }

        private void FShot_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Escape cancels from any state through the same path as the Cancel button.
                case Keys.Escape:
                    btnCancel_Click(sender, e);
                    break;
            }
        }

        private void tmrDash_Tick(object sender, EventArgs e)
        {
            // Runs every 30 ms while selecting; GoEdit stops it.
            mDashOffset++;
            Invalidate();
        }

        private void pnlProperties_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Changes the pointer only on a real transition, so repeated sets in the same direction do
        /// nothing.
        /// </summary>
        private static bool CursorVisible
        {
            get
            {
                return mCursorVisible;
            }
            set
            {
                if (value && !mCursorVisible)
                {
                    Cursor.Show();
                    mCursorVisible = true;
                }
                if (!value && mCursorVisible)
                {
                    Cursor.Hide();
                    mCursorVisible = false;
                }
            }
        }

        private void FShot_KeyPress (object sender, KeyPressEventArgs e)
        {
            // Draws only in text mode and while the description box is not being edited; Backspace
            // draws nothing.
            if (pnlProperties.shotState == EShotState.TypeText && !pnlProperties.isDescr)
            {
                if (e.KeyChar == '\b')
                    return;

                Font font = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Point);
                SolidBrush brush = new SolidBrush(pnlProperties.SelectedMarkerColor);
                PointF point = new PointF(x, y);
                StringFormat sf = StringFormat.GenericTypographic;
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                // Each character goes straight into mImage at the caret, in 16 pt bold Arial in
                // the marker colour.
                using (Graphics g = Graphics.FromImage(mImage))
                {
                    // The glyph is drawn only if the point past its bottom-right corner, plus
                    // SightWidth for the caret, stays inside the selection; otherwise nothing is
                    // drawn and the caret is hidden.
                    if (mSelectedRect.Contains(
                               new Point(SightWidth + x +
                                          (int) g.MeasureString(e.KeyChar.ToString(), font, Point.Empty, sf).Width,
                                         y +
                                          (int)
                                          g.MeasureString(e.KeyChar.ToString(), font, Point.Empty, sf).Height)))
                    {
                        // Enter returns to startX and moves down by the measured height of the
                        // carriage-return character.
                        if (e.KeyChar == '\r')
                        {
                            x = startX;
                            y +=
                                (int)
                                g.MeasureString(e.KeyChar.ToString(), font, Point.Empty, sf).Height;
                        }
                        else
                        {
                            g.DrawString(e.KeyChar.ToString(), font, brush, point);
                            // Advances by the glyph's measured width; MeasureTrailingSpaces makes
                            // a space advance too.
                            x +=
                                (int)
                                g.MeasureString(e.KeyChar.ToString(), font, Point.Empty, sf).Width;
                        }
                        Invalidate();
                        ShowCursor(new Point (x + SightWidth, y));
                    }
                    else
                        HideCursor ();
                }
                font.Dispose();
                brush.Dispose();
            }
        }

        private void FShot_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void tmrCursor_Tick(object sender, EventArgs e)
        {
            // Blinks the caret every 300 ms.
            pbCursor.Visible = !pbCursor.Visible;
        }

        /// <summary>
        /// Visibility comes from the next tick, so the caret appears up to 300 ms later.
        /// </summary>
        private void ShowCursor (Point position)
        {
            tmrCursor.Start();
            pbCursor.Location = position;

        }

        private void HideCursor()
        {
            tmrCursor.Stop();
            pbCursor.Visible = false;
        }

        /// <summary>
        /// Reached from Form.Dispose and at the end of the explicit IDisposable.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && mMarkerGraphics != null)
                mMarkerGraphics.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; MakeShot replaces this ClientSize by the screen size, and KeyPreview
        /// routes keys to the form's handlers even when a panel control has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrFlash = new System.Windows.Forms.Timer(this.components);
            this.tmrDash = new System.Windows.Forms.Timer(this.components);
            this.pbCursor = new System.Windows.Forms.PictureBox();
            this.tmrCursor = new System.Windows.Forms.Timer(this.components);
            this.pnlProperties = new WProperties();
            ((System.ComponentModel.ISupportInitialize)(this.pbCursor)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrFlash
            // 
            this.tmrFlash.Interval = 1;
            this.tmrFlash.Tick += new System.EventHandler(this.tmrFlash_Tick);
            // 
            // tmrDash
            // 
            this.tmrDash.Interval = 30;
            this.tmrDash.Tick += new System.EventHandler(this.tmrDash_Tick);
            // 
            // pbCursor
            // 
            this.pbCursor.Location = new System.Drawing.Point(63, 486);
            this.pbCursor.Name = "pbCursor";
            this.pbCursor.Size = new System.Drawing.Size(100, 50);
            this.pbCursor.TabIndex = 1;
            this.pbCursor.TabStop = false;
            this.pbCursor.Visible = false;
            // 
            // tmrCursor
            // 
            this.tmrCursor.Interval = 300;
            this.tmrCursor.Tick += new System.EventHandler(this.tmrCursor_Tick);
            // 
            // pnlProperties
            // 
            this.pnlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProperties.BackColor = System.Drawing.Color.White;
            this.pnlProperties.Location = new System.Drawing.Point(279, 423);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Size = new System.Drawing.Size(488, 113);
            this.pnlProperties.TabIndex = 0;
            this.pnlProperties.Visible = false;
            this.pnlProperties.MouseEnter += new System.EventHandler(this.pnlProperties_MouseEnter);
            // 
            // FShot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(791, 548);
            this.Controls.Add(this.pbCursor);
            this.Controls.Add(this.pnlProperties);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FShot";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FShot_MouseUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FShot_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FShot_MouseDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FShot_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FShot_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FShot_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FShot_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pbCursor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
