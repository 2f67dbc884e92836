// Stand-in for the Windows API on this host (Mono on Linux): it stands where the DllImport
// declarations of kernel32 (SetThreadExecutionState), powrprof (IsPwrHibernateAllowed) and shell32
// (SHObjectProperties) would be. The project compiles it in from stubs/.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PELRIMEX.API
{
    internal static class NativeMethods
    {
        [ThreadStatic]
        private static uint ExecutionState;

        /// <summary>
        /// No power manager here: keeps the thread's state and returns the one before it.
        /// </summary>
        internal static uint SetThreadExecutionState(uint esFlags)
        {
            uint previous = ExecutionState;
            ExecutionState = esFlags;
            return previous;
        }

        /// <summary>
        /// Hibernation is offered; Mono's Application.SetSuspendState does nothing on this host.
        /// </summary>
        internal static bool IsPwrHibernateAllowed()
        {
            return true;
        }

        /// <summary>
        /// Shows the file's own properties (name, folder, size, dates, version fields) in a plain
        /// window in place of the shell's property sheet.
        /// </summary>
        internal static bool SHObjectProperties(IntPtr hwnd, uint shopObjectType, string pszObjectName, string pszPropertyPage)
        {
            FileInfo fi = new FileInfo(pszObjectName);
            if (!fi.Exists)
            {
                return false;
            }
            FileVersionInfo vi = FileVersionInfo.GetVersionInfo(fi.FullName);
            string text = "Name: " + fi.Name
                + "\r\nFolder: " + fi.DirectoryName
                + "\r\nSize: " + fi.Length + " bytes"
                + "\r\nCreated: " + fi.CreationTime
                + "\r\nModified: " + fi.LastWriteTime
                + "\r\nAccessed: " + fi.LastAccessTime
                + "\r\nCompany: " + vi.CompanyName
                + "\r\nProduct: " + vi.ProductName
                + "\r\nProduct version: " + vi.ProductVersion
                + "\r\nFile version: " + vi.FileVersion
                + "\r\nOriginal name: " + vi.OriginalFilename
                + "\r\nDescription: " + vi.FileDescription
                + "\r\nCopyright: " + vi.LegalCopyright;
            Form sheet = new Form { Text = fi.Name + " Properties", ClientSize = new Size(480, 300), ShowInTaskbar = false };
            sheet.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Text = text });
            sheet.Show(Control.FromHandle(hwnd));
            return true;
        }
    }
}
