#region

using System;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Magic_Screenshot.Properties;
using MessageBox = System.Windows.Forms.MessageBox;
using Timer = System.Windows.Forms.Timer;

#endregion

#pragma warning disable 168
#pragma warning disable 414

namespace Magic_Screenshot
{
    /// <summary>
    /// Borderless always-on-top launcher panel that sits in the bottom-right corner of the primary
    /// screen's working area and slides down out of view after a period of idle time.
    /// </summary>
    public class frmMain : Form
    {
        public delegate void ShowBalloonDelegate(string title, string text, ToolTipIcon icon);

        private IContainer components;
        private int iColor;
        private PictureBox pbDisplay;
        private PictureBox pbDonate;
        private PictureBox pbExit;
        private PictureBox pbFragment;
        private PictureBox pbGetNow;
        private PictureBox pbHistory;
        private PictureBox pbSettings;
        private PictureBox pictureBox1;
        private int timerIteration;
        private Timer timerOpacity;
        private Label label1;
        public event SaveSettingsDelegate SaveSettings;
        private Timer timerAbout;
        private Timer timerPopup;
        private ToolTip toolTip1;

        private Assembly thisExe = Assembly.GetExecutingAssembly();
        private int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
        private LinkLabel linkLabel1;


        /// <summary>
        /// SetCulture must run before Globalization and the tooltip setup, because
        /// Properties.Resources reads the thread's UI culture when each string is looked up.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // Установка языка
            try
            {
                // If the locale cannot be set, the error is logged and the thread keeps its
                // current culture, so the resource strings fall back accordingly.
                SetCulture();
            }
            catch (Exception ex)
            {
                ShellFolder.Log("SetCultureMain", ex);
            }

            // Установка локализации
            Globalization();

            // Инициализация ToolTip
            #region ToolTip

            toolTip1.SetToolTip(pbDisplay, Properties.Resources.ToolTipCreateScreen);
            toolTip1.SetToolTip(pbFragment, Properties.Resources.ToolTipCreateFragment);
            toolTip1.SetToolTip(pbHistory, Properties.Resources.ToolTipCreateHistory);
            toolTip1.SetToolTip(pbSettings, Properties.Resources.ToolTipSettings);
            toolTip1.SetToolTip(pbExit, Properties.Resources.ToolTipExit);
            toolTip1.SetToolTip(pbDonate, Properties.Resources.ToolTipDonate);

            #endregion
        }

