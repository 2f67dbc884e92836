using System;
using System.Collections.Generic;
using System.IO;
using PELRIMEX.IO;

namespace PELRIMEX.API
{
    public enum PathType
    {
        Normal,
        KnownSystem,
        FlaggedSystem,
        FlaggedHidden,
        StartsWithDot
    }

    /// <summary>
    /// Tells system folders from others: the Windows and system folders, folders flagged System
    /// or Hidden, and folders whose name starts with a period.
    /// </summary>
    public sealed class SysPath
    {
        private readonly List<string> Known = new List<string>();

        public SysPath()
        {
            // Known is filled once, at construction. A folder the system lacks comes back as an
            // empty string and is left out.
            foreach (Environment.SpecialFolder f in new Environment.SpecialFolder[] { Environment.SpecialFolder.Windows, Environment.SpecialFolder.System, Environment.SpecialFolder.SystemX86 })
            {
                // The trailing separator is trimmed here and in GetPathType, so "C:\Windows\"
                // matches "C:\Windows".
                string path = Environment.GetFolderPath(f).TrimEnd(Path.DirectorySeparatorChar);
                if (path.Length > 0)
                {
                    Known.Add(path);
                }
            }
        }

        public PathType GetPathType(string path)
        {
            // This is a whole-path, case-insensitive match, so a subfolder of Windows is not
            // KnownSystem.
            if (Known.Exists(delegate(string k) { return k.Equals(path.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase); }))
            {
                return PathType.KnownSystem;
            }
            FileAttributes a = File.GetAttributes(path);
            // System is tested before Hidden, so a folder with both flags reports FlaggedSystem.
            if ((a & FileAttributes.System) != 0)
            {
                return PathType.FlaggedSystem;
            }
            if ((a & FileAttributes.Hidden) != 0)
            {
                return PathType.FlaggedHidden;
            }
            return PathStartsWithDot(path) ? PathType.StartsWithDot : PathType.Normal;
        }

        public bool PathStartsWithDot(string path)
        {
            // Trimming first keeps a trailing separator from leaving an empty name: "C:\.git\"
            // gives ".git".
            return Paths.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar)).StartsWith(".");
        }
    }
}
