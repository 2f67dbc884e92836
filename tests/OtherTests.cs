/*
 * Tests settings persistence and the stats reset, the update check, and the texts of the About and
 * Delete forms. The update check runs against a local HTTP server reached as a proxy. Private
 * controls are read through TestKit.Get, and background work is awaited with WaitFor, which pumps
 * messages.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace XDF.Tests
{
    public class OtherTests : TestKit
    {
        [Fact]
        public void SettingsAndTotalsAreKeptAcrossASaveAndALoad()
        {
            Program.Set.SkipSystem = false;
            Program.Set.DeleteReadOnly = true;
            Program.Set.FreedSpace = 1536;
            Program.Set.RemovedFiles = 2;
            Program.Set.ProcessedData = 3072;
            Program.MoveDialog.SelectedPath = Root;
            Program.SaveSet();
            // Fresh settings and an empty move path mean the load below is the only way the
            // asserted values can come back.
            Program.Set = new Settings();
            Program.MoveDialog.SelectedPath = String.Empty;

            Program.LoadSet();
            FormStats stats = new FormStats();
            stats.Show();
            // Reset is pressed before the checks. The asserts show that it zeroes the freed space
            // and the removed-file count, while the processed total of 3072 bytes stays and shows
            // as 3 KB.
            Get<Button>(stats, "btnReset").PerformClick();

            Assert.False(Program.Set.SkipSystem);
            Assert.True(Program.Set.DeleteReadOnly);
            Assert.Equal(Root, Program.MoveDialog.SelectedPath);
            Assert.Equal("Total freed space: 3 KB", Get<Label>(stats, "labProcessedData").Text);
            Assert.Equal("Freed space: 0 B", Get<Label>(stats, "labFreedSpace").Text);
            Assert.Equal(0u, Program.Set.RemovedFiles);
            Assert.Equal(3072, Program.Set.ProcessedData);
        }

        [Fact]
        public void UpdateCheckReadsTheServedVersionAndStampsTheDay()
        {
            // Binding to port 0 lets the system pick a free port. The listener stops at once so
            // that HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://*:" + port + "/");
            server.Start();
            string path = null;
            // Answers exactly one request on a pool thread: it records the requested URL and
            // serves a body whose first line is the version 99.0.
            ThreadPool.QueueUserWorkItem(delegate
            {
                HttpListenerContext c = server.GetContext();
                path = c.Request.RawUrl;
                byte[] body = Encoding.UTF8.GetBytes("99.0\n");
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Every web request now goes through the local server as its proxy, so the update
            // check reaches it whatever host it names, and RawUrl carries the full requested
            // address.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            // Stamps a day that cannot be today, so the check counts as due. Day 5 gives 6, and
            // day 28 wraps to 1.
            System.IO.File.WriteAllText(Program.UpCheckFile, (DateTime.Now.Day % 28 + 1).ToString());
            Assert.True(Program.UpCheckDue());
            try
            {
                UpdateCheck check = new UpdateCheck();
                bool done = false;
                check.ThreadWorkDone += (s, e) => done = true;
                WaitFor(() => check.DoWork(false), () => done);

                Assert.True(check.NoErrors);
                Assert.True(check.UpdateAvailable);
                Assert.Equal("99.0", check.VersionAvailable);
                Assert.Contains("updates.example/vXDF.txt", path);
                // A successful check stamps today's day, so no further check is due.
                Assert.False(Program.UpCheckDue());
            }
            finally
            {
                // Restoring the proxy and closing the server keep later tests off the local
                // endpoint.
                WebRequest.DefaultWebProxy = proxy;
                server.Close();
            }
        }

        [Fact]
        public void FormAboutReadsItsTextsFromItsResources()
        {
            FormAbout form = new FormAbout();

            Assert.Contains("http://xdf.example/", Get<RichTextBox>(form, "rtboxAbout").Text);
            Assert.NotEmpty(Get<RichTextBox>(form, "rtboxLicense").Text);
        }

        [Fact]
        public void FormDeleteLabelFollowsItsChoices()
        {
            FormDelete form = new FormDelete();
            form.Show();
            Label labDo = Get<Label>(form, "labDo");

            // Each choice rewrites labDo at once. The selection box turns "all but first location"
            // into selected or unselected locations, depending on which radio button is chosen.
            Get<RadioButton>(form, "radioRecycle").Checked = true;
            Assert.Equal("Files will be recycled in all but first location.", labDo.Text);
            Get<CheckBox>(form, "checkSelection").Checked = true;
            Assert.True(Get<RadioButton>(form, "radioKeep").Enabled);
            Assert.Equal("Unselected files will be recycled in unselected locations.", labDo.Text);
            Get<RadioButton>(form, "radioRemove").Checked = true;
            Assert.Equal("Selected files will be recycled in selected locations.", labDo.Text);
            Get<RadioButton>(form, "radioMove").Checked = true;
            Assert.True(Get<Button>(form, "btnSet").Enabled);
            Assert.Equal("Selected files will be moved from selected locations.", labDo.Text);
            // checkLib and the selection box exclude each other: checking one clears the other,
            // and the label falls back to the all-but-first wording.
            form.checkLib.Checked = true;
            Assert.False(form.CheckSelection);
            Assert.Equal("Files will be moved from all but first location.", labDo.Text);
            Get<CheckBox>(form, "checkSelection").Checked = true;
            Assert.True(form.CheckSelection);
            Assert.False(form.checkLib.Checked);
            Assert.Equal("Selected files will be moved from selected locations.", labDo.Text);
        }
    }
}
