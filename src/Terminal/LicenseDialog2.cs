/*
 * Lays out a fixed-size notice with one OK button that answers both Enter and Escape, each
 * returning DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// The notice shown at start and in place of About while no valid licence is entered.
    /// </summary>
    public class LicenseDialog2 : Form
    {
        private Label label1;
        private Button okButton;

        public LicenseDialog2(TerminalForm f)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            okButton = new Button();
            SuspendLayout();
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Size = new Size(300, 48);
            label1.Text = "This copy is not licensed. Enter your licence under Tools > License.";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(237, 66);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            AcceptButton = okButton;
            CancelButton = okButton;
            ClientSize = new Size(324, 100);
            Controls.Add(label1);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseDialog2";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Unlicensed";
            ResumeLayout(false);
        }
    }
}
