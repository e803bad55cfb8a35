/*
 * Declares, for COM interop, the shell link object and two of its interfaces, which together build
 * a shortcut file. CreateShellLink creates the COM class and casts it to IShellLinkW, whose
 * setters fill in the target and the other link fields. By COM rules the same object can then be
 * cast to IPersistFile, whose Save writes the link to disk.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Magic_Screenshot
{
    /// <summary>
    /// COM declarations of the shell link object that Shortcut wraps. The interfaces list every
    /// method up to the last one called, in their vtable order.
    /// </summary>
    public static class NativeClasses
    {
        /// <summary>
        /// Sequential Unicode layout mirrors the native find-data struct field for field, so it can
        /// be passed by ref to GetPath.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct _WIN32_FIND_DATAW
        {
            public uint dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            /// <summary>
            /// ByValTStr stores the name as 260 chars inline in the struct, not as a pointer; the
            /// managed string ends at the first null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternateFileName;
        }

        /// <summary>
        /// With InterfaceIsIUnknown the runtime calls each method by its vtable slot after
        /// IUnknown's three, so reordering or dropping a declaration shifts every later call onto
        /// the wrong native method.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F9-0000-0000-C000-000000000046")]
        public interface IShellLinkW
        {
            /// <summary>
            /// Fills pszFile with at most cchMaxPath characters, so the StringBuilder's capacity
            /// must be at least that.
            /// </summary>
            void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cchMaxPath, ref _WIN32_FIND_DATAW pfd, uint fFlags);
            void GetIDList(out IntPtr ppidl);
            void SetIDList(IntPtr pidl);
            void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cchMaxName);
            void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
            void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cchMaxPath);
            void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
            void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cchMaxPath);
            void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
            void GetHotkey(out short pwHotkey);
            void SetHotkey(short wHotkey);
            void GetShowCmd(out int piShowCmd);
            void SetShowCmd(int iShowCmd);
            void GetIconLocation([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cchIconPath, out int piIcon);
            void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);
            /// <summary>
            /// Declared so that Resolve and SetPath keep their vtable slots.
            /// </summary>
            void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, uint dwReserved);
            void Resolve(IntPtr hwnd, uint fFlags);
            void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
        }

        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0000010B-0000-0000-C000-000000000046")]
        public interface IPersistFile
        {
            void GetClassID(out Guid pClassID);
            /// <summary>
            /// PreserveSig returns the HRESULT as is; S_OK and S_FALSE are both success codes, so
            /// without it the difference would be lost instead of thrown.
            /// </summary>
            [PreserveSig]
            int IsDirty();
            void Load([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, uint dwMode);
            /// <summary>
            /// fRemember is marshalled as a 4-byte Win32 BOOL.
            /// </summary>
            void Save([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, [MarshalAs(UnmanagedType.Bool)] bool fRemember);
        }

        /// <summary>
        /// A ComImport class with a Guid makes new ShellLink() create the COM object of that class
        /// id.
        /// </summary>
        [ComImport, Guid("00021401-0000-0000-C000-000000000046")]
        private class ShellLink
        {
        }

        public static IShellLinkW CreateShellLink()
        {
            // The cast is a QueryInterface; it throws InvalidCastException if the object lacks the
            // interface.
            return (IShellLinkW)new ShellLink();
        }
    }
}
