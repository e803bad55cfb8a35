/*
 * Resolves per-user folders under My Documents, keeps a screenshot counter in a small text file,
 * and sends log messages to two sinks. DocumentsFolder and DocumentsFolderSys create their
 * subfolder when it is missing and return its path with a trailing separator, or an empty string
 * if that fails. The counter methods build their file path from DocumentsFolderSys, so after such
 * a failure they fall back to a relative "file.ms". FileWithScreenshotDecrement expects the file
 * to exist already, so FileWithScreenshotCount has to run first to create it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.Deployment.Application;
using System.Media;
using System.IO.Compression;
using Magic_Screenshot.ua.dp.valrilix;

using ScreenshotAPI;

namespace Magic_Screenshot
{
	// GET REAL FOLDER FOR DOCUMENTS
	public sealed class ShellFolder
	{
        /// <summary>
        /// Capacity of the buffer handed to SHGetFolderPath; 260 is the Windows path-length limit.
        /// </summary>
        private const int MAX_PATH = 260;

		// PRIMARY OBJECT CONTRUCTOR
		private ShellFolder() { }

		/// <summary>
		/// Fills a preallocated StringBuilder from the shell call; the int result of
		/// SHGetFolderPath is not checked, so a failed lookup is not reported to the caller.
		/// </summary>
		public static string GetPath(SpecialFolder folder)
		{
			StringBuilder buf = new StringBuilder(MAX_PATH);
			ShellAPI.SHGetFolderPath(IntPtr.Zero, folder, IntPtr.Zero,0, buf); 
			return buf.ToString();
		}

        public static int FileWithScreenshotCount()
        {
            // On first run the file does not exist yet, so it is seeded with 50 and 50 is
            // returned.
            int i = 50;

            if (!File.Exists(ShellFolder.DocumentsFolderSys() + "file.ms"))
            {
                File.WriteAllText(ShellFolder.DocumentsFolderSys() + "file.ms", i.ToString());
            }
            else
            {
                // Int32.Parse throws on empty or non-numeric file content, and nothing here
                // catches it.
                i = Int32.Parse(File.ReadAllText(ShellFolder.DocumentsFolderSys() + "file.ms"));
            }

            return i;
        }

        /// <summary>
        /// Reads the stored count, lowers it by one with a floor of zero, writes it back and copies
        /// it into frmEmpty.maxScreenshots; a stored "1" becomes 0, and a stored "0" stays 0.
        /// </summary>
        public static void FileWithScreenshotDecrement()
        {

            // Debug.Assert only runs in debug builds; in a release build a missing file makes
            // ReadAllText throw instead.
            Debug.Assert(File.Exists(ShellFolder.DocumentsFolderSys() + "file.ms"), "file file.ms does not exists");

            int i = Int32.Parse(File.ReadAllText(ShellFolder.DocumentsFolderSys() + "file.ms"));
            i--;
            if (i < 0) i = 0;

            File.WriteAllText(ShellFolder.DocumentsFolderSys() + "file.ms", i.ToString());
            frmEmpty.maxScreenshots = i;
        }

		// USER DOCUMENTS (ex. C:\Documents and Settings\UserName\My Documents)
        public static string WindowsDocumentsFolder()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Returns My Documents\PelleTix\ with a trailing separator, so callers can append a file
        /// name directly; a failure is logged with the tag "#1".
        /// </summary>
        public static string DocumentsFolder()
        {
            try
            {
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "PelleTix"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "PelleTix");
                }
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "PelleTix" + Path.DirectorySeparatorChar;
            }
            catch (Exception ex)
            {
                Log(ex.Message + "#1");
                Debug.Assert(Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal)), "Folder in my doc can't be created");
                return string.Empty;
            }
        }

        /// <summary>
        /// Same pattern for the PelleTixSys folder, which holds file.ms and Log.txt; failures are
        /// tagged "#2".
        /// </summary>
        public static string DocumentsFolderSys()
        {
            try
            {
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "PelleTixSys"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "PelleTixSys");
                }
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "PelleTixSys" + Path.DirectorySeparatorChar;
            }
            catch (Exception ex)
            {
                Log(ex.Message + "#2");
                Debug.Assert(Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal)), "Folder in my doc can't be created");
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends the message both to the web service and to the local log file.
        /// </summary>
        public static void Log(string msg, Exception ex)
        {
            ServiceTools.WriteToWebService(msg, ex);
            ServiceTools.WriteToLogFile(msg, ex);
        }

        public static void Log(string msg)
        {
            ServiceTools.WriteToWebService(msg);
            ServiceTools.WriteToLogFile(msg);
        }
		}

	/// <summary>
	/// Declares SHGetFolderPath in SHFolder; the caller must pass a StringBuilder that already has
	/// room for the path, as GetPath does with MAX_PATH.
	/// </summary>
	public sealed class ShellAPI
	{
		// INCLUDE DLL ROUTINES FOR REAL FOLDER SEARCH
		[DllImport("SHFolder", CharSet=CharSet.Auto, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern int SHGetFolderPath(IntPtr hwnd, SpecialFolder folder, IntPtr accessToken , int flags, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder path);
	}
}
