/*
 * Runs sending, history links, feedback and logging against the stub services. The stub is started
 * once for the class, and its folder and log file are read to check what arrived. Each upload test
 * captures through frmMain and types a description. It then pumps messages with Gui.Until while
 * frmSending works, and finally checks the link, the count file or the stub's files.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Magic_Screenshot;
using ScreenshotAPI;
using Xunit;

/// <summary>
/// Sending, the history's links, feedback and logging, against the stand-in web services of
/// stubs/, started here on a free loopback port that the two URL settings point at.
/// </summary>
public class SendingTests : ProgramTestBase
{
    /// <summary>
    /// Being static, the stub starts once and is shared by every test in the class.
    /// </summary>
    static readonly StubServer stub = StartStub();

    static StubServer StartStub()
    {
        // Listening on port 0 makes the system choose a free port; the listener is stopped again
        // so the stub can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        StubServer server = new StubServer(port, Path.Combine(Path.GetTempPath(), "magic-screenshot-stub-" + port));
        server.Start();
        // The log service address is set only once, here. The upload address is set in the
        // constructor because one test changes it.
        Magic_Screenshot.Properties.Settings.Default["Magic_Screenshot_ua_dp_valrilix_LogService"] = server.BaseUrl + "ws/logservice.asmx";
        return server;
    }

    public SendingTests()
    {
        // Resets the upload address before each test, since FailedUploadCanBeRetried points it at
        // a missing path.
        Magic_Screenshot.Properties.Settings.Default["Magic_Screenshot_s_rs_PelleTix"] = stub.BaseUrl + "ws/pelletix.asmx";
    }

    static string Log()
    {
        // Returns an empty string until anything has been logged, so the Contains checks can run
        // at any time.
        return File.Exists(stub.LogFile) ? File.ReadAllText(stub.LogFile) : "";
    }

    /// <summary>Captures the whole screen and presses Send, after typing a description.</summary>
    frmSending Send(frmEmpty empty, string description)
    {
        Gui.Later(() =>
        {
            WProperties panel = Gui.Open<FShot>().Controls.OfType<WProperties>().First();
            Gui.Click(panel.txtDescription);
            // The single quotes keep a description of several words as one argument to xdotool's
            // type command.
            Gui.X("type '" + description + "'");
            Gui.Click(panel.btnSend);
        });
        // Blocks until Send is pressed, after which the sending form is open.
        Field<frmMain>(empty, "fMain").pbDisplay_Click(null, EventArgs.Empty);
        return Application.OpenForms.OfType<frmSending>().Single();
    }

    [Fact]
    public void SentScreenshotComesBackFromItsLinkAndDeleteAllRemovesIt()
    {
        frmEmpty empty = Start(5);
        Settings.Instance.sImageType = "png";
        frmSending sending = Send(empty, "on the link");
        TextBox link = Field<TextBox>(sending, "txtLink");
        // The link appears only when the upload finishes, so messages are pumped until then.
        Gui.Until(() => link.Text.Length > 0);

        string file = Directory.GetFiles(ShellFolder.DocumentsFolder()).Single();
        WebClient web = new WebClient();
        // The stub serves the uploaded file at the link, and it serves the description from the
        // same link with ".txt" added.
        Assert.Equal(File.ReadAllBytes(file), web.DownloadData(link.Text));
        Assert.Equal("on the link", web.DownloadString(link.Text + ".txt"));
        Assert.Equal("4", File.ReadAllText(Sys("file.ms")));

        frmHistory history = new frmHistory();
        history.Show();
        Call(history, "btnCopyLink_Click");
        Assert.Equal(link.Text, Clipboard.GetText());
        Gui.Later(() => Gui.Answer(DialogResult.Yes));
        Call(history, "btnDeleteAll_Click");
        // After the deletion the stub answers 404, which makes WebClient throw WebException.
        Assert.Throws<WebException>(() => web.DownloadData(link.Text));
    }

    [Fact]
    public void StopRemovesTheUnfinishedUpload()
    {
        frmEmpty empty = Start(5);
        Settings.Instance.sImageType = "bmp";
        frmSending sending = Send(empty, "stopped");
        Call(sending, "btnStop_Click");
        Label status = Field<Label>(sending, "lblStatus");
        // Waits for the stopped status text, then requires that no .bmp file is left in the stub's
        // folder while the local copy stays.
        Gui.Until(() => status.Text == Magic_Screenshot.Properties.Resources.Sending5);
        Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(stub.LogFile), "*.bmp"));
        Assert.Single(Directory.GetFiles(ShellFolder.DocumentsFolder()));
    }

    [Fact]
    public void FailedUploadCanBeRetried()
    {
        frmEmpty empty = Start(5);
        // This path is not under /ws/, so the stub answers 404 and the upload fails, which shows
        // Retry.
        Magic_Screenshot.Properties.Settings.Default["Magic_Screenshot_s_rs_PelleTix"] = stub.BaseUrl + "missing.asmx";
        frmSending sending = Send(empty, "again");
        Button retry = Field<Button>(sending, "btnRetry");
        Gui.Until(() => retry.Visible);

        Magic_Screenshot.Properties.Settings.Default["Magic_Screenshot_s_rs_PelleTix"] = stub.BaseUrl + "ws/pelletix.asmx";
        retry.PerformClick();
        TextBox link = Field<TextBox>(sending, "txtLink");
        Gui.Until(() => link.Text.Length > 0);
        Assert.Equal(File.ReadAllBytes(Directory.GetFiles(ShellFolder.DocumentsFolder()).Single()), new WebClient().DownloadData(link.Text));
    }

    [Fact]
    public void FeedbackIsSentOnlyWithEveryFieldAndAGoodAddress()
    {
        frmAbout about = new frmAbout();
        about.Show();
        // The first send lacks a name and the second has an address without "@". Each shows a box
        // that Later answers, and neither may reach the log.
        Field<TextBox>(about, "txtEmail").Text = "ann@mail.example";
        Field<TextBox>(about, "txtText").Text = "Hello";
        Gui.Later(() => Gui.Answer(DialogResult.OK));
        Call(about, "btnSend_Click");
        Field<TextBox>(about, "txtName").Text = "Ann";
        Field<TextBox>(about, "txtEmail").Text = "ann.mail.example";
        Gui.Later(() => Gui.Answer(DialogResult.OK));
        Call(about, "btnSend_Click");
        Assert.DoesNotContain("Ann", Log());

        Field<TextBox>(about, "txtEmail").Text = "ann@mail.example";
        Gui.Later(() => Gui.Answer(DialogResult.OK));
        Call(about, "btnSend_Click");
        // The stub joins name, address, subject and text with " | ". "Question" is the subject the
        // form sends.
        Assert.Contains("ToolFeedBack: Ann | ann@mail.example | Question | Hello", Log());
    }

    [Fact]
    public void LoggedMessageReachesTheLogService()
    {
        ShellFolder.Log("probe " + home);
        // The message reaches the stub as ClickSimple with "Magic Screenshot : " in front, and it
        // may arrive late, so messages are pumped until it appears.
        Gui.Until(() => Log().Contains("ClickSimple: Magic Screenshot : probe " + home));
    }
}
