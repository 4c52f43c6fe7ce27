/*
 * Writes a Windows shell shortcut (.lnk) through the WSH COM object that starts the running
 * assembly with the chosen profile's name after the session switch string. The constructor fills
 * the drop-down from the main form's Sessions array. Browse proposes a desktop file named after
 * the profile. Save checks the input, writes the shortcut, and closes the dialog with OK only when
 * the write succeeds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace Terminal
{
    /// <summary>
    /// Saves a shortcut that starts this program connected to the chosen session, through the
    /// session switch that do_command_parameters reads.
    /// </summary>
    public class ShortcutsDialog : Form
    {
        private TerminalForm m_form;
        private Label label1;
        private ComboBox sessionBox;
        private Label label2;
        private TextBox fileBox;
        private Button browseButton;
        private Button saveButton;
        private Button cancelButton;

        public ShortcutsDialog(TerminalForm f)
        {
            m_form = f;
            InitializeComponent();
            for (int i = 0; i < m_form.Sessions.Length; i++)
            {
                // Only in-use profiles with a non-empty name are listed, so list positions differ
                // from Sessions indexes; Save therefore uses the name text, never the index.
                if (m_form.Sessions[i].InUse && m_form.Sessions[i].Name.Length > 0)
                    sessionBox.Items.Add(m_form.Sessions[i].Name);
            }
            // Preselects the first profile; with none listed SelectedIndex stays -1 and Save
            // refuses.
            if (sessionBox.Items.Count > 0)
                sessionBox.SelectedIndex = 0;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Shortcut|*.lnk";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // A profile named "Host A" suggests "Host A.lnk".
                dialog.FileName = sessionBox.Text + ".lnk";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Both a profile and a non-blank path are required; the path is trimmed again when
            // used.
            if (sessionBox.SelectedIndex < 0 || fileBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Choose a session and the file to save the shortcut in.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string program = Assembly.GetExecutingAssembly().Location;
            try
            {
                // CreateShortcut only builds the object in memory; nothing is written until Save,
                // and a failure there is shown and leaves the dialog open.
                IWshShortcut shortcut = (IWshShortcut)new WshShell().CreateShortcut(fileBox.Text.Trim());
                shortcut.TargetPath = program;
                // Quoting keeps a name with spaces as one argument: "Host A" yields the switch, a
                // space, then "Host A" in quotes.
                shortcut.Arguments = AppStrings.Messages.dt() + " \"" + sessionBox.Text + "\"";
                shortcut.WorkingDirectory = Path.GetDirectoryName(program);
                shortcut.Description = sessionBox.Text;
                shortcut.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            sessionBox = new ComboBox();
            label2 = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            saveButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Session:";
            sessionBox.DropDownStyle = ComboBoxStyle.DropDownList;
            sessionBox.Location = new Point(80, 12);
            sessionBox.Name = "sessionBox";
            sessionBox.Size = new Size(262, 21);
            label2.AutoSize = true;
            label2.Location = new Point(12, 46);
            label2.Name = "label2";
            label2.Text = "Shortcut:";
            fileBox.Location = new Point(80, 43);
            fileBox.Name = "fileBox";
            fileBox.Size = new Size(262, 20);
            browseButton.Location = new Point(348, 41);
            browseButton.Name = "browseButton";
            browseButton.Size = new Size(75, 23);
            browseButton.Text = "Browse...";
            browseButton.Click += new EventHandler(browseButton_Click);
            saveButton.Location = new Point(267, 76);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(75, 23);
            saveButton.Text = "Save";
            saveButton.Click += new EventHandler(saveButton_Click);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(348, 76);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = saveButton;
            CancelButton = cancelButton;
            ClientSize = new Size(435, 110);
            Controls.Add(label1);
            Controls.Add(sessionBox);
            Controls.Add(label2);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(saveButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShortcutsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save shortcut";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
