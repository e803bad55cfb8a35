/*
 * Adds diagnostic context to messages and delivers them to two sinks: an asynchronous web-service
 * call and an append to Log.txt in the PelleTixSys folder. Each message first goes through
 * BuildErrorToSend, which appends deployment, OS, runtime, culture and time-zone details. Each
 * detail is read in its own try block, so one failure only turns that field into "unknown". The
 * exception overloads turn the exception into text and then call the string overloads, which
 * swallow every error of their own. The class also reads the executable path and creates a desktop
 * shortcut when none exists.
 */
using System;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.IO;
using System.Globalization;

using Magic_Screenshot.ua.dp.valrilix;


namespace Magic_Screenshot
{
    public class ServiceTools
    {
        /// <summary>
        /// If reading Application.ExecutablePath throws, this returns an empty string, and the
        /// failure goes only to the web service, not to the log file.
        /// </summary>
        public static string ExecutePath()
        {
            string path;
            try
            {
                path = Application.ExecutablePath;
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("ExecutePath() failed", ex);
                path = string.Empty;
            }

            return path;
        }

        /// <summary>
        /// Adds the environment details, prefixes "Magic Screenshot : " and starts
        /// ClickSimpleAsync; the using block disposes the client as soon as that call returns, and
        /// any exception is discarded.
        /// </summary>
        static public void WriteToWebService(string s)
        {
            try
            {
                s = BuildErrorToSend(s);
                using (LogService cliWebService = new LogService())
                {
                    cliWebService.ClickSimpleAsync("Magic Screenshot : " + s);
                }
            }
            catch
            {
                //Don't need display web service error message
            }
        }

        static public void WriteToLogFile(string s)
        {
            // A failed write is ignored, so logging never stops the caller.
            try
            {
                s = BuildErrorToSend(s);
                // Each entry ends with the local time and a blank-line separator, appended to
                // Log.txt in the PelleTixSys folder.
                File.AppendAllText(ShellFolder.DocumentsFolderSys() + "Log.txt", s + " : " + System.DateTime.Now.ToString() + "\r\n\r\n");
            }
            catch
            {
            }
        }


        /// <summary>
        /// Joining ex.InnerException into the string calls its ToString, so the inner exception's
        /// full text, stack trace included, is sent; a null inner exception adds nothing.
        /// </summary>
        static public void WriteToWebService(string s, Exception ex)
        {
            WriteToWebService("FRIENDLY: " + s +
                Environment.NewLine + " SOURCE: " + ex.Source +
                Environment.NewLine + " INNER EXCEPTION: " + ex.InnerException +
                Environment.NewLine + " MESSAGE: " + ex.Message);
        }

        /// <summary>
        /// Uses the same FRIENDLY/SOURCE/INNER EXCEPTION/MESSAGE layout as the web-service
        /// overload, so both sinks record identical text.
        /// </summary>
        static public void WriteToLogFile(string s, Exception ex)
        {
            WriteToLogFile("FRIENDLY: " + s +
                Environment.NewLine + " SOURCE: " + ex.Source +
                Environment.NewLine + " INNER EXCEPTION: " + ex.InnerException +
                Environment.NewLine + " MESSAGE: " + ex.Message);
        }
        
        /// <summary>
        /// Returns s + " INFORMATION : " followed by eight lines, each shaped " KEY : value" and
        /// ending in a newline; a field whose probe threw shows "unknown".
        /// </summary>
        static private string BuildErrorToSend(string s)
        {
            string sTech_Inf = string.Empty;
            bool bIsClickOnce = false;
            string sClickVer = string.Empty;
            string sOSVer = string.Empty;
            string sOSSP = string.Empty;
            string sFrameworkVer = string.Empty;
            string sCulture = string.Empty;
            string sTZ = string.Empty;
            string sLocale = string.Empty;


            // Get common information
            try
            {
                // In a method of its own, a runtime without ApplicationDeployment (Mono) fails this
                // try alone rather than the whole method.
                void ReadDeployment()
                {
                    // IsNetworkDeployed is true only for a ClickOnce installation; in that case
                    // the deployment version is reported, otherwise the assembly's product
                    // version.
                    if (ApplicationDeployment.IsNetworkDeployed)
                    {
                        bIsClickOnce = true;
                        try
                        {
                            // If CurrentDeployment throws, bIsClickOnce stays true and the version
                            // reads "ClickOnce unknown".
                            sClickVer = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                        }
                        catch
                        {
                            sClickVer = "ClickOnce unknown";
                        }
                    }
                    else sClickVer = Application.ProductVersion;
                }
                ReadDeployment();
            }
            catch
            {
                sClickVer = "unknown";
            }
            try
            {
                sOSVer = Environment.OSVersion.Version.ToString();
            }
            catch
            {
                sOSVer = "unknown";
            }
            try
            {
                // ServicePack is an empty string when no service pack is installed, so that field
                // can legitimately be blank.
                sOSSP = Environment.OSVersion.ServicePack;
            }
            catch
            {
                sOSSP = "unknown";
            }
            try
            {
                sFrameworkVer = Environment.Version.ToString();
            }
            catch
            {
                sFrameworkVer = "unknown";
            }
            try
            {
                sCulture = CultureInfo.CurrentCulture.Name;
            }
            catch
            {
                sCulture = "unknown";
            }
            try
            {
                // StandardName gives the standard-time name even while daylight saving is in
                // effect.
                sTZ = TimeZone.CurrentTimeZone.StandardName;
            }
            catch
            {
                sTZ = "unknown";
            }
            try
            {
                // InstalledUICulture is the UI language the OS was installed with, which can
                // differ from CurrentCulture above.
                sLocale = CultureInfo.InstalledUICulture.EnglishName;
            }
            catch
            {
                sLocale = "unknown";
            }

            sTech_Inf = " DEPLOYMENT BY CLICKONCE : " + bIsClickOnce.ToString() + Environment.NewLine +
                " VERSION : " + sClickVer + Environment.NewLine +
                " WINDOWS VERSION : " + sOSVer + Environment.NewLine +
                " SP VERSION : " + sOSSP + Environment.NewLine +
                " .NET VERSION : " + sFrameworkVer + Environment.NewLine +
                " CULTURE INFO : " + sCulture + Environment.NewLine +
                " TIMEZONE : " + sTZ + Environment.NewLine +
                " LOCALE : " + sLocale + Environment.NewLine;



            s = s + " INFORMATION : " + sTech_Inf;

            return s;
        }

        /// <summary>
        /// Builds Desktop\&lt;linkName&gt;.lnk and loads it; only when the loaded Path is null or
        /// empty does it point the shortcut at the running executable, set its description and save
        /// it, so an existing shortcut is left unchanged.
        /// </summary>
        public static void appShortcutToDesktop(string linkName)
        {
            string deskDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string app = Application.ExecutablePath;
            Shortcut s = new Shortcut();
            string desktopShortcutPath = System.IO.Path.GetFullPath(deskDir + System.IO.Path.DirectorySeparatorChar + linkName + ".lnk");
            s.Load(desktopShortcutPath);
            if (string.IsNullOrEmpty(s.Path))
            {
                s.Path = app;
                s.Description = linkName;
                s.Save(desktopShortcutPath);
            }
        }
    }
}
