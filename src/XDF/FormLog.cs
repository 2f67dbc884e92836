using System.Drawing;
using System.Windows.Forms;

namespace XDF
{
    /// <summary>
    /// Read-only window with the messages of a search or a removal.
    /// </summary>
    public class FormLog : Form
    {
        private TextBox tboxLog;

        public FormLog(string text)
        {
            tboxLog = new TextBox();
            tboxLog.Dock = DockStyle.Fill;
            tboxLog.Multiline = true;
            // The text is read-only but still selectable, so messages can be copied.
            tboxLog.ReadOnly = true;
            tboxLog.ScrollBars = ScrollBars.Both;
            // No wrapping, so each message stays on one line and scrolls sideways.
            tboxLog.WordWrap = false;
            tboxLog.Text = text;
            Controls.Add(tboxLog);
            Icon = Properties.Resources.edf64;
            Font = SystemFonts.MessageBoxFont;
            ClientSize = new Size(640, 300);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Log";
        }
    }
}
