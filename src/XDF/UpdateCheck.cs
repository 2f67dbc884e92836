/*
 * Fetches a one-line version string over HTTP, compares it with the running product version, and
 * then stores the current day of month in Program.UpCheckFile. A failure while downloading or
 * reading shows a connection hint and clears NoErrors. A failure while writing the file only shows
 * its message.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace XDF
{
    sealed internal class UpdateCheck : PELRIMEX.Threads.SingleThread
    {
        /// <summary>
        /// Stays true unless the download or read throws. A failed write of the check file leaves
        /// it true.
        /// </summary>
        public bool NoErrors = true;
        public bool UpdateAvailable;
        /// <summary>
        /// An empty response skips the loop, so this stays empty and UpdateAvailable stays false.
        /// </summary>
        public string VersionAvailable = string.Empty;
        protected override void Job(object sender)
        {
            // Results go through the sender cast to UpdateCheck, so callers pass an UpdateCheck
            // instance.
            UpdateCheck task = sender as UpdateCheck;

            try
            {
                using (WebResponse webResponse
                    = WebRequest.Create(@"http://updates.example/vXDF.txt")
                        .GetResponse())
                {
                    using (StreamReader streamReader
                        = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                    {
                        // Runs at most once, because the break stops after the first line.
                        while (!streamReader.EndOfStream)
                        {
                            task.VersionAvailable = streamReader.ReadLine();

                            task.UpdateAvailable
                                = task.VersionAvailable 
                                    != Application.ProductVersion;
                            break;
                        }
                    }
                }

                try
                {
                    using (StreamWriter streamWriter
                        = new StreamWriter(
                                new FileStream(
                                    Program.UpCheckFile,
                                    FileMode.Create,
                                    FileAccess.Write)
                            , Encoding.UTF8))
                    {
                        // Stores only the unpadded day of month, with no month or year. For
                        // example, the 5th writes "5", and FileMode.Create replaces the old
                        // content.
                        streamWriter.Write(DateTime.Now.Day.ToString());
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(
                        e.Message,
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(
                    Application.ProductName
                    + " couldn't check for upgrades."
                    + Environment.NewLine
                    + "See internet connection or firewall settings."
                    + Environment.NewLine
                    + Environment.NewLine
                    + "Error: "
                    + e.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                NoErrors = false;
            }
        }
    }
}
