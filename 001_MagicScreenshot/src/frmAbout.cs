using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Magic_Screenshot
{
    /// <summary>
    /// The program's name and version, who made it, and links to its website, forum and videos.
    /// </summary>
    public class frmAbout : Form
    {
        private Label lblName;
        private Label lblDesignedBy;
        private Label lblMoreAbout;
        private LinkLabel lnkWebsite;
        private LinkLabel lnkForum;
        private LinkLabel lnkVideo;
        private Button btnOk;

        public frmAbout()
        {
            InitializeComponent();
            lblName.Text = Application.ProductName + " " + Application.ProductVersion;
            lnkWebsite.Tag = Properties.Resources.LnkWebsite;
            lnkForum.Tag = Properties.Resources.LnkForum;
            lnkVideo.Tag = Properties.Resources.LnkVideo;
        }

        private void lnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start((string)((Control)sender).Tag);
            }
            catch (Exception ex)
            {
                ShellFolder.Log("Open link", ex);
            }
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblDesignedBy = new Label();
            this.lblMoreAbout = new Label();
            this.lnkWebsite = new LinkLabel();
            this.lnkForum = new LinkLabel();
            this.lnkVideo = new LinkLabel();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold | FontStyle.Italic);
            this.lblName.ForeColor = Color.Green;
            this.lblName.Location = new Point(12, 12);
            this.lblName.Size = new Size(300, 24);
            // 
            // lblDesignedBy
            // 
            this.lblDesignedBy.Location = new Point(12, 40);
            this.lblDesignedBy.Size = new Size(300, 20);
            this.lblDesignedBy.Text = Properties.Resources.DesignedBy;
            // 
            // lblMoreAbout
            // 
            this.lblMoreAbout.Location = new Point(12, 64);
            this.lblMoreAbout.Size = new Size(300, 48);
            this.lblMoreAbout.Text = Properties.Resources.MoreAbout;
            // 
            // lnkWebsite, lnkForum, lnkVideo
            // 
            this.lnkWebsite.Location = new Point(12, 118);
            this.lnkWebsite.Size = new Size(95, 20);
            this.lnkWebsite.Text = Properties.Resources.AboutHelp;
            this.lnkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            this.lnkForum.Location = new Point(112, 118);
            this.lnkForum.Size = new Size(95, 20);
            this.lnkForum.Text = Properties.Resources.AboutSupport;
            this.lnkForum.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            this.lnkVideo.Location = new Point(212, 118);
            this.lnkVideo.Size = new Size(100, 20);
            this.lnkVideo.Text = Properties.Resources.AboutVideo;
            this.lnkVideo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(237, 146);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = Properties.Resources._Ok;
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = Color.White;
            this.ClientSize = new Size(324, 181);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblDesignedBy);
            this.Controls.Add(this.lblMoreAbout);
            this.Controls.Add(this.lnkWebsite);
            this.Controls.Add(this.lnkForum);
            this.Controls.Add(this.lnkVideo);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.AboutLink;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
