using System;
using System.Drawing;
using System.Windows.Forms;

namespace XDF
{
    /// <summary>
    /// Settings dialog: page 0 holds the removal options and the move folder, page 1 the search
    /// option. Ok keeps the changes in Program.Set and Program.MoveDialog.
    /// </summary>
    public class FormSettings : Form
    {
        private TabControl tabSet;
        private FlowLayoutPanel flowRem;
        private FlowLayoutPanel flowSearch;
        private CheckBox checkRecycle;
        private CheckBox checkReadOnly;
        private CheckBox checkSort;
        private CheckBox checkTree;
        private Button btnMoveFolder;
        private Label labMoveFolder;
        private CheckBox checkSkipSystem;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// The folder button writes straight into the shared Program.MoveDialog, so this start
        /// value is what Cancel puts back.
        /// </summary>
        private readonly string MoveFolder;

        public FormSettings(int page)
        {
            InitializeComponent();
            Icon = Properties.Resources.edf64;
            Font = SystemFonts.MessageBoxFont;
            // Page 0 is Remove and page 1 is Search, in the order the tabs are added.
            tabSet.SelectedIndex = page;
            MoveFolder = Program.MoveDialog.SelectedPath;
            labMoveFolder.Text = MoveFolder;
            checkRecycle.Checked = Program.Set.UseRecycleBin;
            checkReadOnly.Checked = Program.Set.DeleteReadOnly;
            checkSort.Checked = Program.Set.SortMovedFiles;
            checkTree.Checked = Program.Set.MoveFilesToTree;
            checkSkipSystem.Checked = Program.Set.SkipSystem;
        }

        private void btnMoveFolder_Click(object sender, EventArgs e)
        {
            if (Program.MoveDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The choice is already held by the shared dialog; only the label changes here.
                labMoveFolder.Text = Program.MoveDialog.SelectedPath;
            }
        }

        private void FormSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The buttons' DialogResult closes the dialog. Closing it any other way counts as
            // Cancel.
            if (DialogResult == DialogResult.OK)
            {
                Program.Set.UseRecycleBin = checkRecycle.Checked;
                Program.Set.DeleteReadOnly = checkReadOnly.Checked;
                Program.Set.SortMovedFiles = checkSort.Checked;
                Program.Set.MoveFilesToTree = checkTree.Checked;
                Program.Set.SkipSystem = checkSkipSystem.Checked;
            }
            else
            {
                // The move folder is restored only here; on Ok, the value chosen with the button
                // stays.
                Program.MoveDialog.SelectedPath = MoveFolder;
            }
        }

        private static CheckBox NewCheck(string text)
        {
            // A bottom margin of 8 spaces the options apart.
            return new CheckBox { AutoSize = true, Text = text, Margin = new Padding(4, 4, 4, 8) };
        }

        private void InitializeComponent()
        {
            tabSet = new TabControl();
            flowRem = new FlowLayoutPanel();
            flowSearch = new FlowLayoutPanel();
            checkRecycle = NewCheck("Send files to the Recycle Bin instead of deleting them");
            checkReadOnly = NewCheck("Delete read-only files");
            checkSort = NewCheck("Sort moved files into a folder for each searched folder");
            checkTree = NewCheck("Keep the folder tree of moved files");
            checkSkipSystem = NewCheck("Skip system, hidden and period folders");
            btnMoveFolder = new Button { AutoSize = true, Text = "Move folder.." };
            labMoveFolder = new Label { AutoSize = true, Margin = new Padding(4, 8, 4, 4) };
            btnOk = new Button { DialogResult = DialogResult.OK, Text = "Ok", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Text = "Cancel", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // flowRem
            flowRem.Dock = DockStyle.Fill;
            flowRem.FlowDirection = FlowDirection.TopDown;
            flowRem.Padding = new Padding(8);
            flowRem.Controls.AddRange(new Control[] { checkRecycle, checkReadOnly, checkSort, checkTree, btnMoveFolder, labMoveFolder });
            btnMoveFolder.Click += new EventHandler(btnMoveFolder_Click);
            // flowSearch
            flowSearch.Dock = DockStyle.Fill;
            flowSearch.FlowDirection = FlowDirection.TopDown;
            flowSearch.Padding = new Padding(8);
            flowSearch.Controls.Add(checkSkipSystem);
            // tabSet
            TabPage pageRem = new TabPage("Remove");
            pageRem.Controls.Add(flowRem);
            TabPage pageSearch = new TabPage("Search");
            pageSearch.Controls.Add(flowSearch);
            tabSet.TabPages.AddRange(new TabPage[] { pageRem, pageSearch });
            tabSet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabSet.Location = new Point(4, 4);
            tabSet.Size = new Size(472, 250);
            // btnOk, btnCancel
            btnOk.Location = new Point(300, 262);
            btnOk.Size = new Size(85, 30);
            btnCancel.Location = new Point(391, 262);
            btnCancel.Size = new Size(85, 30);
            // FormSettings
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(480, 300);
            Controls.AddRange(new Control[] { tabSet, btnOk, btnCancel });
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
            FormClosed += new FormClosedEventHandler(FormSettings_FormClosed);
        }
    }
}
