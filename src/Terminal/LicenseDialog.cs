/*
 * A modal form with two public text boxes that nothing here fills or reads. OK and Cancel only set
 * DialogResult, without checking what was typed, and Enter and Escape trigger them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Takes the licensed name (textBox1) and the licence key (textBox2). The caller stores them
    /// on OK; the key is checked later by TerminalForm.check_license.
    /// </summary>
    public class LicenseDialog : Form
    {
        public TextBox textBox1;
        public TextBox textBox2;
        private Label label1;
        private Label label2;
        private Button okButton;
        private Button cancelButton;

        public LicenseDialog(TerminalForm f)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            textBox1 = new TextBox();
            textBox2 = new TextBox();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Registered name:";
            label2.AutoSize = true;
            label2.Location = new Point(12, 44);
            label2.Name = "label2";
            label2.Text = "Licence key:";
            textBox1.Location = new Point(120, 12);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(220, 20);
            textBox2.Location = new Point(120, 41);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(220, 20);
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(184, 74);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(265, 74);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(354, 108);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(textBox1);
            Controls.Add(textBox2);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "License";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
