using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELRIMEX.API
{
    /// <summary>
    /// Keeps the computer awake while the calling thread works.
    /// </summary>
    public static class IDLE
    {
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        public static void PreventSleep(bool display)
        {
            NativeMethods.SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | (display ? ES_DISPLAY_REQUIRED : 0));
        }
    }

    public static class Shell
    {
        private const uint SHOP_FILEPATH = 2;

        /// <summary>
        /// Opens the shell's property sheet of the file.
        /// </summary>
        public static void ShowFileProperties(string path, IWin32Window owner)
        {
            if (!NativeMethods.SHObjectProperties(owner == null ? IntPtr.Zero : owner.Handle, SHOP_FILEPATH, path, null))
            {
                throw new Win32Exception();
            }
        }
    }
}
