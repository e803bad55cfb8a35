/*
 * Wraps a Windows shell link object so a shortcut's target, arguments, working directory and
 * description can be set, read back, and saved to or loaded from a shortcut file. The constructor
 * creates the COM object through NativeClasses.CreateShellLink, each property forwards to the
 * matching IShellLinkW method, and Save and Load reach the same object through its IPersistFile
 * interface.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Magic_Screenshot
{
    public class Shortcut
    {
        /// <summary>
        /// Getters build a StringBuilder whose capacity and limit both equal this and pass that
        /// size to the API as the buffer length.
        /// </summary>
        const int MAX_PATH = 512;
        const int MAX_DESCRIPTION_LENGTH = 512;

        NativeClasses.IShellLinkW _link;

        public Shortcut()
        {
            _link = NativeClasses.CreateShellLink();
        }

        /// <summary>
        /// : this() runs first, so the link object exists before SetPath is called.
        /// </summary>
        public Shortcut(string path)
            : this()
        {
            _link.SetPath(path);
        }

        public string Path
        {
            get
            {
                NativeClasses._WIN32_FIND_DATAW data = new NativeClasses._WIN32_FIND_DATAW();
                StringBuilder buffer = new StringBuilder(MAX_PATH, MAX_PATH);
                _link.GetPath(buffer, buffer.MaxCapacity, ref data, 2);
                return buffer.ToString();
            }
            set
            {
                _link.SetPath(value);
            }
        }

        public string Description
        {
            get
            {
                StringBuilder buffer = new StringBuilder(MAX_DESCRIPTION_LENGTH, MAX_DESCRIPTION_LENGTH);
                _link.GetDescription(buffer, buffer.MaxCapacity);
                return buffer.ToString();
            }
            set
            {
                _link.SetDescription(value);
            }
        }

        public string RelativePath
        {
            set
            {
                // Set-only: no getter exists, and the reserved second argument is passed as 0.
                _link.SetRelativePath(value, 0);
            }
        }

        public string WorkingDirectory
        {
            get
            {
                StringBuilder buffer = new StringBuilder(MAX_PATH, MAX_PATH);
                _link.GetWorkingDirectory(buffer, buffer.MaxCapacity);
                return buffer.ToString();
            }
            set
            {
                _link.SetWorkingDirectory(value);
            }
        }

        public string Arguments
        {
            get
            {
                StringBuilder buffer = new StringBuilder(MAX_PATH, MAX_PATH);
                _link.GetArguments(buffer, buffer.MaxCapacity);
                return buffer.ToString();
            }
            set
            {
                _link.SetArguments(value);
            }
        }

        /// <summary>
        /// Writes whatever has been set on the link so far to fileName.
        /// </summary>
        public void Save(string fileName)
        {
            (_link as NativeClasses.IPersistFile).Save(fileName, true);
        }

        /// <summary>
        /// Reads an existing shortcut file into the link object, after which the getters return its
        /// values.
        /// </summary>
        public void Load(string fileName)
        {
            (_link as NativeClasses.IPersistFile).Load(fileName, 0);
        }
    }
}
