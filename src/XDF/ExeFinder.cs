/*
 * Walks the included folders on a worker thread and reads the version resources of .exe, .msi and
 * .cab files. It groups them by company, then by product name, original file name and binary type.
 * Each scanned folder becomes its own root in TList, so a file's path can be rebuilt from its
 * node. SkipFolder decides per folder whether its files, its subfolders or neither are searched,
 * and logs its reasons to Err. Files lacking company, product or original name go to Exes instead.
 * After the scan, products with fewer than two files, and companies left empty, are removed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using PELRIMEX.API;
using PELRIMEX.IO;
using PELRIMEX.Threads;

namespace XDF
{
    internal sealed class ExeFinder : SingleThread
    {
        /// <summary>
        /// Grouped result: companies hold products, and each product keeps its files newest version
        /// first.
        /// </summary>
        public List<ExeCompany> Companies = new List<ExeCompany>();
        /// <summary>
        /// Files whose company, product or original file name is missing or blank; they are neither
        /// grouped nor pruned.
        /// </summary>
        public List<ExeFileX> Exes = new List<ExeFileX>();
        public TreeList TList = new TreeList();
        /// <summary>
        /// Skip reasons and exception messages; a failure in one file or folder is logged here and
        /// the scan goes on.
        /// </summary>
        public List<string> Err = new List<string>();
        private readonly List<XPath> Include;
        private readonly List<XPath> Exclude;
        private readonly string DSC = Path.DirectorySeparatorChar.ToString();
        private readonly SysPath Sys = new SysPath();

        public ExeFinder(List<XPath> include, List<XPath> exclude)
        {
            Include = include;
            Exclude = exclude;
            ReportProgress = true;
        }

        protected override void Job(object sender)
        {
            IDLE.PreventSleep(false);
            Program.FilterExcludes(Exclude);
            foreach (XPath xPath in Include)
            {
                if (xPath.Sub)
                {
                    FindExesRec(xPath.Path);
                }
                else
                {
                    FindExes(xPath.Path);
                }
            }

            // A product survives only with at least two files. RemoveAt with j-- and i-- revisits
            // the index the next item shifts into, and the cached counts drop to match.
            int companyCount = Companies.Count;
            int productCount;
            for (int i = 0; i < companyCount; i++)
            {
                productCount = Companies[i].Products.Count;
                for (int j = 0; j < productCount; j++)
                {
                    if (Companies[i].Products[j].Exes.Count < 2)
                    {
                        Companies[i].Products.RemoveAt(j--);
                        productCount--;
                    }
                }
                if (Companies[i].Products.Count == 0)
                {
                    Companies.RemoveAt(i--);
                    companyCount--;
                }
            }
        }

        /// <summary>
        /// Returns false when the product already holds a file of the same version but a different
        /// size. AddExe then starts a separate product entry rather than mixing the two.
        /// </summary>
        private bool NoPatchedExe(ExeProduct p, ExeFile f)
        {
            foreach (ExeFile e in p.Exes)
            {
                if (e.Version == f.Version && e.Size != f.Size)
                {
                    return false;
                }
            }
            return true;
        }

        private void AddExe(string file, NFile nf)
        {
            try
            {
                FileVersionInfo vi = FileVersionInfo.GetVersionInfo(file);
                ExeVersion exeVersion = new ExeVersion(vi.ProductMajorPart, vi.ProductMinorPart, vi.ProductBuildPart, vi.ProductPrivatePart);
                string company = vi.CompanyName;
                string product = vi.ProductName;
                string oname = vi.OriginalFilename;
                long size = new FileInfo(file).Length;
                byte type = (byte)ExeInfo.GetBinaryType(file);
                
                // Patched, private and special builds enter no result list.
                if (vi.IsPatched || vi.IsPrivateBuild || vi.IsSpecialBuild)
                {
                    return;
                }

                if (company != null)
                {
                    company = company.Trim();
                }
                if (product != null)
                {
                    product = product.Trim();
                }
                // Without all three names the file cannot be grouped. It goes to Exes with nulls
                // replaced by empty strings, and the original name is not kept.
                if (String.IsNullOrEmpty(company) || String.IsNullOrEmpty(product) || String.IsNullOrEmpty(oname))
                {
                    if (company == null)
                    {
                        company = String.Empty;
                    }
                    if (product == null)
                    {
                        product = String.Empty;
                    }
                    this.Exes.Add(new ExeFileX(company, product, nf, exeVersion, size));
                    return;
                }

                ExeFile parsedExe = new ExeFile(nf, exeVersion, size);
                int exeCount;
                // Company names are compared with ==, so matching is exact and case-sensitive,
                // unlike the folder tree.
                foreach (ExeCompany c in Companies)
                {
                    if (c.Company == company)
                    {
                        foreach (ExeProduct p in c.Products)
                        {
                            // A file joins a product only if product name, original name and type
                            // all match and no same-version file of another size is there.
                            if (p.Product == product && p.OriginalName == oname && p.Type == type && NoPatchedExe(p, parsedExe))
                            {
                                exeCount = p.Exes.Count;
                                // Inserts before the first older file, by ExeVersion's < operator.
                                // Versions 3, 2 plus a new 2.5 give 3, 2.5, 2; an equal version
                                // goes after the existing one, and the oldest is appended.
                                for (int e = 0; e < exeCount; e++)
                                {
                                    if (p.Exes[e].Version < parsedExe.Version)
                                    {
                                        p.Exes.Insert(e, parsedExe);
                                        return;
                                    }
                                }
                                p.Exes.Add(parsedExe);
                                return;
                            }
                        }
                        // The company exists but no product matched. The new entry goes before the
                        // last entry with the same product name, keeping same-named entries
                        // adjacent; otherwise it is appended.
                        for (int p = c.Products.Count - 1; p >= 0; p--)
                        {
                            if (c.Products[p].Product == product)
                            {
                                c.Products.Insert(p, new ExeProduct(product, oname, parsedExe, type));
                                return;
                            }
                        }
                        c.Products.Add(new ExeProduct(product, oname, parsedExe, type));
                        return;
                    }
                }
                Companies.Add(new ExeCompany(company, new ExeProduct(product, oname, parsedExe, type)));
            }
            catch (Exception e)
            {
                this.Err.Add(e.Message);
                return;
            }
        }

        private void AddErr(string path, string remark)
        {
            Err.Add("Skip System excluded \"" + path + "\" and its sub-folders. " + remark + ".");
        }

        /// <summary>
        /// Returns All to skip a folder with everything below it, This for an exact non-recursive
        /// exclude, and None otherwise. With SkipSystem set, system, hidden and dot-prefixed
        /// folders are skipped and logged; without it, only dot-prefixed ones.
        /// </summary>
        private FolderSkip SkipFolder(string p)
        {
            try
            {
                if (Program.Set.SkipSystem)
                {
                    switch (this.Sys.GetPathType(p))
                    {
                        case PathType.KnownSystem:
                            AddErr(p, "Known system folder");
                            return FolderSkip.All;
                        case PathType.FlaggedSystem:
                            AddErr(p, "Flagged system folder");
                            return FolderSkip.All;
                        case PathType.FlaggedHidden:
                            AddErr(p, "Flagged hidden folder");
                            return FolderSkip.All;
                        case PathType.StartsWithDot:
                            AddErr(p, "Path starts with a period");
                            return FolderSkip.All;
                    }
                }
                else
                {
                    if (this.Sys.PathStartsWithDot(p))
                    {
                        Err.Add("Excluded \"" + p + "\" and its sub-folders. Path starts with a period.");
                        return FolderSkip.All;
                    }
                }

                foreach (XPath xPath in Exclude)
                {
                    if (xPath.Sub)
                    {
                        // Appending the separator keeps an exclude of C:\Foo from matching
                        // C:\Foobar while still matching C:\Foo\Bar.
                        if (p == xPath.Path || p.StartsWith(xPath.Path + DSC))
                        {
                            return FolderSkip.All;
                        }
                    }
                    else
                    {
                        // An exact match only; FindExesRec still descends into the subfolders.
                        if (p == xPath.Path)
                        {
                            return FolderSkip.This;
                        }
                    }
                }

                return FolderSkip.None;
            }
            catch (Exception e)
            {
                this.Err.Add(e.Message);
                return FolderSkip.All;
            }
        }

        private void ScanFolder(string dir)
        {
            try
            {
                // Each scanned folder gets a fresh root node, and AddRootFolder trims any trailing
                // separator from its name.
                NFolder folder = new NFolder(dir, null);
                TList.AddRootFolder(folder);
                foreach (string f in Directory.GetFiles(dir))
                {
                    if (f.EndsWith(".exe", Program.Case) || f.EndsWith(".msi", Program.Case) || f.EndsWith(".cab", Program.Case))
                    {
                        NFile file = new NFile(Paths.GetFileName(f), folder);
                        // The node is attached before AddExe, so it stays in the tree even when
                        // AddExe skips or fails on the file.
                        folder.Children.Add(file);
                        AddExe(f, file);
                    }
                }
            }
            catch (Exception e)
            {
                this.Err.Add(e.Message);
                return;
            }
        }

        private void ScanSubFolders(string dir)
        {
            try
            {
                // If listing fails, the message is logged and no subfolder here is visited;
                // failures inside each subfolder are caught further down.
                foreach (string d in Directory.GetDirectories(dir))
                {
                    FindExesRec(d);
                }
            }
            catch (Exception e)
            {
                this.Err.Add(e.Message);
            }
        }

        /// <summary>
        /// Scans only this folder, so a This result skips it just as All does.
        /// </summary>
        private void FindExes(string dir)
        {
            if (Cancelled)
            {
                return;
            }

            if (SkipFolder(dir) == FolderSkip.None)
            {
                ScanFolder(dir);
            }
        }

        private void FindExesRec(string dir)
        {
            if (Cancelled)
            {
                return;
            }
            
            // Status is cut to 60 characters plus two dots; a 75-character path shows its first
            // 60.
            if (dir.Length > 60)
            {
                Progress.Status = dir.Substring(0, 60) + "..";
            }
            else
            {
                Progress.Status = dir;
            }
            
            // All skips the folder and its subtree; This skips only the folder's own files.
            switch (SkipFolder(dir))
            {
                case FolderSkip.None:
                    ScanFolder(dir);
                    ScanSubFolders(dir);
                    break;
                case FolderSkip.This:
                    ScanSubFolders(dir);
                    break;
            }
        }
    }

    internal class ExeFile
    {
        public NFile File { get; set; }
        public ExeVersion Version { get; set; }
        public long Size { get; set; }
        public bool Selected { get; set; }

        public ExeFile()
        {
            this.Selected = false;
        }

        public ExeFile(NFile file, ExeVersion version, long size)
        {
            this.File = file;
            this.Version = version;
            this.Size = size;
            this.Selected = false;
        }
    }

    /// <summary>
    /// A file kept outside the grouping, with trimmed company and product names, either of which
    /// may be empty.
    /// </summary>
    internal sealed class ExeFileX : ExeFile
    {
        public string Company { get; private set; }
        public string Product { get; private set; }

        public ExeFileX(string company, string product, NFile file, ExeVersion version, long size)
        {
            this.Company = company;
            this.Product = product;
            this.File = file;
            this.Version = version;
            this.Size = size;
        }
    }

    /// <summary>
    /// Files sharing product name, original file name and binary type; built with its first file,
    /// and AddExe keeps Exes newest first.
    /// </summary>
    internal sealed class ExeProduct
    {
        public string Product { get; private set; }
        public string OriginalName { get; private set; }
        public byte Type { get; private set; }
        public bool Selected { get; set; }
        public List<ExeFile> Exes = new List<ExeFile>();

        public ExeProduct(string product, string originalName, ExeFile exe, byte type)
        {
            this.Product = product;
            this.OriginalName = originalName;
            this.Type = type;
            this.Exes.Add(exe);
            this.Selected = false;
        }
    }

    /// <summary>
    /// Built with its first product; AddExe keeps products of the same name next to each other.
    /// </summary>
    internal sealed class ExeCompany
    {
        public string Company { get; private set; }
        public bool Selected { get; set; }
        public List<ExeProduct> Products = new List<ExeProduct>();

        public ExeCompany(string company, ExeProduct product)
        {
            this.Company = company;
            this.Products.Add(product);
            this.Selected = false;
        }
    }
}

namespace XDF
{
    /// <summary>
    /// SkipFolder's answer: search the folder, skip its own files only, or skip it with its subfolders.
    /// </summary>
    internal enum FolderSkip
    {
        None,
        /// <summary>
        /// FindExesRec still walks the subfolders, while FindExes skips the folder entirely.
        /// </summary>
        This,
        All
    }
}
