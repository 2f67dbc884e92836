using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace PELRIMEX
{
    /// <summary>
    /// Hands web pages and folders to the Windows shell.
    /// </summary>
    public static class Run
    {
        public enum ShutDownMode
        {
            None,
            Sleep,
            Hibernate
        }

        /// <summary>
        /// Page names are appended directly after the trailing slash.
        /// </summary>
        private const string Site = "http://xdf.example/";

        public static void Web(string url, bool showError)
        {
            Explorer(url, showError);
        }

        public static void OpenPage(string page, bool showError)
        {
            Explorer(Site + page, showError);
        }

        public static void OpenPath(string path, bool showError)
        {
            Explorer(path, showError);
        }

        private static void Explorer(string target, bool showError)
        {
            try
            {
                // The quotes keep a target with spaces as one argument. Explorer hands a URL to
                // the default browser and opens a folder in a window.
                Process.Start("explorer.exe", "\"" + target + "\"");
            }
            catch (Exception e)
            {
                // A start failure is silently dropped unless showError is set.
                if (showError)
                {
                    MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
