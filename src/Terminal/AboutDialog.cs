/*
 * A fixed-size modal About box; the constructor puts the product name and version in the top
 * label, and the single OK button serves as both the accept and the cancel button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// About box, shown only with a valid licence: the licensed name (A) and the licence type (a).
    /// </summary>
    public class AboutDialog : Form
    {
        public Label A;
        public Label a;
        private Label label1;
        private Button okButton;

        public AboutDialog(TerminalForm f)
        {
            InitializeComponent();
            label1.Text = Application.ProductName + " " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            A = new Label();
            a = new Label();
            okButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            A.AutoSize = true;
            A.Location = new Point(12, 36);
            A.Name = "A";
            a.AutoSize = true;
            a.Location = new Point(12, 58);
            a.Name = "a";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(217, 84);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            AcceptButton = okButton;
            CancelButton = okButton;
            ClientSize = new Size(304, 118);
            Controls.Add(label1);
            Controls.Add(A);
            Controls.Add(a);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
