/*
 * The buttons are built once, in the constructor, from the form's KeyMap, so later edits to the
 * map show only in a new instance. Each button keeps its command in Tag and shows it as a tool
 * tip. A click copies Tag to PressedKey before calling the one stored handler, so that handler can
 * read PressedKey from the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// The virtual keyboard: a button for every mapped key. Clicking one sets PressedKey to that
    /// key's command and raises the handler given to SetKeyHandler, with this form as sender.
    /// </summary>
    public class KeyboardMappingForm : Form
    {
        private TerminalForm m_form;
        private EventHandler keyHandler;
        private FlowLayoutPanel keyPanel;
        private ToolTip toolTip;

        /// <summary>The command of the key clicked last.</summary>
        public string PressedKey { get; private set; }

        public KeyboardMappingForm(TerminalForm f)
        {
            m_form = f;
            InitializeComponent();
            for (int i = 0; i < m_form.KeyMap.Length; i++)
            {
                // Null or empty slots get no button, and names keep the slot number: key5 is slot
                // 5 even when earlier slots are empty.
                if (string.IsNullOrEmpty(m_form.KeyMap[i]))
                    continue;
                Button key = new Button();
                key.AutoSize = true;
                key.Name = "key" + i;
                key.Tag = m_form.KeyMap[i];
                key.Text = m_form.SecondaryKeyLabels[i];
                key.Click += new EventHandler(key_Click);
                toolTip.SetToolTip(key, m_form.KeyMap[i]);
                keyPanel.Controls.Add(key);
            }
        }

        /// <summary>
        /// Replaces any earlier handler; until one is set, clicks only update PressedKey.
        /// </summary>
        public void SetKeyHandler(EventHandler handler)
        {
            keyHandler = handler;
        }

        private void key_Click(object sender, EventArgs e)
        {
            PressedKey = (string)((Button)sender).Tag;
            if (keyHandler != null)
                keyHandler(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            keyPanel = new FlowLayoutPanel();
            toolTip = new ToolTip();
            SuspendLayout();
            keyPanel.AutoScroll = true;
            keyPanel.Dock = DockStyle.Fill;
            keyPanel.Name = "keyPanel";
            ClientSize = new Size(640, 240);
            Controls.Add(keyPanel);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "KeyboardMappingForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Keyboard";
            ResumeLayout(false);
        }
    }
}
