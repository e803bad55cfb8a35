/*
 * Shows an about box. Its name label comes from the product name and version. Its three link
 * labels keep their target in Tag, so a single click handler serves all of them. The feedback
 * group checks that name, e-mail and text are present and that the e-mail is well formed, then
 * sends them with the chosen subject through LogService.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Magic_Screenshot.ua.dp.valrilix;

namespace Magic_Screenshot
{
    /// <summary>
    /// The program's name and version, who made it, links to its website, forum and videos, and
    /// a feedback form sent to the log service.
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
        private GroupBox gbFeedback;
        private TextBox txtName;
        private TextBox txtEmail;
        private ComboBox cbSubject;
        private TextBox txtText;
        private Button btnSend;

        public frmAbout()
        {
            InitializeComponent();
            lblName.Text = Application.ProductName + " " + Application.ProductVersion;
            lnkWebsite.Tag = Properties.Resources.LnkWebsite;
            lnkForum.Tag = Properties.Resources.LnkForum;
            lnkVideo.Tag = Properties.Resources.LnkVideo;
            // Selecting index 0 means cbSubject.SelectedItem is never null when Send is clicked.
            cbSubject.Items.AddRange(new object[] { Properties.Resources.Subject1, Properties.Resources.Subject2, Properties.Resources.Subject3, Properties.Resources.Subject4 });
            cbSubject.SelectedIndex = 0;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty.
            if (txtName.Text.Trim().Length == 0 || txtEmail.Text.Trim().Length == 0 || txtText.Text.Trim().Length == 0)
            {
                MessageBox.Show(Properties.Resources.FeedbackEmptyField, Properties.Resources.AboutFeedback);
                return;
            }
            if (!Regex.IsMatch(txtEmail.Text.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                MessageBox.Show(Properties.Resources.FeedbackWrongEmail, Properties.Resources.AboutFeedback);
                return;
            }
            try
            {
                // The using block disposes the service even when the call throws.
                using (LogService service = new LogService())
                    service.ToolFeedBack(txtName.Text.Trim(), txtEmail.Text.Trim(), (string)cbSubject.SelectedItem, txtText.Text);
                MessageBox.Show(Properties.Resources.FeedbackSuccess, Properties.Resources.AboutFeedback);
                // The text is cleared only on success, so after a failure the user can send it
                // again.
                txtText.Clear();
            }
            catch (Exception ex)
            {
                ShellFolder.Log("ToolFeedBack", ex);
                MessageBox.Show(ex.Message, Properties.Resources.AboutFeedback);
            }
        }

        private void lnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link targets come from the Tag values set in the constructor; a failure to
                // open one is only logged.
                Process.Start((string)((Control)sender).Tag);
            }
            catch (Exception ex)
            {
                ShellFolder.Log("Open link", ex);
            }
        }

        /// <summary>
        /// Feedback rows sit 27 px apart: row i puts its label at y=23+27i and its field at
        /// y=20+27i. txtText (i=3) starts at y=101 and is then made 78 high, so it ends at 179,
        /// above btnSend at 192.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblDesignedBy = new Label();
            this.lblMoreAbout = new Label();
            this.lnkWebsite = new LinkLabel();
            this.lnkForum = new LinkLabel();
            this.lnkVideo = new LinkLabel();
            this.btnOk = new Button();
            this.gbFeedback = new GroupBox();
            this.txtName = new TextBox();
            this.txtEmail = new TextBox();
            this.cbSubject = new ComboBox();
            this.txtText = new TextBox();
            this.btnSend = new Button();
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
            // gbFeedback: name, e-mail, subject and text, each with its label
            // 
            this.gbFeedback.Location = new Point(12, 144);
            this.gbFeedback.Size = new Size(300, 225);
            this.gbFeedback.Text = Properties.Resources.AboutFeedback;
            string[] labels = { Properties.Resources.FeedbackName, Properties.Resources.FeedbackEmail, Properties.Resources.FeedbackSubject, Properties.Resources.FeedbackText };
            Control[] fields = { this.txtName, this.txtEmail, this.cbSubject, this.txtText };
            for (int i = 0; i < fields.Length; i++)
            {
                Label label = new Label();
                label.Location = new Point(8, 23 + 27 * i);
                label.Size = new Size(80, 20);
                label.Text = labels[i];
                fields[i].Location = new Point(90, 20 + 27 * i);
                fields[i].Size = new Size(200, 20);
                this.gbFeedback.Controls.Add(label);
                this.gbFeedback.Controls.Add(fields[i]);
            }
            this.cbSubject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtText.Multiline = true;
            this.txtText.Size = new Size(200, 78);
            this.btnSend.Location = new Point(215, 192);
            this.btnSend.Size = new Size(75, 23);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.gbFeedback.Controls.Add(this.btnSend);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(237, 377);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = Properties.Resources._Ok;
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = Color.White;
            this.ClientSize = new Size(324, 412);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblDesignedBy);
            this.Controls.Add(this.lblMoreAbout);
            this.Controls.Add(this.lnkWebsite);
            this.Controls.Add(this.lnkForum);
            this.Controls.Add(this.lnkVideo);
            this.Controls.Add(this.gbFeedback);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.AboutLink;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
