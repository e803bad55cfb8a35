using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;

// Example host: does the part of the setup program that runs the installer. It hands the
// installer the path of the installed assembly, in the folder of Magic Screenshot.exe (first
// argument), then runs Install and raises its events in the order Windows' Installer.Install does.
// Mono's Installer.Install raises none and its command-line parser keeps the "/", so both are done
// here.
public class InstallHost : PelleTixInstaller.Installer1
{
    public static void Main(string[] args)
    {
        string folder = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
        InstallHost host = new InstallHost();
        host.Context = new InstallContext();
        host.Context.Parameters["assemblypath"] = Path.Combine(folder, "PelleTixInstaller.dll");
        IDictionary state = new Hashtable();
        host.OnBeforeInstall(state);
        host.Install(state);
        host.OnAfterInstall(state);
        Console.WriteLine("installed from " + folder);
    }
}
