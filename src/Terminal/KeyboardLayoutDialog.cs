/*
 * Works on a clone of the key map, so Cancel or closing the window leaves TerminalForm.KeyMap
 * untouched. The list shows one row per slot, with its label and command separated by a tab, and
 * the combo box edits the selected row's command. The combo offers an empty entry first, so a slot
 * can be cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Edits the key map (TerminalForm.KeyMap): each key slot, named by SecondaryKeyLabels, gets
    /// one of the FunctionKeyLabels commands, "%name" to play a macro, "#text" to type text, or
    /// nothing. OK writes the map back; save_config keeps it.
    /// </summary>
    public class KeyboardLayoutDialog : Form
    {
        private TerminalForm m_form;
        private string[] keyMap;
        private ListBox keyList;
        private Label label1;
        private ComboBox commandBox;
        private Label helpLabel;
        private Button okButton;
        private Button cancelButton;

        public KeyboardLayoutDialog(TerminalForm f)
        {
            m_form = f;
            keyMap = (string[])m_form.KeyMap.Clone();
            InitializeComponent();
            commandBox.Items.Add("");
            commandBox.Items.AddRange(m_form.FunctionKeyLabels);
            for (int i = 0; i < keyMap.Length; i++)
                keyList.Items.Add(SlotText(i));
            // Selecting row 0 loads its command into the combo box through
            // keyList_SelectedIndexChanged.
            keyList.SelectedIndex = 0;
        }

        private string SlotText(int i)
        {
            return m_form.SecondaryKeyLabels[i] + "\t" + keyMap[i];
        }

        private void keyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (keyList.SelectedIndex >= 0)
                commandBox.Text = keyMap[keyList.SelectedIndex];
        }

        private void commandBox_TextChanged(object sender, EventArgs e)
        {
            int i = keyList.SelectedIndex;
            // The help text follows every edit. The equality test stops a row from being rewritten
            // when selecting it only loads its own command into the combo.
            helpLabel.Text = m_form.LookupKeyCommand(commandBox.Text);
            if (i < 0 || keyMap[i] == commandBox.Text)
                return;
            keyMap[i] = commandBox.Text;
            keyList.Items[i] = SlotText(i);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Copies into the existing array rather than replacing it, so every holder of
            // TerminalForm.KeyMap sees the change.
            Array.Copy(keyMap, m_form.KeyMap, keyMap.Length);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            keyList = new ListBox();
            label1 = new Label();
            commandBox = new ComboBox();
            helpLabel = new Label();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            keyList.Location = new Point(12, 12);
            keyList.Name = "keyList";
            keyList.Size = new Size(300, 290);
            keyList.UseTabStops = true;
            keyList.SelectedIndexChanged += new EventHandler(keyList_SelectedIndexChanged);
            label1.AutoSize = true;
            label1.Location = new Point(324, 12);
            label1.Name = "label1";
            label1.Text = "Command:";
            commandBox.Location = new Point(324, 30);
            commandBox.Name = "commandBox";
            commandBox.Size = new Size(200, 21);
            commandBox.TextChanged += new EventHandler(commandBox_TextChanged);
            helpLabel.Location = new Point(324, 60);
            helpLabel.Name = "helpLabel";
            helpLabel.Size = new Size(200, 80);
            okButton.Location = new Point(368, 280);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(449, 280);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            CancelButton = cancelButton;
            ClientSize = new Size(536, 314);
            Controls.Add(keyList);
            Controls.Add(label1);
            Controls.Add(commandBox);
            Controls.Add(helpLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KeyboardLayoutDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Keyboard layout";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
