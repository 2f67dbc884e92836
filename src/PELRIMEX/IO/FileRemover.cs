using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using PELRIMEX.API;
using PELRIMEX.Threads;

namespace PELRIMEX.IO
{
    /// <summary>
    /// Deletes, recycles or moves the given files, one at a time; Progress.Progress counts the
    /// files done and Cancelled stops it between two files.
    /// </summary>
    public sealed class FileRemover : SingleThread
    {
        public int FilesCount;
        public FileRemoveMode Mode { get; private set; }
        public int FilesProcessed;
        public long FreedSpace;
        public List<string> Err = new List<string>();
        private readonly List<NFileSize> Files;
        private readonly TreeList Tree;
        private readonly bool DeleteReadOnly;
        private readonly string MoveFolder;
        private readonly bool SortMovedFiles;
        private readonly bool MoveFilesToTree;

        public FileRemover(List<NFileSize> files, TreeList tree, FileRemoveMode mode, bool deleteReadOnly, string moveFolder, bool sortMovedFiles, bool moveFilesToTree)
        {
            Files = files;
            Tree = tree;
            Mode = mode;
            DeleteReadOnly = deleteReadOnly;
            MoveFolder = moveFolder;
            SortMovedFiles = sortMovedFiles;
            MoveFilesToTree = moveFilesToTree;
        }

        protected override void Job(object sender)
        {
            // This keeps the system awake, though not the display, for this worker thread while
            // files are removed.
            IDLE.PreventSleep(false);
            foreach (NFileSize f in Files)
            {
                // Cancel takes effect only between files; a delete or move already started
                // finishes.
                if (Cancelled)
                {
                    return;
                }
                string path = Tree.GetFilePath(f.File);
                try
                {
                    // Only files actually removed add to FilesProcessed and FreedSpace. A skipped
                    // read-only file returns false.
                    if (Remove(f.File, path))
                    {
                        FilesProcessed++;
                        FreedSpace += f.Size;
                    }
                }
                catch (Exception e)
                {
                    // One failure is logged and the loop goes on with the next file.
                    Err.Add(e.Message);
                }
                // Progress counts every file tried, whether or not it succeeded, so it reaches
                // Files.Count unless the job is cancelled.
                Progress.Progress++;
            }
        }

        private bool Remove(NFile file, string path)
        {
            switch (Mode)
            {
                case FileRemoveMode.Delete:
                    FileInfo fi = new FileInfo(path);
                    if (fi.IsReadOnly)
                    {
                        if (!DeleteReadOnly)
                        {
                            Err.Add("Read-only file \"" + path + "\" was not deleted.");
                            return false;
                        }
                        // FileInfo.Delete throws on a read-only file, so the flag is cleared
                        // first.
                        fi.IsReadOnly = false;
                    }
                    fi.Delete();
                    return true;
                case FileRemoveMode.Recycle:
                    FileSystem.DeleteFile(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                    return true;
                // Any mode other than Delete and Recycle moves the file.
                default:
                    File.Move(path, MoveTarget(file));
                    return true;
            }
        }

        /// <summary>
        /// With MoveFilesToTree the file keeps its folder chain below the move folder; else with
        /// SortMovedFiles it goes into a subfolder named after its root. A name already taken gets
        /// a number: "a.exe" becomes "a (1).exe".
        /// </summary>
        private string MoveTarget(NFile file)
        {
            string dir = MoveFolder;
            if (MoveFilesToTree)
            {
                foreach (string folder in Tree.GetFolderChain(file.Parent))
                {
                    // Separators and the drive colon split each entry into single folders, so
                    // "C:\Apps" gives "C" then "Apps" below the move folder.
                    foreach (string part in folder.Split(new char[] { '\\', '/', ':' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        dir = Path.Combine(dir, FolderName(part));
                    }
                }
            }
            else if (SortMovedFiles)
            {
                dir = Path.Combine(dir, FolderName(Tree.GetFolderRoot(file.Parent)));
            }
            // This does nothing when the folder already exists.
            Directory.CreateDirectory(dir);
            string target = Path.Combine(dir, file.Name);
            // n counts up until a name is free: "a (1).exe", then "a (2).exe".
            for (int n = 1; File.Exists(target); n++)
            {
                target = Path.Combine(dir, Path.GetFileNameWithoutExtension(file.Name) + " (" + n + ")" + Path.GetExtension(file.Name));
            }
            return target;
        }

        private static string FolderName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Each invalid name character becomes '_', so a part is always usable as one
                // folder name.
                name = name.Replace(c, '_');
            }
            return name.Replace('\\', '_').Replace(':', '_');
        }
    }
}
