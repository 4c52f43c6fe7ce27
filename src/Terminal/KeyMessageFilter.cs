using System;
using System.Windows.Forms;

namespace Terminal
{
    public partial class TerminalForm
    {
        /// <summary>
        /// Sends the arrow keys pressed while the toolbar, the menu or the status bar holds the
        /// focus to the terminal's own key handling, so they move the cursor instead of moving
        /// between the strip's items. Keys aimed at the form itself go their usual way.
        /// </summary>
        private class KeyMessageFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x0100;
            private TerminalForm m_form;

            public KeyMessageFilter(TerminalForm form)
            {
                m_form = form;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN || !m_form.ContainsFocus || m.HWnd == m_form.Handle)
                    return false;
                Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
                if (key != Keys.Up && key != Keys.Down && key != Keys.Left && key != Keys.Right)
                    return false;
                if (!(Control.FromHandle(m.HWnd) is ToolStrip))
                    return false;
                m_form.OnKeyDown(new KeyEventArgs(key | Control.ModifierKeys));
                return true;
            }
        }
    }
}
