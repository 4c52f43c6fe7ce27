/*
 * Shows a dialog that builds an IND$FILE PUT or GET command from a local file name, a host data
 * set, a host system and the text, CRLF and append options, then types it into the session through
 * the form's Emulator. ReceiveChannel reuses the same dialog with the receive flag set, which
 * switches the command verb, the file dialog and the visible message box. The field values are
 * read from properties of the TerminalForm and written back to them, so the next dialog opens with
 * the last choices. Progress, state and close calls are ignored once the dialog is disposed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Sends a file to the host with IND$FILE. It collects the local file, the host data set, the
    /// host system, text or binary, CRLF and append (kept in the form's TerminalType, HostName,
    /// DeviceName, AutoWrap, LocalEcho and IsInputLocked), types the IND$FILE command at the host
    /// cursor and presses Enter. The transfer itself runs in the Emulator, which reports back
    /// through the form: UpdateProgress per block, RefreshState when the keyboard is free again
    /// and CloseTransfer at the end.
    /// </summary>
    public class SendChannel : Form
    {
        protected TerminalForm m_form;
        /// <summary>
        /// Set once by the constructor; true makes this a GET dialog.
        /// </summary>
        private readonly bool receive;
        /// <summary>
        /// Running byte total shown in progressLabel, zeroed at each start.
        /// </summary>
        private int transferred;
        private Label label1;
        private TextBox fileBox;
        private Button browseButton;
        private Label label2;
        private TextBox dataSetBox;
        private Label label3;
        private ComboBox hostBox;
        private CheckBox textBox;
        private CheckBox crlfBox;
        private CheckBox appendBox;
        private Label progressLabel;
        protected TextBox messageBox;
        private Button startButton;
        private Button closeButton;

        public SendChannel(TerminalForm f) : this(f, false)
        {
        }

        protected SendChannel(TerminalForm f, bool receive)
        {
            m_form = f;
            this.receive = receive;
            InitializeComponent();
            Text = receive ? "Receive file from host" : "Send file to host";
            messageBox.Visible = receive;
            fileBox.Text = m_form.TerminalType;
            dataSetBox.Text = m_form.HostName;
            // FindStringExact gives -1 when the stored name is not in the list, so the choice
            // falls back to the first entry, TSO.
            hostBox.SelectedIndex = Math.Max(0, hostBox.FindStringExact(m_form.DeviceName));
            textBox.Checked = m_form.AutoWrap;
            crlfBox.Checked = m_form.LocalEcho;
            appendBox.Checked = m_form.IsInputLocked;
            RefreshState();
        }

        /// <summary>Adds one block's byte count to the total shown.</summary>
        public void UpdateProgress(int count)
        {
            if (IsDisposed)
                return;
            // For example, blocks of 2000 and 1500 bytes show "3500 bytes".
            transferred += count;
            progressLabel.Text = transferred + " bytes";
        }

        public void CloseTransfer()
        {
            if (!IsDisposed)
                Close();
        }

        /// <summary>Start is possible while connected and the keyboard is free.</summary>
        public void RefreshState()
        {
            if (!IsDisposed)
                startButton.Enabled = m_form.Connection.IsConnected() && m_form.Emulator.KeyboardLocked;
        }

        /// <summary>The IND$FILE command for the chosen host system.</summary>
        private string BuildCommand()
        {
            string options = (textBox.Checked ? " ASCII" : "") + (crlfBox.Checked ? " CRLF" : "");
            // APPEND is added only for a send.
            if (appendBox.Checked && !receive)
                options += " APPEND";
            string command = "IND$FILE " + (receive ? "GET " : "PUT ") + dataSetBox.Text.Trim();
            // Index 0 is TSO, where the options follow the data set directly; the other systems
            // get them after an opening parenthesis, so VM/CMS with text and CRLF gives "IND$FILE
            // PUT name ( ASCII CRLF".
            if (hostBox.SelectedIndex <= 0)
                return command + options;
            return command + " (" + options;
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            string local = fileBox.Text.Trim();
            if (local.Length == 0 || dataSetBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Name both the local file and the host data set.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only a send needs the local file to exist already.
            if (!receive && !File.Exists(local))
            {
                MessageBox.Show(this, "The file " + local + " does not exist.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The choices are stored on the form before sending, even if the transfer later fails.
            m_form.TerminalType = local;
            m_form.HostName = dataSetBox.Text.Trim();
            m_form.DeviceName = hostBox.Text;
            m_form.AutoWrap = textBox.Checked;
            m_form.LocalEcho = crlfBox.Checked;
            m_form.IsInputLocked = appendBox.Checked;
            try
            {
                // The Emulator always appends what it receives, so a new copy starts empty.
                if (receive && !appendBox.Checked && File.Exists(local))
                    File.Delete(local);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            transferred = 0;
            progressLabel.Text = "";
            messageBox.Text = "";
            m_form.Emulator.SendSequence(BuildCommand(), "");
            // Any reply the Emulator has ready after typing the command goes out to the host at
            // once.
            byte[] reply = m_form.Emulator.TakeResponse();
            if (reply != null && reply.Length != 0)
                m_form.SendEscaped(reply, reply.Length);
            // Start stays off until RefreshState turns it on again.
            startButton.Enabled = false;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // A receive picks a file to write, a send a file to read.
            FileDialog dialog = receive ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            using (dialog)
            {
                dialog.FileName = fileBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// The order of the hostBox items matters, because BuildCommand treats index 0 as TSO.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            label2 = new Label();
            dataSetBox = new TextBox();
            label3 = new Label();
            hostBox = new ComboBox();
            textBox = new CheckBox();
            crlfBox = new CheckBox();
            appendBox = new CheckBox();
            progressLabel = new Label();
            messageBox = new TextBox();
            startButton = new Button();
            closeButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Local file:";
            fileBox.Location = new Point(100, 12);
            fileBox.Name = "fileBox";
            fileBox.Size = new Size(242, 20);
            browseButton.Location = new Point(348, 10);
            browseButton.Name = "browseButton";
            browseButton.Size = new Size(75, 23);
            browseButton.Text = "Browse...";
            browseButton.Click += new EventHandler(browseButton_Click);
            label2.AutoSize = true;
            label2.Location = new Point(12, 44);
            label2.Name = "label2";
            label2.Text = "Host data set:";
            dataSetBox.Location = new Point(100, 41);
            dataSetBox.Name = "dataSetBox";
            dataSetBox.Size = new Size(242, 20);
            label3.AutoSize = true;
            label3.Location = new Point(12, 73);
            label3.Name = "label3";
            label3.Text = "Host system:";
            hostBox.DropDownStyle = ComboBoxStyle.DropDownList;
            hostBox.Items.AddRange(new object[] { "TSO", "VM/CMS", "CICS" });
            hostBox.Location = new Point(100, 70);
            hostBox.Name = "hostBox";
            hostBox.Size = new Size(120, 21);
            textBox.AutoSize = true;
            textBox.Location = new Point(100, 98);
            textBox.Name = "textBox";
            textBox.Text = "Text (ASCII)";
            crlfBox.AutoSize = true;
            crlfBox.Location = new Point(200, 98);
            crlfBox.Name = "crlfBox";
            crlfBox.Text = "CRLF";
            appendBox.AutoSize = true;
            appendBox.Location = new Point(270, 98);
            appendBox.Name = "appendBox";
            appendBox.Text = "Append";
            progressLabel.AutoSize = true;
            progressLabel.Location = new Point(12, 126);
            progressLabel.Name = "progressLabel";
            messageBox.Location = new Point(12, 146);
            messageBox.Multiline = true;
            messageBox.Name = "messageBox";
            messageBox.ReadOnly = true;
            messageBox.Size = new Size(411, 40);
            startButton.Location = new Point(267, 196);
            startButton.Name = "startButton";
            startButton.Size = new Size(75, 23);
            startButton.Text = "Start";
            startButton.Click += new EventHandler(startButton_Click);
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(348, 196);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(75, 23);
            closeButton.Text = "Close";
            AcceptButton = startButton;
            CancelButton = closeButton;
            ClientSize = new Size(435, 230);
            Controls.Add(label1);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(label2);
            Controls.Add(dataSetBox);
            Controls.Add(label3);
            Controls.Add(hostBox);
            Controls.Add(textBox);
            Controls.Add(crlfBox);
            Controls.Add(appendBox);
            Controls.Add(progressLabel);
            Controls.Add(messageBox);
            Controls.Add(startButton);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SendChannel";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// Receives a file from the host with IND$FILE; the same front end as SendChannel, which also
    /// shows the host's closing message.
    /// </summary>
    public class ReceiveChannel : SendChannel
    {
        public ReceiveChannel(TerminalForm f) : base(f, true)
        {
        }

        /// <summary>
        /// Appends host text to the read-only message box, which only a receive shows.
        /// </summary>
        public void AddMessage(string message)
        {
            if (!IsDisposed)
                messageBox.AppendText(message);
        }
    }
}
