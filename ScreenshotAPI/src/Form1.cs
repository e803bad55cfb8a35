/*
 * Runs an interactive screen capture on a borderless, topmost form sized to the primary screen.
 * MakeShot grabs the screen into mImage before the form appears. It then either returns that
 * capture at once, lets the user drag a selection over a grayscale copy, or goes straight to
 * editing the whole screen. Mouse, key, paint and timer handlers all switch on mState, which moves
 * from Idle to Select to Edit. In Edit, mouse strokes and typed characters are drawn straight into
 * mImage, and the toolbar panel's buttons crop, discard or restore it. The result, or null, comes
 * back from MakeShot with a reason left in InvalidReturn, and a generated settings class below
 * exposes one application-scoped web service address.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Media;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ScreenshotAPI {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;

	/// <summary>
	/// Implements IDisposable explicitly on top of Form, so there are two disposal paths: the
	/// explicit method below and the Dispose(bool) override.
	/// </summary>
	public class FShot : Form, IDisposable {
		/// <summary>
		/// As an explicit interface method, this runs only through an IDisposable reference.
		/// Form.Dispose() goes through Dispose(bool) instead; this ends with it. The image that
		/// MakeShot returned is the caller's and is not disposed here.
		/// </summary>
		void IDisposable.Dispose() {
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
		/// Static, so every FShot instance shares one player; only the first constructor to run
		/// creates it.
		/// </summary>
		private static SoundPlayer mSound = null;

		/// <summary>
		/// Set by MakeShot and read by DoShot and FShot_MouseUp to choose between returning the
		/// capture, selecting an area or editing.
		/// </summary>
		private bool mFullScreen = false;
		private bool mUseMarker = false;
		/// <summary>
		/// Holds the full capture until MakeImageFromRect replaces it with the cropped selection;
		/// marker strokes and typed text are drawn into it directly.
		/// </summary>
		Image mImage = null;
		/// <summary>
		/// Created only by SelectArea, so it stays null in full-screen editing, which PaintEdit
		/// relies on.
		/// </summary>
		Image mGrayImage = null;

		/// <summary>
		/// Snapshot of mImage taken on entering Edit; Clear draws it back over mImage.
		/// </summary>
		Image mMarkerCopy = null;
		Graphics mMarkerGraphics = null;

		/// <summary>
		/// Idle paints the plain background, Select shows the crosshair and drag rectangle, and
		/// Edit allows drawing and typing.
		/// </summary>
		EShotState mState = EShotState.Idle;
		/// <summary>
		/// In Select this is the drag anchor; in Edit it is the previous stroke point, with X = -1
		/// meaning a new stroke has just begun.
		/// </summary>
		Point mStartPoint = new Point();
		Point mNewPoint = new Point();
		Rectangle mSelectedRect = new Rectangle();
		bool mMouseDown = false;
		Brush SightBrush = Brushes.LimeGreen;
		Pen SelectionPen = new Pen(Color.Red, 2);
		/// <summary>
		/// Used both as the stroke pen width and as the diameter of the dot that starts each
		/// stroke.
		/// </summary>
		int mMarkerR = 5;
		Cursor mPencil = null;

		/// <summary>
		/// Records how the session ended, for example Save, Cancel, NotLeftClick or OnceLeftClick,
		/// so MakeShot's caller can read it.
		/// </summary>
		public InvalidReturn InvalidReturn = InvalidReturn.None;
	
		public FShot()
		{
			if (mSound == null)
			{
				try 
				{
					mSound = new SoundPlayer(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "photo.wav");
					// Starts reading the sound file in the background, so the first Play in
					// MakeShot has less to wait for.
					mSound.LoadAsync();
				}
				catch {}
			}

            // The pencil cursor is optional; when it is null, Edit mode keeps the arrow cursor
            // over the selection.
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
            else
            {
                mPencil = null;
            }

			InitializeComponent();
			// These handlers are attached only after InitializeComponent, because pnlProperties is
			// created there.
			pnlProperties.btnCancel.Click += new EventHandler(btnCancel_Click);
			pnlProperties.btnClear.Click += new EventHandler(btnClear_Click);
			pnlProperties.btnSend.Click += new EventHandler(btnSend_Click);
            pnlProperties.btnSave.Click += new EventHandler(btnSave_Click);
			pnlProperties.OnColorChanged += new EventHandler(pnlProperties_OnColorChanged);
			pnlProperties.OnInputChanged += new EventHandler(pnlProperties_OnInputChanged);
			pnlProperties.OnDescriptClick += new EventHandler(pnlProperties_OnDescriptClick);

			// The dash pattern lets tmrDash animate the selection border by changing DashOffset.
			SelectionPen.DashCap = DashCap.Flat;
			SelectionPen.DashStyle = DashStyle.Dash;	

			TopMost = true;
		}
		
		private void btnSave_Click(object sender, EventArgs e)
        {
            // Save and Send differ only in the InvalidReturn value they set (Save here, Unknown in
            // Send); both act only in Edit, and a zero-size selection yields a null result.
            if (mState == EShotState.Edit)
            {
                if (mSelectedRect.Width > 0 && mSelectedRect.Height > 0)
                {
                    InvalidReturn = InvalidReturn.Save;
                    MakeImageFromRect();
                }
                else
                {
                    mImage = null;
                }
                Close();
            }
        }

		private void pnlProperties_OnDescriptClick(object sender, EventArgs e)
		{
			HideCursor();
		}

		private void pnlProperties_OnColorChanged(object sender, EventArgs e)
		{
			HideCursor();
		}

		/// <summary>
		/// Builds a 2x20 solid bar in the current marker colour, shown by pbCursor as the text
		/// caret.
		/// </summary>
		private Image CreateCursor()
		{						
			Image Result = new Bitmap(2, 20);
			using (Graphics g = Graphics.FromImage(Result))
			{
				using (SolidBrush sb = new SolidBrush(pnlProperties.SelectedMarkerColor))
				{
					g.FillRectangle(sb, 0, 0, Result.Width, Result.Height);
				}

				g.Flush();
			}
			
			return Result;
		}

		private void pnlProperties_OnInputChanged(object sender, EventArgs e)
		{
			// Adopts the panel's cursor choice, which may be null and then leaves the arrow cursor
			// in use.
			mPencil = pnlProperties.mPencil;

			if (pnlProperties.shotState == EShotState.Edit)
			{
				HideCursor();
			}
		}
		
		private void btnSend_Click(object sender, EventArgs e)
        {
            if (mState == EShotState.Edit)
            {
                if (mSelectedRect.Width > 0 && mSelectedRect.Height > 0)
                {
                    InvalidReturn = InvalidReturn.Unknown;
                    MakeImageFromRect();
                }
                else
                {
                    mImage = null;
                }
                Close();
            }
        }
		
		private void btnClear_Click(object sender, EventArgs e)
		{
			// mMarkerGraphics is null until GoEdit, so Clear does nothing before Edit; drawing the
			// snapshot over mImage erases both strokes and typed text.
			if (mMarkerGraphics != null)
			{
				mMarkerGraphics.DrawImage(mMarkerCopy, 0, 0);				
				HideCursor();
				this.Invalidate();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try 
			{
				InvalidReturn = InvalidReturn.Cancel;
				mImage = null;
				Close();
			}
			catch {}
		}

		internal Image MakeShot(bool pFullScreen, bool pUseMarkerPaint, bool pUseFlash)
		{
			// Hides the caret so a previous text session does not leave it showing.
			pbCursor.Visible = false;
			// A missing or unreadable sound file only leaves the capture silent.
			try { mSound.Play(); }
			catch {}
			// The screen is captured before the form is sized or shown, so the form itself never
			// appears in the image.
			CaptureScreen();

			this.SuspendLayout();
			
			// Covering the primary screen from (0,0) makes client coordinates match the capture's
			// pixel coordinates, which the painting and cropping code relies on.
			Width = Screen.PrimaryScreen.Bounds.Width;
			Height = Screen.PrimaryScreen.Bounds.Height;
			Top = 0;
			Left = 0;
						
			mFullScreen = pFullScreen;
			mUseMarker = pUseMarkerPaint;

			this.ResumeLayout();
			
			// ShowDialog blocks, so on this path the timer tick runs DoShot inside the running
			// dialog; until then mState is Idle and the form paints its white background.
			if (pUseFlash)
			{							
				tmrFlash.Start();					
				ShowDialog();
			}
			else
				DoShot();

			// This runs after the dialog closes. mImage is null on cancel or an empty selection, a
			// cropped bitmap for a selection, and the full capture otherwise. It is handed to the
			// caller, so disposing this form leaves it alone.
			Image shot = mImage;
			mImage = null;
			return shot;
		}

		private void tmrFlash_Tick(object sender, EventArgs e)
		{
			// Stopped first so the tick runs only once.
			tmrFlash.Stop();
			DoShot();
		}

		private void DoShot()
		{
			// Full screen without marker returns the capture unchanged; on the flash path, closing
			// ends the dialog.
			if (mFullScreen && !mUseMarker)
			{
				// Simple screenshot
				Close();
			}
			else if (mFullScreen && mUseMarker)
			{
				EditScreen();
				// Visible is already true on the flash path, so this guard keeps a second
				// ShowDialog from starting.
				if (!this.Visible)
					ShowDialog();
			}
			else if (!mFullScreen)
			{
				SelectArea();
				if (!this.Visible)
					ShowDlg();
			}
		}

		private void ShowDlg()
		{
			ShowDialog();	
		}

		private void SelectArea()
		{
			// Hides the system cursor, which the drawn crosshair replaces.
			CursorVisible = false;

			// Create a grayscale copy to provide dimmed image
			mGrayImage = new Bitmap(mImage.Width, mImage.Height);
			using (Graphics grGrayImage = Graphics.FromImage(mGrayImage))
			{	
				// gray = 0.30 * red + 0.59 * green + 0.11 * blue
				ColorMatrix cmGrayImage = new ColorMatrix(new float[][] {new float[] {.3f, .3f, .3f, 0, 0},
                                                                       new float[] {.59f, .59f, .59f, 0, 0},
                                                                       new float[] {.11f, .11f, .11f, 0, 0},
                                                                       new float[] {0, 0, 0, 1, 0},
                                                                       new float[] {0, 0, 0, 0, 1}});
				
				// The matrix above gives each channel 0.30R+0.59G+0.11B; for example, pure red
				// (255,0,0) becomes about (76,76,76), and alpha is passed through by the fourth
				// row.
				ImageAttributes imgAttrGrayImage = new ImageAttributes();
				imgAttrGrayImage.SetColorMatrix(cmGrayImage);
				
				grGrayImage.DrawImage(mImage, new Rectangle(0, 0, mImage.Width, mImage.Height), 0, 0, mImage.Width, mImage.Height, GraphicsUnit.Pixel, imgAttrGrayImage);
			}
			mState = EShotState.Select;

			mNewPoint = new Point(mImage.Width, mImage.Height);
			// Position the cursor in the middle
            Cursor.Position = new Point(mImage.Width / 2, mImage.Height / 2);

			// Passing null event args is fine here, because the Select branch reads MousePosition
			// rather than e, so the crosshair starts at the centred cursor.
			FShot_MouseMove(this, null);
			// Starts the marching-ants border animation.
			tmrDash.Start();
		}

		private void EditScreen()
		{
			// The whole client area becomes the selection, and no grayscale image is made.
			mSelectedRect = ClientRectangle;
			GoEdit();
		}

		private void CaptureScreen()
		{
			// Take screenshot. mImage always holds the screenshot.
			mImage = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
			using (Graphics g = Graphics.FromImage(mImage))
			{
				// Copies only the primary screen, starting at its top-left corner.
				g.CopyFromScreen(0, 0, 0, 0, Screen.PrimaryScreen.Bounds.Size);
			}
		}

		private void FShot_MouseMove(object sender, MouseEventArgs e)
		{
			switch(mState)
			{
				case EShotState.Select:
				{
					// MousePosition is in screen coordinates, which equal client coordinates here
					// because the form sits at (0,0) with no border.
					mNewPoint = MousePosition;
					Invalidate();
					break;
				}
				case EShotState.Edit:
				{
					if(mSelectedRect.Contains(e.Location) && mPencil != null)
					{
						if (Cursor != mPencil)
						{
							Cursor = mPencil;
						}						
					}
					else
					{
						if (Cursor != Cursors.Arrow)
						{
							Cursor = Cursors.Arrow;
						}						
					}
					if(mMouseDown && !pnlProperties.btnText.Checked)
					{
						// The first move after a press draws a dot: with mMarkerR 5 at (100,50),
						// that is an ellipse at (97.5,47.5), 5x5; later moves draw lines from the
						// previous point.
						if (mStartPoint.X >= 0)
						{
							using (Pen p = new Pen(pnlProperties.SelectedMarkerColor, mMarkerR))
							{
								mMarkerGraphics.DrawLine(p, mStartPoint, e.Location);
							}
						}
						else
						{
							using (SolidBrush b = new SolidBrush(pnlProperties.SelectedMarkerColor))
							{
								mMarkerGraphics.FillEllipse(b, e.X - mMarkerR / 2f, e.Y - mMarkerR / 2f, mMarkerR, mMarkerR);
							}
						}

						mStartPoint = e.Location;
						// Only the selection is repainted, because strokes land inside it.
						this.Invalidate(mSelectedRect);
					}
					break;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			switch(mState)
			{
				case EShotState.Select:
				{
					PaintSelect(e.ClipRectangle, e.Graphics);
					break;
				}
				case EShotState.Edit:
				{
					PaintEdit(e.ClipRectangle, e.Graphics);
					break;
				}
				// In Idle, the base class paints the form's white background.
				default:
					base.OnPaint(e);
					break;
			}

		}

		

		private void PaintEdit(Rectangle pRect, Graphics pG)
		{
			if (mGrayImage != null)
			{
				// Fill with dimmed image
				pG.DrawImage(mGrayImage, pRect, pRect, GraphicsUnit.Pixel);
			}
			// Draw real image into selection
			pG.DrawImage(mImage, mSelectedRect, mSelectedRect, GraphicsUnit.Pixel);
			if (mGrayImage != null)
			{
				// Draw sel rect (full screen editing has no grayImage, so don't draw it there)
				pG.DrawRectangle(SelectionPen, mSelectedRect);
			}
		}

		private void PaintSelect(Rectangle pRect, Graphics pG)
		{
			// Fill with dimmed image
			pG.DrawImage(mGrayImage, pRect, pRect, GraphicsUnit.Pixel);
			if (mMouseDown)
			{
				// Draw real image into selection
				mSelectedRect = new Rectangle(mNewPoint.X < mStartPoint.X ? mNewPoint.X : mStartPoint.X,
					mNewPoint.Y < mStartPoint.Y ? mNewPoint.Y : mStartPoint.Y,
					Math.Abs(mNewPoint.X - mStartPoint.X),
					Math.Abs(mNewPoint.Y - mStartPoint.Y));

				pG.DrawImage(mImage, mSelectedRect, mSelectedRect, GraphicsUnit.Pixel);				
				
				SelectionPen.DashOffset = mDashOffset;
				pG.DrawRectangle(SelectionPen, mSelectedRect);
			}

			// Two 3-pixel bars through mNewPoint, spanning the image, form the crosshair.
			pG.FillRectangle(SightBrush, mNewPoint.X, 0, 3, mImage.Height);
			pG.FillRectangle(SightBrush, 0, mNewPoint.Y, mImage.Width, 3);
		}

		private void FShot_MouseDown(object sender, MouseEventArgs e)
		{

		  switch (mState)
            {
                case EShotState.Select:
                    {
                        // Any non-left button in Select ends the session with a null image.
                        if (e.Button != MouseButtons.Left)
                        {
                            InvalidReturn = InvalidReturn.NotLeftClick;
                            mImage = null;
                            Close();
                        }
                        mMouseDown = true;
                        mStartPoint = e.Location;
                        break;
                    }
                case EShotState.Edit:
                    {
                        mMouseDown = true;
                        // Marks the start of a new stroke, so the next move draws a dot instead of
                        // a line.
                        mStartPoint.X = -1;
                        break;
                    }
            }

			// The click point becomes the text insertion point and the left edge that Enter
			// returns to.
			startX = x = e.X;
			y = e.Y;
			// Clicking the form ends description typing, so keystrokes go into the image again.
			pnlProperties.isDescr = false;
			if (pnlProperties.shotState == EShotState.TypeText)
			{
				if (mSelectedRect.Contains(e.Location))
				{
					pbCursor.Image = CreateCursor();
					pbCursor.Width = pbCursor.Image.Width;
					pbCursor.Height = pbCursor.Image.Height;
					ShowCursor(new Point(x, y));
					// Moves focus away from the panel's controls while typing into the image.
					this.ActiveControl = null;
				}
			}
		}

		private void FShot_MouseUp(object sender, MouseEventArgs e)
		{
			 switch (mState)
            {
                case EShotState.Edit:
                    {
                        mMouseDown = false;
                        break;
                    }
                case EShotState.Select:
                    {
                        if (mUseMarker)
                        {
                            mMouseDown = false;
                            // A click without a drag leaves a zero-size rectangle, which ends the
                            // session with OnceLeftClick and a null image.
                            if (mSelectedRect.Width > 0 && mSelectedRect.Height > 0)
                            {
                                GoEdit();
                                Invalidate();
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
                            {
                                MakeImageFromRect();
                            }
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
		}

		private void GoEdit()
		{
			// Stopping the timer freezes the border's dash offset.
			tmrDash.Stop();
			CursorVisible = true;
			
			//Лучшее размещение панели инструментов
			//Ищем место снизу, сверху
			if (Height - mSelectedRect.Bottom > pnlProperties.Height)
			{
				pnlProperties.Top = mSelectedRect.Bottom;
			}
			else
			{
				if (mSelectedRect.Top > pnlProperties.Height)
				{
					pnlProperties.Top = mSelectedRect.Top - pnlProperties.Height;
				}
				else
				{
					pnlProperties.Top = Height - pnlProperties.Height;
				}
			}

			//Выравнивание по горизонтали
			if (mSelectedRect.Width > pnlProperties.Width)
			{
				pnlProperties.Left = mSelectedRect.Left + (mSelectedRect.Width - pnlProperties.Width) / 2;
			}
			else
			{
				pnlProperties.Left = mSelectedRect.Left - (pnlProperties.Width - mSelectedRect.Width) / 2;
			}
			if (pnlProperties.Left < 0) pnlProperties.Left = 0;
			if (pnlProperties.Left + pnlProperties.Width > Width) pnlProperties.Left = Width - pnlProperties.Width;
			pnlProperties.Show();

			mState = EShotState.Edit;

			// Keep a copy of the original image to clear edits
			mMarkerCopy = new Bitmap(mImage);

			// Create Graphics object to paint on image
			mMarkerGraphics = Graphics.FromImage(mImage);
			this.Invalidate();
		}
		
		private void MakeImageFromRect()
		{
			// Example: a selection at (120,150) sized 80x150 gives an 80x150 bitmap, with source
			// pixel (120,150) landing at (0,0).
			Bitmap rs = new Bitmap(mSelectedRect.Width, mSelectedRect.Height);

			using (Graphics g = Graphics.FromImage(rs))
			{
				g.DrawImage(mImage, new Rectangle(0,0,mSelectedRect.Width, mSelectedRect.Height), mSelectedRect, GraphicsUnit.Pixel);    
			}
						
			// The full capture and the marker graphics drawing on it are released.
			if (mMarkerGraphics != null) mMarkerGraphics.Dispose();
			mMarkerGraphics = null;
			mImage.Dispose();
			mImage = rs;

		}
		
		private void FShot_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Restores the system cursor that SelectArea hid, so it does not stay hidden after the
			// form closes.
			CursorVisible = true;
		}

		public string ShotDescription 
		{
			get
			{
				// Text the user typed into the panel's description box, readable after MakeShot
				// returns.
				return pnlProperties.txtDescription.Text;
			}
		}

		private void FShot_KeyUp(object sender, KeyEventArgs e)
		{
			Keys k = e.KeyCode;
			
			// Escape is handled on key up and follows the same path as the Cancel button.
			if (k != Keys.Escape) return;
			
			btnCancel_Click(sender, e);
		}

		private void tmrDash_Tick(object sender, EventArgs e)
		{
			// Each 30 ms tick shifts the dash pattern by one unit, and PaintSelect applies the new
			// offset.
			mDashOffset++;
			this.Invalidate();
		}

		int mDashOffset = 0;

		private void pnlProperties_MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Static, like the system cursor it tracks; the checks below make repeated sets do
		/// nothing, so each Hide is paired with one Show.
		/// </summary>
		static bool mCursorVisible = true;
		static private bool CursorVisible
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

		private void FShot_KeyPress(object sender, KeyPressEventArgs e)
		{						
			// Typed keys draw into the image only in text mode, and only while the description box
			// is not being used.
			if (pnlProperties.shotState == EShotState.TypeText && !pnlProperties.isDescr)
			{
				// Backspace is ignored; drawn characters cannot be erased one at a time.
				if (e.KeyChar == (char)(8))
				{
					return;
				}
				Font f = new Font("Arial", 16, FontStyle.Bold);
				SolidBrush br = new SolidBrush(pnlProperties.SelectedMarkerColor);
				PointF pnt = new PointF(x, y);
				StringFormat sf = StringFormat.GenericTypographic;
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				using (Graphics g = Graphics.FromImage(mImage))
				{
					// A character is drawn only if its bottom-right corner, plus 3 pixels, stays
					// inside the selection; otherwise the caret is hidden and nothing is drawn.
					if (mSelectedRect.Contains(new Point(3 + x + (int)g.MeasureString(e.KeyChar.ToString(), f, Point.Empty, sf).Width,
						y + (int)g.MeasureString(e.KeyChar.ToString(), f, Point.Empty, sf).Height)))
					{
						if (e.KeyChar == '\r')
						{
							// Enter returns x to the line's left edge and moves y down by the
							// measured height of the character.
							x = startX;
							y += (int)g.MeasureString(e.KeyChar.ToString(), f, Point.Empty, sf).Height;
						}
						else
						{
							g.DrawString(e.KeyChar.ToString(), f, br, pnt);
							// Example: if a glyph measures 14 px wide at x = 100, the next
							// character starts at 114 and the caret moves to 117.
							x += (int)g.MeasureString(e.KeyChar.ToString(), f, Point.Empty, sf).Width;

						}
						this.Invalidate();
						ShowCursor(new Point(x + 3, y));
					}
					else
					{
						HideCursor();
					}
				}
				f.Dispose();
				br.Dispose();
			}
		}

		private void FShot_MouseClick(object sender, MouseEventArgs e)
		{
		
		}

        #region "MyCursorTyping"

		private void tmrCursor_Tick(object sender, EventArgs e)
		{
			// Toggled every 300 ms to make the caret blink.
			pbCursor.Visible = !pbCursor.Visible;
		}
	
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer tmrFlash;
		
		
		
		/// <summary>
		/// Current text insertion point in client coordinates; startX keeps the left edge used by
		/// Enter.
		/// </summary>
		private int x;
		private int y;
		private int startX;
        private Timer tmrDash;
        private WProperties pnlProperties;
        private PictureBox pbCursor;
        private Timer tmrCursor;
        private const int SightWidth = 3;

        private void ShowCursor(Point position)
        {
            tmrCursor.Start();
            pbCursor.Location = position;
        }
		
		private void HideCursor()
		{
			tmrCursor.Stop();
			pbCursor.Visible = false;
		}

        protected override void Dispose(bool disposing)
        {
            // components owns the three timers; pnlProperties and pbCursor are child controls,
            // which base.Dispose handles.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && mMarkerGraphics != null)
                mMarkerGraphics.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// KeyPreview lets the form's key handlers see keys before the child controls, and double
        /// buffering reduces flicker from the frequent full-form repaints.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrFlash = new System.Windows.Forms.Timer(this.components);
            this.tmrDash = new System.Windows.Forms.Timer(this.components);
            this.pbCursor = new System.Windows.Forms.PictureBox();
            this.pnlProperties = new ScreenshotAPI.WProperties();
            this.tmrCursor = new System.Windows.Forms.Timer(this.components);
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
            // tmrCursor
            // 
            this.tmrCursor.Interval = 300;
            this.tmrCursor.Tick += new System.EventHandler(this.tmrCursor_Tick);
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

        #endregion
        #endregion
    }
}

namespace ScreenshotAPI.Properties {
    /// <summary>
    /// Generated typed settings class; its single property reads the application-scoped value from
    /// configuration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the single shared instance for thread-safe access.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public Settings() {
        }

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application-scoped and read-only; the default value applies when the configuration file
        /// supplies none.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://logservice.example/ws/logservice.asmx")]
        public string ScreenshotAPI_com_pelletix_LogService {
            get {
                return ((string)(this["ScreenshotAPI_com_pelletix_LogService"]));
            }
        }
    }
}
