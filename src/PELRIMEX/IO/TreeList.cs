/*
 * Builds a case-insensitive tree of folder and file nodes from file-system paths, and turns nodes
 * back into paths. AddPath finds or creates the root folder for a path's first segment. It then
 * walks down through AddFolder, finding or creating one child per segment. The path getters climb
 * Parent links to the root, so they depend on AddFolder setting Parent when it attaches a node.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace PELRIMEX.IO
{
    public sealed class TreeList
    {
        /// <summary>
        /// RootNodes may contain FolderNodes only. FileNodes can only be in Children.
        /// There must not be any FileNodes in the root.
        /// </summary>
        private List<INode> RootNodes;
        private readonly string DSC;
        /// <summary>
        /// A leading doubled separator, as in a UNC path; AddPath keeps it on the first segment.
        /// </summary>
        private readonly string DDSC;
        private readonly StringComparison Case;

        public TreeList()
        {
            this.RootNodes = new List<INode>();
            this.DSC = Path.DirectorySeparatorChar.ToString();
            this.DDSC = Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar;
            this.Case = StringComparison.OrdinalIgnoreCase;
        }

        public void Dispose()
        {
            this.RootNodes = null;
        }

        public void AddRootFolder(NFolder folder)
        {
            // A trailing separator is dropped, so C:\ is stored as C:. GetFolderPath and
            // GetFilePath add it back.
            folder.Name = folder.Name.TrimEnd(Path.DirectorySeparatorChar);
            RootNodes.Add(folder);
        }

        private NFolder AddFolder(NFolder to, NFolder folder)
        {
            // An existing child of the same name is returned instead of adding a duplicate, so
            // repeated paths share nodes and the passed folder is discarded.
            INode subfolder = to.Children.Find(delegate(INode n)
            {
                return n.Name.Equals(folder.Name, Case) && n is NFolder;
            });

            if (subfolder == null)
            {
                folder.Parent = to;
                to.Children.Add(folder);
                return folder;
            }
            return subfolder as NFolder;
        }

        public NFolder AddPath(string path, int fileCount)
        {
            string[] folders = path.Split(new string[] { DSC }, StringSplitOptions.RemoveEmptyEntries);
            int folderCount = folders.Length;

            // Splitting removed the leading doubled separator, so it is put back on the first
            // segment: \\server\share gives \\server and share.
            if (path.StartsWith(DDSC))
            {
                folders[0] = DDSC + folders[0];
            }

            INode root = RootNodes.Find(delegate(INode n)
            {
                return n.Name.Equals(folders[0], Case) && n is NFolder;
            });

            NFolder node = new NFolder(folders[0]);
            if (root == null)
            {
                RootNodes.Add(node);
            }
            else
            {
                node = root as NFolder;
            }

            for (int i = 1; i < folderCount; i++)
            {
                node = AddFolder(node, new NFolder(folders[i]));
            }
            
            // Only the deepest folder of the path gets the count.
            node.FileCount = fileCount;
            
            return node;
        }

        public List<string> GetFolderChain(NFolder folder)
        {
            List<string> sList = new List<string>();
            
            while (true)
            {
                sList.Add(folder.Name);
                if (folder.Parent == null)
                {
                    break;
                }
                folder = folder.Parent;
            }
            // Names were gathered upward, so reversing puts the root first, e.g. C:, Windows,
            // System32.
            sList.Reverse();
            return sList;
        }

        public string GetFolderRoot(NFolder folder)
        {
            while (true)
            {
                if (folder.Parent == null)
                {
                    return folder.Name;
                }
                folder = folder.Parent;
            }
        }

        public string GetFolderPath(NFolder folder)
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                sb.Insert(0, folder.Name);
                if (folder.Parent == null)
                {
                    // The whole path is two characters only when the folder is a root like C:.
                    // That root gets a separator, giving C:\.
                    if (sb.Length == 2)
                    {
                        sb.Append(DSC);
                    }
                    break;
                }
                sb.Insert(0, DSC);
                folder = folder.Parent;
            }
            return sb.ToString();
        }

        public string GetFilePath(NFile file)
        {
            StringBuilder sb = new StringBuilder(file.Name);
            NFolder root = file.Parent;
            while (true)
            {
                // A separator is prefixed, then the folder name, at each level: file under Tools
                // under C: gives C:\Tools\file.
                sb.Insert(0, DSC);
                sb.Insert(0, root.Name);
                if (root.Parent == null) { break; }
                root = root.Parent;
            }
            return sb.ToString();
        }
    }
}
