using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using PELRIMEX;
using PELRIMEX.API;
using PELRIMEX.IO;

namespace XDF
{
    /// <summary>
    /// The settings and totals kept between runs.
    /// </summary>
    public sealed class Settings
    {
        /// <summary>
        /// XmlSerializer starts from a new Settings, so an element missing from the file keeps
        /// these defaults.
        /// </summary>
        public bool SkipSystem = true;
        public bool UseRecycleBin;
        public bool DeleteReadOnly;
        public bool SortMovedFiles;
        public bool MoveFilesToTree;
        public long FreedSpace;
        public long ProcessedData;
        public UInt32 RemovedFiles;
        public UInt32 ProcessedFiles;
        public string MoveFolder = String.Empty;
    }

    internal static class Program
    {
        public static Settings Set = new Settings();
        /// <summary>
        /// The settings live under the user's roaming AppData, in XDF; UpCheck.txt sits beside
        /// them.
        /// </summary>
        public static string SetFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "XDF", "Settings.xml");
        public static string UpCheckFile = Path.Combine(Path.GetDirectoryName(SetFile), "UpCheck.txt");
        public static readonly StringComparison Case = StringComparison.OrdinalIgnoreCase;
        /// <summary>
        /// A single instance holds the current move folder for the whole run; SaveSet copies it
        /// into Set.
        /// </summary>
        public static readonly FolderBrowserDialog MoveDialog = new FolderBrowserDialog();
        public static readonly Size MenuImScale = new Size(20, 20);
        public static int ActiveThreadCount;
        public static Run.ShutDownMode AfterJobs = Run.ShutDownMode.None;

