using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Magic_Screenshot
{
    /// <summary>
    /// The form Program runs. It is never seen: it holds the tray icon, the launcher panel and the
    /// global hot keys, and the program ends when it does.
    /// </summary>
    public class frmEmpty : Form
    {
        /// <summary>
        /// Screenshots left, as stored in file.ms; at 0 no capture starts.
        /// </summary>
        public static int maxScreenshots;

        private frmMain fMain;
        private NotifyIcon niTray;
        private List<HotKeyHelper> hotKeys = new List<HotKeyHelper>();

        public frmEmpty()
        {
            maxScreenshots = ShellFolder.FileWithScreenshotCount();
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.FormBar1;

            niTray = new NotifyIcon();
            niTray.Icon = Icon.FromHandle(Properties.Resources.MScreenshotInTray.GetHicon());
            niTray.Text = Properties.Resources.FormBar1;
            niTray.Click += new EventHandler(niTray_Click);
            niTray.Visible = true;

            fMain = new frmMain();
            fMain.SaveSettings += new SaveSettingsDelegate(RegisterHotKeys);
            RegisterHotKeys();
            fMain.Show();

            if (Settings.Instance.bShowTips)
                new frmTips().Show();
        }

        /// <summary>
        /// Hides itself once shown: a main form that never becomes visible stops the program's
        /// timers under Mono, and is not disposed when the program exits.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Hide();
        }

        private void niTray_Click(object sender, EventArgs e)
        {
            fMain.Show();
            fMain.MyShow();
        }

        /// <summary>
        /// Drops the hot keys held so far and registers those the settings enable.
        /// </summary>
        private void RegisterHotKeys()
        {
            foreach (HotKeyHelper h in hotKeys)
            {
                try
                {
                    if (h.isRegistered)
                        h.UnRegister();
                }
                catch (Exception ex)
                {
                    ShellFolder.Log("UnRegister hot key", ex);
                }
            }
            hotKeys.Clear();
            if (Settings.Instance.bPrint)
                AddHotKey(ModifierKey.MOD_NULL);
            if (Settings.Instance.bAltPrint)
                AddHotKey(ModifierKey.MOD_ALT);
            if (Settings.Instance.bCtrlPrint)
                AddHotKey(ModifierKey.MOD_CONTROL);
        }

        private void AddHotKey(ModifierKey modifier)
        {
            HotKeyHelper h = new HotKeyHelper();
            h.HotKeyPressed += new HotKeyHelperDelegate(hotKey_HotKeyPressed);
            hotKeys.Add(h);
            try
            {
                h.Register(modifier, Keys.PrintScreen);
            }
            catch (Exception ex)
            {
                // Global hot keys need Windows' user32; elsewhere the program goes on without them.
                ShellFolder.Log("Register hot key", ex);
            }
        }

        private void hotKey_HotKeyPressed(object sender, EventArgs e, HotKey h)
        {
            if (h == HotKey.PrintScreen)
                fMain.pbDisplay_Click(sender, e);
            else
                fMain.pbFragment_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                niTray.Dispose();
                fMain.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
