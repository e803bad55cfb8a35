/*
 * Drives the program's forms directly from the test thread. The base class empties both data
 * folders, reloads the settings and resets the shared WasScreenshot flag before each test, and it
 * disposes every open form afterwards. Reflection helpers read private fields and call private
 * event handlers. Where a call blocks in a modal capture or message box, Gui.Later is started
 * first, so that the input arrives on another thread while the call waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Magic_Screenshot;
using ScreenshotAPI;
using Xunit;

/// <summary>
/// HOME is the tests' own (test.runsettings), and each test starts with ~/PelleTix and
/// ~/PelleTixSys empty and closes the forms it opened.
/// </summary>
public abstract class ProgramTestBase : IDisposable
{
    /// <summary>
    /// Both data folders are built under this path, and so is file.ms, which Start writes.
    /// </summary>
    protected readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

    /// <summary>
    /// Removing the folders gives each test a fresh count file and config, so the Single and Empty
    /// checks on saved files see only what the current test produced.
    /// </summary>
    protected ProgramTestBase()
    {
        foreach (string dir in new[] { "PelleTix", "PelleTixSys" })
            if (Directory.Exists(Path.Combine(home, dir)))
                Directory.Delete(Path.Combine(home, dir), true);
        // Reload runs after the delete, so a config.xml written by an earlier test is no longer
        // there to be read.
        Settings.Reload();
        // The flag is static and several tests assert that it is false, so a value left by another
        // test would leak into them.
        Screenshot.WasScreenshot = false;
    }

    public void Dispose()
    {
        // The forms are copied to a list before disposing, because disposing forms changes
        // OpenForms while it is being enumerated.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            f.Dispose();
    }

    protected static T Field<T>(object o, string name)
    {
        // Finds only instance fields declared on the object's runtime type, not private fields of
        // its base classes. A wrong name makes GetField return null, and the call then throws
        // NullReferenceException.
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    protected static void Call(object o, string name)
    {
        // Passes the object itself as the sender and EventArgs.Empty as the event data, so this
        // suits handlers with the (object, EventArgs) signature only.
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
    }

    protected string Sys(string file)
    {
        return Path.Combine(home, "PelleTixSys", file);
    }

    protected frmEmpty Start(int left)
    {
        Directory.CreateDirectory(Path.Combine(home, "PelleTixSys"));
        // The count is written as plain text, for example Start(7) writes "7", before frmEmpty is
        // built, because the first test expects maxScreenshots to hold 7 right after construction.
        File.WriteAllText(Sys("file.ms"), left.ToString());
        return new frmEmpty();
    }
}

/// <summary>
/// The program's jobs, through its own forms as frmEmpty joins them.
/// </summary>
public class ProgramTests : ProgramTestBase
{
    [Fact]
    public void StartShowsThePanelAndTipsAndReadsTheCount()
    {
        frmEmpty empty = Start(7);
        Assert.Equal(7, frmEmpty.maxScreenshots);
        Assert.True(Field<frmMain>(empty, "fMain").Visible);
        Assert.True(Application.OpenForms.OfType<frmTips>().Single().Visible);
        // Under the reloaded settings three hot keys are registered. The settings test unchecks
        // two of them and expects one to remain.
        Assert.Equal(3, Field<List<HotKeyHelper>>(empty, "hotKeys").Count);
    }

    [Fact]
    public void AnUnsupportedLocaleStartsWithTheButtonsOfTheCultureApplied()
    {
        // The locale is set before Start, so frmEmpty and the tips form are built under it.
        Settings.Instance.sLocale = "de-DE";
        frmEmpty empty = Start(7);
        frmMain panel = Field<frmMain>(empty, "fMain");
        // The handler is called directly, and the test then requires that pbDonate and the tips
        // form's close button have images under this culture.
        Call(panel, "pbDonate_MouseHover");
        Assert.NotNull(Field<PictureBox>(panel, "pbDonate").Image);
        Assert.NotNull(Field<PictureBox>(Application.OpenForms.OfType<frmTips>().Single(), "pbClose").Image);
    }

    [Fact]
    public void SaveWritesTheChosenTypeAndCountsItDown()
    {
        frmEmpty empty = Start(5);
        Settings.Instance.sImageType = "png";
        // pbFragment_Click blocks this thread in the capture form's loop until Save is clicked, so
        // the drag and the click must come from Later's thread.
        Gui.Later(() =>
        {
            // Dragging from (100,100) to (300,250) selects a region of 200 by 150 pixels.
            Gui.Drag(100, 100, 300, 250);
            Gui.Click(Gui.Open<FShot>().Controls.OfType<WProperties>().First().btnSave);
        });
        Field<frmMain>(empty, "fMain").pbFragment_Click(null, EventArgs.Empty);

        // Single holds because the base constructor left the documents folder empty.
        string file = Directory.GetFiles(ShellFolder.DocumentsFolder()).Single();
        Assert.EndsWith(".png", file);
        // Checks the PNG signature in the first four bytes, so the content is PNG, not only the
        // file extension.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(file).Take(4));
        // One save counts 5 down to 4, both in file.ms and in the static field.
        Assert.Equal("4", File.ReadAllText(Sys("file.ms")));
        Assert.Equal(4, frmEmpty.maxScreenshots);
        Assert.False(Screenshot.WasScreenshot);
    }

    [Fact]
    public void NoCaptureStartsWhenNoScreenshotsAreLeft()
    {
        frmEmpty empty = Start(0);
        // With 0 left, this click is expected to show frmSending instead of opening a capture, and
        // to leave the count file at "0".
        Field<frmMain>(empty, "fMain").pbDisplay_Click(null, EventArgs.Empty);
        Assert.Empty(Application.OpenForms.OfType<FShot>());
        Assert.True(Application.OpenForms.OfType<frmSending>().Single().Visible);
        Assert.Empty(Directory.GetFiles(ShellFolder.DocumentsFolder()));
        Assert.Equal("0", File.ReadAllText(Sys("file.ms")));
        Assert.False(Screenshot.WasScreenshot);
    }

    [Fact]
    public void SettingsRoundTripThroughConfigAndSaveRegistersTheKeysAgain()
    {
        frmEmpty empty = Start(5);
        Call(Field<frmMain>(empty, "fMain"), "pbSettings_Click");
        frmSettings settings = Application.OpenForms.OfType<frmSettings>().Single();
        // Index 2 in each box becomes es-ES, bmp and quality 3 once read back, as the asserts
        // below expect.
        Field<ComboBox>(settings, "cbLanguage").SelectedIndex = 2;
        Field<ComboBox>(settings, "cbImageType").SelectedIndex = 2;
        Field<ComboBox>(settings, "cbQuality").SelectedIndex = 2;
        Field<CheckBox>(settings, "chbAltPrint").Checked = false;
        Field<CheckBox>(settings, "chbCtrlPrint").Checked = false;
        Field<CheckBox>(settings, "chbShowTips").Checked = false;
        // The Save handler is expected to write config.xml and hide the form; Reload comes before
        // the asserts so the values are read back rather than taken from the old instance.
        Field<Button>(settings, "btnSave").PerformClick();

        Settings.Reload();
        Assert.True(File.Exists(Sys("config.xml")));
        Assert.Equal("es-ES", Settings.Instance.sLocale);
        Assert.Equal("bmp", Settings.Instance.sImageType);
        Assert.Equal(3, Settings.Instance.iQualityImg);
        // Only Alt+Print and Ctrl+Print were unchecked, so bPrint stays true, and one of the three
        // hot keys remains.
        Assert.True(Settings.Instance.bPrint);
        Assert.False(Settings.Instance.bAltPrint || Settings.Instance.bShowTips);
        Assert.Single(Field<List<HotKeyHelper>>(empty, "hotKeys"));
        Assert.False(settings.Visible);
    }

    [Fact]
    public void TipsStepWithinBoundsAndKeepTheCheckbox()
    {
        frmTips tips = new frmTips();
        tips.Show();
        Label label = Field<Label>(tips, "label1");
        // Prev on the first tip has to stay at tip 1.
        Call(tips, "pbPrev_Click");
        Assert.Equal("Tip 1 of 6", label.Text);
        // Seven presses are two more than the five needed to reach the last tip, so this checks
        // that Next stops at 6.
        for (int i = 0; i < 7; i++)
            Call(tips, "pbNext_Click");
        Assert.Equal("Tip 6 of 6", label.Text);
        Assert.IsType<Magic_Screenshot.ucTips.ucTip6>(Field<Panel>(tips, "panel1").Controls[0]);
        // Closing with the startup box cleared must save bShowTips as false, which Reload then
        // shows.
        Field<CheckBox>(tips, "chbStartup").Checked = false;
        tips.Close();
        Settings.Reload();
        Assert.False(Settings.Instance.bShowTips);
    }

    [Fact]
    public void HistoryListsNewestFirstAndDeletesAllWhenSure()
    {
        string dir = ShellFolder.DocumentsFolder();
        using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(300, 200))
        {
            shot.Save(dir + "old.png");
            // Dating old.png a day back makes the order decided by write time: new.png comes first
            // and is the one previewed.
            File.SetLastWriteTime(dir + "old.png", DateTime.Now.AddDays(-1));
            shot.Save(dir + "new.png");
        }
        frmHistory history = new frmHistory();
        history.Show();
        ListBox list = Field<ListBox>(history, "lbFiles");
        Assert.Equal(new object[] { "new.png", "old.png" }, list.Items.Cast<object>());
        Assert.Equal(dir + "new.png", Field<ZoomPictureBox>(history, "pbPreview").ImageLocation);

        // btnDeleteAll_Click waits in a confirmation box, so Yes is clicked from Later's thread.
        Gui.Later(() => Gui.Answer(DialogResult.Yes));
        Call(history, "btnDeleteAll_Click");
        Assert.Empty(list.Items);
        Assert.Empty(Directory.GetFiles(dir));
    }

    [Fact]
    public void PrintScreenMessageStartsTheCapture()
    {
        frmEmpty empty = Start(5);
        HotKeyHelper printScreen = Field<List<HotKeyHelper>>(empty, "hotKeys")[0];
        bool opened = false;
        Gui.Later(() =>
        {
            opened = Gui.Open<FShot>() != null;
            Gui.X("key Escape");
        });
        // The message is built by hand, with the key in the high 16 bits of its last argument and
        // zeros elsewhere, and passed straight to the helper's filter, so no real key press is
        // needed.
        Message m = Message.Create(IntPtr.Zero, 0x0312, IntPtr.Zero, (IntPtr)((int)Keys.PrintScreen << 16));
        // The filter opens the capture and blocks here, so the Escape sent by Later closes it and
        // the call returns with nothing saved.
        printScreen.PreFilterMessage(ref m);
        Assert.True(opened);
        Assert.Empty(Directory.GetFiles(ShellFolder.DocumentsFolder()));
        Assert.False(Screenshot.WasScreenshot);
    }

    [Fact]
    public void IdlePanelSlidesAwayAndTheTrayBringsItBackDocked()
    {
        frmEmpty empty = Start(5);
        frmMain panel = Field<frmMain>(empty, "fMain");
        // Docked means the panel's bottom edge meets the working area, for example 768 − 100 = 668
        // for a 100-pixel-high panel.
        int docked = Screen.PrimaryScreen.WorkingArea.Height - panel.Height;
        bool slidAway = false, back = false;
        Gui.Later(() =>
        {
            // Moves the mouse to the corner so the pointer is not over the panel.
            Gui.X("mousemove 0 0");
            Func<bool> visible = () => (bool)panel.Invoke(new Func<bool>(() => panel.Visible));
            // The field is written through Invoke, so the change happens on the thread that owns
            // the panel.
            panel.Invoke(new Action(() => panel.GetType().GetField("timerIteration", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, 240)));
            // Polls for up to 5 seconds, 50 tries of 100 ms each.
            for (int i = 0; i < 50 && visible(); i++)
                System.Threading.Thread.Sleep(100);
            slidAway = !visible();
            empty.Invoke(new Action(() => Call(empty, "niTray_Click")));
            System.Threading.Thread.Sleep(1000);
            back = (bool)panel.Invoke(new Func<bool>(() => panel.Visible && panel.Top == docked));
            empty.Invoke(new Action(Application.Exit));
        });
        // Run supplies the message loop that the Invoke calls from Later's thread depend on, and
        // Application.Exit at the end of those steps makes Run return.
        Application.Run(empty);
        Assert.True(slidAway);
        Assert.True(back);
    }

    [Fact]
    public void ExitButtonEndsTheProgramAndDisposesItsTrayForm()
    {
        frmEmpty empty = Start(5);
        frmMain panel = Field<frmMain>(empty, "fMain");
        // Clicking pbExit must end Run by itself; the asserts then need both forms to be disposed.
        Gui.Later(() => Gui.Click(Field<PictureBox>(panel, "pbExit")));
        Application.Run(empty);
        Assert.True(empty.IsDisposed);
        Assert.True(panel.IsDisposed);
    }
}