        /// <summary>
        /// Loads the normal (non-hover) image for each button from the embedded resource folder for
        /// the current locale.
        /// </summary>
        private void Globalization()
        {
            // Embedded resource names use underscores, so "ru-RU" becomes
            // "Magic_Screenshot.images.ru_RU.btn_fragment.jpg". The stored sLocale must have a
            // matching embedded folder, because GetManifestResourceStream returns null for an
            // unknown name and Bitmap then throws.
            pbFragment.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_fragment.jpg"));
            pbDisplay.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_display.jpg"));
            pbHistory.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_history.jpg"));
            pbSettings.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_settings.jpg"));
            pbExit.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_exit.jpg"));

            pbDonate.Image =
                    new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                                 Settings.Instance.sLocale.Replace('-', '_') +
                                                                 ".btn_donate2.jpg"));
            linkLabel1.Text =   Properties.Resources.AboutLink;
        }

        /// <summary>
        /// Forwards the settings form's save notification to this form's own SaveSettings
        /// subscribers. The null check covers the case where nobody has subscribed.
        /// </summary>
        private void fSettings_SaveSettings()
        {
            if (SaveSettings != null)
                SaveSettings.Invoke();
        }

        public void pbFragment_Click(object sender, EventArgs e)
        {
            // Unlike the full-screen handler, this hides the panel even when a capture is already
            // in progress.
            Visible = false;

            // WasScreenshot stays true while a capture is running, so a second click or shortcut
            // cannot start a second capture.
            if (Screenshot.WasScreenshot) // Если уже был скриншот, выходим
                return;
            try
            {
                Screenshot.WasScreenshot = true;
                new frmSending(frmSending.TypeScreenshot.PieceScreenShot);
            }
            catch (Exception er)
            {
                // Reset on failure, or every later capture request would return early here.
                Screenshot.WasScreenshot = false;
                ShellFolder.Log(er.Message + "#8");
            }
        }

        public void pbDisplay_Click(object sender, EventArgs e)
        {
            if (Screenshot.WasScreenshot) // Если уже был скриншот, выходим
                return;

            try
            {
                Screenshot.WasScreenshot = true;
                // The panel is hidden only after the guard passes, so it is off screen when
                // frmSending is constructed.
                Visible = false;
                new frmSending(frmSending.TypeScreenshot.FullScreenShot);
            }
            catch (Exception er)
            {
                Screenshot.WasScreenshot = false;
                ShellFolder.Log(er.Message + "#9");
            }
        }


        private void pbHistory_Click(object sender, EventArgs e)
        {
            Visible = false;
            var fHistory = new frmHistory();
            try
            {
                fHistory.Show();
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#10");
            }
        }

        private void pbSettings_Click(object sender, EventArgs e)
        {
            // A new settings form is created and subscribed on every click.
            var fSettings = new frmSettings();
            fSettings.SaveSettings += fSettings_SaveSettings;
            try
            {
                Visible = false;
                fSettings.Show();
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#11");
            }
        }

        /// <summary>
        /// This small glyph only hides the panel; exiting the application is wired to pbExit.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                MyHide();
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#12");
            }
        }

        /// <summary>
        /// Draws a 3-pixel green frame along all four edges. The right and bottom rectangles extend
        /// past the client area and are clipped.
        /// </summary>
        private void frmMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.Green), 0, 0, 3, Height);
                e.Graphics.FillRectangle(new SolidBrush(Color.Green), 0, 0, Width, 3);
                e.Graphics.FillRectangle(new SolidBrush(Color.Green), Width - 3, 0, Width, Height);
                e.Graphics.FillRectangle(new SolidBrush(Color.Green), 0, Height - 3, Width, Height);
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#13");
            }
        }

        /// <summary>
        /// KeyPreview is enabled, so these shortcuts reach the form even when a child control has
        /// focus. Ctrl+H opens history, Ctrl+S opens settings, Ctrl+E exits, and Ctrl+D opens the
        /// donate link.
        /// </summary>
        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.H)
                    pbHistory_Click(new object(), EventArgs.Empty);
                if (e.Control && e.KeyCode == Keys.S)
                    pbSettings_Click(new object(), EventArgs.Empty);
                if (e.Control && e.KeyCode == Keys.E)
                    pictureBox2_Click(new object(), EventArgs.Empty);
                if (e.Control && e.KeyCode == Keys.D)
                    pbDonate_Click(new object(), EventArgs.Empty);
                // Escape hides the panel and stops the idle timer, but it does not exit.
                if (e.KeyCode == Keys.Escape)
                {
                    MyHide();
                }

            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#14");
            }
        }


        /// <summary>
        /// This overrides StartPosition.CenterScreen and docks the panel to the bottom-right of the
        /// primary working area. screenHeight is captured once when the form is constructed.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                var screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
                Left = screenWidth - Width;
                Top = screenHeight - Height;
                MyShow();
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#15");
            }
        }

        /// <summary>
        /// Any mouse movement over the form resets the idle count and pulls a partly slid panel
        /// back up to the bottom edge.
        /// </summary>
        private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            timerIteration = 0;
            if (Top < screenHeight - Height)
                Top = screenHeight - Height;
        }

        /// <summary>
        /// Runs every 50 ms. After 250 ticks without the cursor over the panel (12.5 s), it starts
        /// sliding down by 60 px per tick.
        /// </summary>
        private void timerOpacity_Tick(object sender, EventArgs e)
        {
            try
            {
                timerIteration++;

                // A cursor at or beyond the panel's top-left corner resets the idle count and
                // restores the panel's position.
                if (PointToClient(Cursor.Position).X >= 0)
                {
                    if (PointToClient(Cursor.Position).Y >= 0)
                    {
                        timerIteration = 0;
                        MyShow();
                        Top = screenHeight - Height;
                    }
                }

                if (timerIteration >= 250)
                {
                    // TopMost is dropped while the panel is sliding away so it can go behind other
                    // windows; MyHide sets it back.
                    TopMost = false;
                    Top += 60;
                }

                // At the designed height of 357, six ticks (360 px, about 0.3 s) are enough to
                // push Top past the working-area bottom.
                if (Top > screenHeight)
                {
                    Top += Height;
                    MyHide();
                }
            }

            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#16");
            }
        }

        /// <summary>
        /// Stops the idle timer before hiding so a hidden panel does not keep moving. TopMost is
        /// restored here so the next show appears above other windows.
        /// </summary>
        private void MyHide()
        {
            try
            {
                TopMost = true;
                timerOpacity.Stop();
                Hide();
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#17");
            }
        }

        /// <summary>
        /// Resets the idle count and restarts sliding detection. This method does not make the form
        /// visible by itself.
        /// </summary>
        public void MyShow()
        {
            try
            {
                timerIteration = 0;
                timerOpacity.Start();
                Opacity = 1;
                
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "#18");
            }
        }


        /// <summary>
        /// The "btna_" images are the hover variants. Each MouseLeave handler restores the matching
        /// "btn_" image that Globalization set.
        /// </summary>
        private void pbFragment_MouseHover(object sender, EventArgs e)
        {
            pbFragment.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btna_fragment.jpg"));
        }

        private void pbFragment_MouseLeave(object sender, EventArgs e)
        {
            pbFragment.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_fragment.jpg"));
        }

        private void pbDisplay_MouseHover(object sender, EventArgs e)
        {
            pbDisplay.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btna_display.jpg"));
        }

        private void pbDisplay_MouseLeave(object sender, EventArgs e)
        {
            pbDisplay.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_display.jpg"));
        }

        private void pbHistory_MouseHover(object sender, EventArgs e)
        {
            pbHistory.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btna_history.jpg"));
        }

        private void pbHistory_MouseLeave(object sender, EventArgs e)
        {
            pbHistory.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_history.jpg"));
        }

        private void pbSettings_MouseHover(object sender, EventArgs e)
        {
            pbSettings.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btna_settings.jpg"));
        }

        private void pbSettings_MouseLeave(object sender, EventArgs e)
        {
            pbSettings.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_settings.jpg"));
        }

        /// <summary>
        /// This handler is attached to pbExit and ends the whole application.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void pbExit_MouseHover(object sender, EventArgs e)
        {
            pbExit.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btna_exit.jpg"));
        }

        private void pbExit_MouseLeave(object sender, EventArgs e)
        {
            pbExit.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') + ".btn_exit.jpg"));
        }



        private void linkLabel1_Click(object sender, EventArgs e)
        {
            var fAbout = new frmAbout();
            fAbout.ShowDialog();
        }


        private void pbGetNow_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.plimus.com/jsp/buynow.jsp?contractId=CONTRACT_ID");
        }

        private void pbGetNow_MouseHover(object sender, EventArgs e)
        {
            pbGetNow.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btna_getnow.jpg"));
        }

        private void pbGetNow_MouseLeave(object sender, EventArgs e)
        {
            pbGetNow.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_getnow.jpg"));
        }



        /// <summary>
        /// Leaving the form restarts the idle countdown from zero.
        /// </summary>
        private void frmMain_Leave(object sender, EventArgs e)
        {
           
            timerIteration = 0;
            timerOpacity.Start();
        }

        public event ShowBalloonDelegate ShowBalloon;

        /// <summary>
        /// Cycles the About link colour every 200 ms through red, orange-red, green and blue, so a
        /// full cycle takes 800 ms.
        /// </summary>
        private void timerAbout_Tick(object sender, EventArgs e)
        {
            if (iColor == 0)
            {
                linkLabel1.LinkColor = Color.Red;
                iColor++;
            }
            else if (iColor == 1)
            {
                linkLabel1.LinkColor = Color.OrangeRed;
                iColor++;
            }
            else if (iColor == 2)
            {
                linkLabel1.LinkColor = Color.Green;
                iColor++;
            }
            else
            {
                linkLabel1.LinkColor = Color.Blue;
                iColor = 0;
            }

        }

        private void timerPopup_Tick(object sender, EventArgs e)
        {
        }

        private void pbDonate_Click(object sender, EventArgs e)
        {
            Process.Start(Resources.LnkDonate);

        }

        private void pbDonate_MouseHover(object sender, EventArgs e)
        {
            pbDonate.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btna_donate2.jpg"));

        }

        private void pbDonate_MouseLeave(object sender, EventArgs e)
        {
           pbDonate.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." +
                                                             Settings.Instance.sLocale.Replace('-', '_') +
                                                             ".btn_donate2.jpg"));
        }

        #region Culture

        /// <summary>
        /// Applies the saved locale to the UI thread. Only these five locales are accepted; any
        /// other value, or an exception while reading settings, leaves "en-US".
        /// </summary>
        private void SetCulture()
        {
            var locale = "en-US";
            try
            {
                locale = Settings.Instance.sLocale;

                if ((locale != "en-US") && (locale != "ru-RU") && (locale != "es-ES") && (locale != "ar-EG") &&
                    (locale != "zh-CN"))

                {
                    locale = "en-US";
                }
            }
            catch (Exception er)
            {
                ShellFolder.Log(er.Message + "error with language");
            }

            if (!string.IsNullOrEmpty(locale))
            {
                var newCulture = new CultureInfo(locale);
                // Both cultures are set: CurrentUICulture drives resource lookups and
                // CurrentCulture drives formatting.
                Thread.CurrentThread.CurrentCulture = newCulture;
                Thread.CurrentThread.CurrentUICulture = newCulture;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// components owns the timers and the tooltip, so disposing it stops the timers along with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(frmMain));
            label1 = new Label();
            timerOpacity = new Timer(components);
            linkLabel1 = new LinkLabel();
            toolTip1 = new ToolTip(components);
            pbExit = new PictureBox();
            pictureBox1 = new PictureBox();
            pbSettings = new PictureBox();
            pbHistory = new PictureBox();
            pbDisplay = new PictureBox();
            pbFragment = new PictureBox();
            timerAbout = new Timer(components);
            timerPopup = new Timer(components);
            pbGetNow = new PictureBox();
            pbDonate = new PictureBox();
            ((ISupportInitialize)(pbExit)).BeginInit();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(pbSettings)).BeginInit();
            ((ISupportInitialize)(pbHistory)).BeginInit();
            ((ISupportInitialize)(pbDisplay)).BeginInit();
            ((ISupportInitialize)(pbFragment)).BeginInit();
            ((ISupportInitialize)(pbGetNow)).BeginInit();
            ((ISupportInitialize)(pbDonate)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(204)));
            label1.ForeColor = Color.Green;
            label1.Location = new Point(7, 12);
            label1.Name = "label1";
            label1.Size = new Size(153, 20);
            label1.TabIndex = 0;
            label1.Text = "Magic Screenshot";
            // 
            // timerOpacity
            // 
            timerOpacity.Interval = 50;
            timerOpacity.Tick += timerOpacity_Tick;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.BackColor = Color.Transparent;
            linkLabel1.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            linkLabel1.Location = new Point(61, 29);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(112, 16);
            linkLabel1.TabIndex = 12;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "About Program";
            linkLabel1.Click += linkLabel1_Click;
            // 
            // toolTip1
            // 
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 500;
            toolTip1.IsBalloon = true;
            toolTip1.ReshowDelay = 1000;
            // 
            // pbExit
            // 
            pbExit.Cursor = Cursors.Hand;
            pbExit.Location = new Point(100, 247);
            pbExit.Name = "pbExit";
            pbExit.Size = new Size(85, 100);
            pbExit.TabIndex = 11;
            pbExit.TabStop = false;
            pbExit.MouseLeave += pbExit_MouseLeave;
            pbExit.Click += pictureBox2_Click;
            pbExit.MouseHover += pbExit_MouseHover;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            pictureBox1.InitialImage = ((Image)(resources.GetObject("pictureBox1.InitialImage")));
            pictureBox1.Location = new Point(179, 7);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(15, 15);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            // 
            // pbSettings
            // 
            pbSettings.Cursor = Cursors.Hand;
            pbSettings.Location = new Point(100, 148);
            pbSettings.Name = "pbSettings";
            pbSettings.Size = new Size(85, 100);
            pbSettings.TabIndex = 8;
            pbSettings.TabStop = false;
            pbSettings.MouseLeave += pbSettings_MouseLeave;
            pbSettings.Click += pbSettings_Click;
            pbSettings.MouseHover += pbSettings_MouseHover;
            // 
            // pbHistory
            // 
            pbHistory.Cursor = Cursors.Hand;
            pbHistory.Location = new Point(15, 148);
            pbHistory.Name = "pbHistory";
            pbHistory.Size = new Size(85, 100);
            pbHistory.TabIndex = 7;
            pbHistory.TabStop = false;
            pbHistory.MouseLeave += pbHistory_MouseLeave;
            pbHistory.Click += pbHistory_Click;
            pbHistory.MouseHover += pbHistory_MouseHover;
            // 
            // pbDisplay
            // 
            pbDisplay.Cursor = Cursors.Hand;
            pbDisplay.Location = new Point(100, 49);
            pbDisplay.Name = "pbDisplay";
            pbDisplay.Size = new Size(85, 100);
            pbDisplay.TabIndex = 6;
            pbDisplay.TabStop = false;
            pbDisplay.MouseLeave += pbDisplay_MouseLeave;
            pbDisplay.Click += pbDisplay_Click;
            pbDisplay.MouseHover += pbDisplay_MouseHover;
            // 
            // pbFragment
            // 
            pbFragment.Cursor = Cursors.Hand;
            pbFragment.Location = new Point(15, 49);
            pbFragment.Name = "pbFragment";
            pbFragment.Size = new Size(85, 100);
            pbFragment.TabIndex = 5;
            pbFragment.TabStop = false;
            pbFragment.MouseLeave += pbFragment_MouseLeave;
            pbFragment.Click += pbFragment_Click;
            pbFragment.MouseHover += pbFragment_MouseHover;
            // 
            // timerAbout
            // 
            timerAbout.Enabled = true;
            timerAbout.Interval = 200;
            timerAbout.Tick += timerAbout_Tick;
            // 
            // timerPopup
            // 
            timerPopup.Enabled = true;
            timerPopup.Interval = 3600000;
            timerPopup.Tick += timerPopup_Tick;
            // 
            // pbGetNow
            // 
            pbGetNow.Cursor = Cursors.Hand;
            pbGetNow.Location = new Point(198, 372);
            pbGetNow.Name = "pbGetNow";
            pbGetNow.Size = new Size(85, 100);
            pbGetNow.TabIndex = 13;
            pbGetNow.TabStop = false;
            pbGetNow.Visible = false;
            pbGetNow.MouseLeave += pbGetNow_MouseLeave;
            pbGetNow.Click += pbGetNow_Click;
            pbGetNow.MouseHover += pbGetNow_MouseHover;
            // 
            // pbDonate
            // 
            pbDonate.Cursor = Cursors.Hand;
            pbDonate.Location = new Point(15, 247);
            pbDonate.Name = "pbDonate";
            pbDonate.Size = new Size(85, 100);
            pbDonate.TabIndex = 14;
            pbDonate.TabStop = false;
            pbDonate.MouseLeave += pbDonate_MouseLeave;
            pbDonate.Click += pbDonate_Click;
            pbDonate.MouseHover += pbDonate_MouseHover;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(202, 357);
            ControlBox = false;
            Controls.Add(pbDonate);
            Controls.Add(pbGetNow);
            Controls.Add(linkLabel1);
            Controls.Add(pbExit);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Controls.Add(pbSettings);
            Controls.Add(pbHistory);
            Controls.Add(pbDisplay);
            Controls.Add(pbFragment);
            ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            MaximizeBox = false;
            Name = "frmMain";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Load += frmMain_Load;
            Paint += frmMain_Paint;
            Leave += frmMain_Leave;
            KeyUp += frmMain_KeyUp;
            MouseMove += frmMain_MouseMove;
            ((ISupportInitialize)(pbExit)).EndInit();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pbSettings)).EndInit();
            ((ISupportInitialize)(pbHistory)).EndInit();
            ((ISupportInitialize)(pbDisplay)).EndInit();
            ((ISupportInitialize)(pbFragment)).EndInit();
            ((ISupportInitialize)(pbGetNow)).EndInit();
            ((ISupportInitialize)(pbDonate)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
