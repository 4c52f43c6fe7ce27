/*
 * Edits go straight into TerminalForm.Sessions as they are typed, with no copy and no undo. A slot
 * is listed only while its InUse flag is set; New reuses the first free slot, and Delete just
 * clears InUse. current mirrors the selected row's slot, and loading keeps field_Changed from
 * writing while ShowSession fills the fields. Connect checks the address and port, closes any live
 * connection, stores the slot as CurrentSessionIndex, closes the dialog and calls the form's
 * Connect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// The session manager over TerminalForm.Sessions: lists the sessions in use, creates, edits
    /// and deletes them, and connects the chosen one. Every change is made in place in Sessions;
    /// the form's save_config keeps it.
    /// </summary>
    public class ConnectDialog : Form
    {
        private TerminalForm m_form;
        /// <summary>
        /// Index into Sessions of the session shown, or -1 when nothing is selected; every handler
        /// that writes checks it first.
        /// </summary>
        private int current = -1;
        /// <summary>
        /// Set while ShowSession copies a session into the boxes. Each assignment raises
        /// TextChanged or CheckedChanged, and field_Changed writes all fields, so without this flag
        /// setting nameBox first would copy the previous session's address into the new one.
        /// </summary>
        private bool loading;
        private ListBox sessionList;
        private Button newButton;
        private Button deleteButton;
        private Button connectButton;
        private Button closeButton;
        private TextBox nameBox;
        private TextBox addressBox;
        private TextBox portBox;
        private TextBox termTypeBox;
        private TextBox luNameBox;
        private CheckBox sslBox;
        private CheckBox certificateBox;
        private CheckBox tn3270eBox;
        private CheckBox exitOnSessionBox;
        private CheckBox confirmExitBox;
        private CheckBox keepAliveBox;
        private CheckBox defaultHostBox;
        private CheckBox autoLoginBox;
        private TextBox userBox;
        private TextBox passwordBox;

        public ConnectDialog(TerminalForm f)
        {
            m_form = f;
            InitializeComponent();
            // Opens on the form's current session, or on the first listed one if that slot is not
            // in use.
            FillList(m_form.CurrentSessionIndex);
        }

        /// <summary>Lists the sessions in use and selects the slot given, if it is listed.</summary>
        private void FillList(int select)
        {
            sessionList.Items.Clear();
            for (int i = 0; i < m_form.Sessions.Length; i++)
            {
                if (m_form.Sessions[i].InUse)
                {
                    // Rows hold Slot objects, not strings, so a row maps back to its slot even
                    // though unused slots are skipped: with slots 0 and 2 in use, row 1 is slot 2.
                    int row = sessionList.Items.Add(new Slot(m_form, i));
                    if (i == select)
                        sessionList.SelectedIndex = row;
                }
            }
            if (sessionList.SelectedIndex < 0 && sessionList.Items.Count > 0)
                sessionList.SelectedIndex = 0;
            // Called directly so that current and the boxes follow the rebuilt list, including an
            // empty list, which leaves current at -1.
            ShowSession();
        }

        private void ShowSession()
        {
            Slot slot = sessionList.SelectedItem as Slot;
            current = slot == null ? -1 : slot.Index;
            loading = true;
            foreach (Control c in Controls)
            {
                // With no session selected, every box, Delete and Connect are disabled, but the
                // list, New and Close stay usable so a session can still be created.
                if (c != sessionList && c != newButton && c != closeButton && !(c is Label))
                    c.Enabled = current >= 0;
            }
            if (current >= 0)
            {
                Session s = m_form.Sessions[current];
                nameBox.Text = s.Name;
                addressBox.Text = s.Address;
                portBox.Text = s.Port.ToString();
                termTypeBox.Text = s.TermType;
                luNameBox.Text = s.LuName;
                sslBox.Checked = s.UseSsl;
                certificateBox.Checked = s.Certificate;
                tn3270eBox.Checked = s.UseTn3270e;
                exitOnSessionBox.Checked = s.ExitOnSession;
                confirmExitBox.Checked = s.ConfirmExit;
                keepAliveBox.Checked = s.SendKeepAlive;
                defaultHostBox.Checked = s.UseAsDefaultHost;
                autoLoginBox.Checked = s.AutoLogin;
                userBox.Text = s.AutoUser;
                passwordBox.Text = s.AutoPassword;
            }
            loading = false;
        }

        /// <summary>Writes the fields into the selected session.</summary>
        private void field_Changed(object sender, EventArgs e)
        {
            if (loading || current < 0)
                return;
            // Writes every field, not just the sender, so one handler serves all the boxes.
            m_form.Sessions[current].Name = nameBox.Text;
            m_form.Sessions[current].Address = addressBox.Text;
            int port;
            // A port that doesn't parse, such as an empty box or "23a", leaves the stored port as
            // it was; the range is checked only at Connect.
            if (int.TryParse(portBox.Text, out port))
                m_form.Sessions[current].Port = port;
            m_form.Sessions[current].TermType = termTypeBox.Text;
            m_form.Sessions[current].LuName = luNameBox.Text;
            m_form.Sessions[current].UseSsl = sslBox.Checked;
            m_form.Sessions[current].Certificate = certificateBox.Checked;
            m_form.Sessions[current].UseTn3270e = tn3270eBox.Checked;
            m_form.Sessions[current].ExitOnSession = exitOnSessionBox.Checked;
            m_form.Sessions[current].ConfirmExit = confirmExitBox.Checked;
            m_form.Sessions[current].SendKeepAlive = keepAliveBox.Checked;
            m_form.Sessions[current].UseAsDefaultHost = defaultHostBox.Checked;
            m_form.Sessions[current].AutoLogin = autoLoginBox.Checked;
            m_form.Sessions[current].AutoUser = userBox.Text;
            m_form.Sessions[current].AutoPassword = passwordBox.Text;
            // Slot copies the name when it is built, so the row is replaced to show a rename.
            if (sender == nameBox)
                sessionList.Items[sessionList.SelectedIndex] = new Slot(m_form, current);
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            // Returns -1 when every slot in the fixed-length array is in use.
            int i = Array.FindIndex(m_form.Sessions, s => !s.InUse);
            if (i < 0)
            {
                MessageBox.Show(this, "All 20 sessions are in use. Delete one first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A fresh Session replaces whatever the freed slot held, so a deleted session's
            // settings don't reappear, and the string fields start empty rather than as leftovers.
            m_form.Sessions[i] = new Session();
            m_form.Sessions[i].InUse = true;
            // Names use the 1-based slot number: slot 0 becomes "Session 1".
            m_form.Sessions[i].Name = "Session " + (i + 1);
            m_form.Sessions[i].Address = "";
            m_form.Sessions[i].Port = 23;
            m_form.Sessions[i].TermType = AppStrings.Messages.BL();
            m_form.Sessions[i].LuName = "";
            m_form.Sessions[i].AutoUser = "";
            m_form.Sessions[i].AutoPassword = "";
            // Rebuilding the list with the new slot selected fills and enables the boxes before
            // the name is focused for typing.
            FillList(i);
            nameBox.Focus();
            nameBox.SelectAll();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (current < 0)
                return;
            // Only InUse is cleared; the slot keeps its data until New overwrites it, and
            // FillList(-1) then selects the first remaining session, or none.
            m_form.Sessions[current].InUse = false;
            FillList(-1);
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            if (current < 0)
                return;
            int port;
            if (addressBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Type the host's address first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Checks the box's text, not the stored Port: field_Changed stores 70000, but it is
            // refused here.
            if (!int.TryParse(portBox.Text, out port) || port < 1 || port > 65535)
            {
                MessageBox.Show(this, "The port is a number from 1 to 65535.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // An open connection is closed before the new slot is stored and connected.
            if (m_form.Connection.IsConnected())
                m_form.Connection.CloseConnection();
            m_form.CurrentSessionIndex = current;
            Close();
            m_form.Connect(false);
        }

        /// <summary>A listed session: its slot in Sessions, shown by its name.</summary>
        private class Slot
        {
            public readonly int Index;
            private readonly string name;

            public Slot(TerminalForm form, int index)
            {
                Index = index;
                // The name is captured here, so it changes only when field_Changed replaces the
                // row.
                name = form.Sessions[index].Name;
            }

            public override string ToString()
            {
                return name;
            }
        }

        private void InitializeComponent()
        {
            sessionList = new ListBox();
            newButton = new Button();
            deleteButton = new Button();
            connectButton = new Button();
            closeButton = new Button();
            nameBox = new TextBox();
            addressBox = new TextBox();
            portBox = new TextBox();
            termTypeBox = new TextBox();
            luNameBox = new TextBox();
            sslBox = new CheckBox();
            certificateBox = new CheckBox();
            tn3270eBox = new CheckBox();
            exitOnSessionBox = new CheckBox();
            confirmExitBox = new CheckBox();
            keepAliveBox = new CheckBox();
            defaultHostBox = new CheckBox();
            autoLoginBox = new CheckBox();
            userBox = new TextBox();
            passwordBox = new TextBox();
            SuspendLayout();
            sessionList.Location = new Point(12, 12);
            sessionList.Name = "sessionList";
            sessionList.Size = new Size(160, 316);
            sessionList.SelectedIndexChanged += new EventHandler(sessionList_SelectedIndexChanged);
            newButton.Location = new Point(12, 336);
            newButton.Name = "newButton";
            newButton.Size = new Size(77, 23);
            newButton.Text = "New";
            newButton.Click += new EventHandler(newButton_Click);
            deleteButton.Location = new Point(95, 336);
            deleteButton.Name = "deleteButton";
            deleteButton.Size = new Size(77, 23);
            deleteButton.Text = "Delete";
            deleteButton.Click += new EventHandler(deleteButton_Click);
            int y = 12;
            AddText("Name:", nameBox, "nameBox", ref y);
            AddText("Host address:", addressBox, "addressBox", ref y);
            AddText("Port:", portBox, "portBox", ref y);
            AddText("Terminal type:", termTypeBox, "termTypeBox", ref y);
            AddCheck(sslBox, "sslBox", "Use SSL/TLS", ref y);
            AddCheck(certificateBox, "certificateBox", "Check the server certificate", ref y);
            AddCheck(tn3270eBox, "tn3270eBox", "Use TN3270E", ref y);
            AddText("LU name:", luNameBox, "luNameBox", ref y);
            AddCheck(exitOnSessionBox, "exitOnSessionBox", "Exit when the session ends", ref y);
            AddCheck(confirmExitBox, "confirmExitBox", "Confirm exit", ref y);
            AddCheck(keepAliveBox, "keepAliveBox", "Send keep-alive", ref y);
            AddCheck(defaultHostBox, "defaultHostBox", "Default host, connect at start", ref y);
            AddCheck(autoLoginBox, "autoLoginBox", "Log in automatically", ref y);
            AddText("User:", userBox, "userBox", ref y);
            passwordBox.UseSystemPasswordChar = true;
            AddText("Password:", passwordBox, "passwordBox", ref y);
            connectButton.Location = new Point(307, 336);
            connectButton.Name = "connectButton";
            connectButton.Size = new Size(75, 23);
            connectButton.Text = "Connect";
            connectButton.Click += new EventHandler(connectButton_Click);
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(388, 336);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(75, 23);
            closeButton.Text = "Close";
            AcceptButton = connectButton;
            CancelButton = closeButton;
            ClientSize = new Size(475, 370);
            Controls.Add(sessionList);
            Controls.Add(newButton);
            Controls.Add(deleteButton);
            Controls.Add(connectButton);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConnectDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sessions";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Puts the caption at x 184 and the box at x 280 on row y, hooks the box to field_Changed,
        /// and moves y down 22 pixels; the order of calls is the order on screen.
        /// </summary>
        private void AddText(string caption, TextBox box, string name, ref int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(184, y + 3);
            label.Text = caption;
            box.Location = new Point(280, y);
            box.Name = name;
            box.Size = new Size(183, 20);
            box.TextChanged += new EventHandler(field_Changed);
            Controls.Add(label);
            Controls.Add(box);
            y += 22;
        }

        /// <summary>
        /// Like AddText, but with no separate label, and it steps 21 pixels.
        /// </summary>
        private void AddCheck(CheckBox box, string name, string caption, ref int y)
        {
            box.AutoSize = true;
            box.Location = new Point(184, y);
            box.Name = name;
            box.Text = caption;
            box.CheckedChanged += new EventHandler(field_Changed);
            Controls.Add(box);
            y += 21;
        }

        private void sessionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSession();
        }
    }
}
