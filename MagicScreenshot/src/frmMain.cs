/*
 * Runs a borderless, always-on-top panel docked to the bottom-right corner of the primary screen's
 * working area, whose picture buttons start a fragment or full-screen capture or open history,
 * settings, donate or exit. The constructor first applies the saved culture to the UI thread, and
 * every button image and resource string after that is looked up through that culture. A 50 ms
 * timer counts idle ticks in the shared timerIteration field, and mouse activity resets the count.
 * After about 12.5 seconds without activity the panel slides down and hides; MyShow docks it again
 * and restarts the timer. The static Screenshot.WasScreenshot flag stops a second capture from
 * starting while one is already running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Threading;


namespace Magic_Screenshot
{
    public partial class frmMain : Form
    {

        #region const, vars
        //сборка
        System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
        //получаем количество пикселей по вертикали
        int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
                /// <summary>
                /// timerIteration counts timerOpacity ticks since the last activity. At 50 ms a
                /// tick, 250 ticks is 12.5 seconds, and that is when the panel starts to slide
                /// away.
                /// </summary>
                int iColor = 0, //переменная - значение цвета, фон ссылки 
            timerIteration = 0;
        
        #endregion

        public frmMain()
        {
            InitializeComponent();
            try
            {
                // This must run before Globalization and the tooltips, because both read the
                // thread's UI culture. If it throws, the thread keeps its system culture and the
                // image names below are built from that culture.
                SetCulture();
            }
            catch (Exception ex)
            {
                ShellFolder.Log("SetCultureMain", ex);
            }
            try
            {
                // This sits in its own try, so a missing image stream is logged and the form still
                // builds. Images assigned before the failure keep their new bitmaps, and the rest
                // keep the designer's empty images.
                Globalization();
            }
            catch (Exception exc)
            {
                ShellFolder.Log("frmMain, Globalization", exc);
            }
           

            //отображаем подсказки
            toolTip1.SetToolTip(pbDisplay,             Properties.Resources.ToolTipCreateScreen);
            // The tooltip strings come from Properties.Resources after SetCulture has run, so they
            // follow the chosen language.
            toolTip1.SetToolTip(pbFragment,            Properties.Resources.ToolTipCreateFragment);
            toolTip1.SetToolTip(pbHistory,             Properties.Resources.ToolTipCreateHistory);
            toolTip1.SetToolTip(pbSettings,            Properties.Resources.ToolTipSettings);
            toolTip1.SetToolTip(pbExit,                Properties.Resources.ToolTipExit);
            toolTip1.SetToolTip(pbDonate,              Properties.Resources.ToolTipDonate);
        }

        private void Globalization()
        {
            // Image resource names are built from the culture SetCulture applied, with '-' turned
            // into '_', for example "ru-RU" gives "Magic_Screenshot.images.ru_RU.btn_fragment.jpg".
            // If a stream is missing, the Bitmap constructor throws, the later assignments are
            // skipped, and the constructor logs the error.
            pbFragment.Image        =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_fragment.jpg"));
            pbDisplay.Image         =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_display.jpg"));
            pbHistory.Image         =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_history.jpg"));
            pbSettings.Image        =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_settings.jpg"));
            pbExit.Image            =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_exit.jpg"));
            pbDonate.Image          =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_donate2.jpg"));

            // This replaces the designer's fixed "About Program" text with the localized string.
            linkLabel1.Text = Properties.Resources.AboutLink;
        }

        public event SaveSettingsDelegate SaveSettings;

        /// <summary>
        /// Обработка события из дочернего объекта fSettings
        /// </summary>
        private void fSettings_SaveSettings() {
            // The null check covers the case where no one has subscribed to this form's
            // SaveSettings event, since raising a null event would throw.
            if (SaveSettings != null) {
                SaveSettings();
            }
        }
        /// <summary>
        /// WasScreenshot works as a busy flag. It is set before frmSending is built and cleared
        /// here only when the build throws, and this class never clears it after a capture starts
        /// successfully.
        /// </summary>
        public void pbFragment_Click(object sender, EventArgs e)
        {
            // The panel hides before the busy check, so a click during a running capture still
            // hides it. The full-screen handler instead hides only inside the guarded block.
            Visible = false;
            if (!Screenshot.WasScreenshot)
            {
                try
                {
                    Screenshot.WasScreenshot = true;
                    new frmSending(frmSending.TypeScreenshot.PieceScreenShot);
                }
                catch (Exception ex)
                {
                    Screenshot.WasScreenshot = false;
                    ShellFolder.Log(ex.Message + "#8");
                }
            }
        }

        public void pbDisplay_Click(object sender, EventArgs e)
        {
            if (!Screenshot.WasScreenshot)
            {
                try
                {

                    Screenshot.WasScreenshot = true;
                    Visible = false;
                    new frmSending(frmSending.TypeScreenshot.FullScreenShot);
                }
                catch (Exception ex)
                {
                    Screenshot.WasScreenshot = false;
                    ShellFolder.Log(ex.Message + "#9");
                }
            }
        }

        /// <summary>
        /// A new history window is created on each call, and the panel hides first. Ctrl+H also
        /// comes here.
        /// </summary>
        private void pbHistory_Click(object sender, EventArgs e)
        {
            Visible = false;
            frmHistory hist = new frmHistory();
            try
            {
                hist.Show();
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#10");
            }
        }

        private void pbSettings_Click(object sender, EventArgs e)
        {
            // A new settings form is made on each click. Its SaveSettings event is forwarded
            // through fSettings_SaveSettings, so handlers subscribed to this form also hear about
            // saves.
            frmSettings fSettings = new frmSettings();
            fSettings.SaveSettings += new SaveSettingsDelegate(fSettings_SaveSettings);
            try
            {
                Visible = false;
                fSettings.Show();
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#11");
            }
        }

        /// <summary>
        /// pictureBox1 is the 15×15 icon in the top-right corner. It hides the panel without
        /// exiting the application.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                MyHide();
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#12");
            }
        }

        private void frmMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(Color.Green))
                {
                    // These four fills draw a 3-pixel green frame on the left, top, right and
                    // bottom edges. It replaces the border that FormBorderStyle.None removes.
                    e.Graphics.FillRectangle(brush, 0, 0, 3, Height);
                    e.Graphics.FillRectangle(brush, 0, 0, Width, 3);
                    e.Graphics.FillRectangle(brush, Width - 3, 0, Width, Height);
                    e.Graphics.FillRectangle(brush, 0, Height - 3, Width, Height);
                }
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#13");
            }
        }

        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set in the designer, so these shortcuts reach the form even when a
                // child control has focus. Each one calls the matching click handler with a dummy
                // sender, and those handlers ignore the sender. Full-screen and fragment capture
                // have no shortcut here.
                if (e.Control && e.KeyCode == Keys.H)
                {
                    pbHistory_Click(new object(), EventArgs.Empty);
                }
                if (e.Control && e.KeyCode == Keys.S)
                {
                    pbSettings_Click(new object(), EventArgs.Empty);
                }
                if (e.Control && e.KeyCode == Keys.E)
                {
                    pbExit_Click(new object(), EventArgs.Empty);
                }
                if (e.Control && e.KeyCode == Keys.D)
                {
                    pbDonate_Click(new object(), EventArgs.Empty);
                }
                // Escape only hides the panel and stops the idle timer. The application keeps
                // running.
                if (e.KeyCode == Keys.Escape)
                {
                    MyHide();
                }
            }
            catch (Exception ex)
            {

                ShellFolder.Log(ex.Message + "#14");
            }
        }

        /// <summary>
        /// Устанавливает кординаты главного окна
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                //с ее помощью устанавливаем его координаты
                int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
                // The form is aligned so its right and bottom edges touch the working area.
                // screenHeight is read once when the form is constructed. For a 1040-pixel working
                // height and a 357-pixel form, Top becomes 683.
                Left = screenWidth - Width;
                Top = screenHeight - Height;
                MyShow();
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#15");
            }

        }


   
       private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving the mouse over the form's surface resets the idle count. The panel is pulled
            // back down only if it sits higher than its docked position.
            timerIteration = 0;
            //устанавливаем координаты окна
            if (Top < screenHeight - Height)
                Top = screenHeight - Height;
        }


        private void timerOpacity_Tick(object sender, EventArgs e)
        {
            try
            {
                // With Interval 50 this runs 20 times a second.
                timerIteration++;
                //если курсор не за пределами окна
                if (PointToClient(Cursor.Position).X >= 0 
                    &&
                    PointToClient(Cursor.Position).Y >= 0)
                {
                    // Only the left and top edges are tested, so any cursor point whose client X
                    // and Y are both non-negative counts as over the panel. It cancels a slide in
                    // progress and docks the panel again.
                    timerIteration = 0; //начинаем обратный отчет
                    MyShow(); //отображаем программу
                    Top = screenHeight - Height;
                }

                //если оставили окно без внимания более 12 секунд
                if (timerIteration >= 250)
                {
                    // Once the count reaches 250, each tick lowers the panel by 60 pixels and
                    // drops TopMost. With a height of 357, Top goes from h−357 through h−297,
                    // h−237, h−177, h−117 and h−57 to h+3. That takes six ticks, about 300 ms.
                    TopMost = false;
                    Top += 60;
                }

                //если позиция окна больше максимальной 
                if (Top > screenHeight)
                {
                    // When Top passes the bottom of the working area, the panel is pushed one more
                    // height down and then hidden. MyShow moves it back to its docked position.
                    Top += Height;
                    MyHide();
                }
            }
            catch (Exception ex)
            {

                ShellFolder.Log(ex.Message + "#16");
            }
        }


        private void MyHide()
        {
            try
            {
                // TopMost is set again here because the slide cleared it, and the next MyShow
                // assumes the panel is on top. Stopping the timer keeps a hidden panel from
                // sliding further.
                TopMost = true;
                timerOpacity.Stop();
                Hide();
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#17");
            }
        }

        public void MyShow()
        {
            try
            {
                timerIteration = 0;
                // Docked again: a panel that slid away is left below the screen.
                Top = screenHeight - Height;
                timerOpacity.Start();
                // Opacity is set back to fully opaque each time the panel is shown.
                Opacity = 1.0;
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#18");
            }
        }


        #region mouse events
        private void pbFragment_MouseHover(object sender, EventArgs e)
        {
            // The old bitmap is disposed before the swap to free its GDI handle, because every
            // hover and leave creates a new bitmap. Hover loads the "btna_" variant, and leave
            // loads the "btn_" image that Globalization used.
            if (pbFragment.Image != null) pbFragment.Image.Dispose();
            pbFragment.Image =
               new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btna_fragment.jpg"));
        }

        private void pbFragment_MouseLeave(object sender, EventArgs e)
        {
            if (pbFragment.Image != null) pbFragment.Image.Dispose();
            pbFragment.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_fragment.jpg"));
        }

        private void pbDisplay_MouseHover(object sender, EventArgs e)
        {
            if (pbDisplay.Image != null) pbDisplay.Image.Dispose();
            pbDisplay.Image =
               new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btna_display.jpg"));
        }

        private void pbDisplay_MouseLeave(object sender, EventArgs e)
        {
            if (pbDisplay.Image != null) pbDisplay.Image.Dispose();
            pbDisplay.Image =
               new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_display.jpg"));
        }

        private void pbHistory_MouseHover(object sender, EventArgs e)
        {
            if (pbHistory.Image != null) pbHistory.Image.Dispose();
            pbHistory.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btna_history.jpg"));
        }

        private void pbHistory_MouseLeave(object sender, EventArgs e)
        {
            if (pbHistory.Image != null) pbHistory.Image.Dispose();
            pbHistory.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_history.jpg"));
        }

        private void pbSettings_MouseHover(object sender, EventArgs e)
        {
            if (pbSettings.Image != null) pbSettings.Image.Dispose();
            pbSettings.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btna_settings.jpg"));
        }

        private void pbSettings_MouseLeave(object sender, EventArgs e)
        {
            if (pbSettings.Image != null) pbSettings.Image.Dispose();
            pbSettings.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_settings.jpg"));
        }

        private void pbExit_Click(object sender, EventArgs e)
        {
            // This closes all forms and ends the message loop. It is reached by the button and by
            // Ctrl+E.
            Application.Exit();
        }

        private void pbExit_MouseHover(object sender, EventArgs e)
        {
            if (pbExit.Image != null) pbExit.Image.Dispose();
            pbExit.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btna_exit.jpg"));
        }

        private void pbExit_MouseLeave(object sender, EventArgs e)
        {
            if (pbExit.Image != null) pbExit.Image.Dispose();
            pbExit.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_exit.jpg"));
        }
        #endregion

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            frmAbout fAbout = new frmAbout();
            // The About box is modal. The main panel takes no input until it closes.
            fAbout.ShowDialog();
        }
        private void pbGetNow_Click(object sender, EventArgs e)
        {
            // The designer sets pbGetNow to Visible = false, so this handler only runs if the
            // control is shown somewhere else.
            Process.Start("https://www.plimus.com/jsp/buynow.jsp?contractId=CONTRACT_ID");
        }

        private void pbGetNow_MouseHover(object sender, EventArgs e)
        {
            if (pbGetNow.Image != null) pbGetNow.Image.Dispose();
            pbGetNow.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btna_getnow.jpg"));
        }

        private void pbGetNow_MouseLeave(object sender, EventArgs e)
        {
            if (pbGetNow.Image != null) pbGetNow.Image.Dispose();
            pbGetNow.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_getnow.jpg"));
        }

        private void frmMain_Leave(object sender, EventArgs e)
        {
            // Losing focus restarts the idle countdown from zero, so the panel can slide away
            // afterwards.
            timerIteration = 0;
            timerOpacity.Start();
        }

        public delegate void ShowBalloonDelegate(
            string title, string text, ToolTipIcon icon);

        public event ShowBalloonDelegate ShowBalloon;

        private void timerAbout_Tick(object sender, EventArgs e)
        {
            // timerAbout fires every 200 ms, and iColor steps 0→1→2→3→0. So the link colour cycles
            // red, orange-red, green, blue, and one full cycle takes 800 ms.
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
            if (ShowBalloon != null) {
            }
        }

        private void pbDonate_Click(object sender, EventArgs e)
        {
            // The donate address is a resource string, so it can differ per culture like the
            // images.
            Process.Start(Properties.Resources.LnkDonate);

        }

        private void pbDonate_MouseHover(object sender, EventArgs e)
        {
            if (pbDonate.Image != null) pbDonate.Image.Dispose();
            pbDonate.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btna_donate2.jpg"));
        }

        private void pbDonate_MouseLeave(object sender, EventArgs e)
        {
            if (pbDonate.Image != null) pbDonate.Image.Dispose();
            pbDonate.Image =
                new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_donate2.jpg"));
        }

        private void SetCulture() {
            string sCurrentCulture = "en-US";
            try {
                sCurrentCulture = Settings.Instance.sLocale;
                // Only these five locales have image folders that Globalization can resolve. Any
                // other saved value, including null, falls back to en-US; for example, "de-DE"
                // becomes "en-US".
                if (sCurrentCulture != "en-US" && sCurrentCulture != "ru-RU" && sCurrentCulture != "es-ES" &&
                    sCurrentCulture != "ar-EG" && sCurrentCulture != "zh-CN") {
                    sCurrentCulture = "en-US";
                }
            }
            catch (Exception ex) {
                // If reading the settings throws, sCurrentCulture keeps its en-US default.
                ShellFolder.Log(ex.Message + "error with language");
            }

            if (string.IsNullOrEmpty(sCurrentCulture)) return;

            var culture = new CultureInfo(sCurrentCulture);
            // CurrentCulture and CurrentUICulture are both set on the UI thread. CurrentUICulture
            // is what Globalization and the hover handlers use to build image names, and what the
            // resource lookups follow.
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
