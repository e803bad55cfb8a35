/*
 * Tests the installer entry point, InstallHost.Main, using a temporary folder that holds a fake
 * executable. The fake is a shell script that creates a "started" file beside itself, so the test
 * can see that the program was launched. A second run points at a folder without that executable,
 * and the Run value written by the first run must stay as it was.
 */
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

public class InstallerTests
{
    const string Run = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

    [Fact]
    public void InstallWritesTheRunValueKeepsAnOldOneAndStartsTheProgram()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        string exe = Path.Combine(dir, "Magic Screenshot.exe");
        // Writing "started" next to the script is the only sign of a launch that the test can
        // observe.
        File.WriteAllText(exe, "#!/bin/sh\ntouch \"$(dirname \"$0\")/started\"\n");
        System.Diagnostics.Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
        // Removes any value left by an earlier run, so the first assert can only pass if Main
        // writes the value itself.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            key.DeleteValue("Magic Screenshot.exe", false);

        InstallHost.Main(new[] { dir });
        Assert.Equal("\"" + exe + "\"", Registry.GetValue(Run, "Magic Screenshot.exe", null));
        // Polls for up to 5 seconds (50 tries of 100 ms), because the started program runs on its
        // own.
        for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, "started")); i++) Thread.Sleep(100);
        Assert.True(File.Exists(Path.Combine(dir, "started")));

        // The temp root has no "Magic Screenshot.exe", so this call must not replace the value
        // that points into dir.
        InstallHost.Main(new[] { Path.GetTempPath() });
        Assert.Equal("\"" + exe + "\"", Registry.GetValue(Run, "Magic Screenshot.exe", null));
    }
}
