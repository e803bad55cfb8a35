/*
 * Holds the editing choices in public fields and a property that the owner reads, and reports each
 * change through an event. A colour swatch sets the marker colour, and the pencil and text toggles
 * switch the input state and cursor together. A click in the description box sets isDescr.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenshotAPI
{
    /// <summary>
    /// Editing panel that FShot places under the selection: pencil or text mode, marker colour,
    /// Clear, a description, and Send, Save or Cancel.
    /// </summary>
    public class WProperties : UserControl
    {
        public event EventHandler OnColorChanged;
        public event EventHandler OnInputChanged;
        public event EventHandler OnDescriptClick;

        /// <summary>
        /// Starts at Edit with the cross cursor, matching btnPencil, which InitializeComponent
        /// checks.
        /// </summary>
        public EShotState shotState = EShotState.Edit;
        public Cursor mPencil = Cursors.Cross;
        /// <summary>
        /// Set on the first click in the description box and never cleared by this class.
        /// </summary>
        public bool isDescr;
        private Color mMarkerColor = Color.Red;

        public CheckBox btnPencil;
        public CheckBox btnText;
        public Button btnClear;
        public Button btnSend;
        public Button btnSave;
        public Button btnCancel;
        public TextBox txtDescription;
        private Label lblDescription;
        private Label lblSend;
        private FlowLayoutPanel pnlColors;

        public WProperties()
        {
            InitializeComponent();
            // Each swatch's BackColor is its colour, so btnColor_Click reads the choice back from
            // the clicked button.
            foreach (Color c in new Color[] { Color.Red, Color.Blue, Color.Green, Color.Yellow, Color.Black })
            {
                Button b = new Button();
                b.BackColor = c;
                b.FlatStyle = FlatStyle.Flat;
                b.Size = new Size(22, 22);
                b.Click += new EventHandler(btnColor_Click);
                pnlColors.Controls.Add(b);
            }
        }

        public Color SelectedMarkerColor
        {
            get { return mMarkerColor; }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            mMarkerColor = ((Control)sender).BackColor;
            if (OnColorChanged != null)
                OnColorChanged(this, EventArgs.Empty);
        }

        private void btnPencil_Click(object sender, EventArgs e)
        {
            SetInput(EShotState.Edit, Cursors.Cross);
        }

        private void btnText_Click(object sender, EventArgs e)
        {
            SetInput(EShotState.TypeText, Cursors.IBeam);
        }

        private void SetInput(EShotState state, Cursor cursor)
        {
            shotState = state;
            mPencil = cursor;
            // Both toggles have AutoCheck off, so only these lines change them, and exactly one is
            // checked after each switch.
            btnPencil.Checked = state == EShotState.Edit;
            btnText.Checked = state == EShotState.TypeText;
            if (OnInputChanged != null)
                OnInputChanged(this, EventArgs.Empty);
        }

        private void txtDescription_Click(object sender, EventArgs e)
        {
            isDescr = true;
            if (OnDescriptClick != null)
                OnDescriptClick(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.btnPencil = new CheckBox();
            this.btnText = new CheckBox();
            this.btnClear = new Button();
            this.pnlColors = new FlowLayoutPanel();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.lblSend = new Label();
            this.btnSend = new Button();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // btnPencil
            // 
            this.btnPencil.Appearance = Appearance.Button;
            this.btnPencil.AutoCheck = false;
            this.btnPencil.Checked = true;
            this.btnPencil.Location = new Point(5, 5);
            this.btnPencil.Size = new Size(75, 24);
            this.btnPencil.Text = Properties.ResourcesAPI.Pencil;
            this.btnPencil.Click += new EventHandler(this.btnPencil_Click);
            // 
            // btnText
            // 
            this.btnText.Appearance = Appearance.Button;
            this.btnText.AutoCheck = false;
            this.btnText.Location = new Point(85, 5);
            this.btnText.Size = new Size(75, 24);
            this.btnText.Text = Properties.ResourcesAPI.Text;
            this.btnText.Click += new EventHandler(this.btnText_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new Point(165, 5);
            this.btnClear.Size = new Size(75, 24);
            this.btnClear.Text = Properties.ResourcesAPI.Eraser;
            // 
            // pnlColors
            // 
            this.pnlColors.Location = new Point(250, 4);
            this.pnlColors.Size = new Size(230, 28);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(5, 40);
            this.lblDescription.Size = new Size(150, 20);
            this.lblDescription.Text = Properties.ResourcesAPI.SendProperties1;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(160, 38);
            this.txtDescription.Size = new Size(320, 20);
            this.txtDescription.Click += new EventHandler(this.txtDescription_Click);
            // 
            // lblSend
            // 
            this.lblSend.Location = new Point(5, 80);
            this.lblSend.Size = new Size(230, 20);
            this.lblSend.Text = Properties.ResourcesAPI.SendProperties2;
            // 
            // btnSend
            // 
            this.btnSend.Location = new Point(240, 76);
            this.btnSend.Size = new Size(75, 26);
            this.btnSend.Text = "Send";
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(322, 76);
            this.btnSave.Size = new Size(75, 26);
            this.btnSave.Text = "Save";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(405, 76);
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // WProperties
            // 
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.btnPencil);
            this.Controls.Add(this.btnText);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.pnlColors);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblSend);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "WProperties";
            this.Size = new Size(488, 113);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
