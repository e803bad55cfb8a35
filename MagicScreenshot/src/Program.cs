/*
 * Starts the application as a single instance, runs its message loop on an empty form and passes
 * unhandled UI-thread exceptions to ServiceTools.WriteToWebService.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Magic_Screenshot
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (Mutex mtx = new Mutex(true, "Magic Screenshot.exe"))
            {
                // A second process cannot acquire the named mutex the first one holds, so this
                // zero-timeout wait fails and that process returns at once.
                if (!mtx.WaitOne(0, true))
                    return;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

                Application.Run(new frmEmpty());
                mtx.ReleaseMutex();
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ServiceTools.WriteToWebService("Unknown Main ThreadException", e.Exception);
        }
    }
}
