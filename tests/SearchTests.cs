/*
 * Tests ExeFinder's search and grouping, the argument parser's include and exclude lists, binary
 * type detection, version comparison and size formatting. TestKit compiles the executables into a
 * fresh root. The finder runs either through FormExes or directly via Find, which pumps messages
 * until Working is false. Results are read from Companies, whose products hold executables with
 * versions and files whose paths come from TList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELRIMEX.API;
using PELRIMEX.IO;
using Xunit;

namespace XDF.Tests
{
    public class SearchTests : TestKit
    {
        private ExeFinder Find(List<XPath> include, List<XPath> exclude)
        {
            ExeFinder finder = new ExeFinder(include, exclude);
            WaitFor(() => finder.DoWork(false), () => !finder.Working);
            return finder;
        }

        /// <summary>
        /// Flattens companies, products and executables, in the finder's order, into full file
        /// paths.
        /// </summary>
        private static List<string> Paths(ExeFinder finder)
        {
            return finder.Companies.SelectMany(c => c.Products).SelectMany(p => p.Exes).Select(e => finder.TList.GetFilePath(e.File)).ToList();
        }

        [Fact]
        public void FormExesGroupsVersionsAndCountsOlderOnes()
        {
            // Rocket has three versions and Tool two, so 2 + 1 = 3 older ones. plain.exe has no
            // company and counts as unidentified.
            MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");
            MakeExe("b", "rocket.exe", "Acme", "Rocket", "3.0.0.0");
            MakeExe(Path.Combine("b", "c"), "rocket.exe", "Acme", "Rocket", "2.0.0.0");
            MakeExe("d", "tool.exe", "Beta", "Tool", "1.5.0.0");
            // 1.10 is newer than 1.5 because version parts compare as numbers.
            MakeExe("e", "tool.exe", "Beta", "Tool", "1.10.0.0");
            MakeExe("f", "plain.exe", null, "Plain", "1.0.0.0");

            FormExes form = Search();

            Assert.Equal("Search completed. 3 older executables were identified.", Status(form));
            Assert.Equal("Unidentified: 1", Get<ToolStripLabel>(form, "btnUnidentified").Text);
            ListView lvCom = Get<ListView>(form, "lvCom");
            Assert.Equal(new[] { "Acme", "Beta" }, lvCom.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            ListView lvPro = Get<ListView>(form, "lvPro");
            WaitFor(() => lvCom.Items.Cast<ListViewItem>().First(i => i.Text == "Acme").Selected = true, () => lvPro.Items.Count == 1);
            Assert.Equal("Rocket - [rocket.exe]", lvPro.Items[0].Text);
            ListView lvVer = Get<ListView>(form, "lvVer");
            WaitFor(() => lvPro.Items[0].Selected = true, () => lvVer.Items.Count == 3);
            // Versions are listed newest first; folder nesting plays no part in the order.
            Assert.Equal(new[]
            {
                "3.0.0.0 - " + Path.Combine(Root, "b", "rocket.exe"),
                "2.0.0.0 - " + Path.Combine(Root, "b", "c", "rocket.exe"),
                "1.0.0.0 - " + Path.Combine(Root, "a", "rocket.exe"),
            }, lvVer.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void OnlyExecutablesOfProductsFoundTwiceAreGrouped()
        {
            MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");
            MakeExe("b", "rocket.exe", "Acme", "Rocket", "2.0.0.0");
            // Solo occurs only once. other.exe belongs to Rocket but has a different file name, so
            // neither joins a group.
            MakeExe("c", "solo.exe", "Acme", "Solo", "1.0.0.0");
            MakeExe("d", "other.exe", "Acme", "Rocket", "1.5.0.0");
            // The .dll copy is not counted, which leaves exactly two Rocket versions in the group.
            File.Copy(Path.Combine(Root, "a", "rocket.exe"), Path.Combine(Root, "c", "rocket.dll"));
            File.WriteAllText(Path.Combine(Root, "c", "setup.msi"), "no executable");

            ExeFinder finder = Find(new List<XPath> { new XPath(Root, true) }, new List<XPath>());

            Assert.Equal(new[] { "Acme/Rocket/rocket.exe: 2.0.0.0 1.0.0.0" }, finder.Companies.SelectMany(c => c.Products.Select(p => c.Company + "/" + p.Product + "/" + p.OriginalName + ":" + string.Concat(p.Exes.Select(e => " " + e.Version)))));
            // Of the files made here, finder.Exes ends up holding just setup.msi.
            Assert.Equal("setup.msi", Assert.Single(finder.Exes.Select(e => e.File.Name)));
            Assert.Empty(finder.Err);
        }

        [Fact]
        public void ExclusionsAndNonRecursiveFoldersLimitTheSearch()
        {
            string a = MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");
            string asub = MakeExe(Path.Combine("a", "sub"), "rocket.exe", "Acme", "Rocket", "2.0.0.0");
            MakeExe("b", "rocket.exe", "Acme", "Rocket", "3.0.0.0");
            MakeExe(Path.Combine("b", "sub"), "rocket.exe", "Acme", "Rocket", "4.0.0.0");
            string c = MakeExe("c", "rocket.exe", "Acme", "Rocket", "5.0.0.0");
            string csub = MakeExe(Path.Combine("c", "sub"), "rocket.exe", "Acme", "Rocket", "6.0.0.0");

            List<XPath> include = new List<XPath>();
            List<XPath> exclude = new List<XPath>();
            // -n includes a without subfolders, and Root is included recursively. -x excludes b
            // with its subfolders despite the trailing separator. -xn excludes b/sub and c on
            // their own.
            Program.ReadArgs(new[] { "-n", Path.Combine(Root, "a"), Root, "-x", Path.Combine(Root, "b") + Path.DirectorySeparatorChar, "-xn", Path.Combine(Root, "b", "sub"), "-xn", Path.Combine(Root, "c") }, include, exclude);
            ExeFinder finder = Find(include, exclude);

            // b/sub falls inside the recursive exclusion of b and leaves no entry of its own, and
            // the trailing separator of b is trimmed.
            Assert.Equal(new[] { Path.Combine(Root, "b") + " True", Path.Combine(Root, "c") + " False" }, exclude.Select(x => x.Path + " " + x.Sub));
            // a is listed twice: once from the -n include and once under Root. c's own file is
            // left out, but c/sub is kept. The order is newest first: 6.0, 2.0, 1.0, 1.0.
            Assert.Equal(new[] { csub, asub, a, a }, Paths(finder));
            Assert.DoesNotContain(c, Paths(finder));
        }

        [Theory]
        [InlineData(true, "Skip System excluded")]
        [InlineData(false, "Excluded")]
        public void PeriodFoldersAreSkippedAndLogged(bool skipSystem, string log)
        {
            // With SkipSystem on, the log line names that setting; with it off, the line reports a
            // plain exclusion.
            Program.Set.SkipSystem = skipSystem;
            MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");
            MakeExe(".cache", "rocket.exe", "Acme", "Rocket", "2.0.0.0");

            // The .cache folder, whose name starts with a period, is skipped and its path logged.
            // The lone Rocket left forms no group.
            ExeFinder finder = Find(new List<XPath> { new XPath(Root, true) }, new List<XPath>());

            Assert.Equal(0, finder.Companies.Count);
            Assert.StartsWith(log + " \"" + Path.Combine(Root, ".cache") + "\"", Assert.Single(finder.Err));
        }

        [Fact]
        public void CancelledSearchStopsAndSaysSo()
        {
            MakeExe("a", "rocket.exe", "Acme", "Rocket", "1.0.0.0");
            MakeExe("b", "rocket.exe", "Acme", "Rocket", "2.0.0.0");
            ExeFinder finder = new ExeFinder(new List<XPath> { new XPath(Root, true) }, new List<XPath>());
            bool? cancelled = null;
            finder.ThreadWorkDone += (s, e) => cancelled = e.Cancelled;

            // Set before DoWork, the cancellation ends the search without any companies, and
            // ThreadWorkDone reports Cancelled.
            finder.Cancelled = true;
            WaitFor(() => finder.DoWork(false), () => cancelled != null);

            Assert.True(cancelled);
            Assert.Equal(0, finder.Companies.Count);
        }

        [Fact]
        public void BinaryTypeIsReadFromTheHeaders()
        {
            // The platform option passed to the compiler selects 32-bit or 64-bit headers.
            string exe32 = MakeExe("a", "x86.exe", "Acme", "Rocket", "1.0.0.0", "/platform:x86");
            string exe64 = MakeExe("a", "x64.exe", "Acme", "Rocket", "1.0.0.0", "/platform:x64");
            string dos = Path.Combine(Root, "dos.exe");
            // A 128-byte file that starts with the MZ signature and is otherwise zero reads as
            // DOS. Plain text reads as not executable.
            byte[] mz = new byte[128];
            mz[0] = (byte)'M';
            mz[1] = (byte)'Z';
            File.WriteAllBytes(dos, mz);
            string msi = Path.Combine(Root, "setup.msi");
            File.WriteAllText(msi, "no executable");

            Assert.Equal(BinaryType.Win32, ExeInfo.GetBinaryType(exe32));
            Assert.Equal(BinaryType.Win64, ExeInfo.GetBinaryType(exe64));
            Assert.Equal(BinaryType.Dos, ExeInfo.GetBinaryType(dos));
            Assert.Equal(BinaryType.NotExecutable, ExeInfo.GetBinaryType(msi));
        }

        [Fact]
        public void VersionsCompareByValuePartByPart()
        {
            // 1.10 beats 1.9 because parts compare as numbers, and the first part that differs
            // decides.
            Assert.True(new ExeVersion(1, 10, 0, 0) > new ExeVersion(1, 9, 0, 0));
            Assert.True(new ExeVersion(1, 9, 9, 9) < new ExeVersion(2, 0, 0, 0));
            Assert.True(new ExeVersion(1, 2, 3, 4) == new ExeVersion(1, 2, 3, 4));
            Assert.True(new ExeVersion(1, 2, 3, 4) != new ExeVersion(1, 2, 3, 5));
            Assert.Equal("1.2.3.4", new ExeVersion(1, 2, 3, 4).ToString());
        }

        [Fact]
        public void SizesAreFormattedInTheLargestFittingUnit()
        {
            // Sizes under 1024 stay in bytes, 1536 becomes 1.5 KB, and 3 << 30 becomes 3 GB.
            Assert.Equal("0 B", Program.GetFormattedSize(0));
            Assert.Equal("1023 B", Program.GetFormattedSize(1023));
            Assert.Equal("1.5 KB", Program.GetFormattedSize(1536));
            Assert.Equal("3 GB", Program.GetFormattedSize(3L << 30));
        }
    }
}
