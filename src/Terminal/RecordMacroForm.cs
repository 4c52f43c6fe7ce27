/*
 * Builds a fixed dialog whose Record and Cancel buttons close it with OK or Cancel. The caller
 * fills and reads the public FileNameBox and TitleBox, and the form handles no input itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Starts a macro recording: the file to record into (FileNameBox, proposed by the caller) and
    /// the macro's title (TitleBox).
    /// </summary>
    public class RecordMacroForm : Form
    {
        public TextBox FileNameBox;
        public TextBox TitleBox;
        private Label label1;
        private Label label2;
        private Button okButton;
        private Button cancelButton;

        public RecordMacroForm(TerminalForm f)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            FileNameBox = new TextBox();
            TitleBox = new TextBox();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Title:";
            TitleBox.Location = new Point(80, 12);
            TitleBox.Name = "TitleBox";
            TitleBox.Size = new Size(342, 20);
            label2.AutoSize = true;
            label2.Location = new Point(12, 44);
            label2.Name = "label2";
            label2.Text = "File:";
            FileNameBox.Location = new Point(80, 41);
            FileNameBox.Name = "FileNameBox";
            FileNameBox.Size = new Size(342, 20);
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(266, 74);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "Record";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(347, 74);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(434, 108);
            Controls.Add(label1);
            Controls.Add(TitleBox);
            Controls.Add(label2);
            Controls.Add(FileNameBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RecordMacroForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Record macro";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