        /// <summary>
        /// XDF [[-n|-x|-xn] FOLDER]...: FOLDER is searched with its subfolders, -n FOLDER without
        /// them; -x FOLDER is left out with its subfolders, -xn FOLDER without them.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, so it comes before FormExes.
            Application.SetCompatibleTextRenderingDefault(false);
            // Settings are loaded before the form and the arguments, which may read them.
            LoadSet();
            List<XPath> include = new List<XPath>();
            List<XPath> exclude = new List<XPath>();
            ReadArgs(args, include, exclude);
            using (FormExes form = new FormExes(include, exclude))
            {
                if (UpCheckDue())
                {
                    UpdateCheck check = new UpdateCheck();
                    check.ThreadWorkDone += UpdateCheck_ThreadWorkDone;
                    // A foreground worker, so the process does not end before the check returns.
                    check.DoWork(false);
                }
                Application.Run(form);
            }
            // This runs after the form is closed, so changes made during the run are saved.
            SaveSet();
        }

        public static void ReadArgs(string[] args, List<XPath> include, List<XPath> exclude)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Options match exactly and case-sensitively. "-n C:\a D:\b" searches C:\a alone,
                // and D:\b with its subfolders.
                switch (args[i])
                {
                    case "-n":
                        // The next argument is taken as this option's folder, resolved against the
                        // current directory.
                        include.Add(new XPath(Path.GetFullPath(args[++i]), false));
                        break;
                    case "-x":
                        exclude.Add(new XPath(Path.GetFullPath(args[++i]), true));
                        break;
                    case "-xn":
                        exclude.Add(new XPath(Path.GetFullPath(args[++i]), false));
                        break;
                    default:
                        include.Add(new XPath(Path.GetFullPath(args[i]), true));
                        break;
                }
            }
        }

        public static void LoadSet()
        {
            // The folder is created first, so SaveSet's File.Create has a parent.
            Directory.CreateDirectory(Path.GetDirectoryName(SetFile));
            if (File.Exists(SetFile))
            {
                try
                {
                    using (FileStream s = File.OpenRead(SetFile))
                    {
                        // Set is replaced only on success; on a bad file, the error is shown and
                        // the defaults stay.
                        Set = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(s);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // From here on, the dialog's SelectedPath, not Set.MoveFolder, holds the current move
            // folder.
            MoveDialog.SelectedPath = Set.MoveFolder;
        }

        public static void SaveSet()
        {
            Set.MoveFolder = MoveDialog.SelectedPath;
            try
            {
                using (FileStream s = File.Create(SetFile))
                {
                    new XmlSerializer(typeof(Settings)).Serialize(s, Set);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Due when no day was written yet or another day than today's.
        /// </summary>
        public static bool UpCheckDue()
        {
            // Only the day of the month is compared, such as "17", after trimming.
            return !File.Exists(UpCheckFile) || File.ReadAllText(UpCheckFile).Trim() != DateTime.Now.Day.ToString();
        }

        private static void UpdateCheck_ThreadWorkDone(object sender, PELRIMEX.Threads.ThreadWorkDoneEventArgs e)
        {
            // SingleThread raises its events with itself as sender.
            UpdateCheck check = (UpdateCheck)sender;
            // Nothing is shown when the check failed or found no newer version.
            if (check.NoErrors && check.UpdateAvailable)
            {
                MessageBox.Show("Version " + check.VersionAvailable + " is available.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Drops the separator at the end of each exclusion, and the exclusions that a recursive
        /// one already covers.
        /// </summary>
        public static void FilterExcludes(List<XPath> exclude)
        {
            char sep = Path.DirectorySeparatorChar;
            foreach (XPath x in exclude)
            {
                // Trimming first makes "C:\a\" and "C:\a" equal and lets the StartsWith(y + sep)
                // test work.
                x.Path = x.Path.TrimEnd(sep);
            }
            // The loop goes backwards so RemoveAt(i) doesn't shift entries still to visit.
            for (int i = exclude.Count - 1; i >= 0; i--)
            {
                XPath x = exclude[i];
                for (int j = 0; j < exclude.Count; j++)
                {
                    XPath y = exclude[j];
                    // A recursive "C:\a" drops "C:\a\b" and a non-recursive "C:\a". Of two
                    // recursive "C:\a" entries, the earlier stays. The added separator keeps
                    // "C:\ab" from matching.
                    if (j != i && y.Sub && (x.Path.StartsWith(y.Path + sep) || (x.Path == y.Path && (!x.Sub || j < i))))
                    {
                        exclude.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        public static string GetFormattedSize(long size)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = size;
            int unit = 0;
            // For example, 1536 gives "1.5 KB". Bytes show no decimals, and values past TB stay in
            // TB.
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return value.ToString(unit == 0 ? "0" : "0.##") + " " + units[unit];
        }

        /// <summary>
        /// True when the move folder is set and exists; else the user may pick one in the settings.
        /// </summary>
        public static bool MoveFolderOK()
        {
            // When the folder is missing, page 0 of the settings opens; the folder is checked
            // again because the user may cancel.
            if (!Directory.Exists(MoveDialog.SelectedPath))
            {
                ShowSettings(0);
            }
            return Directory.Exists(MoveDialog.SelectedPath);
        }

        public static void ShowSettings(int page)
        {
            using (FormSettings f = new FormSettings(page))
            {
                f.ShowDialog();
            }
        }

        public static DialogResult Ask(string text, bool warn)
        {
            using (FormConfirm f = new FormConfirm(text, warn))
            {
                return f.ShowDialog();
            }
        }

        public static DialogResult ConfirmRemAllExe(FileRemoveMode mode)
        {
            // The enum name plus "d", lowercased: Delete gives "deleted".
            return Ask("Every version of a product will be " + (mode + "d").ToLower() + ". Continue ?", true);
        }

        /// <summary>
        /// Once no job is left running, puts the computer to sleep or hibernation as AfterJobs asks.
        /// </summary>
        public static void StartAfter()
        {
            // Does nothing while ActiveThreadCount is above zero.
            if (ActiveThreadCount == 0 && AfterJobs != Run.ShutDownMode.None)
            {
                // Passing force false does not force the suspend, and passing false for the wake
                // events leaves them enabled.
                Application.SetSuspendState(AfterJobs == Run.ShutDownMode.Hibernate ? PowerState.Hibernate : PowerState.Suspend, false, false);
            }
        }

        public static bool CanHibernate()
        {
            return NativeMethods.IsPwrHibernateAllowed();
        }

        public static void ShowLog(string text, Form owner)
        {
            // An empty log opens no window.
            if (text.Length > 0)
            {
                // Modeless and owned, so the window stays above the owner and closes with it; a
                // modeless form disposes itself when closed.
                new FormLog(text).Show(owner);
            }
        }
    }
}
