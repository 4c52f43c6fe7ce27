/*
 * Edits two settings on the main form: whether traffic is logged and the log file path. The
 * constructor copies the current values into the controls, OK validates and writes both back, and
 * Cancel leaves the form unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Turns the traffic log on and off and names its file (TerminalForm.LogEnabled and
    /// DefaultTitle, kept by save_config). WriteTrafficLog writes the dump.
    /// </summary>
    public class TrafficLogDialog : Form
    {
        private TerminalForm m_form;
        private CheckBox logCheckBox;
        private Label label1;
        private TextBox fileBox;
        private Button browseButton;
        private Button okButton;
        private Button cancelButton;

        public TrafficLogDialog(TerminalForm f)
        {
            m_form = f;
            InitializeComponent();
            logCheckBox.Checked = m_form.LogEnabled;
            fileBox.Text = m_form.DefaultTitle;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = fileBox.Text;
                // The file is only chosen here, not written, so an existing log can be picked
                // without an overwrite warning.
                dialog.OverwritePrompt = false;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A path is needed only when logging is on; logging can be turned off with an empty
            // path, and the path is stored trimmed either way.
            if (logCheckBox.Checked && fileBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Choose the file the traffic is logged to.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            m_form.LogEnabled = logCheckBox.Checked;
            m_form.DefaultTitle = fileBox.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            logCheckBox = new CheckBox();
            label1 = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            logCheckBox.AutoSize = true;
            logCheckBox.Location = new Point(12, 12);
            logCheckBox.Name = "logCheckBox";
            logCheckBox.Text = "Log all data traffic";
            label1.AutoSize = true;
            label1.Location = new Point(12, 42);
            label1.Name = "label1";
            label1.Text = "Log file:";
            fileBox.Location = new Point(12, 60);
            fileBox.Name = "fileBox";
            fileBox.Size = new Size(330, 20);
            browseButton.Location = new Point(348, 58);
            browseButton.Name = "browseButton";
            browseButton.Size = new Size(75, 23);
            browseButton.Text = "Browse...";
            browseButton.Click += new EventHandler(browseButton_Click);
            okButton.Location = new Point(267, 94);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(348, 94);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(435, 128);
            Controls.Add(logCheckBox);
            Controls.Add(label1);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TrafficLogDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Log traffic";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
