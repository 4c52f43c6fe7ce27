/*
 * A fixed modal dialog; the two text boxes are public and nothing in this class fills them, and
 * its one button both accepts and cancels, returning OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Shows where the user configuration (a) and the program (A) are, read-only so they can be
    /// copied.
    /// </summary>
    public class DetailsDialog : Form
    {
        public TextBox a;
        public TextBox A;
        private Label label1;
        private Label label2;
        private Button closeButton;

        public DetailsDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            a = new TextBox();
            A = new TextBox();
            closeButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Text = "Configuration file:";
            a.Location = new Point(12, 30);
            a.Name = "a";
            a.ReadOnly = true;
            a.Size = new Size(460, 20);
            label2.AutoSize = true;
            label2.Location = new Point(12, 60);
            label2.Name = "label2";
            label2.Text = "Program:";
            A.Location = new Point(12, 78);
            A.Name = "A";
            A.ReadOnly = true;
            A.Size = new Size(460, 20);
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Location = new Point(397, 110);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(75, 23);
            closeButton.Text = "Close";
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = new Size(484, 144);
            Controls.Add(label1);
            Controls.Add(a);
            Controls.Add(label2);
            Controls.Add(A);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DetailsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Details";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
