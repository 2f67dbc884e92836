/*
 * Shows a resizable dialog with four tab pages of read-only rich text, three of them loaded from
 * the form's resources. The Ok button closes it with DialogResult.OK. Links clicked in the About
 * text go to PELRIMEX.Run.Web, and the form repaints on each resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace XDF
{
    public class FormAbout : Form
    {
        private IContainer components;
        private Button btnOk;
        private Panel panAbout;
        private TabControl tabAbout;
        private TabPage pageAbout;
        private TabPage pageLicense;
        private TabPage pageChanges;
        private RichTextBox rtboxAbout;
        private RichTextBox rtboxChanges;
        private RichTextBox rtboxLicense;
        private TabPage pageCredits;
        private RichTextBox rtboxCredits;

        public FormAbout()
        {
            InitializeComponent();
            Icon = Properties.Resources.edf64;
            // Set after InitializeComponent, so child controls with no font of their own take the
            // system message-box font.
            Font = SystemFonts.MessageBoxFont;
        }

        private void About_Shown(object sender, EventArgs e)
        {
            panAbout.Focus();
        }
        private void rtboxAbout_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            PELRIMEX.Run.Web(e.LinkText, true);
        }
        private void FormAbout_SizeChanged(object sender, EventArgs e)
        {
            // Refresh invalidates the form and its children and repaints them at once.
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAbout));
            btnOk = new Button();
            panAbout = new Panel();
            tabAbout = new TabControl();
            pageAbout = new TabPage();
            rtboxAbout = new RichTextBox();
            pageChanges = new TabPage();
            rtboxChanges = new RichTextBox();
            pageCredits = new TabPage();
            rtboxCredits = new RichTextBox();
            pageLicense = new TabPage();
            rtboxLicense = new RichTextBox();
            panAbout.SuspendLayout();
            tabAbout.SuspendLayout();
            pageAbout.SuspendLayout();
            pageChanges.SuspendLayout();
            pageCredits.SuspendLayout();
            pageLicense.SuspendLayout();
            SuspendLayout();
            // btnOk
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(536, 429);
            btnOk.Margin = new Padding(4, 5, 4, 5);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(180, 40);
            btnOk.TabIndex = 0;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            // panAbout
            panAbout.BackColor = Color.Silver;
            panAbout.Controls.Add(btnOk);
            panAbout.Controls.Add(tabAbout);
            panAbout.Dock = DockStyle.Fill;
            panAbout.ForeColor = Color.Black;
            panAbout.Location = new Point(0, 1);
            panAbout.Margin = new Padding(4, 5, 4, 5);
            panAbout.Name = "panAbout";
            panAbout.Size = new Size(726, 494);
            panAbout.TabIndex = 1;
            // tabAbout
            tabAbout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabAbout.Controls.Add(pageAbout);
            tabAbout.Controls.Add(pageChanges);
            tabAbout.Controls.Add(pageCredits);
            tabAbout.Controls.Add(pageLicense);
            tabAbout.Location = new Point(4, 5);
            tabAbout.Margin = new Padding(4, 5, 4, 5);
            tabAbout.Name = "tabAbout";
            tabAbout.Padding = new Point(25, 10);
            tabAbout.SelectedIndex = 0;
            tabAbout.Size = new Size(717, 409);
            tabAbout.TabIndex = 10;
            // pageAbout
            pageAbout.BackColor = Color.White;
            pageAbout.Controls.Add(rtboxAbout);
            pageAbout.ForeColor = Color.Black;
            pageAbout.Location = new Point(4, 43);
            pageAbout.Margin = new Padding(4, 5, 4, 5);
            pageAbout.Name = "pageAbout";
            pageAbout.Padding = new Padding(4, 5, 4, 5);
            pageAbout.Size = new Size(709, 362);
            pageAbout.TabIndex = 0;
            pageAbout.Text = "About";
            // rtboxAbout
            rtboxAbout.BackColor = Color.White;
            rtboxAbout.BorderStyle = BorderStyle.None;
            rtboxAbout.Dock = DockStyle.Fill;
            rtboxAbout.ForeColor = Color.Black;
            rtboxAbout.Location = new Point(4, 5);
            rtboxAbout.Margin = new Padding(4, 5, 4, 5);
            rtboxAbout.Name = "rtboxAbout";
            rtboxAbout.ReadOnly = true;
            rtboxAbout.Size = new Size(701, 352);
            rtboxAbout.TabIndex = 0;
            rtboxAbout.Text = resources.GetString("rtboxAbout.Text");
            rtboxAbout.LinkClicked += new LinkClickedEventHandler(rtboxAbout_LinkClicked);
            // pageChanges
            pageChanges.BackColor = Color.White;
            pageChanges.Controls.Add(rtboxChanges);
            pageChanges.Location = new Point(4, 43);
            pageChanges.Margin = new Padding(4, 5, 4, 5);
            pageChanges.Name = "pageChanges";
            pageChanges.Padding = new Padding(4, 5, 4, 5);
            pageChanges.Size = new Size(709, 362);
            pageChanges.TabIndex = 2;
            pageChanges.Text = "Changes";
            // rtboxChanges
            rtboxChanges.BackColor = Color.White;
            rtboxChanges.BorderStyle = BorderStyle.None;
            rtboxChanges.Dock = DockStyle.Fill;
            rtboxChanges.ForeColor = Color.Black;
            rtboxChanges.Location = new Point(4, 5);
            rtboxChanges.Margin = new Padding(4, 5, 4, 5);
            rtboxChanges.Name = "rtboxChanges";
            rtboxChanges.ReadOnly = true;
            rtboxChanges.Size = new Size(701, 352);
            rtboxChanges.TabIndex = 1;
            rtboxChanges.Text = resources.GetString("rtboxChanges.Text");
            // pageCredits
            pageCredits.BackColor = Color.White;
            pageCredits.Controls.Add(rtboxCredits);
            pageCredits.Location = new Point(4, 43);
            pageCredits.Margin = new Padding(4, 5, 4, 5);
            pageCredits.Name = "pageCredits";
            pageCredits.Padding = new Padding(4, 5, 4, 5);
            pageCredits.Size = new Size(709, 362);
            pageCredits.TabIndex = 3;
            pageCredits.Text = "Credits";
            // rtboxCredits
            rtboxCredits.BackColor = Color.White;
            rtboxCredits.BorderStyle = BorderStyle.None;
            rtboxCredits.Dock = DockStyle.Fill;
            rtboxCredits.ForeColor = Color.Black;
            rtboxCredits.Location = new Point(4, 5);
            rtboxCredits.Margin = new Padding(4, 5, 4, 5);
            rtboxCredits.Name = "rtboxCredits";
            rtboxCredits.ReadOnly = true;
            rtboxCredits.Size = new Size(701, 352);
            rtboxCredits.TabIndex = 1;
            rtboxCredits.Text = "Developer:\n- Jordan K.\n\nDonors:\n- Sam T.\n- Robin L.\n- Casey N.\n- Morgan W.\n- Taylor Q.\n- Riley J., Avery C., Quinn M.,\n- Drew P., Jamie S., Parker B.\n\nA warm thank you to you all.";
            // pageLicense
            pageLicense.BackColor = Color.White;
            pageLicense.Controls.Add(rtboxLicense);
            pageLicense.ForeColor = Color.Black;
            pageLicense.Location = new Point(4, 43);
            pageLicense.Margin = new Padding(4, 5, 4, 5);
            pageLicense.Name = "pageLicense";
            pageLicense.Padding = new Padding(4, 5, 4, 5);
            pageLicense.Size = new Size(709, 362);
            pageLicense.TabIndex = 1;
            pageLicense.Text = "License";
            // rtboxLicense
            rtboxLicense.BackColor = Color.White;
            rtboxLicense.BorderStyle = BorderStyle.None;
            rtboxLicense.Dock = DockStyle.Fill;
            rtboxLicense.ForeColor = Color.Black;
            rtboxLicense.Location = new Point(4, 5);
            rtboxLicense.Margin = new Padding(4, 5, 4, 5);
            rtboxLicense.Name = "rtboxLicense";
            rtboxLicense.ReadOnly = true;
            rtboxLicense.Size = new Size(701, 352);
            rtboxLicense.TabIndex = 1;
            rtboxLicense.Text = resources.GetString("rtboxLicense.Text");
            // FormAbout
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Gray;
            ClientSize = new Size(726, 495);
            Controls.Add(panAbout);
            ForeColor = Color.Black;
            Margin = new Padding(4, 5, 4, 5);
            MinimizeBox = false;
            MinimumSize = new Size(741, 522);
            Name = "FormAbout";
            Padding = new Padding(0, 1, 0, 0);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Exact Duplicate Finder";
            Shown += new EventHandler(About_Shown);
            SizeChanged += new EventHandler(FormAbout_SizeChanged);
            panAbout.ResumeLayout(false);
            tabAbout.ResumeLayout(false);
            pageAbout.ResumeLayout(false);
            pageChanges.ResumeLayout(false);
            pageCredits.ResumeLayout(false);
            pageLicense.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
