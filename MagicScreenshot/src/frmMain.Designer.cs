namespace Magic_Screenshot
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.label1 = new System.Windows.Forms.Label();
            this.timerOpacity = new System.Windows.Forms.Timer(this.components);
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbExit = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbSettings = new System.Windows.Forms.PictureBox();
            this.pbHistory = new System.Windows.Forms.PictureBox();
            this.pbDisplay = new System.Windows.Forms.PictureBox();
            this.pbFragment = new System.Windows.Forms.PictureBox();
            this.timerAbout = new System.Windows.Forms.Timer(this.components);
            this.timerPopup = new System.Windows.Forms.Timer(this.components);
            this.pbGetNow = new System.Windows.Forms.PictureBox();
            this.pbDonate = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFragment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGetNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDonate)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(153, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Magic Screenshot";
            // 
            // timerOpacity
            // 
            this.timerOpacity.Interval = 50;
            this.timerOpacity.Tick += new System.EventHandler(this.timerOpacity_Tick);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkLabel1.Location = new System.Drawing.Point(61, 29);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(112, 16);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "About Program";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 1000;
            // 
            // pbExit
            // 
            this.pbExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbExit.Location = new System.Drawing.Point(100, 247);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(85, 100);
            this.pbExit.TabIndex = 11;
            this.pbExit.TabStop = false;
            this.pbExit.MouseLeave += new System.EventHandler(this.pbExit_MouseLeave);
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            this.pbExit.MouseHover += new System.EventHandler(this.pbExit_MouseHover);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(179, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pbSettings
            // 
            this.pbSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSettings.Location = new System.Drawing.Point(100, 148);
            this.pbSettings.Name = "pbSettings";
            this.pbSettings.Size = new System.Drawing.Size(85, 100);
            this.pbSettings.TabIndex = 8;
            this.pbSettings.TabStop = false;
            this.pbSettings.MouseLeave += new System.EventHandler(this.pbSettings_MouseLeave);
            this.pbSettings.Click += new System.EventHandler(this.pbSettings_Click);
            this.pbSettings.MouseHover += new System.EventHandler(this.pbSettings_MouseHover);
            // 
            // pbHistory
            // 
            this.pbHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHistory.Location = new System.Drawing.Point(15, 148);
            this.pbHistory.Name = "pbHistory";
            this.pbHistory.Size = new System.Drawing.Size(85, 100);
            this.pbHistory.TabIndex = 7;
            this.pbHistory.TabStop = false;
            this.pbHistory.MouseLeave += new System.EventHandler(this.pbHistory_MouseLeave);
            this.pbHistory.Click += new System.EventHandler(this.pbHistory_Click);
            this.pbHistory.MouseHover += new System.EventHandler(this.pbHistory_MouseHover);
            // 
            // pbDisplay
            // 
            this.pbDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDisplay.Location = new System.Drawing.Point(100, 49);
            this.pbDisplay.Name = "pbDisplay";
            this.pbDisplay.Size = new System.Drawing.Size(85, 100);
            this.pbDisplay.TabIndex = 6;
            this.pbDisplay.TabStop = false;
            this.pbDisplay.MouseLeave += new System.EventHandler(this.pbDisplay_MouseLeave);
            this.pbDisplay.Click += new System.EventHandler(this.pbDisplay_Click);
            this.pbDisplay.MouseHover += new System.EventHandler(this.pbDisplay_MouseHover);
            // 
            // pbFragment
            // 
            this.pbFragment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFragment.Location = new System.Drawing.Point(15, 49);
            this.pbFragment.Name = "pbFragment";
            this.pbFragment.Size = new System.Drawing.Size(85, 100);
            this.pbFragment.TabIndex = 5;
            this.pbFragment.TabStop = false;
            this.pbFragment.MouseLeave += new System.EventHandler(this.pbFragment_MouseLeave);
            this.pbFragment.Click += new System.EventHandler(this.pbFragment_Click);
            this.pbFragment.MouseHover += new System.EventHandler(this.pbFragment_MouseHover);
            // 
            // timerAbout
            // 
            this.timerAbout.Enabled = true;
            this.timerAbout.Interval = 200;
            this.timerAbout.Tick += new System.EventHandler(this.timerAbout_Tick);
            // 
            // timerPopup
            // 
            this.timerPopup.Enabled = true;
            this.timerPopup.Interval = 3600000;
            this.timerPopup.Tick += new System.EventHandler(this.timerPopup_Tick);
            // 
            // pbGetNow
            // 
            this.pbGetNow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetNow.Location = new System.Drawing.Point(198, 372);
            this.pbGetNow.Name = "pbGetNow";
            this.pbGetNow.Size = new System.Drawing.Size(85, 100);
            this.pbGetNow.TabIndex = 13;
            this.pbGetNow.TabStop = false;
            this.pbGetNow.Visible = false;
            this.pbGetNow.MouseLeave += new System.EventHandler(this.pbGetNow_MouseLeave);
            this.pbGetNow.Click += new System.EventHandler(this.pbGetNow_Click);
            this.pbGetNow.MouseHover += new System.EventHandler(this.pbGetNow_MouseHover);
            // 
            // pbDonate
            // 
            this.pbDonate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDonate.Location = new System.Drawing.Point(15, 247);
            this.pbDonate.Name = "pbDonate";
            this.pbDonate.Size = new System.Drawing.Size(85, 100);
            this.pbDonate.TabIndex = 14;
            this.pbDonate.TabStop = false;
            this.pbDonate.MouseLeave += new System.EventHandler(this.pbDonate_MouseLeave);
            this.pbDonate.Click += new System.EventHandler(this.pbDonate_Click);
            this.pbDonate.MouseHover += new System.EventHandler(this.pbDonate_MouseHover);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(202, 357);
            this.ControlBox = false;
            this.Controls.Add(this.pbDonate);
            this.Controls.Add(this.pbGetNow);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbSettings);
            this.Controls.Add(this.pbHistory);
            this.Controls.Add(this.pbDisplay);
            this.Controls.Add(this.pbFragment);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
            this.Leave += new System.EventHandler(this.frmMain_Leave);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFragment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGetNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDonate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbFragment;
        private System.Windows.Forms.PictureBox pbDisplay;
        private System.Windows.Forms.PictureBox pbHistory;
        private System.Windows.Forms.PictureBox pbSettings;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerOpacity;
        private System.Windows.Forms.PictureBox pbExit;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerAbout;
        private System.Windows.Forms.Timer timerPopup;
        private System.Windows.Forms.PictureBox pbGetNow;
        private System.Windows.Forms.PictureBox pbDonate;
    }
}
