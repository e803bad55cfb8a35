/*
 * Lists the files of ShellFolder.DocumentsFolder, newest first by last write time, and loads
 * links.txt into a map from file name to link, one tab-separated pair per line. Selecting a name
 * loads it into the preview and enables the link buttons only when the map holds that name. Delete
 * All asks first, asks the remote service to delete every known link, removes links.txt, deletes
 * each file on its own, then rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Magic_Screenshot
{
    /// <summary>
    /// Lists the screenshots in the documents folder, newest first, with a preview of the one
    /// selected and, for one that was sent, its link (links.txt in the system folder).
    /// </summary>
    public class frmHistory : Form
    {
        private ListBox lbFiles;
        private ZoomPictureBox pbPreview;
        private Button btnOpen;
        private Button btnDeleteAll;
        private Button btnCopyLink;
        private Button btnOpenLink;
        /// <summary>
        /// Keys are bare file names, as listed in lbFiles, not full paths.
        /// </summary>
        private Dictionary<string, string> links = new Dictionary<string, string>();

        public frmHistory()
        {
            InitializeComponent();
            FillList();
        }

        private string LinksFile
        {
            // Joined with no separator, so DocumentsFolderSys must return a path ending in one.
            get { return ShellFolder.DocumentsFolderSys() + "links.txt"; }
        }

        private void FillList()
        {
            // Cleared first so that a refill after Delete All keeps no stale links.
            links.Clear();
            if (File.Exists(LinksFile))
                foreach (string[] entry in File.ReadAllLines(LinksFile).Select(line => line.Split('\t')))
                    links[entry[0]] = entry[1];
            lbFiles.Items.Clear();
            foreach (FileInfo f in new DirectoryInfo(ShellFolder.DocumentsFolder()).GetFiles().OrderByDescending(f => f.LastWriteTime))
                lbFiles.Items.Add(f.Name);
            // Setting the index raises SelectedIndexChanged, which loads the preview and sets the
            // link buttons.
            if (lbFiles.Items.Count > 0)
                lbFiles.SelectedIndex = 0;
        }

        private string SelectedFile
        {
            // Null when nothing is selected, for example when the folder is empty.
            get { return lbFiles.SelectedItem == null ? null : ShellFolder.DocumentsFolder() + lbFiles.SelectedItem; }
        }

        private void lbFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            pbPreview.SizeMode = PictureBoxSizeMode.StretchImage;
            pbPreview.ImageLocation = SelectedFile;
            // Both link buttons are enabled together, and only when the selected name has a link.
            btnCopyLink.Enabled = btnOpenLink.Enabled = SelectedLink != null;
        }

        private string SelectedLink
        {
            get
            {
                string link;
                return lbFiles.SelectedItem != null && links.TryGetValue((string)lbFiles.SelectedItem, out link) ? link : null;
            }
        }

        private void btnCopyLink_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(SelectedLink);
        }

        private void btnOpenLink_Click(object sender, EventArgs e)
        {
            Process.Start(SelectedLink);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (SelectedFile != null)
                Process.Start(SelectedFile);
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.AreYouSure, Properties.Resources.History, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The preview is cleared before the files it may show are deleted.
            pbPreview.ImageLocation = null;
            pbPreview.Image = null;
            try
            {
                // The service is called only when there are links. If it throws, the catch skips
                // File.Delete, so links.txt survives.
                if (links.Count > 0)
                {
                    using (Magic_Screenshot.s.rs.PelleTix service = new Magic_Screenshot.s.rs.PelleTix())
                        service.DeleteFileAll(links.Values.ToArray());
                }
                File.Delete(LinksFile);
            }
            catch (Exception ex)
            {
                ShellFolder.Log("DeleteFileAll", ex);
            }
            foreach (string file in Directory.GetFiles(ShellFolder.DocumentsFolder()))
            {
                // Each file is deleted in its own try, so one failure doesn't stop the rest.
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    ShellFolder.Log("Delete " + file, ex);
                }
            }
            // Refilling clears the list, the map and the preview selection.
            FillList();
        }

        private void InitializeComponent()
        {
            this.lbFiles = new ListBox();
            this.pbPreview = new ZoomPictureBox();
            this.btnOpen = new Button();
            this.btnDeleteAll = new Button();
            this.btnCopyLink = new Button();
            this.btnOpenLink = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lbFiles
            // 
            this.lbFiles.Location = new Point(12, 12);
            this.lbFiles.Size = new Size(200, 264);
            this.lbFiles.SelectedIndexChanged += new EventHandler(this.lbFiles_SelectedIndexChanged);
            // 
            // pbPreview
            // 
            this.pbPreview.BackColor = Color.White;
            this.pbPreview.BorderStyle = BorderStyle.FixedSingle;
            this.pbPreview.Location = new Point(220, 12);
            this.pbPreview.Size = new Size(360, 264);
            this.pbPreview.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new Point(12, 285);
            this.btnOpen.Size = new Size(95, 23);
            this.btnOpen.Text = Properties.Resources._Open;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // btnCopyLink, btnOpenLink
            // 
            this.btnCopyLink.Enabled = false;
            this.btnCopyLink.Location = new Point(220, 285);
            this.btnCopyLink.Size = new Size(95, 23);
            this.btnCopyLink.Text = Properties.Resources.LinkCopy;
            this.btnCopyLink.Click += new EventHandler(this.btnCopyLink_Click);
            this.btnOpenLink.Enabled = false;
            this.btnOpenLink.Location = new Point(320, 285);
            this.btnOpenLink.Size = new Size(95, 23);
            this.btnOpenLink.Text = Properties.Resources.LinkOpen;
            this.btnOpenLink.Click += new EventHandler(this.btnOpenLink_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new Point(485, 285);
            this.btnDeleteAll.Size = new Size(95, 23);
            this.btnDeleteAll.Text = Properties.Resources._DeleteAll;
            this.btnDeleteAll.Click += new EventHandler(this.btnDeleteAll_Click);
            // 
            // frmHistory
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(592, 320);
            this.Controls.Add(this.lbFiles);
            this.Controls.Add(this.pbPreview);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.btnCopyLink);
            this.Controls.Add(this.btnOpenLink);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.History;
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
