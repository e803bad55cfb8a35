/*
 * Once installation ends, registers the installed Magic Screenshot.exe to start at logon and then
 * launches it. The AfterInstall handler, wired up through InitializeComponent in the constructor,
 * takes the install folder from the assemblypath parameter and passes the executable path to
 * AddToAutostart.
 */
using System;
using System.Configuration.Install;
using System.ComponentModel;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;

namespace PelleTixInstaller
{
	[RunInstaller(true)]
	public partial class Installer1 : Installer
	{
		public static readonly string autostartkeyMain = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
		public static readonly string autostartkey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
		
		public Installer1() { InitializeComponent(); }
		
		/* Eksekucija programot posle instalacija */
		private void Installer1_AfterInstall(object sender, InstallEventArgs e) {
			try {
				// Errors here are swallowed, so a registry or path failure neither fails the
				// install nor skips the launch below.
				string folder = Path.GetDirectoryName(Context.Parameters["assemblypath"]);
				AddToAutostart(folder+Path.DirectorySeparatorChar+"Magic Screenshot.exe");
			} catch {}
			try {
				Process p = new Process();
				string folder = Path.GetDirectoryName(Context.Parameters["assemblypath"]);
				p.StartInfo.FileName = folder+Path.DirectorySeparatorChar+"Magic Screenshot.exe";
				p.Start();
				// Disposing releases only this Process handle; the started program keeps running.
				p.Dispose();
			} catch(Exception) {}
		}
		
		/* Dodaj program vo autostart */
		public static void AddToAutostart(string path) {
			// Quoted, so the spaces in the path can't make Windows start another program.
			path = "\"" + path + "\"";
			// Writing under HKEY_LOCAL_MACHINE throws without administrator rights, and the catch
			// then retries under the current user's Run key.
			try {
				object existing = Microsoft.Win32.Registry.GetValue(autostartkeyMain, "Magic Screenshot.exe", null);
				// An existing value is kept, whatever path it holds.
				if(existing==null) {
					Microsoft.Win32.Registry.SetValue(autostartkeyMain, "Magic Screenshot.exe", path);
				}
			} catch {
				try {
					object existing = Microsoft.Win32.Registry.GetValue(autostartkey, "Magic Screenshot.exe", null);
					if(existing==null) {
						Microsoft.Win32.Registry.SetValue(autostartkey, "Magic Screenshot.exe", path);
					}
				} catch(Exception) {}
			}
		}
	}
}
