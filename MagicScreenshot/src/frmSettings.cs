/*
 * Fills the controls from the shared Settings instance when the form is built, and on Save writes
 * them back, persists them, adds or removes the autostart entry to match, notifies subscribers and
 * closes. The combo boxes hold positions, not values. The locales and imageTypes arrays and the
 * three quality captions are looked up by SelectedIndex in both directions, so their order must
 * match the lists the constructor fills.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Magic_Screenshot
{
    /// <summary>
    /// Edits Settings.Instance: Save stores them in config.xml and raises SaveSettings; Cancel
    /// closes. A new language shows from the next start.
    /// </summary>
    public class frmSettings : Form
    {
        public event SaveSettingsDelegate SaveSettings;

        /// <summary>
        /// Index-aligned with the cbLanguage items, which show each culture's native name, so
        /// reordering this array changes which stored locale an item stands for.
        /// </summary>
        private static readonly string[] locales = { "en-US", "ru-RU", "es-ES", "ar-EG", "zh-CN" };
        private static readonly string[] imageTypes = { "jpeg", "png", "bmp" };

        private Label lblLanguage;
        private ComboBox cbLanguage;
        private Label lblImageType;
        private ComboBox cbImageType;
        private Label lblQuality;
        private ComboBox cbQuality;
        private GroupBox gbHotKeys;
        private CheckBox chbPrint;
        private CheckBox chbAltPrint;
        private CheckBox chbCtrlPrint;
        private CheckBox chbAutostart;
        private CheckBox chbShowTips;
        private Button btnSave;
        private Button btnCancel;

        public frmSettings()
        {
            InitializeComponent();
            foreach (string locale in locales)
                cbLanguage.Items.Add(new CultureInfo(locale).NativeName);
            cbImageType.Items.AddRange(imageTypes);
            cbQuality.Items.AddRange(new object[] { Properties.Resources.ImageQualityLow, Properties.Resources.ImageQualityNormal, Properties.Resources.ImageQualityHigh });

            Settings s = Settings.Instance;
            // An unknown stored locale gives IndexOf -1, which Math.Max turns into 0. For example,
            // a stored de-DE shows as the first entry and is saved as en-US.
            cbLanguage.SelectedIndex = Math.Max(0, Array.IndexOf(locales, s.sLocale));
            cbImageType.SelectedIndex = Math.Max(0, Array.IndexOf(imageTypes, s.sImageType));
            // Quality is stored as 1 to 3 and clamped before it becomes a 0-based index, so a
            // stored 0 shows Low and a stored 5 shows High.
            cbQuality.SelectedIndex = Math.Min(Math.Max(s.iQualityImg, 1), 3) - 1;
            chbPrint.Checked = s.bPrint;
            chbAltPrint.Checked = s.bAltPrint;
            chbCtrlPrint.Checked = s.bCtrlPrint;
            chbAutostart.Checked = s.bAutoStart;
            chbShowTips.Checked = s.bShowTips;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Settings s = Settings.Instance;
            s.sLocale = locales[cbLanguage.SelectedIndex];
            s.sImageType = imageTypes[cbImageType.SelectedIndex];
            s.iQualityImg = cbQuality.SelectedIndex + 1;
            s.bPrint = chbPrint.Checked;
            s.bAltPrint = chbAltPrint.Checked;
            s.bCtrlPrint = chbCtrlPrint.Checked;
            s.bAutoStart = chbAutostart.Checked;
            s.bShowTips = chbShowTips.Checked;
            // Settings are written before the registry update and the event, so SaveSettings
            // subscribers read the values already stored.
            s.Save();

            if (s.bAutoStart)
                PelleTixInstaller.Installer1.AddToAutostart(Application.ExecutablePath);
            else
                RemoveFromAutostart();

            if (SaveSettings != null)
                SaveSettings();
            Close();
        }

        /// <summary>
        /// Deletes the value AddToAutostart writes, from the machine's Run key and the user's.
        /// </summary>
        private static void RemoveFromAutostart()
        {
            // Each key has its own try, so a failure on one is logged and the other is still
            // tried.
            foreach (string key in new string[] { PelleTixInstaller.Installer1.autostartkeyMain, PelleTixInstaller.Installer1.autostartkey })
            {
                try
                {
                    // The hive comes from the key string's prefix, and anything not starting with
                    // HKEY_LOCAL_MACHINE goes to the current user. The subkey path is the text
                    // after the first backslash, so HKEY_CURRENT_USER\A\Run opens A\Run.
                    RegistryKey root = key.StartsWith("HKEY_LOCAL_MACHINE") ? Registry.LocalMachine : Registry.CurrentUser;
                    using (RegistryKey run = root.OpenSubKey(key.Substring(key.IndexOf('\\') + 1), true))
                    {
                        // A missing key gives null, and the false argument makes a missing value
                        // no error.
                        if (run != null)
                            run.DeleteValue("Magic Screenshot.exe", false);
                    }
                }
                catch (Exception ex)
                {
                    ShellFolder.Log("Remove from autostart", ex);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblLanguage = new Label();
            this.cbLanguage = new ComboBox();
            this.lblImageType = new Label();
            this.cbImageType = new ComboBox();
            this.lblQuality = new Label();
            this.cbQuality = new ComboBox();
            this.gbHotKeys = new GroupBox();
            this.chbPrint = new CheckBox();
            this.chbAltPrint = new CheckBox();
            this.chbCtrlPrint = new CheckBox();
            this.chbAutostart = new CheckBox();
            this.chbShowTips = new CheckBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblLanguage, cbLanguage
            // 
            this.lblLanguage.Location = new Point(12, 15);
            this.lblLanguage.Size = new Size(110, 20);
            this.lblLanguage.Text = "Language";
            this.cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLanguage.Location = new Point(130, 12);
            this.cbLanguage.Size = new Size(150, 21);
            // 
            // lblImageType, cbImageType
            // 
            this.lblImageType.Location = new Point(12, 45);
            this.lblImageType.Size = new Size(110, 20);
            this.lblImageType.Text = Properties.Resources.ImageType;
            this.cbImageType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbImageType.Location = new Point(130, 42);
            this.cbImageType.Size = new Size(150, 21);
            // 
            // lblQuality, cbQuality
            // 
            this.lblQuality.Location = new Point(12, 75);
            this.lblQuality.Size = new Size(110, 20);
            this.lblQuality.Text = Properties.Resources.ImageQuality;
            this.cbQuality.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbQuality.Location = new Point(130, 72);
            this.cbQuality.Size = new Size(150, 21);
            // 
            // gbHotKeys
            // 
            this.gbHotKeys.Location = new Point(12, 102);
            this.gbHotKeys.Size = new Size(268, 95);
            this.gbHotKeys.Text = Properties.Resources.HotKeys;
            this.gbHotKeys.Controls.Add(this.chbPrint);
            this.gbHotKeys.Controls.Add(this.chbAltPrint);
            this.gbHotKeys.Controls.Add(this.chbCtrlPrint);
            this.chbPrint.Location = new Point(10, 20);
            this.chbPrint.Size = new Size(240, 20);
            this.chbPrint.Text = "Print Screen";
            this.chbAltPrint.Location = new Point(10, 43);
            this.chbAltPrint.Size = new Size(240, 20);
            this.chbAltPrint.Text = "Alt + Print Screen";
            this.chbCtrlPrint.Location = new Point(10, 66);
            this.chbCtrlPrint.Size = new Size(240, 20);
            this.chbCtrlPrint.Text = "Ctrl + Print Screen";
            // 
            // chbAutostart, chbShowTips
            // 
            this.chbAutostart.Location = new Point(12, 205);
            this.chbAutostart.Size = new Size(268, 20);
            this.chbAutostart.Text = Properties.Resources.Autostart;
            this.chbShowTips.Location = new Point(12, 230);
            this.chbShowTips.Size = new Size(268, 20);
            this.chbShowTips.Text = Properties.Resources.ShowTips;
            // 
            // btnSave, btnCancel
            // 
            this.btnSave.Location = new Point(124, 262);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = Properties.Resources._Save;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new Point(205, 262);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = Properties.Resources._Cancel;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(292, 297);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.lblImageType);
            this.Controls.Add(this.cbImageType);
            this.Controls.Add(this.lblQuality);
            this.Controls.Add(this.cbQuality);
            this.Controls.Add(this.gbHotKeys);
            this.Controls.Add(this.chbAutostart);
            this.Controls.Add(this.chbShowTips);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.Settings;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
