using System.Windows.Forms;

namespace Magic_Screenshot
{
    /// <summary>
    /// Global flag WasScreenshot checks if task was resolved
    /// </summary>
    class Screenshot
    {
        /// <summary>
        /// One process-wide value shared by every caller, starting false.
        /// </summary>
        public static bool WasScreenshot = false;
    }
}
