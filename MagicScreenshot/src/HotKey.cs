using System;
using System.Windows.Forms;

namespace Magic_Screenshot
{
    /// <summary>
    /// Defines a key that can be used to trigger a hot key.
    /// </summary>
    public enum HotKey
    {
        /// <summary>
        /// Order fixes the underlying values 0, 1, 2; reordering changes them.
        /// </summary>
        PrintScreen,    // Print screen
        ALT_PrintScreen, // Alt + print screen
        CONTROL_PrintScreen // Ctrl + print screen
    }

    public delegate void HotKeyHelperDelegate(object sender, EventArgs e, HotKey h);

    /// <summary>
    /// Modifier keys that can be combined with a hot key.
    /// </summary>
    public enum ModifierKey : uint
    {
        /// <summary>
        /// Each value is a distinct bit, so modifiers combine with bitwise OR; MOD_NULL means none.
        /// </summary>
        MOD_NULL = 0x0000,  // Absent
        MOD_ALT = 0x0001,   // ALT
        MOD_CONTROL = 0x0002,   // CTRL
        MOD_SHIFT = 0x0004, // SHIFT
        MOD_WIN = 0x0008	// Windows
    }
}
