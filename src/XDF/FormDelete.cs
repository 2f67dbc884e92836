/*
 * Dialog that lets the user choose how duplicate files are removed: deleted, sent to the Recycle
 * Bin, or moved to a folder. The choice can also be limited by the user's selection or to library
 * groups. The choices are exposed through the read-only flag properties and the public checkLib.
 * Each CheckedChanged handler rebuilds the summary in labDo from the state of all three option
 * groups, so the text stays in step whichever control changes. Selection mode and library mode
 * exclude each other, and the folder button is enabled only while the move action is chosen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PELRIMEX.Com;
using PELRIMEX.Graph;

namespace XDF
{

public class FormDelete : Form
{
	// -----
	const string F = "Files will be ";
	/// <summary>
	/// Sentence openings for labDo. Each handler appends the verb and the location clause, so F
	/// plus "deleted in all but first location." gives "Files will be deleted in all but first
	/// location."
	/// </summary>
	const string SF = "Selected files will be ";
	const string UF = "Unselected files will be ";
	const string LG = " location.";
	const string LGs = " locations.";


	IContainer components;
	/// <summary>
	/// radioDelete, radioRecycle and radioMove all sit in flowRem, so WinForms treats them as one
	/// group and checking one unchecks the others.
	/// </summary>
	RadioButton radioDelete;
	RadioButton radioRecycle;
	Button btnCancel;
	Button btnOk;
	Label labDo;
	RadioButton radioMove;
	CheckBox checkSelection;
	/// <summary>
	/// radioKeep and radioRemove share flowSel, a separate radio group, and stay disabled unless
	/// checkSelection is checked.
	/// </summary>
	RadioButton radioKeep;
	RadioButton radioRemove;
	ToolTip tipMove;
	FlowLayoutPanel flowRem;
	FlowLayoutPanel flowSel;
	Panel panDel;
	Button btnSet;
	public CheckBox checkLib;


	public FormDelete ()
	{
		InitializeComponent();
		Icon = Properties.Resources.edf64;
		// Assigned after InitializeComponent so that AutoScaleMode.Font rescales the designer
		// layout from its 8x16 base to the system message box font.
		this.Font = SystemFonts.MessageBoxFont; // resize
		// The tooltip on the folder button shows the path held by Program.MoveDialog; btnSet_Click
		// reads it again after the settings call.
		tipMove.SetToolTip(btnSet, Program.MoveDialog.SelectedPath);

		// The handlers are attached by now, so this raises radioRecycle_CheckedChanged and labDo
		// becomes "Files will be recycled in all but first location."
		if (Program.Set.UseRecycleBin)
			radioRecycle.Checked = true;
		// Scales the options image to the menu image size plus 5 in each direction; for example, a
		// 16x16 scale gives a 21x21 image.
		btnSet.Image = Im.Resize(Properties.Resources.im_options, Program.MenuImScale.Width + 5, Program.MenuImScale.Height + 5);
	}

	void FormDelete_Shown (object sender, EventArgs e)
	{
		flowRem.Focus();		// move focus away from the move button
	}

	void FormDelete_SizeChanged (object sender, EventArgs e)
	{
		this.Refresh();			// ?? text label redraws corrupted background after resize
	}

	/// <summary>
	/// Exactly one of the first three is true, since they form one group. RadioRemove and RadioKeep
	/// keep their last state while disabled, so they only carry meaning when CheckSelection is
	/// true.
	/// </summary>
	public bool RadioDelete  { get {return radioDelete.Checked;} }
	public bool RadioRecycle { get {return radioRecycle.Checked;} }
	public bool RadioMove    { get {return radioMove.Checked;} }
	public bool CheckSelection { get {return checkSelection.Checked;} }
	public bool RadioRemove  { get {return radioRemove.Checked;} }
	public bool RadioKeep    { get {return radioKeep.Checked;} }

	// -----

	void btnSet_Click(object sender, EventArgs e)
	{
		// ShowSettings runs first; the tooltip is then read again so it reflects any folder change
		// made there, and focus leaves the button as on Shown.
		Program.ShowSettings(0);
		tipMove.SetToolTip(btnSet, Program.MoveDialog.SelectedPath);
		flowRem.Focus();
	}

	/// <summary>
	/// Like the other radio handlers, this runs both for the button being checked and for the one
	/// being unchecked, but acts only on the checked one, so each change writes labDo once. The
	/// wording also depends on checkSelection and radioRemove.
	/// </summary>
	void radioDelete_CheckedChanged (object sender, EventArgs e)
	{

		if (radioDelete.Checked)
		{
			if (checkSelection.Checked)
			{
				if (radioRemove.Checked)
					labDo.Text = SF + "deleted in selected locations.";
				else
					labDo.Text = UF + "deleted in unselected locations.";
			}
			else
				labDo.Text = F + "deleted in all but first location.";
		}
	}

	void radioRecycle_CheckedChanged (object sender, EventArgs e)
	{
		if (radioRecycle.Checked)
		{
			if (checkSelection.Checked)
			{
				if (radioRemove.Checked)
					labDo.Text = SF + "recycled in selected locations.";
				else
					labDo.Text = UF + "recycled in unselected locations.";
			}
			else
				labDo.Text = F + "recycled in all but first location.";
		}
	}

	void radioMove_CheckedChanged (object sender, EventArgs e)
	{
		// btnSet follows radioMove. When another action is chosen, this handler runs for the
		// unchecked radioMove and disables the button again.
		if (radioMove.Checked)
		{
			btnSet.Enabled = true;

			if (checkSelection.Checked)
			{
				if (radioRemove.Checked)
					labDo.Text = SF + "moved from selected locations.";
				else
					labDo.Text = UF + "moved from unselected locations.";
			}
			else
				labDo.Text = F + "moved from all but first location.";
		}
		else
			btnSet.Enabled = false;
	}

	/// <summary>
	/// Checking library mode clears the selection mode. Unchecking it leaves the selection mode
	/// as it is, since checkSelection_CheckedChanged unchecks library mode when it is chosen.
	/// </summary>
	void checkLib_CheckedChanged (object sender, EventArgs e)
	{
		if (checkLib.Checked)
			checkSelection.Checked = false;		// mutually exclusive
	}

	void checkSelection_CheckedChanged (object sender, EventArgs e)
	{
		if (checkSelection.Checked)
		{
			// Unchecking checkLib here raises checkLib_CheckedChanged, which clears checkSelection
			// only while checkLib is checked, so the selection mode chosen here stays.
			checkLib.Checked = false;		// mutually exclusive

			// Keep and Remove only apply in selection mode, so they are enabled with it and
			// disabled again in the else branch.
			radioRemove.Enabled = radioKeep.Enabled = true;

			if (radioDelete.Checked)
			{
				if (radioRemove.Checked)
					labDo.Text = SF + "deleted in selected locations.";
				else
					labDo.Text = UF + "deleted in unselected locations.";
			}
			else if (radioRecycle.Checked)
			{
				if (radioRemove.Checked)
					labDo.Text = SF + "recycled in selected locations.";
				else
					labDo.Text = UF + "recycled in unselected locations.";
			}
			else if (radioMove.Checked)
			{
				if (radioRemove.Checked)
					labDo.Text = SF + "moved from selected locations.";
				else
					labDo.Text = UF + "moved from unselected locations.";
			}
		}
		else
		{
			// Without a selection, the label falls back to the all-but-first-location wording for
			// whichever action is checked.
			radioRemove.Enabled = radioKeep.Enabled = false;

			if (radioDelete.Checked)
				labDo.Text = F + "deleted in all but first location.";
			else if (radioRecycle.Checked)
				labDo.Text = F + "recycled in all but first location.";
			else if (radioMove.Checked)
				labDo.Text = F + "moved from all but first location.";
		}
	}

	/// <summary>
	/// Keep and Remove only change which files the label names; the verb comes from the action
	/// group. For the button being unchecked, this handler runs with Checked false and does
	/// nothing.
	/// </summary>
	void radioRemove_CheckedChanged (object sender, EventArgs e)
	{
		if (radioRemove.Checked)
		{
			if (radioDelete.Checked)
				labDo.Text = SF + "deleted in selected locations.";
			else if (radioRecycle.Checked)
				labDo.Text = SF + "recycled in selected locations.";
			else if (radioMove.Checked)
				labDo.Text = SF + "moved from selected locations.";
		}
	}

	void radioKeep_CheckedChanged (object sender, EventArgs e)
	{
		if (radioKeep.Checked)
		{
			if (radioDelete.Checked)
				labDo.Text = UF + "deleted in unselected locations.";
			else if (radioRecycle.Checked)
				labDo.Text = UF + "recycled in unselected locations.";
			else if (radioMove.Checked)
				labDo.Text = UF + "moved from unselected locations.";
		}
	}

	void panDel_Paint (object sender, PaintEventArgs e)
	{
		// panDel raises the Paint event, but flowRem is passed to Draw.Gradient; flowRem is
		// transparent and fills panDel.
		Draw.Gradient(flowRem, Color.White, Color.Gainsboro, 90, e);
	}

	protected override void Dispose (bool disposing)
	{
		// components owns tipMove, so disposing the container releases the tooltip together with
		// the form.
		if (disposing && components != null)
			components.Dispose();
	 	base.Dispose(disposing);
	}

	void InitializeComponent ()
	{
		components = new Container();
		radioDelete = new RadioButton();
		radioRecycle = new RadioButton();
		btnCancel = new Button();
		btnOk = new Button();
		labDo = new Label();
		radioMove = new RadioButton();
		radioKeep = new RadioButton();
		radioRemove = new RadioButton();
		checkSelection = new CheckBox();
		tipMove = new ToolTip(components);
		btnSet = new Button();
		flowRem = new FlowLayoutPanel();
		flowSel = new FlowLayoutPanel();
		panDel = new Panel();
		checkLib = new CheckBox();
		// Layout is suspended while the children are configured and resumed at the end, so each
		// panel lays out once.
		flowRem.SuspendLayout();
		flowSel.SuspendLayout();
		panDel.SuspendLayout();
		this.SuspendLayout();

		// radioDelete
		radioDelete.AutoSize = true;
		radioDelete.BackColor = Color.Transparent;
		// Delete is the default action. It is checked before its CheckedChanged handler is
		// attached, so no handler runs and labDo keeps its designer text until the constructor or
		// the user changes a control.
		radioDelete.Checked = true;
		flowRem.SetFlowBreak(radioDelete, true);
		radioDelete.ImageAlign = ContentAlignment.MiddleLeft;
		radioDelete.Location = new Point(12, 10);
		radioDelete.Margin = new Padding(5, 4, 4, 12);
		radioDelete.Name = "radioDelete";
		radioDelete.Size = new Size(138, 21);
		radioDelete.TabIndex = 0;
		radioDelete.TabStop = true;
		radioDelete.Text = "Delete duplicates";
		radioDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
		radioDelete.UseVisualStyleBackColor = true;
		radioDelete.CheckedChanged += new EventHandler(radioDelete_CheckedChanged);

		// radioRecycle
		radioRecycle.AutoSize = true;
		radioRecycle.BackColor = Color.Transparent;
		flowRem.SetFlowBreak(radioRecycle, true);
		radioRecycle.ImageAlign = ContentAlignment.MiddleLeft;
		radioRecycle.Location = new Point(12, 43);
		radioRecycle.Margin = new Padding(5, 0, 4, 15);
		radioRecycle.Name = "radioRecycle";
		radioRecycle.Size = new Size(224, 21);
		radioRecycle.TabIndex = 1;
		radioRecycle.Text = "Send duplicates to Recycle Bin";
		radioRecycle.TextImageRelation = TextImageRelation.ImageBeforeText;
		radioRecycle.UseVisualStyleBackColor = true;
		radioRecycle.CheckedChanged += new EventHandler(radioRecycle_CheckedChanged);

		// btnCancel
		btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		btnCancel.BackColor = Color.Transparent;
		// Clicking either button sets the form's DialogResult, which closes a modal dialog without
		// a Click handler.
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(412, 64);
		btnCancel.Margin = new Padding(4);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(107, 44);
		btnCancel.TabIndex = 2;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;

		// btnOk
		btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		btnOk.BackColor = Color.Transparent;
		btnOk.DialogResult = DialogResult.OK;
		btnOk.Location = new Point(412, 12);
		btnOk.Margin = new Padding(4);
		btnOk.Name = "btnOk";
		btnOk.Size = new Size(107, 44);
		btnOk.TabIndex = 3;
		btnOk.Text = "Ok";
		btnOk.UseVisualStyleBackColor = true;

		// labDo
		labDo.BackColor = Color.DimGray;
		labDo.Dock = DockStyle.Bottom;
		labDo.ForeColor = Color.White;
		labDo.Location = new Point(0, 228);
		labDo.Margin = new Padding(4, 0, 4, 0);
		labDo.Name = "labDo";
		labDo.Padding = new Padding(7, 0, 0, 0);
		labDo.Size = new Size(532, 25);
		labDo.TabIndex = 4;
		labDo.Text = "Files will be deleted in all but first location, for every group.";
		labDo.TextAlign = ContentAlignment.MiddleLeft;

		// radioMove
		radioMove.AutoSize = true;
		radioMove.BackColor = Color.Transparent;
		radioMove.ImageAlign = ContentAlignment.MiddleLeft;
		radioMove.Location = new Point(12, 83);
		radioMove.Margin = new Padding(5, 4, 4, 0);
		radioMove.Name = "radioMove";
		radioMove.Size = new Size(131, 21);
		radioMove.TabIndex = 5;
		radioMove.Text = "Move to a folder";
		radioMove.TextImageRelation = TextImageRelation.ImageBeforeText;
		radioMove.UseVisualStyleBackColor = true;
		radioMove.CheckedChanged += new EventHandler(radioMove_CheckedChanged);

		// radioKeep
		radioKeep.AutoSize = true;
		// Keep is the default selection mode. It is set before its handler is attached, so it
		// raises no handler, and radioRemove starts unchecked.
		radioKeep.Checked = true;
		radioKeep.Enabled = false;
		radioKeep.Location = new Point(166, 9);
		radioKeep.Margin = new Padding(4, 4, 13, 0);
		radioKeep.Name = "radioKeep";
		radioKeep.Size = new Size(119, 21);
		radioKeep.TabIndex = 7;
		radioKeep.TabStop = true;
		radioKeep.Text = "Keep selected";
		radioKeep.UseVisualStyleBackColor = true;
		radioKeep.CheckedChanged += new EventHandler(radioKeep_CheckedChanged);

		// radioRemove
		radioRemove.AutoSize = true;
		radioRemove.Enabled = false;
		radioRemove.Location = new Point(302, 9);
		radioRemove.Margin = new Padding(4, 4, 4, 0);
		radioRemove.Name = "radioRemove";
		radioRemove.Size = new Size(138, 21);
		radioRemove.TabIndex = 6;
		radioRemove.Text = "Remove selected";
		radioRemove.UseVisualStyleBackColor = true;
		radioRemove.CheckedChanged += new EventHandler(radioRemove_CheckedChanged);

		// checkSelection
		checkSelection.AutoSize = true;
		checkSelection.Location = new Point(15, 9);
		checkSelection.Margin = new Padding(10, 4, 10, 0);
		checkSelection.Name = "checkSelection";
		checkSelection.Size = new Size(137, 21);
		checkSelection.TabIndex = 5;
		checkSelection.Text = "Use my selection";
		checkSelection.UseVisualStyleBackColor = true;
		checkSelection.CheckedChanged += new EventHandler(checkSelection_CheckedChanged);

		// btnSet
		btnSet.AutoSize = true;
		btnSet.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		// Disabled until radioMove is checked; radioMove_CheckedChanged toggles it.
		btnSet.Enabled = false;
		flowRem.SetFlowBreak(btnSet, true);
		btnSet.Image = Properties.Resources.im_options;
		btnSet.Location = new Point(150, 79);
		btnSet.Margin = new Padding(3, 0, 3, 3);
		btnSet.Name = "btnSet";
		btnSet.Padding = new Padding(10, 2, 10, 2);
		btnSet.Size = new Size(74, 58);
		btnSet.TabIndex = 8;
		btnSet.UseVisualStyleBackColor = true;
		btnSet.Click += new EventHandler(btnSet_Click);

		// flowRem
		flowRem.BackColor = Color.Transparent;
		// The Add order sets the flow order. Flow breaks after radioDelete, radioRecycle and
		// btnSet put each on its own line, while radioMove and btnSet share a line.
		flowRem.Controls.Add(radioDelete);
		flowRem.Controls.Add(radioRecycle);
		flowRem.Controls.Add(radioMove);
		flowRem.Controls.Add(btnSet);
		flowRem.Dock = DockStyle.Fill;
		flowRem.Location = new Point(0, 0);
		flowRem.Margin = new Padding(4);
		flowRem.Name = "flowRem";
		flowRem.Padding = new Padding(7, 6, 0, 0);
		flowRem.Size = new Size(532, 112);
		flowRem.TabIndex = 12;

		// flowSel
		flowSel.AutoSize = true;
		flowSel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		flowSel.BackColor = Color.White;
		flowSel.Controls.Add(checkSelection);
		flowSel.Controls.Add(radioKeep);
		flowSel.Controls.Add(radioRemove);
		flowSel.Dock = DockStyle.Bottom;
		flowSel.Location = new Point(0, 188);
		flowSel.Name = "flowSel";
		flowSel.Padding = new Padding(5, 5, 5, 10);
		flowSel.Size = new Size(532, 40);
		flowSel.TabIndex = 8;

		// panDel
		panDel.BackColor = Color.Gainsboro;
		panDel.Controls.Add(btnOk);
		panDel.Controls.Add(btnCancel);
		panDel.Controls.Add(flowRem);
		panDel.Dock = DockStyle.Fill;
		panDel.Location = new Point(0, 1);
		panDel.Margin = new Padding(4);
		panDel.Name = "panDel";
		panDel.Size = new Size(532, 112);
		panDel.TabIndex = 8;
		panDel.Paint += new PaintEventHandler(panDel_Paint);

		// checkLib
		checkLib.AutoSize = true;
		checkLib.BackColor = Color.Gainsboro;
		checkLib.Dock = DockStyle.Bottom;
		checkLib.Location = new Point(0, 113);
		checkLib.Name = "checkLib";
		checkLib.Padding = new Padding(15, 10, 10, 10);
		checkLib.Size = new Size(532, 75);
		checkLib.TabIndex = 9;
		checkLib.Text = "Process library groups only.\r\nLibrary files are safe. Duplicates found elsewhere are processed.\r\nGroups not containing library files will remain in the list";
		checkLib.UseVisualStyleBackColor = false;
		checkLib.CheckedChanged += new EventHandler(checkLib_CheckedChanged);

		// FormDelete
		this.AutoScaleDimensions = new SizeF(8f, 16f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.Gray;
		this.ClientSize = new Size(532, 253);
		// Docked controls are laid out starting from the last one added. labDo takes the bottom
		// edge, flowSel sits above it, then checkLib, and panDel fills the rest, matching the
		// designer positions 228, 188, 113 and 1. Reordering these calls changes the stacking.
		this.Controls.Add(panDel);
		this.Controls.Add(checkLib);
		this.Controls.Add(flowSel);
		this.Controls.Add(labDo);
		this.ForeColor = Color.Black;
		this.Margin = new Padding(4);
		this.MaximizeBox = false;
		this.MaximumSize = new Size(800, 400);
		this.MinimizeBox = false;
		this.MinimumSize = new Size(550, 300);
		this.Name = "FormDelete";
		this.Padding = new Padding(0, 1, 0, 0);
		this.ShowInTaskbar = false;
		this.SizeGripStyle = SizeGripStyle.Hide;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Remove duplicates";
		this.Shown += new EventHandler(FormDelete_Shown);
		this.SizeChanged += new EventHandler(FormDelete_SizeChanged);
		flowRem.ResumeLayout(false);
		flowRem.PerformLayout();
		flowSel.ResumeLayout(false);
		flowSel.PerformLayout();
		panDel.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}	// class
}	// namespace
