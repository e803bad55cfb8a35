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
    /// writes it to the documents folder. It shows itself only when the free screenshots are used
    /// up, to offer the full version.
    /// </summary>
    public class frmSending : Form
    {
        public enum TypeScreenshot { FullScreenShot, PieceScreenShot }

        private Label lblStatus;
        private PictureBox pbGetNow;
        private Button btnClose;

        public frmSending(TypeScreenshot type)
        {
            InitializeComponent();
            try
            {
                if (frmEmpty.maxScreenshots <= 0)
                {
                    lblStatus.Text = Properties.Resources.InvalidAction1 + Environment.NewLine + Properties.Resources.InvalidAction2;
                    Assembly thisExe = Assembly.GetExecutingAssembly();
                    pbGetNow.Image = new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + Settings.Instance.sLocale.Replace('-', '_') + ".btn_getnow.jpg"));
                    Show();
                    return;
                }
                string description;
                InvalidReturn how;
                Image img = type == TypeScreenshot.FullScreenShot
                    ? ScreenshotAPI.ScreenshotAPI.MakeFullScreenShot(true, true, out description, out how)
                    : ScreenshotAPI.ScreenshotAPI.MakePieceScreenShot(true, true, out description, out how);
                if (img == null)
                    return;
                SaveImage(img);
                ShellFolder.FileWithScreenshotDecrement();
            }
            finally
            {
                Screenshot.WasScreenshot = false;
            }
        }

        /// <summary>
        /// Writes the image into the documents folder under the date and time, as the settings
        /// choose, and returns the file's path.
        /// </summary>
        private string SaveImage(Image img)
        {
            string file = ShellFolder.DocumentsFolder() + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-fff", CultureInfo.InvariantCulture) + "." + Settings.Instance.sImageType;
            using (FileStream fs = new FileStream(file, FileMode.Create))
                ImageSender.Encode(img, fs);
            return file;
        }

        private void pbGetNow_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.plimus.com/jsp/buynow.jsp?contractId=CONTRACT_ID");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblStatus = new Label();
            this.pbGetNow = new PictureBox();
            this.btnClose = new Button();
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
            this.pbGetNow.Click += new EventHandler(this.pbGetNow_Click);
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
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.FormBar1;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
