/*
 * Searches for executables using the include and exclude path lists given to the constructor,
 * groups the results by company, product and version in three linked lists, and deletes, recycles
 * or moves chosen files. Two background workers do the work: an ExeFinder started when the window
 * is shown, and a FileRemover started by each removal command. Both report back through
 * ThreadWorkProgress and ThreadWorkDone events, which update the status strip. The finder's
 * Companies, Products and Exes tree is the shared model: list views mirror it by index, and
 * selection handlers copy each item's Selected flag back into it. Removal methods prune the tree
 * before handing the file list to the remover, and each one calls UpCom afterwards so the lists
 * are rebuilt from the changed model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using PELRIMEX;
using PELRIMEX.API;
using PELRIMEX.Com;
using PELRIMEX.IO;
using PELRIMEX.Threads;

namespace XDF
    {
    /// <summary>
    /// Keeps the list views index-aligned with the model. Item i of lvCom is Finder.Companies[i],
    /// item j of lvPro is Products[j] of the single selected company, and item k of lvVer is
    /// Exes[k] of the single selected product. Most handlers read SelectedIndices[0] on the parent
    /// lists and rely on this alignment.
    /// </summary>
    internal class FormExes: Form
        {
        /// <summary>
        /// Status texts shown while a removal list is built and handed to the remover, one per
        /// FileRemoveMode.
        /// </summary>
        private const string DELF = "Deleting files..";
        private const string RECF = "Recycling files..";
        private const string MOVF = "Moving files..";
        /// <summary>
        /// Separator used to join the error lines of the finder and the remover into a single log
        /// text.
        /// </summary>
        private readonly String NL = Environment.NewLine;

        /// <summary>
        /// Hover colours for the two link-style labels above the version list; the leave colour
        /// equals their designed ForeColor, so leaving restores their original look.
        /// </summary>
        private readonly Color MouseEnterColor = Color.SteelBlue;
        private readonly Color MouseLeaveColor = Color.CornflowerBlue;

        /// <summary>
        /// Path lists handed unchanged to each new ExeFinder in StartSearch.
        /// </summary>
        private readonly List<XPath> Include;
        private readonly List<XPath> Exclude;
        /// <summary>
        /// Elapsed time shown on btnTime, advanced once a second by timerElapsed and reset to zero
        /// by ResetTime.
        /// </summary>
        private Int32 Min;
        private Int32 Sec;
        /// <summary>
        /// Current search worker and its result tree. It stays assigned after the search ends,
        /// because every list view, removal and confirmation reads Finder.Companies and
        /// Finder.TList.
        /// </summary>
        private ExeFinder Finder;
        /// <summary>
        /// Last started removal worker, checked on close and cancel to see whether a removal is
        /// still running.
        /// </summary>
        private FileRemover FRem;
        /// <summary>
        /// Mode used by the two clickable labels above the version list; SetRemMode keeps it and
        /// their texts in step.
        /// </summary>
        private FileRemoveMode LastRemMode;
        private IContainer components = null;
        private ContextMenuStrip menuCom;
        private ToolStripMenuItem btnDelComUnsel;
        private ToolStripSeparator sep1;
        private ToolStrip tsBot;
        private ToolStripButton btnNext;
        private ToolStripButton btnCancel;
        private ToolStripLabel labStatus;
        private Label labBot;
        private ToolStrip tsTop;
        private ToolStripButton btnDelAllOld;
        private Label labTop;
        private ToolStripSeparator sep0;
        private SplitContainer splitCom;
        private ListViewX lvCom;
        private ColumnHeader columnCom;
        private Panel panCom;
        private PanelX panC;
        private Label labC;
        private SplitContainer splitPro;
        private Panel panPro;
        private PanelX panP;
        private Label labP;
        private ListViewX lvPro;
        private ColumnHeader columnPro;
        private ListViewPlus lvVer;
        private ColumnHeader columnVer;
        private Panel panVer;
        private PanelX panV;
        private Label labV;
        private Label labRemVerUnsel;
        private Label labRemVerOld;
        private ToolStripButton btnFreed;
        private ToolStripProgressBar pbBar;
        private ToolStripButton btnMoveAllOld;
        private ToolStripMenuItem btnMoveComUnsel;
        private ToolTip tipExe;
        private ToolStripMenuItem btnDelComOld;
        private ToolStripMenuItem btnMoveComOld;
        private ToolStripMenuItem btnRemCom;
        private ContextMenuStrip menuPro;
        private ToolStripMenuItem btnDelProUnsel;
        private ToolStripMenuItem btnMoveProUnsel;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem btnDelProOld;
        private ToolStripMenuItem btnMoveProOld;
        private ToolStripMenuItem btnRemPro;
        private ContextMenuStrip menuVer;
        private ToolStripMenuItem btnDelVerUnsel;
        private ToolStripMenuItem btnMoveVerUnsel;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem btnDelVerOld;
        private ToolStripMenuItem btnMoveVerOld;
        private ToolStripMenuItem btnRemVer;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem btnOpenLocation;
        private ToolStripMenuItem btnShowFileProperties;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripDropDownButton btnTime;
        private ContextMenuStrip menuAfter;
        private ToolStripMenuItem btnSleep;
        private ToolStripMenuItem btnHibernate;
        private System.Windows.Forms.Timer timerElapsed;
        private ToolStripLabel btnUnidentified;

        /// <summary>
        /// The font is set after InitializeComponent so its scaling applies to the designed
        /// controls, and the bar is resized after that. CheckRem runs while the lists are still
        /// empty, so both version links start hidden because 0 &lt; 0 and 0 &gt; 1 are both false.
        /// </summary>
        public FormExes(List<XPath> include, List<XPath> exclude)
            {
            Include = include;
            Exclude = exclude;
            InitializeComponent();
            Icon = Properties.Resources.edf64;
            Font = SystemFonts.MessageBoxFont;
            // Mono scales the hosted progress bar with the font but lays the strip out at the
            // designed width, so the bar would cover the stats button.
            pbBar.Size = new Size(240, 20);
            SetRemMode(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            CheckRem();
            }

        /// <summary>
        /// Repaints the whole form on resize so the gradient backgrounds drawn by the Paint
        /// handlers are redrawn at the new size.
        /// </summary>
        private void FormExes_SizeChanged(object sender, EventArgs e)
            {
            Refresh();
            }

        /// <summary>
        /// The search starts only once the window is on screen, so its status and progress updates
        /// land in visible controls.
        /// </summary>
        private void FormExes_Shown(object sender, EventArgs e)
            {
            StartSearch();
            }

        /// <summary>
        /// While either worker runs, the window stays open unless the user agrees or Windows is
        /// shutting down, which skips the prompt. Handlers are detached before aborting so a late
        /// progress or done event does not reach the controls of a closing form, and Cancelled is
        /// set before Abort so the worker also sees a stop request.
        /// </summary>
        private void FormExes_FormClosing(object sender, FormClosingEventArgs e)
            {
            if ((Finder != null && Finder.Working) || (FRem != null && FRem.Working))
                {
                if (e.CloseReason == CloseReason.WindowsShutDown || Program.Ask("Operation in progress. Stop and close the window ?", false) == DialogResult.OK)
                    {
                    Finder.ThreadWorkProgress -= Finder_ThreadWorkProgress;
                    Finder.ThreadWorkDone -= Finder_ThreadWorkDone;
                    Finder.Cancelled = true;
                    Finder.Abort();
                    if (FRem != null && FRem.Working)
                        {
                        FRem.ThreadWorkProgress -= FRem_ThreadWorkProgress;
                        FRem.ThreadWorkDone -= FRem_ThreadWorkDone;
                        FRem.Cancelled = true;
                        FRem.Abort();
                        }
                    }
                else
                    {
                    // Refused: the form stays open and the workers keep running.
                    e.Cancel = true;
                    }
                }
            }

        /// <summary>
        /// Opens the folder that holds the one selected version; with no version or several
        /// versions selected it does nothing. The folder path is resolved through
        /// Finder.TList.GetFolderPath from the file's Parent.
        /// </summary>
        private void OpenLocation()
            {
            if (lvVer.SelectedIndices.Count == 1)
                {
                ExeFile e = Finder.Companies[lvCom.SelectedIndices[0]].Products[lvPro.SelectedIndices[0]].Exes[lvVer.SelectedIndices[0]];
                Run.OpenPath(Finder.TList.GetFolderPath(e.File.Parent), true);
                }
            }

        /// <summary>
        /// Shows the unselected link only when at least one version is unselected, and the older
        /// link only when at least two versions exist to compare. For example, 3 items with all 3
        /// selected hide the first link but show the second.
        /// </summary>
        private void CheckRem()
            {
            labRemVerUnsel.Visible = lvVer.SelectedIndices.Count < lvVer.Items.Count;
            labRemVerOld.Visible = lvVer.Items.Count > 1;
            }

        /// <summary>
        /// Sets LastRemMode and the link texts and tooltips for Delete or Recycle. Any other mode,
        /// such as Move, matches no case and leaves everything unchanged.
        /// </summary>
        private void SetRemMode(FileRemoveMode mode)
            {
            String c = " versions of the selected product";
            switch (mode)
                {
                case FileRemoveMode.Delete:
                    LastRemMode = FileRemoveMode.Delete;
                    labRemVerUnsel.Text = "Delete unselected versions";
                    tipExe.SetToolTip(labRemVerUnsel, "Delete unselected" + c);
                    labRemVerOld.Text = "Delete older versions";
                    tipExe.SetToolTip(labRemVerOld, "Delete older" + c);
                    break;
                case FileRemoveMode.Recycle:
                    LastRemMode = FileRemoveMode.Recycle;
                    labRemVerUnsel.Text = "Recycle unselected versions";
                    tipExe.SetToolTip(labRemVerUnsel, "Recycle unselected" + c);
                    labRemVerOld.Text = "Recycle older versions";
                    tipExe.SetToolTip(labRemVerOld, "Recycle older" + c);
                    break;
                }
            }

        /// <summary>
        /// ClearCom empties all three lists, while ClearPro empties only products and versions.
        /// Both end in CheckRem, so the version links hide along with the empty list.
        /// </summary>
        private void ClearCom()
            {
            lvCom.Items.Clear();
            ClearPro();
            }

        private void ClearPro()
            {
            lvPro.Items.Clear();
            lvVer.Items.Clear();
            CheckRem();
            }

        /// <summary>
        /// Rebuilds the company list from the model in model order, restoring each company's
        /// Selected flag so a previous selection survives the rebuild.
        /// </summary>
        private void PopulateCompanies()
            {
            lvCom.BeginUpdate();
            ClearCom();
            ListViewItem i;
            foreach (ExeCompany f in Finder.Companies)
                {
                i = new ListViewItem(f.Company) { Selected = f.Selected, };
                lvCom.Items.Add(i);
                }
            lvCom.EndUpdate();
            }

        /// <summary>
        /// Re-syncs the views with the model after pruning, for the single selected company only.
        /// Products left without executables are dropped, and if none remain the company is removed
        /// from both the model and the list. Otherwise the item is deselected and reselected so
        /// lvCom_SelectedIndexChanged fires and rebuilds the product and version lists.
        /// </summary>
        private void UpCom()
            {
            if (lvCom.SelectedIndices.Count == 1)
                {
                Int32 i = lvCom.SelectedIndices[0];
                Int32 c = Finder.Companies[i].Products.Count;
                for (Int32 j = 0; j < c; j++)
                    {
                    if (Finder.Companies[i].Products[j].Exes.Count == 0)
                        {
                        // j-- and c-- keep the loop on the element that slid into slot j. With
                        // products [A (0 exes), B], A is removed, j returns to 0, and B is checked
                        // next.
                        Finder.Companies[i].Products.RemoveAt(j--);
                        c--;
                        }
                    }
                if (c == 0)
                    {
                    Finder.Companies.RemoveAt(i);
                    lvCom.Items.RemoveAt(i);
                    }
                else
                    {
                    // Toggling the selection off and then on raises SelectedIndexChanged twice;
                    // the second event repopulates the lower lists.
                    lvCom.Items[i].Selected = false;
                    lvCom.Items[i].Selected = true;
                    }
                }
            }

        /// <summary>
        /// Restarts the elapsed-time display at 00:00 and starts the one-second timer; the
        /// ThreadWorkDone handlers stop it.
        /// </summary>
        private void ResetTime()
            {
            Min = Sec = 0;
            btnTime.Text = "00:00";
            timerElapsed.Enabled = true;
            }

        /// <summary>
        /// This toolbar button always deletes, unlike the context-menu delete items, which recycle
        /// when UseRecycleBin is set. It does nothing while a search is still running.
        /// </summary>
        private void btnDelAllOld_Click(object sender, EventArgs e)
            {
            if (Finder == null || !Finder.Working)
                {
                RemAllOld(FileRemoveMode.Delete);
                }
            }

        private void btnMoveAllOld_Click(object sender, EventArgs e)
            {
            if (Finder == null || !Finder.Working)
                {
                RemAllOld(FileRemoveMode.Move);
                }
            }

        /// <summary>
        /// Context-menu delete items honour UseRecycleBin and recycle instead of deleting when it
        /// is set.
        /// </summary>
        private void btnDelComUnsel_Click(object sender, EventArgs e)
            {
            RemComUnsel(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            }

        private void btnMoveComUnsel_Click(object sender, EventArgs e)
            {
            RemComUnsel(FileRemoveMode.Move);
            }

        private void btnDelComOld_Click(object sender, EventArgs e)
            {
            RemComOld(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            }

        private void btnMoveComOld_Click(object sender, EventArgs e)
            {
            RemComOld(FileRemoveMode.Move);
            }

        private void btnDelProUnsel_Click(object sender, EventArgs e)
            {
            RemProUnsel(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            }

        private void btnMoveProUnsel_Click(object sender, EventArgs e)
            {
            RemProUnsel(FileRemoveMode.Move);
            }

        private void btnDelProOld_Click(object sender, EventArgs e)
            {
            RemProOld(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            }

        private void btnMoveProOld_Click(object sender, EventArgs e)
            {
            RemProOld(FileRemoveMode.Move);
            }

        private void labRemVerUnsel_MouseEnter(object sender, EventArgs e)
            {
            labRemVerUnsel.ForeColor = MouseEnterColor;
            }

        private void labRemVerUnsel_MouseLeave(object sender, EventArgs e)
            {
            labRemVerUnsel.ForeColor = MouseLeaveColor;
            }

        /// <summary>
        /// The labels use LastRemMode instead of reading the setting again, so they act as their
        /// current text says.
        /// </summary>
        private void labRemVerUnsel_Click(object sender, EventArgs e)
            {
            RemVerUnsel(LastRemMode);
            }

        private void labRemVerOld_MouseEnter(object sender, EventArgs e)
            {
            labRemVerOld.ForeColor = MouseEnterColor;
            }

        private void labRemVerOld_MouseLeave(object sender, EventArgs e)
            {
            labRemVerOld.ForeColor = MouseLeaveColor;
            }

        private void labRemVerOld_Click(object sender, EventArgs e)
            {
            RemVerOld(LastRemMode);
            }

        private void btnDelVerUnsel_Click(object sender, EventArgs e)
            {
            RemVerUnsel(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            }

        private void btnMoveVerUnsel_Click(object sender, EventArgs e)
            {
            RemVerUnsel(FileRemoveMode.Move);
            }

        private void btnDelVerOld_Click(object sender, EventArgs e)
            {
            RemVerOld(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            }

        private void btnMoveVerOld_Click(object sender, EventArgs e)
            {
            RemVerOld(FileRemoveMode.Move);
            }

        private void btnOpenLocation_Click(object sender, EventArgs e)
            {
            OpenLocation();
            }

        /// <summary>
        /// Shows the shell property dialog for the one selected version. Any exception raised while
        /// locating or showing it is reported in a message box instead of leaving the handler.
        /// </summary>
        private void btnShowFileProperties_Click(object sender, EventArgs e)
            {
            try
                {
                if (lvVer.SelectedIndices.Count == 1)
                    {
                    ExeFile f = Finder.Companies[lvCom.SelectedIndices[0]].Products[lvPro.SelectedIndices[0]].Exes[lvVer.SelectedIndices[0]];
                    Shell.ShowFileProperties(Finder.TList.GetFilePath(f.File), null);
                    }
                }
            catch (Exception x)
                {
                MessageBox.Show(x.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Removes the selected companies from the list and the model only; no file is touched.
        /// Selected indices come in ascending order, so each removal shifts later ones down by one
        /// and r compensates. With 2 and 5 selected, index 2 is removed, then 5 - 1 = 4.
        /// </summary>
        private void btnRemCom_Click(object sender, EventArgs e)
            {
            ListView.SelectedIndexCollection i = lvCom.SelectedIndices;
            if (i.Count > 0)
                {
                Int32 r = 0;
                lvCom.BeginUpdate();
                foreach (Int32 x in i)
                    {
                    Finder.Companies.RemoveAt(x - r);
                    lvCom.Items.Remove(lvCom.Items[x - r]);
                    r++;
                    }
                lvCom.EndUpdate();
                }
            }

        /// <summary>
        /// Drops the selected products of the single selected company from the model using the same
        /// shifting offset. UpCom then rebuilds the lists, or removes the company when no product
        /// is left.
        /// </summary>
        private void btnRemPro_Click(object sender, EventArgs e)
            {
            ListView.SelectedIndexCollection i = lvPro.SelectedIndices;
            if (i.Count > 0)
                {
                Int32 p = lvCom.SelectedIndices[0];
                Int32 r = 0;
                foreach (Int32 x in i)
                    {
                    Finder.Companies[p].Products.RemoveAt(x - r++);
                    }
                UpCom();
                }
            }

        /// <summary>
        /// Drops the selected versions of the shown product from the model, offset as above. UpCom
        /// then discards the product if it became empty and refreshes the views.
        /// </summary>
        private void btnRemVer_Click(object sender, EventArgs e)
            {
            ListView.SelectedIndexCollection i = lvVer.SelectedIndices;
            if (i.Count > 0)
                {
                Int32 p = lvCom.SelectedIndices[0];
                Int32 r = lvPro.SelectedIndices[0];
                Int32 x = 0;
                foreach (Int32 y in i)
                    {
                    Finder.Companies[p].Products[r].Exes.RemoveAt(y - x++);
                    }
                UpCom();
                }
            }

        private void lvVer_MouseDoubleClick(object sender, MouseEventArgs e)
            {
            OpenLocation();
            }

        /// <summary>
        /// Only requests a stop by setting Cancelled; the worker ends on its own, and its
        /// ThreadWorkDone handler writes the final status. Only one worker is flagged: the finder
        /// if it is running, otherwise the remover.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
            {
            labStatus.Text = "Preparing to stop..";
            btnCancel.Visible = false;
            btnNext.Visible = true;
            if (Finder != null && Finder.Working)
                {
                Finder.Cancelled = true;
                }
            else if (FRem != null && FRem.Working)
                {
                FRem.Cancelled = true;
                }
            }

        /// <summary>
        /// Opens the statistics dialog modally and disposes it when it closes.
        /// </summary>
        private void btnFreed_Click(object sender, EventArgs e)
            {
            using (FormStats f = new FormStats())
                {
                f.ShowDialog();
                }
            }

        /// <summary>
        /// Refills the version list for the single selected product, showing "version - path" and
        /// restoring each file's Selected flag. The version handler is detached meanwhile so
        /// setting Selected on new items does not run the write-back loop against a partly filled
        /// list.
        /// </summary>
        private void UpdateExes()
            {
            if (lvPro.SelectedIndices.Count == 1)
                {
                lvVer.SelectedIndexChanged -= lvVer_SelectedIndexChanged;
                lvVer.BeginUpdate();
                lvVer.Items.Clear();
                ListViewItem i;
                foreach (ExeFile e in Finder.Companies[lvCom.SelectedIndices[0]].Products[lvPro.SelectedIndices[0]].Exes)
                    {
                    i = new ListViewItem(e.Version + " - " + Finder.TList.GetFilePath(e.File)) { Selected = e.Selected };
                    lvVer.Items.Add(i);
                    }
                lvVer.EndUpdate();
                lvVer.SelectedIndexChanged += lvVer_SelectedIndexChanged;
                }
            }

        /// <summary>
        /// Drives lvPro and lvVer from lvCom. With one company selected, it rebuilds the product
        /// list, detaching the product handler as UpdateExes does, and also rebuilds the version
        /// list when exactly one product ends up selected. With none or several selected, the lower
        /// lists are cleared. Every company's Selected flag is then copied back into the model for
        /// ConfirmCom and RemComUnsel.
        /// </summary>
        private void lvCom_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (lvCom.SelectedIndices.Count == 1)
                {
                lvPro.SelectedIndexChanged -= lvPro_SelectedIndexChanged;
                lvPro.BeginUpdate();
                ClearPro();
                ListViewItem i;
                foreach (ExeProduct p in Finder.Companies[lvCom.SelectedIndices[0]].Products)
                    {
                    i = new ListViewItem(p.Product + " - [" + p.OriginalName + "]") { Selected = p.Selected };
                    lvPro.Items.Add(i);
                    }
                lvPro.EndUpdate();
                lvPro.SelectedIndexChanged += lvPro_SelectedIndexChanged;
                if (lvPro.SelectedIndices.Count == 1)
                    {
                    UpdateExes();
                    }
                CheckRem();
                }
            else
                {
                ClearPro();
                }
            Int32 c = Finder.Companies.Count;
            for (Int32 i = 0; i < c; i++)
                {
                Finder.Companies[i].Selected = lvCom.Items[i].Selected;
                }
            }

        /// <summary>
        /// Copies product selection into the model of the single selected company. Versions are
        /// then shown only for a single selected product; several selected products leave the
        /// version list empty.
        /// </summary>
        private void lvPro_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (lvCom.SelectedIndices.Count == 1)
                {
                var products = Finder.Companies[lvCom.SelectedIndices[0]].Products;
                Int32 c = products.Count;
                for (Int32 i = 0; i < c; i++)
                    {
                    products[i].Selected = lvPro.Items[i].Selected;
                    }
                if (lvPro.SelectedIndices.Count == 1)
                    {
                    UpdateExes();
                    }
                else
                    {
                    lvVer.Items.Clear();
                    }
                CheckRem();
                }
            }

        /// <summary>
        /// Copies version selection into the model only when one company and one product are
        /// selected, because only then does the list map to a single Exes list.
        /// </summary>
        private void lvVer_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (lvCom.SelectedIndices.Count == 1 && lvPro.SelectedIndices.Count == 1)
                {
                var exes = Finder.Companies[lvCom.SelectedIndices[0]].Products[lvPro.SelectedIndices[0]].Exes;
                Int32 c = exes.Count;
                for (Int32 i = 0; i < c; i++)
                    {
                    exes[i].Selected = lvVer.Items[i].Selected;
                    }
                CheckRem();
                }
            }

        /// <summary>
        /// Counts seconds up to 59:59 and then wraps to 00:00. From 00:59 the next tick gives
        /// 01:00, and from 59:59 it gives 00:00.
        /// </summary>
        private void timerElapsed_Tick(object sender, EventArgs e)
            {
            if (Sec < 59)
                {
                Sec++;
                }
            else
                {
                Sec = 0;
                if (Min < 59)
                    {
                    Min++;
                    }
                else
                    {
                    Min = Sec = 0;
                    }
                }
            btnTime.Text = Min.ToString("00") + ":" + Sec.ToString("00");
            }

        /// <summary>
        /// Ignored while a search is already running. ActiveThreadCount is raised here and lowered
        /// in Finder_ThreadWorkDone, so the two must stay paired. The handlers are attached before
        /// DoWork so the new worker's events reach them.
        /// </summary>
        private void StartSearch()
            {
            if (Finder == null || !Finder.Working)
                {
                labStatus.Text = "Searching executables..";
                ResetTime();
                btnNext.Visible = false;
                btnCancel.ToolTipText = "Stop the search";
                btnCancel.Visible = true;
                Program.ActiveThreadCount++;
                Finder = new ExeFinder(Include, Exclude);
                Finder.ThreadWorkProgress += Finder_ThreadWorkProgress;
                Finder.ThreadWorkDone += Finder_ThreadWorkDone;
                Finder.DoWork(false);
                pbBar.Style = ProgressBarStyle.Marquee;
                }
            }

        /// <summary>
        /// Once the worker reports the cancel request, the text switches to "Preparing to stop"
        /// while still showing its current status.
        /// </summary>
        private void Finder_ThreadWorkProgress(object sender, ThreadWorkProgressEventArgs e)
            {
            if (e.WorkProgress.Cancelled)
                {
                labStatus.Text = "Preparing to stop.. (" + e.WorkProgress.Status + ")";
                }
            else
                {
                labStatus.Text = "Searching.. (" + e.WorkProgress.Status + ")";
                }
            }

        /// <summary>
        /// Runs when the search ends, whether finished or stopped. In each product it counts the
        /// versions lower than the first entry: for [3.0, 2.0, 3.0, 1.5] the count is 2, because
        /// equal versions are not counted. Only a finished search hides Cancel and starts
        /// Program.StartAfter on a new thread. In both cases the lists are rebuilt, the timer
        /// stops, the bar returns to an empty continuous state, and finder errors go to the log.
        /// </summary>
        private void Finder_ThreadWorkDone(object sender, ThreadWorkDoneEventArgs e)
            {
            Finder = sender as ExeFinder;
            String r;
            Int32 c = 0;
            foreach (ExeCompany cn in Finder.Companies)
                {
                foreach (ExeProduct p in cn.Products)
                    {
                    Int32 x = p.Exes.Count;
                    for (Int32 i = 1; i < x; i++)
                        {
                        if (p.Exes[i].Version < p.Exes[0].Version)
                            {
                            c++;
                            }
                        }
                    }
                }
            // Picks singular or plural wording: c = 1 gives "1 older executable was identified.",
            // and c = 4 gives "4 older executables were identified.".
            if (c > 0)
                {
                if (c == 1)
                    {
                    r = "1 older executable was identified.";
                    }
                else
                    {
                    r = c + " older executables were identified.";
                    }
                }
            else
                {
                r = "No older executables were identified.";
                }
            Program.ActiveThreadCount--;
            if (e.Cancelled)
                {
                labStatus.Text = "Search stopped. " + r;
                }
            else
                {
                btnCancel.Visible = false;
                btnNext.Visible = true;
                labStatus.Text = "Search completed. " + r;
                new Thread(Program.StartAfter).Start();
                }
            btnUnidentified.Text = "Unidentified: " + Finder.Exes.Count;
            PopulateCompanies();
            timerElapsed.Enabled = false;
            pbBar.Value = 0;
            pbBar.Style = ProgressBarStyle.Continuous;
            Program.ShowLog(String.Join(NL, Finder.Err.ToArray()), this);
            }

        /// <summary>
        /// Hands a collected file list to a new FileRemover and starts it. The lists and the top
        /// toolbar are disabled until FRem_ThreadWorkDone re-enables them, which keeps them from
        /// being changed while the remover runs. The bar's maximum is the file count. The timer
        /// interval is 600 for more than 100 files and 300 otherwise, so 101 files get 600 and 100
        /// files get 300.
        /// </summary>
        private void RemStart(List<NFileSize> files, FileRemoveMode mode)
            {
            btnNext.Visible = splitCom.Enabled = tsTop.Enabled = false;
            ResetTime();
            Program.ActiveThreadCount++;
            FRem = new FileRemover(files, Finder.TList, mode, Program.Set.DeleteReadOnly, Program.MoveDialog.SelectedPath, Program.Set.SortMovedFiles, Program.Set.MoveFilesToTree);
            FRem.FilesCount = pbBar.Maximum = files.Count;
            if (FRem.FilesCount > 100)
                {
                FRem.TimerInterval = 600;
                }
            else
                {
                FRem.TimerInterval = 300;
                }
            FRem.ReportProgress = true;
            FRem.ThreadWorkProgress += FRem_ThreadWorkProgress;
            FRem.ThreadWorkDone += FRem_ThreadWorkDone;
            FRem.DoWork(false);
            btnCancel.ToolTipText = "Stop the removal";
            btnCancel.Visible = true;
            // Re-reads UseRecycleBin so LastRemMode and the link texts follow the current setting.
            SetRemMode(Program.Set.UseRecycleBin ? FileRemoveMode.Recycle : FileRemoveMode.Delete);
            }

        /// <summary>
        /// The reported progress goes onto a bar whose maximum RemStart set to the file count.
        /// </summary>
        private void FRem_ThreadWorkProgress(object sender, ThreadWorkProgressEventArgs e)
            {
            pbBar.Value = e.WorkProgress.Progress;
            }

        /// <summary>
        /// Builds the result text from the mode name: (Mode + "d").ToLower() turns Delete, Recycle
        /// and Move into "deleted", "recycled" and "moved", so three recycled files read "3 files
        /// recycled" followed by the formatted size in brackets. Only a delete adds "freed".
        /// Statistics change only when FreedSpace &gt; 0: every mode adds to ProcessedData and
        /// ProcessedFiles, but moves are kept out of FreedSpace and RemovedFiles.
        /// </summary>
        private void FRem_ThreadWorkDone(object sender, ThreadWorkDoneEventArgs e)
            {
            timerElapsed.Enabled = btnCancel.Visible = false;
            btnNext.Visible = splitCom.Enabled = tsTop.Enabled = true;
            FileRemover fr = sender as FileRemover;
            String r = String.Empty;
            if (fr.FilesProcessed > 0)
                {
                if (fr.FilesProcessed == 1)
                    {
                    r = "1 file " + (fr.Mode + "d").ToLower();
                    }
                else
                    {
                    r = fr.FilesProcessed + " files " + (fr.Mode + "d").ToLower();
                    }
                if (fr.FreedSpace > 0)
                    {
                    if (fr.Mode == FileRemoveMode.Delete)
                        {
                        labStatus.Text = r + " (" + Program.GetFormattedSize(fr.FreedSpace) + " freed)";
                        }
                    else
                        {
                        labStatus.Text = r + " (" + Program.GetFormattedSize(fr.FreedSpace) + ")";
                        }
                    if (fr.Mode != FileRemoveMode.Move)
                        {
                        Program.Set.FreedSpace += fr.FreedSpace;
                        Program.Set.RemovedFiles += (UInt32)fr.FilesProcessed;
                        }
                    Program.Set.ProcessedData += fr.FreedSpace;
                    Program.Set.ProcessedFiles += (UInt32)fr.FilesProcessed;
                    }
                else
                    {
                    labStatus.Text = r + ".";
                    }
                }
            else
                {
                labStatus.Text = "No files " + (fr.Mode + "d").ToLower() + ".";
                }
            pbBar.Value = 0;
            Program.ActiveThreadCount--;
            Program.ShowLog(String.Join(NL, fr.Err.ToArray()), this);
            // As with the search, the StartAfter thread starts only when the work was not
            // cancelled.
            if (!fr.Cancelled)
                {
                new Thread(Program.StartAfter).Start();
                }
            }

        /// <summary>
        /// Returns true without asking unless some product of a selected company has no selected
        /// version, which means RemComUnsel would take every version of it. In that case the answer
        /// to ConfirmRemAllExe decides. One prompt covers all such products, because the first
        /// match returns.
        /// </summary>
        private Boolean ConfirmCom(FileRemoveMode mode)
            {
            Boolean o;
            foreach (ExeCompany c in Finder.Companies)
                {
                if (c.Selected)
                    {
                    foreach (ExeProduct p in c.Products)
                        {
                        o = true;
                        foreach (ExeFile x in p.Exes)
                            {
                            if (x.Selected)
                                {
                                o = false;
                                break;
                                }
                            }
                        if (o)
                            {
                            return Program.ConfirmRemAllExe(mode) == DialogResult.OK;
                            }
                        }
                    }
                }
            return true;
            }

        /// <summary>
        /// Same rule as ConfirmCom, limited to the selected products of the single selected
        /// company.
        /// </summary>
        private Boolean ConfirmPro(FileRemoveMode mode)
            {
            Boolean o;
            foreach (ExeProduct p in Finder.Companies[lvCom.SelectedIndices[0]].Products)
                {
                if (p.Selected)
                    {
                    o = true;
                    foreach (ExeFile x in p.Exes)
                        {
                        if (x.Selected)
                            {
                            o = false;
                            break;
                            }
                        }
                    if (o)
                        {
                        return Program.ConfirmRemAllExe(mode) == DialogResult.OK;
                        }
                    }
                }
            return true;
            }

        /// <summary>
        /// Asks only when no version of the shown product is selected, since every one would then
        /// be removed; otherwise it returns true at once.
        /// </summary>
        private Boolean ConfirmVer(FileRemoveMode mode)
            {
            Boolean o = true;
            foreach (ExeFile x in Finder.Companies[lvCom.SelectedIndices[0]].Products[lvPro.SelectedIndices[0]].Exes)
                {
                if (x.Selected)
                    {
                    o = false;
                    break;
                    }
                }
            return (!o || Program.ConfirmRemAllExe(mode) == DialogResult.OK);
            }

        /// <summary>
        /// Removes every unselected version of every product in each selected company. Confirmation
        /// comes first, then the move folder check for Move, which can return before anything
        /// changes. Files are collected and pulled from the model in one pass. Emptied products are
        /// removed, and emptied companies leave both the model and lvCom, keeping the views
        /// index-aligned.
        /// </summary>
        private void RemComUnsel(FileRemoveMode mode)
            {
            if (lvCom.SelectedIndices.Count > 0 && ConfirmCom(mode))
                {
                switch (mode)
                    {
                    case FileRemoveMode.Delete:
                        labStatus.Text = DELF;
                        break;
                    case FileRemoveMode.Recycle:
                        labStatus.Text = RECF;
                        break;
                    case FileRemoveMode.Move:
                        if (!Program.MoveFolderOK())
                            {
                            return;
                            }
                        labStatus.Text = MOVF;
                        break;
                    }
                List<NFileSize> files = new List<NFileSize>();
                NFileSize data = new NFileSize();
                Int32 cc = Finder.Companies.Count;
                for (Int32 i = 0; i < cc; i++)
                    {
                    if (Finder.Companies[i].Selected)
                        {
                        Int32 pc = Finder.Companies[i].Products.Count;
                        for (Int32 j = 0; j < pc; j++)
                            {
                            Int32 xc = Finder.Companies[i].Products[j].Exes.Count;
                            for (Int32 k = 0; k < xc; k++)
                                {
                                if (!Finder.Companies[i].Products[j].Exes[k].Selected)
                                    {
                                    data.File = Finder.Companies[i].Products[j].Exes[k].File;
                                    data.Size = Finder.Companies[i].Products[j].Exes[k].Size;
                                    files.Add(data);
                                    // k-- and xc-- re-examine the slot the next version slid into.
                                    // With [v1 unselected, v2 selected], v1 goes, k returns to 0,
                                    // and v2 is kept.
                                    Finder.Companies[i].Products[j].Exes.RemoveAt(k--);
                                    xc--;
                                    }
                                }
                            if (xc == 0)
                                {
                                Finder.Companies[i].Products.RemoveAt(j--);
                                pc--;
                                }
                            }
                        if (pc == 0)
                            {
                            Finder.Companies.RemoveAt(i);
                            // The list item is removed together with the model entry so index i
                            // keeps naming the same company in both.
                            lvCom.Items.RemoveAt(i--);
                            cc--;
                            }
                        }
                    }
                UpCom();
                RemStart(files, mode);
                }
            }

        /// <summary>
        /// Works like RemComUnsel but is limited to the selected products of the single selected
        /// company; products emptied here are left for UpCom to drop.
        /// </summary>
        private void RemProUnsel(FileRemoveMode mode)
            {
            if (lvPro.SelectedIndices.Count > 0 && ConfirmPro(mode))
                {
                switch (mode)
                    {
                    case FileRemoveMode.Delete:
                        labStatus.Text = DELF;
                        break;
                    case FileRemoveMode.Recycle:
                        labStatus.Text = RECF;
                        break;
                    case FileRemoveMode.Move:
                        if (!Program.MoveFolderOK())
                            {
                            return;
                            }
                        labStatus.Text = MOVF;
                        break;
                    }
                List<NFileSize> files = new List<NFileSize>();
                NFileSize data = new NFileSize();
                Int32 i = lvCom.SelectedIndices[0];
                Int32 pc = Finder.Companies[i].Products.Count;
                for (Int32 j = 0; j < pc; j++)
                    {
                    if (Finder.Companies[i].Products[j].Selected)
                        {
                        Int32 xc = Finder.Companies[i].Products[j].Exes.Count;
                        for (Int32 k = 0; k < xc; k++)
                            {
                            if (!Finder.Companies[i].Products[j].Exes[k].Selected)
                                {
                                data.File = Finder.Companies[i].Products[j].Exes[k].File;
                                data.Size = Finder.Companies[i].Products[j].Exes[k].Size;
                                files.Add(data);
                                Finder.Companies[i].Products[j].Exes.RemoveAt(k--);
                                xc--;
                                }
                            }
                        }
                    }
                UpCom();
                RemStart(files, mode);
                }
            }

        /// <summary>
        /// Removes the unselected versions of the shown product. It runs only if at least one
        /// version is unselected, and ConfirmVer asks when none is selected.
        /// </summary>
        private void RemVerUnsel(FileRemoveMode mode)
            {
            if (lvVer.SelectedIndices.Count < lvVer.Items.Count && ConfirmVer(mode))
                {
                switch (mode)
                    {
                    case FileRemoveMode.Delete:
                        labStatus.Text = DELF;
                        break;
                    case FileRemoveMode.Recycle:
                        labStatus.Text = RECF;
                        break;
                    case FileRemoveMode.Move:
                        if (!Program.MoveFolderOK())
                            {
                            return;
                            }
                        labStatus.Text = MOVF;
                        break;
                    }
                List<NFileSize> files = new List<NFileSize>();
                NFileSize data = new NFileSize();
                Int32 i = lvCom.SelectedIndices[0];
                Int32 j = lvPro.SelectedIndices[0];
                Int32 xc = Finder.Companies[i].Products[j].Exes.Count;
                for (Int32 k = 0; k < xc; k++)
                    {
                    if (!Finder.Companies[i].Products[j].Exes[k].Selected)
                        {
                        data.File = Finder.Companies[i].Products[j].Exes[k].File;
                        data.Size = Finder.Companies[i].Products[j].Exes[k].Size;
                        files.Add(data);
                        Finder.Companies[i].Products[j].Exes.RemoveAt(k--);
                        xc--;
                        }
                    }
                UpCom();
                RemStart(files, mode);
                }
            }

        /// <summary>
        /// Removes, across all companies and without confirmation, every version lower than its
        /// product's first entry, using the same comparison the search summary counted. For [3.0,
        /// 2.0, 3.0] only 2.0 is removed. The first entry is never removed, so no product becomes
        /// empty here.
        /// </summary>
        private void RemAllOld(FileRemoveMode mode)
            {
            switch (mode)
                {
                case FileRemoveMode.Delete:
                    labStatus.Text = DELF;
                    break;
                case FileRemoveMode.Recycle:
                    labStatus.Text = RECF;
                    break;
                case FileRemoveMode.Move:
                    if (!Program.MoveFolderOK())
                        {
                        return;
                        }
                    labStatus.Text = MOVF;
                    break;
                }
            List<NFileSize> files = new List<NFileSize>();
            NFileSize data = new NFileSize();
            foreach (ExeCompany c in Finder.Companies)
                {
                foreach (ExeProduct p in c.Products)
                    {
                    Int32 xc = p.Exes.Count;
                    ExeVersion vh = p.Exes[0].Version;
                    for (Int32 k = 1; k < xc; k++)
                        {
                        if (vh > p.Exes[k].Version)
                            {
                            data.File = p.Exes[k].File;
                            data.Size = p.Exes[k].Size;
                            files.Add(data);
                            p.Exes.RemoveAt(k--);
                            xc--;
                            }
                        }
                    }
                }
            UpCom();
            RemStart(files, mode);
            }

        /// <summary>
        /// Same comparison as RemAllOld, limited to selected companies, and run only when at least
        /// one company is selected in the list.
        /// </summary>
        private void RemComOld(FileRemoveMode mode)
            {
            if (lvCom.SelectedIndices.Count > 0)
                {
                switch (mode)
                    {
                    case FileRemoveMode.Delete:
                        labStatus.Text = DELF;
                        break;
                    case FileRemoveMode.Recycle:
                        labStatus.Text = RECF;
                        break;
                    case FileRemoveMode.Move:
                        if (!Program.MoveFolderOK())
                            {
                            return;
                            }
                        labStatus.Text = MOVF;
                        break;
                    }
                List<NFileSize> files = new List<NFileSize>();
                NFileSize data = new NFileSize();
                foreach (ExeCompany c in Finder.Companies)
                    {
                    if (c.Selected)
                        {
                        foreach (ExeProduct p in c.Products)
                            {
                            Int32 xc = p.Exes.Count;
                            ExeVersion vh = p.Exes[0].Version;
                            for (Int32 k = 1; k < xc; k++)
                                {
                                if (vh > p.Exes[k].Version)
                                    {
                                    data.File = p.Exes[k].File;
                                    data.Size = p.Exes[k].Size;
                                    files.Add(data);
                                    p.Exes.RemoveAt(k--);
                                    xc--;
                                    }
                                }
                            }
                        }
                    }
                UpCom();
                RemStart(files, mode);
                }
            }

        /// <summary>
        /// Same comparison, limited to the selected products of the single selected company.
        /// </summary>
        private void RemProOld(FileRemoveMode mode)
            {
            if (lvPro.SelectedIndices.Count > 0)
                {
                switch (mode)
                    {
                    case FileRemoveMode.Delete:
                        labStatus.Text = DELF;
                        break;
                    case FileRemoveMode.Recycle:
                        labStatus.Text = RECF;
                        break;
                    case FileRemoveMode.Move:
                        if (!Program.MoveFolderOK())
                            {
                            return;
                            }
                        labStatus.Text = MOVF;
                        break;
                    }
                List<NFileSize> files = new List<NFileSize>();
                NFileSize data = new NFileSize();
                foreach (ExeProduct p in Finder.Companies[lvCom.SelectedIndices[0]].Products)
                    {
                    if (p.Selected)
                        {
                        Int32 xc = p.Exes.Count;
                        ExeVersion vh = p.Exes[0].Version;
                        for (Int32 k = 1; k < xc; k++)
                            {
                            if (vh > p.Exes[k].Version)
                                {
                                data.File = p.Exes[k].File;
                                data.Size = p.Exes[k].Size;
                                files.Add(data);
                                p.Exes.RemoveAt(k--);
                                xc--;
                                }
                            }
                        }
                    }
                UpCom();
                RemStart(files, mode);
                }
            }

        /// <summary>
        /// Same comparison, for the one product whose versions are shown; it runs only with exactly
        /// one product selected.
        /// </summary>
        private void RemVerOld(FileRemoveMode mode)
            {
            if (lvPro.SelectedIndices.Count == 1)
                {
                switch (mode)
                    {
                    case FileRemoveMode.Delete:
                        labStatus.Text = DELF;
                        break;
                    case FileRemoveMode.Recycle:
                        labStatus.Text = RECF;
                        break;
                    case FileRemoveMode.Move:
                        if (!Program.MoveFolderOK())
                            {
                            return;
                            }
                        labStatus.Text = MOVF;
                        break;
                    }
                List<NFileSize> files = new List<NFileSize>();
                NFileSize data = new NFileSize();
                ExeProduct p = Finder.Companies[lvCom.SelectedIndices[0]].Products[lvPro.SelectedIndices[0]];
                Int32 xc = p.Exes.Count;
                ExeVersion vh = p.Exes[0].Version;
                for (Int32 k = 1; k < xc; k++)
                    {
                    if (vh > p.Exes[k].Version)
                        {
                        data.File = p.Exes[k].File;
                        data.Size = p.Exes[k].Size;
                        files.Add(data);
                        p.Exes.RemoveAt(k--);
                        xc--;
                        }
                    }
                UpCom();
                RemStart(files, mode);
                }
            }

        /// <summary>
        /// Syncs the drop-down with Program.AfterJobs. Hibernate is enabled only if
        /// Program.CanHibernate allows it, and at most one item is checked, matching Sleep or
        /// Hibernate; any other mode leaves both unchecked.
        /// </summary>
        private void UpdateAfter()
            {
            btnHibernate.Enabled = Program.CanHibernate();
            btnSleep.Checked = btnHibernate.Checked = false;
            switch (Program.AfterJobs)
                {
                case Run.ShutDownMode.Sleep:
                    btnSleep.Checked = true;
                    break;
                case Run.ShutDownMode.Hibernate:
                    btnHibernate.Checked = true;
                    break;
                }
            }

        private void menuAfter_Opening(object sender, CancelEventArgs e)
            {
            UpdateAfter();
            }

        /// <summary>
        /// Acts as a toggle: clicking the checked item resets AfterJobs to None, and clicking it
        /// unchecked selects Sleep, replacing Hibernate if that was set.
        /// </summary>
        private void btnSleep_Click(object sender, EventArgs e)
            {
            if (btnSleep.Checked)
                {
                Program.AfterJobs = Run.ShutDownMode.None;
                }
            else
                {
                Program.AfterJobs = Run.ShutDownMode.Sleep;
                }
            UpdateAfter();
            }

        private void btnHibernate_Click(object sender, EventArgs e)
            {
            if (btnHibernate.Checked)
                {
                Program.AfterJobs = Run.ShutDownMode.None;
                }
            else
                {
                Program.AfterJobs = Run.ShutDownMode.Hibernate;
                }
            UpdateAfter();
            }

        /// <summary>
        /// Both tool strips paint a vertical gradient from Gainsboro to White over their
        /// background.
        /// </summary>
        private void tsTop_Paint(object sender, PaintEventArgs e)
            {
            Draw.Gradient(tsTop, Color.Gainsboro, Color.White, 90f, e);
            }

        private void tsBot_Paint(object sender, PaintEventArgs e)
            {
            Draw.Gradient(tsBot, Color.Gainsboro, Color.White, 90f, e);
            }

        /// <summary>
        /// Header panels use a light blue-grey start colour instead of the toolbars' Gainsboro.
        /// </summary>
        private void panC_Paint(object sender, PaintEventArgs e)
            {
            Draw.Gradient(panC, Color.FromArgb(230, 230, 240), Color.White, 90f, e);
            }

        private void panP_Paint(object sender, PaintEventArgs e)
            {
            Draw.Gradient(panP, Color.FromArgb(230, 230, 240), Color.White, 90f, e);
            }

        private void panV_Paint(object sender, PaintEventArgs e)
            {
            Draw.Gradient(panV, Color.FromArgb(230, 230, 240), Color.White, 90f, e);
            }

        /// <summary>
        /// Disposing the container also disposes the context menus, tooltip and timer created with
        /// it in InitializeComponent.
        /// </summary>
        protected override void Dispose(Boolean disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Builds the control tree: two tool strips and thin grey lines frame a company list on the
        /// left, and a horizontal split puts products over versions on the right. Each list shares
        /// one context menu with its header panel, and that menu's Remove item is bound to the
        /// Delete key. The timer ticks every 1000 ms, and btnTime opens the after-jobs menu. Layout
        /// is suspended while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
            {
            components = new System.ComponentModel.Container();
            menuCom = new ContextMenuStrip(components);
            btnDelComUnsel = new ToolStripMenuItem();
            btnDelComOld = new ToolStripMenuItem();
            sep1 = new ToolStripSeparator();
            btnMoveComUnsel = new ToolStripMenuItem();
            btnMoveComOld = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            btnRemCom = new ToolStripMenuItem();
            tsBot = new ToolStrip();
            btnNext = new ToolStripButton();
            btnCancel = new ToolStripButton();
            labStatus = new ToolStripLabel();
            btnFreed = new ToolStripButton();
            pbBar = new ToolStripProgressBar();
            btnTime = new ToolStripDropDownButton();
            menuAfter = new ContextMenuStrip(components);
            btnSleep = new ToolStripMenuItem();
            btnHibernate = new ToolStripMenuItem();
            labBot = new Label();
            tsTop = new ToolStrip();
            btnMoveAllOld = new ToolStripButton();
            sep0 = new ToolStripSeparator();
            btnDelAllOld = new ToolStripButton();
            btnUnidentified = new ToolStripLabel();
            labTop = new Label();
            splitCom = new SplitContainer();
            lvCom = new ListViewX();
            columnCom = new ColumnHeader();
            panCom = new Panel();
            panC = new PanelX();
            labC = new Label();
            splitPro = new SplitContainer();
            lvPro = new ListViewX();
            columnPro = new ColumnHeader();
            menuPro = new ContextMenuStrip(components);
            btnDelProUnsel = new ToolStripMenuItem();
            btnDelProOld = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            btnMoveProUnsel = new ToolStripMenuItem();
            btnMoveProOld = new ToolStripMenuItem();
            toolStripSeparator8 = new ToolStripSeparator();
            btnRemPro = new ToolStripMenuItem();
            panPro = new Panel();
            panP = new PanelX();
            labP = new Label();
            lvVer = new ListViewPlus();
            columnVer = new ColumnHeader();
            menuVer = new ContextMenuStrip(components);
            btnDelVerUnsel = new ToolStripMenuItem();
            btnDelVerOld = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            btnMoveVerUnsel = new ToolStripMenuItem();
            btnMoveVerOld = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            btnOpenLocation = new ToolStripMenuItem();
            btnShowFileProperties = new ToolStripMenuItem();
            toolStripSeparator10 = new ToolStripSeparator();
            btnRemVer = new ToolStripMenuItem();
            panVer = new Panel();
            panV = new PanelX();
            labV = new Label();
            labRemVerUnsel = new Label();
            labRemVerOld = new Label();
            tipExe = new ToolTip(components);
            timerElapsed = new System.Windows.Forms.Timer(components);
            menuCom.SuspendLayout();
            tsBot.SuspendLayout();
            menuAfter.SuspendLayout();
            tsTop.SuspendLayout();
            splitCom.Panel1.SuspendLayout();
            splitCom.Panel2.SuspendLayout();
            splitCom.SuspendLayout();
            panCom.SuspendLayout();
            panC.SuspendLayout();
            splitPro.Panel1.SuspendLayout();
            splitPro.Panel2.SuspendLayout();
            splitPro.SuspendLayout();
            menuPro.SuspendLayout();
            panPro.SuspendLayout();
            panP.SuspendLayout();
            menuVer.SuspendLayout();
            panVer.SuspendLayout();
            panV.SuspendLayout();
            SuspendLayout();
            // 
            // menuCom
            // 
            menuCom.ImageScalingSize = new Size(20, 20);
            menuCom.Items.AddRange(new ToolStripItem[] { btnDelComUnsel, btnDelComOld, sep1, btnMoveComUnsel, btnMoveComOld, toolStripSeparator7, btnRemCom });
            menuCom.Name = "menuLow";
            menuCom.Size = new Size(359, 146);
            // 
            // btnDelComUnsel
            // 
            btnDelComUnsel.Image = Properties.Resources.im_del;
            btnDelComUnsel.Name = "btnDelComUnsel";
            btnDelComUnsel.Size = new Size(358, 26);
            btnDelComUnsel.Text = "Delete unselected versions of all products";
            btnDelComUnsel.ToolTipText = "Delete unselected versions of all products from selected companies";
            btnDelComUnsel.Click += btnDelComUnsel_Click;
            // 
            // btnDelComOld
            // 
            btnDelComOld.Image = Properties.Resources.im_del;
            btnDelComOld.Name = "btnDelComOld";
            btnDelComOld.Size = new Size(358, 26);
            btnDelComOld.Text = "Delete older versions of all products";
            btnDelComOld.ToolTipText = "Delete older versions of all products from selected companies";
            btnDelComOld.Click += btnDelComOld_Click;
            // 
            // sep1
            // 
            sep1.Name = "sep1";
            sep1.Size = new Size(355, 6);
            // 
            // btnMoveComUnsel
            // 
            btnMoveComUnsel.Image = Properties.Resources.im_next;
            btnMoveComUnsel.Name = "btnMoveComUnsel";
            btnMoveComUnsel.Size = new Size(358, 26);
            btnMoveComUnsel.Text = "Move unselected versions of all products";
            btnMoveComUnsel.ToolTipText = "Move unselected versions of all products from selected companies";
            btnMoveComUnsel.Click += btnMoveComUnsel_Click;
            // 
            // btnMoveComOld
            // 
            btnMoveComOld.Image = Properties.Resources.im_next;
            btnMoveComOld.Name = "btnMoveComOld";
            btnMoveComOld.Size = new Size(358, 26);
            btnMoveComOld.Text = "Move older versions of all products";
            btnMoveComOld.ToolTipText = "Move older versions of all products from selected companies";
            btnMoveComOld.Click += btnMoveComOld_Click;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(355, 6);
            // 
            // btnRemCom
            // 
            btnRemCom.Image = Properties.Resources.im_rem;
            btnRemCom.Name = "btnRemCom";
            btnRemCom.ShortcutKeys = Keys.Delete;
            btnRemCom.Size = new Size(358, 26);
            btnRemCom.Text = "Remove selected companies";
            btnRemCom.ToolTipText = "Remove selected companies from list";
            btnRemCom.Click += btnRemCom_Click;
            // 
            // tsBot
            // 
            tsBot.AutoSize = false;
            tsBot.BackColor = Color.WhiteSmoke;
            tsBot.Dock = DockStyle.Bottom;
            tsBot.GripStyle = ToolStripGripStyle.Hidden;
            tsBot.ImageScalingSize = new Size(20, 20);
            tsBot.Items.AddRange(new ToolStripItem[] { btnNext, btnCancel, labStatus, btnFreed, pbBar, btnTime });
            tsBot.Location = new Point(0, 538);
            tsBot.Name = "tsBot";
            tsBot.RenderMode = ToolStripRenderMode.System;
            tsBot.Size = new Size(979, 31);
            tsBot.Stretch = true;
            tsBot.TabIndex = 3;
            tsBot.Paint += tsBot_Paint;
            // 
            // btnNext
            // 
            btnNext.AutoToolTip = false;
            btnNext.BackColor = Color.Transparent;
            btnNext.Enabled = false;
            btnNext.Image = Properties.Resources.im_next;
            btnNext.ImageAlign = ContentAlignment.MiddleRight;
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(29, 28);
            // 
            // btnCancel
            // 
            btnCancel.AutoToolTip = false;
            btnCancel.BackColor = Color.Transparent;
            btnCancel.Image = Properties.Resources.im_cancel;
            btnCancel.Margin = new Padding(1, 0, 0, 1);
            btnCancel.Name = "btnCancel";
            btnCancel.Padding = new Padding(4, 0, 0, 0);
            btnCancel.Size = new Size(29, 30);
            btnCancel.Visible = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // labStatus
            // 
            labStatus.BackColor = Color.Transparent;
            labStatus.DisplayStyle = ToolStripItemDisplayStyle.Text;
            labStatus.Name = "labStatus";
            labStatus.Size = new Size(15, 28);
            labStatus.Text = "..";
            // 
            // btnFreed
            // 
            btnFreed.Alignment = ToolStripItemAlignment.Right;
            btnFreed.AutoToolTip = false;
            btnFreed.BackColor = Color.Transparent;
            btnFreed.Image = Properties.Resources.im_stats;
            btnFreed.Margin = new Padding(0, 0, 0, 1);
            btnFreed.Name = "btnFreed";
            btnFreed.Size = new Size(29, 30);
            btnFreed.ToolTipText = "Total freed space: 0 B\r\nRemoved files: 0";
            btnFreed.Click += btnFreed_Click;
            // 
            // pbBar
            // 
            pbBar.Alignment = ToolStripItemAlignment.Right;
            pbBar.AutoSize = false;
            pbBar.MarqueeAnimationSpeed = 20;
            pbBar.Maximum = 1000;
            pbBar.Name = "pbBar";
            pbBar.Size = new Size(240, 20);
            pbBar.Step = 1;
            pbBar.Style = ProgressBarStyle.Continuous;
            pbBar.ToolTipText = "Progress";
            // 
            // btnTime
            // 
            btnTime.Alignment = ToolStripItemAlignment.Right;
            btnTime.AutoToolTip = false;
            btnTime.BackColor = Color.Transparent;
            btnTime.DropDown = menuAfter;
            btnTime.Margin = new Padding(0, 0, 0, 1);
            btnTime.Name = "btnTime";
            btnTime.ShowDropDownArrow = false;
            btnTime.Size = new Size(48, 30);
            btnTime.Text = "00:00";
            btnTime.ToolTipText = "Elapsed time";
            // 
            // menuAfter
            // 
            menuAfter.ImageScalingSize = new Size(20, 20);
            menuAfter.Items.AddRange(new ToolStripItem[] { btnSleep, btnHibernate });
            menuAfter.Name = "menuSort";
            menuAfter.OwnerItem = btnTime;
            menuAfter.Size = new Size(145, 52);
            menuAfter.Opening += menuAfter_Opening;
            // 
            // btnSleep
            // 
            btnSleep.Name = "btnSleep";
            btnSleep.Size = new Size(144, 24);
            btnSleep.Text = "Sleep";
            btnSleep.ToolTipText = "Put computer in Sleep mode after current file operations";
            btnSleep.Click += btnSleep_Click;
            // 
            // btnHibernate
            // 
            btnHibernate.Name = "btnHibernate";
            btnHibernate.Size = new Size(144, 24);
            btnHibernate.Text = "Hibernate";
            btnHibernate.ToolTipText = "Put computer in Hibernation mode after current file operations";
            btnHibernate.Click += btnHibernate_Click;
            // 
            // labBot
            // 
            labBot.BackColor = Color.DimGray;
            labBot.Dock = DockStyle.Bottom;
            labBot.Location = new Point(0, 537);
            labBot.Margin = new Padding(4, 0, 4, 0);
            labBot.Name = "labBot";
            labBot.Size = new Size(979, 1);
            labBot.TabIndex = 8;
            // 
            // tsTop
            // 
            tsTop.AutoSize = false;
            tsTop.BackColor = Color.WhiteSmoke;
            tsTop.GripStyle = ToolStripGripStyle.Hidden;
            tsTop.ImageScalingSize = new Size(20, 20);
            tsTop.Items.AddRange(new ToolStripItem[] { btnMoveAllOld, sep0, btnDelAllOld, btnUnidentified });
            tsTop.Location = new Point(0, 1);
            tsTop.Name = "tsTop";
            tsTop.Padding = new Padding(1, 2, 1, 0);
            tsTop.RenderMode = ToolStripRenderMode.System;
            tsTop.Size = new Size(979, 39);
            tsTop.Stretch = true;
            tsTop.TabIndex = 9;
            tsTop.Paint += tsTop_Paint;
            // 
            // btnMoveAllOld
            // 
            btnMoveAllOld.Alignment = ToolStripItemAlignment.Right;
            btnMoveAllOld.AutoToolTip = false;
            btnMoveAllOld.BackColor = Color.Transparent;
            btnMoveAllOld.Image = Properties.Resources.im_next;
            btnMoveAllOld.Margin = new Padding(0, 0, 0, 1);
            btnMoveAllOld.Name = "btnMoveAllOld";
            btnMoveAllOld.Padding = new Padding(4, 0, 0, 0);
            btnMoveAllOld.Size = new Size(170, 36);
            btnMoveAllOld.Text = "Move older versions";
            btnMoveAllOld.ToolTipText = "Move older versions of all products from all companies";
            btnMoveAllOld.Click += btnMoveAllOld_Click;
            // 
            // sep0
            // 
            sep0.Alignment = ToolStripItemAlignment.Right;
            sep0.AutoSize = false;
            sep0.Name = "sep0";
            sep0.Size = new Size(6, 23);
            // 
            // btnDelAllOld
            // 
            btnDelAllOld.Alignment = ToolStripItemAlignment.Right;
            btnDelAllOld.AutoToolTip = false;
            btnDelAllOld.BackColor = Color.Transparent;
            btnDelAllOld.Image = Properties.Resources.im_del;
            btnDelAllOld.Margin = new Padding(0, 0, 0, 1);
            btnDelAllOld.Name = "btnDelAllOld";
            btnDelAllOld.Padding = new Padding(4, 0, 0, 0);
            btnDelAllOld.Size = new Size(177, 36);
            btnDelAllOld.Text = "Delete older versions";
            btnDelAllOld.ToolTipText = "Delete older versions of all products from all companies";
            btnDelAllOld.Click += btnDelAllOld_Click;
            // 
            // btnUnidentified
            // 
            btnUnidentified.BackColor = Color.Transparent;
            btnUnidentified.ImageTransparentColor = Color.Magenta;
            btnUnidentified.Margin = new Padding(0, 0, 0, 1);
            btnUnidentified.Name = "btnUnidentified";
            btnUnidentified.Padding = new Padding(4, 0, 0, 0);
            btnUnidentified.Size = new Size(110, 36);
            btnUnidentified.Text = "Unidentified: 0";
            btnUnidentified.ToolTipText = "Executables without company or product name";
            // 
            // labTop
            // 
            labTop.BackColor = Color.DimGray;
            labTop.Dock = DockStyle.Top;
            labTop.Location = new Point(0, 40);
            labTop.Margin = new Padding(4, 0, 4, 0);
            labTop.Name = "labTop";
            labTop.Size = new Size(979, 1);
            labTop.TabIndex = 10;
            // 
            // splitCom
            // 
            splitCom.BackColor = Color.Transparent;
            splitCom.Dock = DockStyle.Fill;
            splitCom.Location = new Point(0, 41);
            splitCom.Margin = new Padding(4);
            splitCom.Name = "splitCom";
            // 
            // splitCom.Panel1
            // 
            splitCom.Panel1.Controls.Add(lvCom);
            splitCom.Panel1.Controls.Add(panCom);
            splitCom.Panel1MinSize = 100;
            // 
            // splitCom.Panel2
            // 
            splitCom.Panel2.Controls.Add(splitPro);
            splitCom.Panel2MinSize = 100;
            splitCom.Size = new Size(979, 496);
            splitCom.SplitterDistance = 320;
            splitCom.SplitterWidth = 3;
            splitCom.TabIndex = 13;
            // 
            // lvCom
            // 
            lvCom.BackColor = Color.White;
            lvCom.BorderStyle = BorderStyle.None;
            lvCom.Columns.AddRange(new ColumnHeader[] { columnCom });
            lvCom.ContextMenuStrip = menuCom;
            lvCom.Cursor = Cursors.Default;
            lvCom.Dock = DockStyle.Fill;
            lvCom.ForeColor = Color.Black;
            lvCom.FullRowSelect = true;
            lvCom.HeaderStyle = ColumnHeaderStyle.None;
            lvCom.HideSelection = false;
            lvCom.Location = new Point(0, 23);
            lvCom.Margin = new Padding(4);
            lvCom.Name = "lvCom";
            lvCom.ShowItemToolTips = true;
            lvCom.Size = new Size(320, 473);
            lvCom.TabIndex = 1;
            lvCom.UseCompatibleStateImageBehavior = false;
            lvCom.View = View.Details;
            lvCom.SelectedIndexChanged += lvCom_SelectedIndexChanged;
            // 
            // columnCom
            // 
            columnCom.Text = "Companies";
            columnCom.Width = 200;
            // 
            // panCom
            // 
            panCom.AutoSize = true;
            panCom.BackColor = Color.White;
            panCom.ContextMenuStrip = menuCom;
            panCom.Controls.Add(panC);
            panCom.Dock = DockStyle.Top;
            panCom.Location = new Point(0, 0);
            panCom.Margin = new Padding(4);
            panCom.Name = "panCom";
            panCom.Padding = new Padding(0, 0, 0, 2);
            panCom.Size = new Size(320, 23);
            panCom.TabIndex = 4;
            // 
            // panC
            // 
            panC.AutoSize = true;
            panC.BackColor = Color.WhiteSmoke;
            panC.Controls.Add(labC);
            panC.Dock = DockStyle.Top;
            panC.Location = new Point(0, 0);
            panC.Margin = new Padding(4);
            panC.Name = "panC";
            panC.Padding = new Padding(2, 0, 2, 0);
            panC.Size = new Size(320, 21);
            panC.TabIndex = 2;
            panC.Paint += panC_Paint;
            // 
            // labC
            // 
            labC.AutoSize = true;
            labC.BackColor = Color.Transparent;
            labC.Dock = DockStyle.Fill;
            labC.Location = new Point(2, 0);
            labC.Margin = new Padding(4, 0, 4, 0);
            labC.Name = "labC";
            labC.Padding = new Padding(1, 2, 0, 2);
            labC.Size = new Size(79, 21);
            labC.TabIndex = 0;
            labC.Text = "Companies";
            // 
            // splitPro
            // 
            splitPro.Dock = DockStyle.Fill;
            splitPro.Location = new Point(0, 0);
            splitPro.Margin = new Padding(4);
            splitPro.Name = "splitPro";
            splitPro.Orientation = Orientation.Horizontal;
            // 
            // splitPro.Panel1
            // 
            splitPro.Panel1.Controls.Add(lvPro);
            splitPro.Panel1.Controls.Add(panPro);
            splitPro.Panel1MinSize = 50;
            // 
            // splitPro.Panel2
            // 
            splitPro.Panel2.Controls.Add(lvVer);
            splitPro.Panel2.Controls.Add(panVer);
            splitPro.Panel2MinSize = 50;
            splitPro.Size = new Size(656, 496);
            splitPro.SplitterDistance = 235;
            splitPro.SplitterWidth = 2;
            splitPro.TabIndex = 0;
            // 
            // lvPro
            // 
            lvPro.BackColor = Color.White;
            lvPro.BorderStyle = BorderStyle.None;
            lvPro.Columns.AddRange(new ColumnHeader[] { columnPro });
            lvPro.ContextMenuStrip = menuPro;
            lvPro.Dock = DockStyle.Fill;
            lvPro.ForeColor = Color.Black;
            lvPro.FullRowSelect = true;
            lvPro.HeaderStyle = ColumnHeaderStyle.None;
            lvPro.HideSelection = false;
            lvPro.Location = new Point(0, 23);
            lvPro.Margin = new Padding(4);
            lvPro.Name = "lvPro";
            lvPro.ShowItemToolTips = true;
            lvPro.Size = new Size(656, 212);
            lvPro.TabIndex = 0;
            lvPro.UseCompatibleStateImageBehavior = false;
            lvPro.View = View.Details;
            lvPro.SelectedIndexChanged += lvPro_SelectedIndexChanged;
            // 
            // columnPro
            // 
            columnPro.Text = "Files";
            columnPro.Width = 450;
            // 
            // menuPro
            // 
            menuPro.ImageScalingSize = new Size(20, 20);
            menuPro.Items.AddRange(new ToolStripItem[] { btnDelProUnsel, btnDelProOld, toolStripSeparator3, btnMoveProUnsel, btnMoveProOld, toolStripSeparator8, btnRemPro });
            menuPro.Name = "menuLow";
            menuPro.Size = new Size(259, 146);
            // 
            // btnDelProUnsel
            // 
            btnDelProUnsel.Image = Properties.Resources.im_del;
            btnDelProUnsel.Name = "btnDelProUnsel";
            btnDelProUnsel.Size = new Size(258, 26);
            btnDelProUnsel.Text = "Delete unselected versions";
            btnDelProUnsel.ToolTipText = "Delete unselected versions of selected products";
            btnDelProUnsel.Click += btnDelProUnsel_Click;
            // 
            // btnDelProOld
            // 
            btnDelProOld.Image = Properties.Resources.im_del;
            btnDelProOld.Name = "btnDelProOld";
            btnDelProOld.Size = new Size(258, 26);
            btnDelProOld.Text = "Delete older versions";
            btnDelProOld.ToolTipText = "Delete older versions of selected products";
            btnDelProOld.Click += btnDelProOld_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(255, 6);
            // 
            // btnMoveProUnsel
            // 
            btnMoveProUnsel.Image = Properties.Resources.im_next;
            btnMoveProUnsel.Name = "btnMoveProUnsel";
            btnMoveProUnsel.Size = new Size(258, 26);
            btnMoveProUnsel.Text = "Move unselected versions";
            btnMoveProUnsel.ToolTipText = "Move unselected versions of selected products";
            btnMoveProUnsel.Click += btnMoveProUnsel_Click;
            // 
            // btnMoveProOld
            // 
            btnMoveProOld.Image = Properties.Resources.im_next;
            btnMoveProOld.Name = "btnMoveProOld";
            btnMoveProOld.Size = new Size(258, 26);
            btnMoveProOld.Text = "Move older versions";
            btnMoveProOld.ToolTipText = "Move older versions of selected products";
            btnMoveProOld.Click += btnMoveProOld_Click;
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(255, 6);
            // 
            // btnRemPro
            // 
            btnRemPro.Image = Properties.Resources.im_rem;
            btnRemPro.Name = "btnRemPro";
            btnRemPro.ShortcutKeys = Keys.Delete;
            btnRemPro.Size = new Size(258, 26);
            btnRemPro.Text = "Remove selected";
            btnRemPro.ToolTipText = "Remove selected products from list";
            btnRemPro.Click += btnRemPro_Click;
            // 
            // panPro
            // 
            panPro.AutoSize = true;
            panPro.BackColor = Color.White;
            panPro.ContextMenuStrip = menuPro;
            panPro.Controls.Add(panP);
            panPro.Dock = DockStyle.Top;
            panPro.Location = new Point(0, 0);
            panPro.Margin = new Padding(4);
            panPro.Name = "panPro";
            panPro.Padding = new Padding(0, 0, 0, 2);
            panPro.Size = new Size(656, 23);
            panPro.TabIndex = 5;
            // 
            // panP
            // 
            panP.AutoSize = true;
            panP.BackColor = Color.WhiteSmoke;
            panP.Controls.Add(labP);
            panP.Dock = DockStyle.Top;
            panP.Location = new Point(0, 0);
            panP.Margin = new Padding(4);
            panP.Name = "panP";
            panP.Padding = new Padding(2, 0, 2, 0);
            panP.Size = new Size(656, 21);
            panP.TabIndex = 2;
            panP.Paint += panP_Paint;
            // 
            // labP
            // 
            labP.AutoSize = true;
            labP.BackColor = Color.Transparent;
            labP.Dock = DockStyle.Fill;
            labP.Location = new Point(2, 0);
            labP.Margin = new Padding(4, 0, 4, 0);
            labP.Name = "labP";
            labP.Padding = new Padding(1, 2, 0, 2);
            labP.Size = new Size(65, 21);
            labP.TabIndex = 0;
            labP.Text = "Products";
            // 
            // lvVer
            // 
            lvVer.BackColor = Color.White;
            lvVer.BorderStyle = BorderStyle.None;
            lvVer.Columns.AddRange(new ColumnHeader[] { columnVer });
            lvVer.ContextMenuStrip = menuVer;
            lvVer.Dock = DockStyle.Fill;
            lvVer.ForeColor = Color.Black;
            lvVer.FullRowSelect = true;
            lvVer.HeaderStyle = ColumnHeaderStyle.None;
            lvVer.HideSelection = false;
            lvVer.Location = new Point(0, 26);
            lvVer.Margin = new Padding(4);
            lvVer.Name = "lvVer";
            lvVer.ShowItemToolTips = true;
            lvVer.Size = new Size(656, 233);
            lvVer.TabIndex = 0;
            lvVer.UseCompatibleStateImageBehavior = false;
            lvVer.View = View.Details;
            lvVer.SelectedIndexChanged += lvVer_SelectedIndexChanged;
            lvVer.MouseDoubleClick += lvVer_MouseDoubleClick;
            // 
            // columnVer
            // 
            columnVer.Text = "Locations";
            columnVer.Width = 450;
            // 
            // menuVer
            // 
            menuVer.ImageScalingSize = new Size(20, 20);
            menuVer.Items.AddRange(new ToolStripItem[] { btnDelVerUnsel, btnDelVerOld, toolStripSeparator5, btnMoveVerUnsel, btnMoveVerOld, toolStripSeparator9, btnOpenLocation, btnShowFileProperties, toolStripSeparator10, btnRemVer });
            menuVer.Name = "menuLow";
            menuVer.Size = new Size(259, 204);
            // 
            // btnDelVerUnsel
            // 
            btnDelVerUnsel.Image = Properties.Resources.im_del;
            btnDelVerUnsel.Name = "btnDelVerUnsel";
            btnDelVerUnsel.Size = new Size(258, 26);
            btnDelVerUnsel.Text = "Delete unselected versions";
            btnDelVerUnsel.ToolTipText = "Delete unselected versions of selected product";
            btnDelVerUnsel.Click += btnDelVerUnsel_Click;
            // 
            // btnDelVerOld
            // 
            btnDelVerOld.Image = Properties.Resources.im_del;
            btnDelVerOld.Name = "btnDelVerOld";
            btnDelVerOld.Size = new Size(258, 26);
            btnDelVerOld.Text = "Delete older versions";
            btnDelVerOld.ToolTipText = "Delete older versions of selected product";
            btnDelVerOld.Click += btnDelVerOld_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(255, 6);
            // 
            // btnMoveVerUnsel
            // 
            btnMoveVerUnsel.Image = Properties.Resources.im_next;
            btnMoveVerUnsel.Name = "btnMoveVerUnsel";
            btnMoveVerUnsel.Size = new Size(258, 26);
            btnMoveVerUnsel.Text = "Move unselected versions";
            btnMoveVerUnsel.ToolTipText = "Move unselected versions of selected product";
            btnMoveVerUnsel.Click += btnMoveVerUnsel_Click;
            // 
            // btnMoveVerOld
            // 
            btnMoveVerOld.Image = Properties.Resources.im_next;
            btnMoveVerOld.Name = "btnMoveVerOld";
            btnMoveVerOld.Size = new Size(258, 26);
            btnMoveVerOld.Text = "Move older versions";
            btnMoveVerOld.ToolTipText = "Move older versions of selected product";
            btnMoveVerOld.Click += btnMoveVerOld_Click;
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(255, 6);
            // 
            // btnOpenLocation
            // 
            btnOpenLocation.Image = Properties.Resources.im_select;
            btnOpenLocation.Name = "btnOpenLocation";
            btnOpenLocation.Size = new Size(258, 26);
            btnOpenLocation.Text = "Open location";
            btnOpenLocation.ToolTipText = "Open location of the selected file";
            btnOpenLocation.Click += btnOpenLocation_Click;
            // 
            // btnShowFileProperties
            // 
            btnShowFileProperties.Name = "btnShowFileProperties";
            btnShowFileProperties.Size = new Size(258, 26);
            btnShowFileProperties.Text = "File properties";
            btnShowFileProperties.ToolTipText = "Show properties of the selected file";
            btnShowFileProperties.Click += btnShowFileProperties_Click;
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new Size(255, 6);
            // 
            // btnRemVer
            // 
            btnRemVer.Image = Properties.Resources.im_rem;
            btnRemVer.Name = "btnRemVer";
            btnRemVer.ShortcutKeys = Keys.Delete;
            btnRemVer.Size = new Size(258, 26);
            btnRemVer.Text = "Remove selected";
            btnRemVer.ToolTipText = "Remove selected versions from list";
            btnRemVer.Click += btnRemVer_Click;
            // 
            // panVer
            // 
            panVer.AutoSize = true;
            panVer.BackColor = Color.White;
            panVer.ContextMenuStrip = menuVer;
            panVer.Controls.Add(panV);
            panVer.Dock = DockStyle.Top;
            panVer.Location = new Point(0, 0);
            panVer.Margin = new Padding(4);
            panVer.Name = "panVer";
            panVer.Padding = new Padding(0, 0, 0, 5);
            panVer.Size = new Size(656, 26);
            panVer.TabIndex = 5;
            // 
            // panV
            // 
            panV.AutoSize = true;
            panV.BackColor = Color.WhiteSmoke;
            panV.Controls.Add(labV);
            panV.Controls.Add(labRemVerUnsel);
            panV.Controls.Add(labRemVerOld);
            panV.Dock = DockStyle.Top;
            panV.Location = new Point(0, 0);
            panV.Margin = new Padding(4);
            panV.Name = "panV";
            panV.Padding = new Padding(2, 0, 2, 0);
            panV.Size = new Size(656, 21);
            panV.TabIndex = 2;
            panV.Paint += panV_Paint;
            // 
            // labV
            // 
            labV.AutoSize = true;
            labV.BackColor = Color.Transparent;
            labV.Dock = DockStyle.Fill;
            labV.Location = new Point(2, 0);
            labV.Margin = new Padding(4, 0, 4, 0);
            labV.Name = "labV";
            labV.Padding = new Padding(1, 2, 0, 2);
            labV.Size = new Size(64, 21);
            labV.TabIndex = 0;
            labV.Text = "Versions";
            // 
            // labRemVerUnsel
            // 
            labRemVerUnsel.AutoSize = true;
            labRemVerUnsel.BackColor = Color.Transparent;
            labRemVerUnsel.Dock = DockStyle.Right;
            labRemVerUnsel.ForeColor = Color.CornflowerBlue;
            labRemVerUnsel.Location = new Point(622, 0);
            labRemVerUnsel.Margin = new Padding(4, 0, 4, 0);
            labRemVerUnsel.Name = "labRemVerUnsel";
            labRemVerUnsel.Padding = new Padding(0, 2, 0, 2);
            labRemVerUnsel.Size = new Size(16, 21);
            labRemVerUnsel.TabIndex = 1;
            labRemVerUnsel.Text = "..";
            labRemVerUnsel.Click += labRemVerUnsel_Click;
            labRemVerUnsel.MouseEnter += labRemVerUnsel_MouseEnter;
            labRemVerUnsel.MouseLeave += labRemVerUnsel_MouseLeave;
            // 
            // labRemVerOld
            // 
            labRemVerOld.AutoSize = true;
            labRemVerOld.BackColor = Color.Transparent;
            labRemVerOld.Dock = DockStyle.Right;
            labRemVerOld.ForeColor = Color.CornflowerBlue;
            labRemVerOld.Location = new Point(638, 0);
            labRemVerOld.Margin = new Padding(4, 0, 4, 0);
            labRemVerOld.Name = "labRemVerOld";
            labRemVerOld.Padding = new Padding(0, 2, 0, 2);
            labRemVerOld.Size = new Size(16, 21);
            labRemVerOld.TabIndex = 3;
            labRemVerOld.Text = "..";
            labRemVerOld.Click += labRemVerOld_Click;
            labRemVerOld.MouseEnter += labRemVerOld_MouseEnter;
            labRemVerOld.MouseLeave += labRemVerOld_MouseLeave;
            // 
            // timerElapsed
            // 
            timerElapsed.Interval = 1000;
            timerElapsed.Tick += timerElapsed_Tick;
            // 
            // FormExes
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Gray;
            ClientSize = new Size(979, 569);
            Controls.Add(splitCom);
            Controls.Add(labTop);
            Controls.Add(labBot);
            Controls.Add(tsBot);
            Controls.Add(tsTop);
            ForeColor = Color.Black;
            Margin = new Padding(4);
            MinimizeBox = false;
            MinimumSize = new Size(794, 481);
            Name = "FormExes";
            Padding = new Padding(0, 1, 0, 0);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find older executables";
            FormClosing += FormExes_FormClosing;
            Shown += FormExes_Shown;
            SizeChanged += FormExes_SizeChanged;
            menuCom.ResumeLayout(false);
            tsBot.ResumeLayout(false);
            tsBot.PerformLayout();
            menuAfter.ResumeLayout(false);
            tsTop.ResumeLayout(false);
            tsTop.PerformLayout();
            splitCom.Panel1.ResumeLayout(false);
            splitCom.Panel1.PerformLayout();
            splitCom.Panel2.ResumeLayout(false);
            splitCom.ResumeLayout(false);
            panCom.ResumeLayout(false);
            panCom.PerformLayout();
            panC.ResumeLayout(false);
            panC.PerformLayout();
            splitPro.Panel1.ResumeLayout(false);
            splitPro.Panel1.PerformLayout();
            splitPro.Panel2.ResumeLayout(false);
            splitPro.Panel2.PerformLayout();
            splitPro.ResumeLayout(false);
            menuPro.ResumeLayout(false);
            panPro.ResumeLayout(false);
            panPro.PerformLayout();
            panP.ResumeLayout(false);
            panP.PerformLayout();
            menuVer.ResumeLayout(false);
            panVer.ResumeLayout(false);
            panVer.PerformLayout();
            panV.ResumeLayout(false);
            panV.PerformLayout();
            ResumeLayout(false);
            }
        }
    }
