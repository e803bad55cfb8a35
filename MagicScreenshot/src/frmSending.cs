/*
 * Handles one capture per instance. If frmEmpty.maxScreenshots is zero or below, it shows a
 * localized offer picture instead of capturing. Otherwise it takes a full or piece screenshot
 * through ScreenshotAPI, saves it under a timestamped name and decrements the stored count. Only
 * when the capture reports InvalidReturn.Unknown does it show itself and start an ImageSender
 * upload. Progress events go through BeginInvoke to ShowProgress, which switches the controls by
 * UploadState and on completion appends the name and link to links.txt for the history list.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ScreenshotAPI;

namespace Magic_Screenshot
{
    /// <summary>
    /// Takes one screenshot as soon as it is built, with the marker panel, and keeps it: Save
    /// writes it to the documents folder, Send does that too and then uploads it, showing the
    /// progress and at the end the link. It also shows itself when the free screenshots are used
    /// up, to offer the full version.
    /// </summary>
    public class frmSending : Form
    {
        public enum TypeScreenshot { FullScreenShot, PieceScreenShot }

        private Label lblStatus;
        private PictureBox pbGetNow;
        private Button btnClose;
        private ProgressBar progressBar;
        private TextBox txtLink;
        private Button btnCopy;
        private Button btnOpen;
        private Button btnStop;
        private Button btnRetry;

        /// <summary>
        /// Stays null unless an upload was started; btnClose_Click checks for that.
        /// </summary>
        private ImageSender imageSender;
        private string fileName;

        public frmSending(TypeScreenshot type)
        {
            InitializeComponent();
            try
            {
                if (frmEmpty.maxScreenshots <= 0)
                {
                    lblStatus.Text = Properties.Resources.InvalidAction1 + Environment.NewLine + Properties.Resources.InvalidAction2;
                    Assembly thisExe = Assembly.GetExecutingAssembly();
                    pbGetNow.Visible = true;
                    // The resource name is built from the UI culture with '-' turned into '_': for
                    // culture "en-US" it is "Magic_Screenshot.images.en_US.btn_getnow.jpg".
                    pbGetNow.Image = new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn_getnow.jpg"));
                    Show();
                    // Returning here skips the capture, but the finally block still resets
                    // WasScreenshot.
                    return;
                }
                string description;
                InvalidReturn how;
                Image img = type == TypeScreenshot.FullScreenShot
                    ? ScreenshotAPI.ScreenshotAPI.MakeFullScreenShot(true, true, out description, out how)
                    : ScreenshotAPI.ScreenshotAPI.MakePieceScreenShot(true, true, out description, out how);
                // With no image nothing is saved, the count is unchanged and the form is never
                // shown.
                if (img == null)
                    return;
                // Only the bare name is kept, because links.txt and frmHistory key links by file
                // name.
                fileName = Path.GetFileName(SaveImage(img));
                // The count drops once a screenshot is saved, whether or not it is then uploaded.
                ShellFolder.FileWithScreenshotDecrement();
                if (how == InvalidReturn.Unknown)
                {
                    imageSender = new ImageSender(img, description);
                    imageSender.ProgressChanged += new ProgressChangedEventHandler(imageSender_ProgressChanged);
                    Show();
                    StartSending();
                }
            }
            finally
            {
                // Runs on every exit from the constructor, including the early returns and
                // exceptions.
                Screenshot.WasScreenshot = false;
            }
        }

        /// <summary>
        /// Writes the image into the documents folder under the date and time, as the settings
        /// choose, and returns the file's path.
        /// </summary>
        private string SaveImage(Image img)
        {
            // Hyphens replace the colons that Windows forbids in file names. Milliseconds keep two
            // captures within one second apart, and InvariantCulture fixes the digits and
            // separators.
            string file = ShellFolder.DocumentsFolder() + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-fff", CultureInfo.InvariantCulture) + "." + Settings.Instance.sImageType;
            using (FileStream fs = new FileStream(file, FileMode.Create))
                ImageSender.Encode(img, fs);
            return file;
        }

        private void StartSending()
        {
            lblStatus.Text = Properties.Resources.Sending1;
            // Resetting the bar matters on Retry, which reuses the same sender.
            progressBar.Value = 0;
            progressBar.Visible = btnStop.Visible = true;
            btnRetry.Visible = false;
            imageSender.Start();
        }

        private void imageSender_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // State is read when the event fires and captured in the lambda, so each queued update
            // shows the state that belongs to its percentage.
            UploadState state = imageSender.State;
            BeginInvoke(new MethodInvoker(() => ShowProgress(e.PercentComplete, state)));
        }

        private void ShowProgress(int percent, UploadState state)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside its default 0 to 100
            // range.
            progressBar.Value = percent;
            switch (state)
            {
                case UploadState.Running:
                    lblStatus.Text = Properties.Resources.Sending2 + " " + percent + "%";
                    // At 100% while still Running, Sending3 replaces the percentage text.
                    if (percent == 100)
                        lblStatus.Text = Properties.Resources.Sending3;
                    break;
                case UploadState.Completed:
                    lblStatus.Text = Properties.Resources.Sending4;
                    txtLink.Text = imageSender.Link;
                    txtLink.Visible = btnCopy.Visible = btnOpen.Visible = true;
                    progressBar.Visible = btnStop.Visible = false;
                    // Writes "name<TAB>link" per line, the format frmHistory.FillList splits on
                    // the tab.
                    File.AppendAllText(ShellFolder.DocumentsFolderSys() + "links.txt", fileName + "\t" + imageSender.Link + Environment.NewLine);
                    break;
                case UploadState.Failed:
                    lblStatus.Text = Properties.Resources.Retry1 + Environment.NewLine + Properties.Resources.Retry2;
                    btnStop.Visible = false;
                    btnRetry.Visible = true;
                    break;
                case UploadState.Waiting:
                    lblStatus.Text = Properties.Resources.Sending5;
                    btnStop.Visible = false;
                    break;
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            imageSender.Stop();
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            // Retry restarts the same ImageSender with the same image.
            StartSending();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtLink.Text);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            Process.Start(txtLink.Text);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (imageSender != null)
                imageSender.Stop();
            Close();
        }

        private void pbGetNow_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.plimus.com/jsp/buynow.jsp?contractId=CONTRACT_ID");
        }

        /// <summary>
        /// pbGetNow, progressBar and txtLink all sit at y=60, and btnStop and btnRetry share one
        /// spot; the code shows only one of each group at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStatus = new Label();
            this.pbGetNow = new PictureBox();
            this.btnClose = new Button();
            this.progressBar = new ProgressBar();
            this.txtLink = new TextBox();
            this.btnCopy = new Button();
            this.btnOpen = new Button();
            this.btnStop = new Button();
            this.btnRetry = new Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new Point(12, 12);
            this.lblStatus.Size = new Size(300, 40);
            // 
            // pbGetNow
            // 
            this.pbGetNow.Cursor = Cursors.Hand;
            this.pbGetNow.Location = new Point(12, 60);
            this.pbGetNow.Size = new Size(85, 100);
            this.pbGetNow.Visible = false;
            this.pbGetNow.Click += new EventHandler(this.pbGetNow_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 60);
            this.progressBar.Size = new Size(300, 20);
            this.progressBar.Visible = false;
            // 
            // txtLink, btnCopy, btnOpen
            // 
            this.txtLink.Location = new Point(12, 60);
            this.txtLink.ReadOnly = true;
            this.txtLink.Size = new Size(300, 20);
            this.txtLink.Visible = false;
            this.btnCopy.Location = new Point(12, 90);
            this.btnCopy.Size = new Size(95, 23);
            this.btnCopy.Text = Properties.Resources.LinkCopy;
            this.btnCopy.Visible = false;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            this.btnOpen.Location = new Point(112, 90);
            this.btnOpen.Size = new Size(95, 23);
            this.btnOpen.Text = Properties.Resources.LinkOpen;
            this.btnOpen.Visible = false;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // btnStop, btnRetry
            // 
            this.btnStop.Location = new Point(156, 137);
            this.btnStop.Size = new Size(75, 23);
            this.btnStop.Text = Properties.Resources._Stop;
            this.btnStop.Visible = false;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.btnRetry.Location = new Point(156, 137);
            this.btnRetry.Size = new Size(75, 23);
            this.btnRetry.Text = Properties.Resources._Retry;
            this.btnRetry.Visible = false;
            this.btnRetry.Click += new EventHandler(this.btnRetry_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(237, 137);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = Properties.Resources._Ok;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmSending
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(324, 172);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbGetNow);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.txtLink);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnRetry);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.FormBar1;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
