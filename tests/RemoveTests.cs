/*
 * Tests removal of executables through FormExes buttons and through FileRemover directly. The form
 * tests build versions, search, select down through the company, product and version lists, then
 * press a toolbar button. They check the status text, the files on disk, the lists and the running
 * totals in Program.Set. The FileRemover tests check read-only handling, name clashes on move and
 * cancellation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELRIMEX.IO;
using Xunit;

namespace XDF.Tests
{
    public class RemoveTests : TestKit
    {
        /// <summary>
        /// Paths of the executables made by the current test, in build order, so they can be
        /// compared one by one with File.Exists.
        /// </summary>
        private string[] Exes;
        /// <summary>
        /// Bytes of versions 1.0 and 2.0 together, which is what deleting the older versions must
        /// free.
        /// </summary>
        private long OldSize;

        /// <summary>
        /// Rocket 1.0, 2.0 and 3.0 in folders a, b and c, searched by FormExes, with the company
        /// and the product selected.
        /// </summary>
        private FormExes SearchRocket()
        {
            Exes = new[]
            {
                MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0"),
                MakeExe("b", "rocket.exe", "Acme", "Rocket", "2.0.0.0"),
                MakeExe("c", "rocket.exe", "Acme", "Rocket", "3.0.0.0"),
            };
            OldSize = new FileInfo(Exes[0]).Length + new FileInfo(Exes[1]).Length;
            FormExes form = Search();
            // Each selection fills the next list in the background. So each click waits until the
            // list below holds the expected count: one product, then three versions.
            WaitFor(() => Get<ListView>(form, "lvCom").Items[0].Selected = true, () => Get<ListView>(form, "lvPro").Items.Count == 1);
            WaitFor(() => Get<ListView>(form, "lvPro").Items[0].Selected = true, () => Versions(form).Count == 3);
            return form;
        }

        private static ListView.ListViewItemCollection Versions(FormExes form)
        {
            return Get<ListView>(form, "lvVer").Items;
        }

        private static void Click(FormExes form, string button)
        {
            Get<ToolStripItem>(form, button).PerformClick();
        }

        [Fact]
        public void DeleteOlderVersionsKeepsTheNewestAndCountsTheFreedSpace()
        {
            FormExes form = SearchRocket();

            // Deletes every version but the newest of each product; the wait ends when the status
            // line reports it.
            WaitFor(() => Click(form, "btnDelAllOld"), () => Status(form).StartsWith("2 files deleted"));

            Assert.Equal("2 files deleted (" + Program.GetFormattedSize(OldSize) + " freed)", Status(form));
            Assert.Equal(new[] { false, false, true }, Exes.Select(File.Exists));
            Assert.Equal("3.0.0.0 - " + Exes[2], Assert.Single(Versions(form).Cast<ListViewItem>()).Text);
            // All four totals grow by the two files, and freed and processed bytes both equal
            // OldSize.
            Assert.Equal(OldSize, Program.Set.FreedSpace);
            Assert.Equal(2u, Program.Set.RemovedFiles);
            Assert.Equal(OldSize, Program.Set.ProcessedData);
            Assert.Equal(2u, Program.Set.ProcessedFiles);
        }

        [Fact]
        public void RecycleUnselectedVersionsFromTheVersionsMenu()
        {
            // The recycle bin setting changes the status verb from deleted to recycled.
            Program.Set.UseRecycleBin = true;
            FormExes form = SearchRocket();
            // Versions are listed newest first, so index 1 is 2.0.0.0. Recycling the unselected
            // ones removes 3.0 and 1.0, which are Exes[2] and Exes[0].
            Versions(form)[1].Selected = true;

            WaitFor(() => Click(form, "btnDelVerUnsel"), () => Status(form).StartsWith("2 files recycled"));

            Assert.Equal(new[] { false, true, false }, Exes.Select(File.Exists));
            Assert.Equal("2.0.0.0 - " + Exes[1], Assert.Single(Versions(form).Cast<ListViewItem>()).Text);
            Assert.Equal(2u, Program.Set.RemovedFiles);
        }

        [Fact]
        public void MoveOlderVersionsKeepsTheirFolderTree()
        {
            string moved = Path.Combine(Root, "moved");
            Directory.CreateDirectory(moved);
            Program.MoveDialog.SelectedPath = moved;
            Program.Set.MoveFilesToTree = true;
            FormExes form = SearchRocket();

            WaitFor(() => Click(form, "btnMoveAllOld"), () => Status(form).StartsWith("2 files moved"));

            Assert.Equal(new[] { false, false, true }, Exes.Select(File.Exists));
            // The file's full original path is appended to the moved folder, so the whole tree
            // above each file is kept under it.
            Assert.True(File.Exists(moved + Exes[0]));
            Assert.True(File.Exists(moved + Exes[1]));
            // Moving frees no space, yet both files count as processed.
            Assert.Equal(0, Program.Set.FreedSpace);
            Assert.Equal(2u, Program.Set.ProcessedFiles);
        }

        [Fact]
        public void RemoveSelectedTakesVersionsFromTheListOnly()
        {
            FormExes form = SearchRocket();
            // Index 2 is the oldest, 1.0.0.0. Removing it drops only the row, and all three files
            // stay on disk.
            Versions(form)[2].Selected = true;

            Click(form, "btnRemVer");

            Assert.Equal(2, Versions(form).Count);
            Assert.All(Exes, e => Assert.True(File.Exists(e)));
        }

        [Fact]
        public void OlderVersionsFromTheVersionsMenuNeedOneShownProduct()
        {
            // Builds Jet and Rocket, each in 1.0 and 2.0, in folders named product plus version,
            // such as Jet1.0.0.0.
            Exes = new[] { "Jet", "Rocket" }
                .SelectMany(p => new[] { "1.0.0.0", "2.0.0.0" }.Select(v => MakeExe(p + v, p + ".exe", "Acme", p, v)))
                .ToArray();
            FormExes form = Search();
            ListView products = Get<ListView>(form, "lvPro");
            WaitFor(() => Get<ListView>(form, "lvCom").Items[0].Selected = true, () => products.Items.Count == 2);
            // The chained assignment selects both products, and the wait ends once both selections
            // register.
            WaitFor(() => products.Items[0].Selected = products.Items[1].Selected = true, () => products.SelectedIndices.Count == 2);
            string status = Status(form);

            // With two products selected, this action does nothing. No versions are listed, the
            // status is unchanged, and each product keeps both executables in the finder's model.
            Click(form, "btnDelVerOld");

            Assert.Empty(Versions(form));
            Assert.Equal(status, Status(form));
            Assert.All(Get<ExeFinder>(form, "Finder").Companies[0].Products, p => Assert.Equal(2, p.Exes.Count));
        }

        /// <summary>
        /// Tools of Acme, Bolt and Crane, each in versions 1.0 and 2.0, searched by
        /// FormExes, with Bolt selected.
        /// </summary>
        private FormExes SearchCompanies()
        {
            // Six files in this order: Acme 1.0, Acme 2.0, Bolt 1.0, Bolt 2.0, Crane 1.0, Crane
            // 2.0. Each company has a single product named after it.
            Exes = new[] { "Acme", "Bolt", "Crane" }
                .SelectMany(c => new[] { "1.0.0.0", "2.0.0.0" }.Select(v => MakeExe(c + v, c + ".exe", c, c + " tool", v)))
                .ToArray();
            FormExes form = Search();
            ListView list = Get<ListView>(form, "lvCom");
            WaitFor(() => list.Items.Cast<ListViewItem>().First(i => i.Text == "Bolt").Selected = true, () => Get<ListView>(form, "lvPro").Items.Count == 1);
            return form;
        }

        /// <summary>
        /// Checks that the listed companies match the finder's model in the same order, then
        /// returns them sorted so comparisons don't depend on order.
        /// </summary>
        private static string[] Companies(FormExes form)
        {
            List<string> listed = Get<ListView>(form, "lvCom").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
            Assert.Equal(listed, Get<ExeFinder>(form, "Finder").Companies.Select(c => c.Company));
            return listed.OrderBy(c => c).ToArray();
        }

        [Fact]
        public void RemoveSelectedCompanyTakesItFromTheListAndTheModelOnly()
        {
            FormExes form = SearchCompanies();

            // Only the list and the model lose Bolt; every file stays on disk.
            Click(form, "btnRemCom");

            Assert.Equal(new[] { "Acme", "Crane" }, Companies(form));
            Assert.All(Exes, e => Assert.True(File.Exists(e)));
        }

        [Fact]
        public void DeleteUnselectedVersionsOfAllProductsRemovesAnEmptiedCompany()
        {
            FormExes form = SearchCompanies();
            // The deletion asks for confirmation in a FormConfirm. On each idle pass, any open one
            // is answered OK so the message pump can go on. The handler is removed in the finally
            // block so later tests get no automatic answers.
            EventHandler ok = (s, e) =>
            {
                foreach (FormConfirm f in Application.OpenForms.OfType<FormConfirm>().ToList())
                {
                    f.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += ok;
            try
            {
                // No version of Bolt is selected, so both of its files count as unselected and are
                // deleted, which leaves Bolt empty.
                WaitFor(() => Click(form, "btnDelComUnsel"), () => Status(form).StartsWith("2 files deleted"));
            }
            finally
            {
                Application.Idle -= ok;
            }

            Assert.Equal(new[] { "Acme", "Crane" }, Companies(form));
            // Indexes 2 and 3 are Bolt 1.0 and 2.0; the other four files remain.
            Assert.Equal(new[] { true, true, false, false, true, true }, Exes.Select(File.Exists));
        }

        /// <summary>
        /// Each path becomes its own parentless root folder in a fresh TreeList, paired with its
        /// current size, and the move target is Root/moved. Cancelled is set before DoWork, and the
        /// wait ends on ThreadWorkDone.
        /// </summary>
        private FileRemover Remove(List<string> files, FileRemoveMode mode, bool deleteReadOnly, bool sort, bool tree, bool cancel = false)
        {
            TreeList list = new TreeList();
            List<NFileSize> sizes = new List<NFileSize>();
            foreach (string f in files)
            {
                NFolder folder = new NFolder(Path.GetDirectoryName(f), null);
                list.AddRootFolder(folder);
                sizes.Add(new NFileSize { File = new NFile(Path.GetFileName(f), folder), Size = new FileInfo(f).Length });
            }
            FileRemover remover = new FileRemover(sizes, list, mode, deleteReadOnly, Path.Combine(Root, "moved"), sort, tree);
            remover.Cancelled = cancel;
            bool done = false;
            remover.ThreadWorkDone += (s, e) => done = true;
            WaitFor(() => remover.DoWork(false), () => done);
            return remover;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReadOnlyFilesAreDeletedOnlyWhenAllowed(bool deleteReadOnly)
        {
            string a = MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");
            string b = MakeExe("b", "rocket.exe", "Acme", "Rocket", "2.0.0.0");
            // Only the older file is read-only; the newer one is deleted in both cases.
            new FileInfo(a).IsReadOnly = true;

            FileRemover remover = Remove(new List<string> { a, b }, FileRemoveMode.Delete, deleteReadOnly, false, false);

            Assert.Equal(!deleteReadOnly, File.Exists(a));
            Assert.False(File.Exists(b));
            // Without permission, the read-only file stays, adds one entry to Err, and only one
            // file counts as processed.
            Assert.Equal(deleteReadOnly ? 2 : 1, remover.FilesProcessed);
            Assert.Equal(deleteReadOnly ? 0 : 1, remover.Err.Count);
        }

        [Fact]
        public void MovedFilesGetARootFolderOrANumberedName()
        {
            string a = MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");
            string b = MakeExe("b", "rocket.exe", "Acme", "Rocket", "2.0.0.0");
            string c = MakeExe("c", "rocket.exe", "Acme", "Rocket", "3.0.0.0");
            string moved = Path.Combine(Root, "moved");

            // Both files are named rocket.exe and go flat into the target, so the second one is
            // renamed rocket (1).exe.
            Remove(new List<string> { a, b }, FileRemoveMode.Move, false, false, false);
            Remove(new List<string> { c }, FileRemoveMode.Move, false, true, false);

            Assert.True(File.Exists(Path.Combine(moved, "rocket.exe")));
            Assert.True(File.Exists(Path.Combine(moved, "rocket (1).exe")));
            // With the fifth argument true, the file goes into a subfolder named after its root
            // folder, with separators and colons turned into underscores. For example, a root of
            // /tmp/x/c becomes _tmp_x_c.
            string root = Path.GetDirectoryName(c).Replace(Path.DirectorySeparatorChar, '_').Replace(':', '_');
            Assert.True(File.Exists(Path.Combine(moved, root, "rocket.exe")));
        }

        [Fact]
        public void CancelledRemovalTouchesNoFile()
        {
            string a = MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");

            // When cancelled before the work starts, the remover leaves the file in place and
            // processes none.
            FileRemover remover = Remove(new List<string> { a }, FileRemoveMode.Delete, false, false, false, true);

            Assert.True(File.Exists(a));
            Assert.Equal(0, remover.FilesProcessed);
        }
    }
}
