/*
 * Statistics window showing counters kept in Program.Set. Freed space and removed files can be
 * reset; the processed data and processed files totals are only displayed. The constructor fills
 * all four labels once, and UpdateFreed rewrites the resettable pair, including after a reset.
 * Sizes are formatted through Program.GetFormattedSize and counts through ToString.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PELRIMEX.Com;
using PELRIMEX;

namespace XDF
{

public class FormStats : Form
{
	IContainer components;
	FlowPanelX flowStats;
	Label labFreedSpace;
	Label labRemovedFiles;
	Button btnReset;
	Label labProcessedData;
	Label labProcessedFiles;
	Button btnDonate;


	public FormStats ()
	{
		InitializeComponent();
		Icon = Properties.Resources.edf64;
		this.Font = SystemFonts.MessageBoxFont; // resize

		// The labels hold ".." from the designer until these assignments give them their text.
		UpdateFreed();
		// The "Total freed space" label reads ProcessedData, not FreedSpace, so it is unaffected
		// by the reset button.
		labProcessedData.Text = "Total freed space: " + Program.GetFormattedSize(Program.Set.ProcessedData);
		labProcessedFiles.Text = "Processed files: " + Program.Set.ProcessedFiles.ToString();

		// The Donate button appears once either total passes its threshold. For example, 2001
		// processed files is enough on its own, while 2000 files also needs ProcessedData above
		// 5000000000.
		btnDonate.Visible = (Program.Set.ProcessedFiles > 2000 ||
			                 Program.Set.ProcessedData > 5000000000);
	}

	void FormStats_Shown (object sender, EventArgs e)
	{
		flowStats.Focus();		// move focus away from the reset button
	}

	/// <summary>
	/// Rewrites only the two counters that btnReset_Click clears.
	/// </summary>
	void UpdateFreed ()
	{
		labFreedSpace.Text = "Freed space: " + Program.GetFormattedSize(Program.Set.FreedSpace);
		labRemovedFiles.Text = "Removed files: " + Program.Set.RemovedFiles.ToString();
	}

	void btnReset_Click (object sender, EventArgs e)
	{
		// Only the resettable counters are zeroed. ProcessedData and ProcessedFiles stay as they
		// are, and their labels are not refreshed.
		Program.Set.FreedSpace = 0;
		Program.Set.RemovedFiles = 0;
		UpdateFreed();
		flowStats.Focus();
	}

	void btnDonate_Click (object sender, EventArgs e)
	{
		// Opens the page named "about" through Run.OpenPage, with true as the second argument.
		Run.OpenPage("about", true);
	}

	void flowStats_Paint (object sender, PaintEventArgs e)
	{
		// Paints on flowStats from its own Paint event; the labels and buttons are transparent, so
		// the gradient shows through them.
		Draw.Gradient(flowStats, Color.White, Color.Gainsboro, 90, e);
	}

	protected override void Dispose (bool disposing)
	{
		// InitializeComponent here never creates components, so it stays null and only
		// base.Dispose runs.
		if (disposing && components != null)
			components.Dispose();
	 	base.Dispose(disposing);
	}

	void InitializeComponent ()
	{
		flowStats = new FlowPanelX();
		labFreedSpace = new Label();
		labRemovedFiles = new Label();
		btnReset = new Button();
		labProcessedData = new Label();
		labProcessedFiles = new Label();
		btnDonate = new Button();
		flowStats.SuspendLayout();
		this.SuspendLayout();

		// flowStats
		flowStats.BackColor = Color.Gainsboro;
		// Controls flow in the order added. Flow breaks after labFreedSpace, btnReset,
		// labProcessedData, labProcessedFiles and btnDonate, so labRemovedFiles and btnReset share
		// one line.
		flowStats.Controls.Add(labFreedSpace);
		flowStats.Controls.Add(labRemovedFiles);
		flowStats.Controls.Add(btnReset);
		flowStats.Controls.Add(labProcessedData);
		flowStats.Controls.Add(labProcessedFiles);
		flowStats.Controls.Add(btnDonate);
		flowStats.Dock = DockStyle.Fill;
		flowStats.Location = new Point(0, 1);
		flowStats.Margin = new Padding(4, 4, 4, 4);
		flowStats.Name = "flowStats";
		flowStats.Padding = new Padding(13, 12, 0, 0);
		flowStats.Size = new Size(379, 197);
		flowStats.TabIndex = 0;
		flowStats.Paint += new PaintEventHandler(flowStats_Paint);

		// labFreedSpace
		labFreedSpace.AutoSize = true;
		labFreedSpace.BackColor = Color.Transparent;
		flowStats.SetFlowBreak(labFreedSpace, true);
		labFreedSpace.Location = new Point(17, 16);
		labFreedSpace.Margin = new Padding(4, 4, 4, 4);
		labFreedSpace.Name = "labFreedSpace";
		labFreedSpace.Size = new Size(16, 17);
		labFreedSpace.TabIndex = 0;
		labFreedSpace.Text = "..";

		// labRemovedFiles
		labRemovedFiles.AutoSize = true;
		labRemovedFiles.BackColor = Color.Transparent;
		labRemovedFiles.Location = new Point(17, 41);
		labRemovedFiles.Margin = new Padding(4, 4, 4, 4);
		labRemovedFiles.Name = "labRemovedFiles";
		labRemovedFiles.Size = new Size(16, 17);
		labRemovedFiles.TabIndex = 1;
		labRemovedFiles.Text = "..";

		// btnReset
		btnReset.AutoSize = true;
		btnReset.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		btnReset.BackColor = Color.Transparent;
		flowStats.SetFlowBreak(btnReset, true);
		btnReset.Location = new Point(41, 41);
		// The bottom margin of 25 separates the resettable pair from the totals below it.
		btnReset.Margin = new Padding(4, 4, 4, 25);
		btnReset.Name = "btnReset";
		btnReset.Size = new Size(55, 27);
		btnReset.TabIndex = 4;
		btnReset.Text = "Reset";
		btnReset.UseVisualStyleBackColor = true;
		btnReset.Click += new EventHandler(btnReset_Click);

		// labProcessedData
		labProcessedData.AutoSize = true;
		labProcessedData.BackColor = Color.Transparent;
		flowStats.SetFlowBreak(labProcessedData, true);
		labProcessedData.Location = new Point(17, 97);
		labProcessedData.Margin = new Padding(4, 4, 4, 4);
		labProcessedData.Name = "labProcessedData";
		labProcessedData.Size = new Size(16, 17);
		labProcessedData.TabIndex = 2;
		labProcessedData.Text = "..";

		// labProcessedFiles
		labProcessedFiles.AutoSize = true;
		labProcessedFiles.BackColor = Color.Transparent;
		flowStats.SetFlowBreak(labProcessedFiles, true);
		labProcessedFiles.Location = new Point(17, 122);
		labProcessedFiles.Margin = new Padding(4, 4, 4, 4);
		labProcessedFiles.Name = "labProcessedFiles";
		labProcessedFiles.Size = new Size(16, 17);
		labProcessedFiles.TabIndex = 3;
		labProcessedFiles.Text = "..";

		// btnDonate
		btnDonate.AutoSize = true;
		btnDonate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		btnDonate.BackColor = Color.Transparent;
		flowStats.SetFlowBreak(btnDonate, true);
		btnDonate.ImageAlign = ContentAlignment.MiddleLeft;
		btnDonate.Location = new Point(17, 157);
		btnDonate.Margin = new Padding(4, 4, 4, 4);
		btnDonate.Name = "btnDonate";
		btnDonate.Padding = new Padding(7, 0, 0, 0);
		btnDonate.Size = new Size(71, 27);
		btnDonate.TabIndex = 5;
		btnDonate.Text = "Donate";
		btnDonate.TextImageRelation = TextImageRelation.ImageBeforeText;
		btnDonate.UseVisualStyleBackColor = true;
		btnDonate.Click += new EventHandler(btnDonate_Click);

		// FormStats
		this.AutoScaleDimensions = new SizeF(8f, 16f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.Gray;
		this.ClientSize = new Size(379, 198);
		this.Controls.Add(flowStats);
		this.ForeColor = Color.Black;
		this.Margin = new Padding(4, 4, 4, 4);
		this.MaximizeBox = false;
		this.MaximumSize = new Size(527, 297);
		this.MinimizeBox = false;
		this.MinimumSize = new Size(394, 235);
		this.Name = "FormStats";
		this.Padding = new Padding(0, 1, 0, 0);
		this.ShowInTaskbar = false;
		this.SizeGripStyle = SizeGripStyle.Hide;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Statistics";
		this.Shown += new EventHandler(FormStats_Shown);
		flowStats.ResumeLayout(false);
		flowStats.PerformLayout();
		this.ResumeLayout(false);
	}
}	// class
}	// namespace
