using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using Magic_Screenshot;

/// <summary>
/// Each instance holds at most one system-wide hot key and raises HotKeyPressed from the UI
/// thread's message loop when it fires.
/// </summary>
public class HotKeyHelper : System.Windows.Forms.IMessageFilter
{
	#region Constants

	const string MSG_REGISTERED   = "Горячие клавиши уже зарегистрированы, вызовите UnRegister для отмены регистрации.";
	const string MSG_UNREGISTERED = "Горячие клавиши не зарегистрированы, вызовите Register для регистрации.";
	const string USER32_DLL       = "User32.dll";
	const string KERNEL32_DLL     = "Kernel32.dll";
	const int    WM_HOTKEY        = 0x0312;
    #endregion Constants

	#region Fields

	public bool isRegistered;
	ushort atom;
    ModifierKey modifiers;
	Keys keyCode;

	#region Signatures

	/// <summary>
	/// The RegisterHotKey function defines a system-wide hot key.
	/// </summary>
	[DllImport(USER32_DLL, SetLastError=true)]
	static extern bool RegisterHotKey(IntPtr hWnd, int id, ModifierKey fsModifiers, Keys vk);

	/// <summary>
	/// The UnregisterHotKey function frees a hot key previously registered by the calling thread.
	/// </summary>
	[DllImport(USER32_DLL, SetLastError=true)]
	static extern bool UnregisterHotKey(IntPtr hWnd, int id);

	/// <summary>
	/// The GlobalAddAtom function adds a character string to the global atom table and returns 
	/// a unique value (an atom) identifying the string.
	/// </summary>
	[DllImport(KERNEL32_DLL, SetLastError = true)]
	static extern ushort GlobalAddAtom(
		[MarshalAs(UnmanagedType.LPTStr)] 
			string lpString);

	/// <summary>
	/// The GlobalDeleteAtom function deletes a character string from the global atom table.
	/// </summary>
	/// <remarks>
	/// You should not use global atoms in new applications. Use strings instead.
	/// </remarks>
	[DllImport(KERNEL32_DLL)]
	static extern ushort GlobalDeleteAtom(ushort nAtom);

	#endregion Signatures

	#endregion Fields
	
	#region Methods

	public HotKeyHelper()
	{
	}

	#region Register()

	/// <summary>
	/// This function is used to define a system-wide hot key. 
	/// Hot keys can be defined as a combination of ALT, CTRL, 
	/// SHIFT keys with any virtual key code.
	/// </summary>
	/// <param name="modifiers">Combination of ALT, CTRL, SHIFT keys</param>
	/// <param name="keyCode">Virtual key code value</param>
	public void Register(ModifierKey modifiers, Keys keyCode)
	{
		this.modifiers = modifiers;
		this.keyCode = keyCode;

		// A fresh GUID string makes the atom, used as the hot key id, distinct from other
		// registrations; zero means the atom could not be added.
		atom = GlobalAddAtom(Guid.NewGuid().ToString()); 
		if(atom == 0) ThrowWin32Exception();

        // With no window handle, WM_HOTKEY is posted to this thread's queue with a null HWnd,
        // which is why a message filter is used.
        if (!RegisterHotKey(IntPtr.Zero, atom, modifiers, keyCode))
        {
            // The atom is released again, as UnRegister would; GlobalDeleteAtom leaves the last
            // error of RegisterHotKey in place.
            GlobalDeleteAtom(atom);
            ThrowWin32Exception();
        }
		Application.AddMessageFilter(this);
		isRegistered = true;
	}

	#endregion Register()
	
	#region UnRegister()

	/// <summary>
	/// Calling this function removes the system-wide hot key.
	/// </summary>
	public void UnRegister()
	{
		if(!isRegistered)
			throw new InvalidOperationException(MSG_UNREGISTERED);
		if(!UnregisterHotKey(IntPtr.Zero, atom))
			ThrowWin32Exception();
        // Reached only after UnregisterHotKey succeeds; on failure the atom and filter stay in
        // place and isRegistered stays true.
        GlobalDeleteAtom(atom);
		Application.RemoveMessageFilter(this);
		isRegistered = false;
	}

	#endregion UnRegister()

	#region ThrowWin32Exception()
	
	void ThrowWin32Exception()
	{
		throw new Win32Exception(Marshal.GetLastWin32Error());
	}

	#endregion ThrowWin32Exception()
	
	#region HotKeyPressed Event

	/// <summary>
	/// Represents the method that will handle the HotKeyPressed event.
	/// </summary>
	public event HotKeyHelperDelegate HotKeyPressed;

	#endregion HotKeyPressed Event

	#region PreFilterMessage()

	#region IMessageFilter Members

	public bool PreFilterMessage(ref Message m)
	{
		// lParam carries the modifiers in its low word and the key code in its high word.
		if(m.Msg == WM_HOTKEY &&
			m.HWnd == IntPtr.Zero &&
			(m.LParam.ToInt32() >> 16) == (int)keyCode &&
			((m.LParam.ToInt32() & 0xffff) == (int)modifiers))
		{
            if (HotKeyPressed != null)
            {
                if ((m.LParam.ToInt32() & 0xffff) == (int)ModifierKey.MOD_CONTROL && (m.LParam.ToInt32() >> 16) == (int)Keys.PrintScreen)
                    HotKeyPressed(this, EventArgs.Empty, HotKey.CONTROL_PrintScreen);
                else if ((m.LParam.ToInt32() & 0xffff) == (int)ModifierKey.MOD_ALT && (m.LParam.ToInt32() >> 16) == (int)Keys.PrintScreen)
                    HotKeyPressed(this, EventArgs.Empty, HotKey.ALT_PrintScreen);
                else if ((m.LParam.ToInt32() >> 16) == (int)Keys.PrintScreen)
                    HotKeyPressed(this, EventArgs.Empty, HotKey.PrintScreen);
            }
		}
		// Returning false lets every other helper's filter see the same message, so one helper per
		// key combination can coexist.
		return false;
	}

	#endregion IMessageFilter Members

	#endregion PreFilterMessage()

	#endregion Methods
}
