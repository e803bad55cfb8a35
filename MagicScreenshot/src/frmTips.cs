/*
 * Shows a borderless, always-on-top dialog that pages through six tip user controls, one at a
 * time. The constructor applies the saved locale to the current thread first, then loads the
 * culture-specific button images, so the resource names match the culture that was set. The
 * previous and next images move an index that is clamped to the list bounds, then call
 * ChangeToolTip, which swaps the panel's content and refreshes the position label. When the form
 * closes, the startup checkbox state is written back to the settings and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Magic_Screenshot.ucTips;

namespace Magic_Screenshot
{
    public class frmTips : Form
    {
        private Panel panel1;
        private CheckBox chbStartup;
        private PictureBox pbPrev;
        private PictureBox pbNext;
        private PictureBox pbClose;
        private Label label1;
        private IContainer components = null;

        private Assembly thisExe;
        private List<UserControl> ucList;
        /// <summary>
        /// Zero-based position in ucList of the tip on screen; pbPrev_Click and pbNext_Click keep
        /// it within 0 to Count-1.
        /// </summary>
        private int index;

        public frmTips()
        {
            ucList = new List<UserControl>();
            index = 0;
            thisExe = Assembly.GetExecutingAssembly();
            InitializeComponent();
            try
            {
                // Must run before the images below are loaded, because their resource names are
                // built from CurrentUICulture.
                SetCulture();
            }
            catch (Exception ex)
            {
                ShellFolder.Log("Set culture", ex);
            }
            ucList.Add(new ucTip1());
            ucList.Add(new ucTip2());
            ucList.Add(new ucTip3());
            ucList.Add(new ucTip4());
            ucList.Add(new ucTip5());
            ucList.Add(new ucTip6());
            // Replaces the designer's default checked state with the stored preference.
            chbStartup.Checked = Settings.Instance.bShowTips;

            // Resource name is built from the culture SetCulture applied, with '-' turned into '_',
            // e.g. "ru-RU" gives "Magic_Screenshot.images.ru_RU.btn2_prev.jpg".
            pbPrev.Image = new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn2_prev.jpg"));
            pbNext.Image = new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn2_next.jpg"));
            pbClose.Image = new Bitmap(thisExe.GetManifestResourceStream("Magic_Screenshot.images." + CultureInfo.CurrentUICulture.Name.Replace('-', '_') + ".btn2_ok.jpg"));
            this.chbStartup.Text = Magic_Screenshot.Properties.Resources.ShowTipsAtStartup;
            try
            {
                this.ChangeToolTip();
            }
            catch (Exception ex)
            {
                ShellFolder.Log("ChangeToolTip", ex);
                this.Close();
            }
        }

        /// <summary>
        /// Reads the locale from settings and falls back to "en-US" for any value other than the
        /// five listed cultures; for example, "de-DE" becomes "en-US". The chosen culture is set as
        /// both the thread's formatting culture and its UI culture.
        /// </summary>
        private void SetCulture()
        {
            string sCulture = "en-US";
            try
            {
                sCulture = Settings.Instance.sLocale;
                if ((sCulture != "en-US") && (sCulture != "ru-RU") && (sCulture != "es-ES") && (sCulture != "ar-EG") && (sCulture != "zh-CN"))
                {
                    sCulture = "en-US";
                }
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "error with language");
            }
            if (!String.IsNullOrEmpty(sCulture))
            {
                CultureInfo ci = new CultureInfo(sCulture);
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
            }
        }

        /// <summary>
        /// Clears the panel first so only the current tip is shown. The same control instances in
        /// ucList are reused, so going back shows the same object. For example, at index 2 with six
        /// tips, the label gets the arguments "3" and "6".
        /// </summary>
        private void ChangeToolTip()
        {
            panel1.Controls.Clear();
            panel1.Controls.Add(ucList[index]);
            label1.Text = string.Format(Magic_Screenshot.Properties.Resources.Tips, Convert.ToString(index + 1), Convert.ToString(ucList.Count));
        }

        private void frmTips_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Persists the checkbox on every close, so the next startup knows whether to show the
            // tips.
            Settings.Instance.bShowTips = this.chbStartup.Checked;
            Settings.Instance.Save();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

        }

        private void btnNext_Click(object sender, EventArgs e)
        {

        }

        private void btnPrev_Click(object sender, EventArgs e)
        {

        }

        private void pbPrev_Click(object sender, EventArgs e)
        {
            // At the first tip the index stays 0, but ChangeToolTip still runs and re-adds the
            // same control.
            if (index > 0)
                index--;
            ChangeToolTip();
        }

        private void pbNext_Click(object sender, EventArgs e)
        {
            // At the last tip the index stays at Count-1, so Next does not wrap around to the
            // first tip.
            if (index < ucList.Count - 1)
                index++;
            ChangeToolTip();
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Paints a 3-pixel green frame along each edge, since the form is set to
        /// FormBorderStyle.None and has no border of its own.
        /// </summary>
        private void frmTips_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(Color.Green))
                {
                    e.Graphics.FillRectangle(b, 0, 0, 3, this.Height);
                    e.Graphics.FillRectangle(b, 0, 0, this.Width, 3);
                    e.Graphics.FillRectangle(b, this.Width - 3, 0, this.Width, this.Height);
                    e.Graphics.FillRectangle(b, 0, this.Height - 3, this.Width, this.Height);
                }
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#gggg");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the form is borderless, centred, top-most and hidden from the
        /// taskbar. The PictureBoxes act as buttons through their Click handlers and hand cursor,
        /// and their images are assigned later in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.chbStartup = new CheckBox();
            this.pbPrev = new PictureBox();
            this.pbNext = new PictureBox();
            this.pbClose = new PictureBox();
            this.label1 = new Label();
            ((ISupportInitialize)(this.pbPrev)).BeginInit();
            ((ISupportInitialize)(this.pbNext)).BeginInit();
            ((ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Location = new Point(16, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(350, 125);
            this.panel1.TabIndex = 0;
            // 
            // chbStartup
            // 
            this.chbStartup.AutoSize = true;
            this.chbStartup.Checked = true;
            this.chbStartup.CheckState = CheckState.Checked;
            this.chbStartup.Location = new Point(17, 157);
            this.chbStartup.Name = "chbStartup";
            this.chbStartup.Size = new Size(125, 17);
            this.chbStartup.TabIndex = 1;
            this.chbStartup.Text = "Show Tips at Startup";
            this.chbStartup.UseVisualStyleBackColor = true;
            // 
            // pbPrev
            // 
            this.pbPrev.Cursor = Cursors.Hand;
            this.pbPrev.Location = new Point(15, 178);
            this.pbPrev.Name = "pbPrev";
            this.pbPrev.Size = new Size(126, 36);
            this.pbPrev.TabIndex = 16;
            this.pbPrev.TabStop = false;
            this.pbPrev.Click += new EventHandler(this.pbPrev_Click);
            // 
            // pbNext
            // 
            this.pbNext.Cursor = Cursors.Hand;
            this.pbNext.Location = new Point(148, 178);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new Size(111, 36);
            this.pbNext.TabIndex = 15;
            this.pbNext.TabStop = false;
            this.pbNext.Click += new EventHandler(this.pbNext_Click);
            // 
            // pbClose
            // 
            this.pbClose.Cursor = Cursors.Hand;
            this.pbClose.Location = new Point(265, 178);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(101, 36);
            this.pbClose.TabIndex = 17;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new EventHandler(this.pbClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "label1";
            // 
            // frmTips
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(379, 226);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.pbPrev);
            this.Controls.Add(this.pbNext);
            this.Controls.Add(this.chbStartup);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTips";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Paint += new PaintEventHandler(this.frmTips_Paint);
            this.FormClosing += new FormClosingEventHandler(this.frmTips_FormClosing);
            ((ISupportInitialize)(this.pbPrev)).EndInit();
            ((ISupportInitialize)(this.pbNext)).EndInit();
            ((ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
