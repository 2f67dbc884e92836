using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using PELRIMEX.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XDF.Tests
{
    /// <summary>
    /// Test helpers: a fresh folder and settings for each test, executables made with mcs, a search
    /// with FormExes, private controls of a form, and a message pump that waits for a condition.
    /// </summary>
    public abstract class TestKit : IDisposable
    {
        protected readonly string Root;

        protected TestKit()
        {
            Root = Path.Combine(Path.GetTempPath(), "xdf-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            Program.Set = new Settings();
            Program.SetFile = Path.Combine(Root, "Settings.xml");
            Program.UpCheckFile = Path.Combine(Root, "UpCheck.txt");
            Program.MoveDialog.SelectedPath = String.Empty;
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Dispose();
            }
            foreach (string f in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(f, FileAttributes.Normal);
            }
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Writes an executable with the given version details into Root/folder; a null company
        /// leaves it without one.
        /// </summary>
        protected string MakeExe(string folder, string name, string company, string product, string version, string options = "")
        {
            string dir = Path.Combine(Root, folder);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            string source = "using System.Reflection;\n"
                + (company == null ? "" : "[assembly: AssemblyCompany(\"" + company + "\")]\n")
                + "[assembly: AssemblyProduct(\"" + product + "\")]\n"
                + "[assembly: AssemblyFileVersion(\"" + version + "\")]\n"
                + "[assembly: AssemblyInformationalVersion(\"" + version + "\")]\n"
                + "class P { static void Main() { } }\n";
            CompilerParameters p = new CompilerParameters { GenerateExecutable = true, OutputAssembly = path, CompilerOptions = options };
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p, source);
            Assert.False(r.Errors.HasErrors, r.Errors.Count > 0 ? r.Errors[0].ToString() : "");
            return path;
        }

        /// <summary>
        /// Searches Root with FormExes, as the program's start does, until the search completes.
        /// </summary>
        private protected FormExes Search()
        {
            FormExes form = new FormExes(new List<XPath> { new XPath(Root, true) }, new List<XPath>());
            WaitFor(form.Show, () => Status(form).StartsWith("Search completed"));
            return form;
        }

        private protected static string Status(FormExes form)
        {
            return Get<ToolStripLabel>(form, "labStatus").Text;
        }

        protected static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Runs start under the Windows Forms context, as the program does, and pumps its messages
        /// until done holds; the test runner's own context is put back before the test goes on.
        /// </summary>
        protected static void WaitFor(Action start, Func<bool> done)
        {
            SynchronizationContext runner = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                start();
                Stopwatch watch = Stopwatch.StartNew();
                while (!done())
                {
                    Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(runner);
            }
        }
    }
}
