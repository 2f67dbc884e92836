/*
 * Asks the user to confirm a message, and the Ok and Cancel buttons close it with DialogResult.OK
 * or DialogResult.Cancel. The constructor sets the message and a font two points larger than the
 * message-box font. It also swaps the question image for a warning image when warn is true. The
 * content panel paints a White-to-Silver gradient through Draw.Gradient.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace XDF
{
    public class FormConfirm : Form
    {
        private IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private Label labMessage;
        private Panel panCon;
        private Panel panIm;

        public FormConfirm(string text, bool warn)
        {
            InitializeComponent();
            Icon = Properties.Resources.edf64;
            Font = SystemFonts.MessageBoxFont;
            labMessage.Font = new Font(Font.FontFamily.Name, Font.SizeInPoints + 2);
            if (warn) panIm.BackgroundImage = Properties.Resources.im_warn;
            Text = Application.ProductName;
            // Centres on the owner the dialog is shown with, or on the screen when it has none.
            StartPosition = FormStartPosition.CenterParent;
            labMessage.Text = text;
        }
        private void FormConfirm_Shown(object sender, EventArgs e)
        {
            // panIm is docked to the bottom, so cutting its height from 74 to 48 lowers its top
            // edge by 26 pixels.
            labMessage.Focus(); panIm.Height = 48;
        }
        private void panCon_Paint(object sender, PaintEventArgs e)
        {
            Draw.Gradient(panCon, Color.White, Color.Silver, 90, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
            // The message font is made in the constructor, and no control disposes it.
            if (disposing) labMessage.Font.Dispose();
        }

        private void InitializeComponent()
        {
            btnOk = new Button();
            btnCancel = new Button();
            labMessage = new Label();
            panCon = new Panel();
            panIm = new Panel();
            panCon.SuspendLayout();
            SuspendLayout();
            // btnOk
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.BackColor = Color.Transparent;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(315, 81);
            btnOk.Margin = new Padding(4, 5, 4, 5);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(150, 46);
            btnOk.TabIndex = 1;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.BackColor = Color.Transparent;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(474, 81);
            btnCancel.Margin = new Padding(4, 5, 4, 5);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(150, 46);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // labMessage
            labMessage.AutoSize = true;
            labMessage.BackColor = Color.Transparent;
            labMessage.Location = new Point(15, 15);
            labMessage.Margin = new Padding(4, 0, 4, 0);
            labMessage.Name = "labMessage";
            labMessage.Size = new Size(17, 20);
            labMessage.TabIndex = 3;
            labMessage.Text = "..";
            // panCon
            panCon.BackColor = Color.Silver;
            panCon.Controls.Add(btnOk);
            panCon.Controls.Add(btnCancel);
            panCon.Controls.Add(labMessage);
            panCon.Controls.Add(panIm);
            panCon.Dock = DockStyle.Fill;
            panCon.Location = new Point(0, 2);
            panCon.Margin = new Padding(4, 5, 4, 5);
            panCon.Name = "panCon";
            panCon.Size = new Size(642, 143);
            panCon.TabIndex = 4;
            panCon.Paint += new PaintEventHandler(panCon_Paint);
            // panIm
            panIm.BackColor = Color.Transparent;
            panIm.BackgroundImage = Properties.Resources.im_ask;
            panIm.BackgroundImageLayout = ImageLayout.None;
            panIm.Dock = DockStyle.Bottom;
            panIm.Location = new Point(0, 69);
            panIm.Margin = new Padding(4, 5, 4, 5);
            panIm.Name = "panIm";
            panIm.Size = new Size(642, 74);
            panIm.TabIndex = 4;
            // FormConfirm
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Gray;
            ClientSize = new Size(642, 145);
            Controls.Add(panCon);
            ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4, 5, 4, 5);
            MaximizeBox = false;
            MaximumSize = new Size(664, 201);
            MinimizeBox = false;
            Name = "FormConfirm";
            Padding = new Padding(0, 2, 0, 0);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Shown += new EventHandler(FormConfirm_Shown);
            panCon.ResumeLayout(false);
            panCon.PerformLayout();
            ResumeLayout(false);
        }
    }
}
