using System.Collections.Generic;
using System.IO;

namespace PELRIMEX.IO
{
    public sealed class NFolder : INode
    {
        public NFolder Parent { get; set; }
        public string Name { get; set; }
        public List<INode> Children = new List<INode>();
        public int FileCount;

        public NFolder(string name) : this(name, null)
        {
        }

        public NFolder(string name, NFolder parent)
        {
            Name = name;
            Parent = parent;
        }
    }

    public sealed class NFile : INode
    {
        public NFolder Parent { get; set; }
        public string Name { get; set; }

        public NFile(string name, NFolder parent)
        {
            Name = name;
            Parent = parent;
        }
    }

    /// <summary>
    /// A folder to search or to leave out; Sub takes its subfolders along.
    /// </summary>
    public sealed class XPath
    {
        public string Path;
        public bool Sub;

        public XPath(string path, bool sub)
        {
            Path = path;
            Sub = sub;
        }
    }

    /// <summary>
    /// A file to remove and its size; a value type, so one local can be filled and added again.
    /// </summary>
    public struct NFileSize
    {
        public NFile File;
        public long Size;
    }

    public static class Paths
    {
        public static string GetFileName(string path)
        {
            return path.Substring(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
        }
    }

    public enum FileRemoveMode
    {
        Delete,
        Recycle,
        Move
    }
}
