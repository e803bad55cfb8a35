using System.Configuration.Install;
using System.ComponentModel;
using Microsoft.Win32;

namespace PelleTixInstaller
{
	partial class Installer1
	{
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}
		
		private System.ComponentModel.IContainer components = null;
		
		private void InitializeComponent() {
			this.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.Installer1_AfterInstall);
		}
	}
}
