/*
 * Shows a per-item message in the StatusConnection status label for whichever menu item raised the
 * event. The handler casts the sender to a menu item and compares it against the form's menu item
 * fields in a fixed chain. On the first match, it writes that item's text from AppStrings.Messages
 * into the label. If the label's current text starts with the value of AppStrings.Messages.BJ, the
 * label is left as it is.
 */
using System.Windows.Forms;
namespace Terminal
{
    public partial class TerminalForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Any event whose sender is a ToolStripMenuItem can be wired here. The method only writes
        /// StatusConnection.Text and changes no other form state.
        /// </summary>
        private void ShowmenuInfo(object sender, System.EventArgs e)
        {
            // This is a direct cast, so a sender that is not a ToolStripMenuItem throws
            // InvalidCastException before the label is touched. A null sender passes the cast,
            // matches no branch below, and leaves the text unchanged.
            var menu = (ToolStripMenuItem)sender;
            // This guard runs before any item comparison, so while the label starts with the BJ
            // text, no menu item can replace it. StartsWith uses the current culture, and an empty
            // BJ value would match every label text.
            if (StatusConnection.Text.StartsWith(AppStrings.Messages.BJ()))
            {
                return;
            }

            // Each test uses reference equality, so only the exact instance held in the field
            // matches, not another item with the same caption. The chain stops at the first match,
            // so if two fields ever held one item, the earlier branch would win.
            if (menu == contentsToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.Hv();
            }
            else if (menu == aboutToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.HW();
            }

            else if (menu == importToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.Hw();
            }

            else if (menu == exportToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.HX();
            }

            else if (menu == resetToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.Hx();
            }

            else if (menu == logTrafficToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.HY();
            }

            else if (menu == startrecordMacroToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.Hy();
            }

            else if (menu == stopRecordingToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.HZ();
            }

            else if (menu == editMacroToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.Hz();
            }

            else if (menu == playMacroToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hA();
            }

            else if (menu == macroToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.ha();
            }

            else if (menu == configurationToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hB();
            }

            else if (menu == saveShortcutToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hb();
            }

            else if (menu == keyboardLayoutToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hC();
            }

            else if (menu == licenseToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hc();
            }

            else if (menu == optionsToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hD();
            }

            else if (menu == customizeToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hd();
            }

            else if (menu == statusBarToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hE();
            }

            else if (menu == toolBarToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.he();
            }
            else if (menu == pasteInExcelCSVFormatToolStripMenuItem)
            {
                // This branch comes before the plain paste item. Since the comparisons are by
                // reference, the order between the two does not decide which message appears.
                StatusConnection.Text = AppStrings.Messages.hF();
            }

            else if (menu == pasteToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hf();
            }

            else if (menu == appendToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hG();
            }

            else if (menu == selectAllToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hg();
            }
            else if (menu == cutToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hH();
            }

            else if (menu == copyToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hh();
            }

            else if (menu == mailToolStripMenuItem1)
            {
                // mailToolStripMenuItem1 and exitToolStripMenuItem1 are the fields compared here
                // and in the next branch, so renaming those items in the designer must keep these
                // references in step.
                StatusConnection.Text = AppStrings.Messages.hI();
            }

            else if (menu == exitToolStripMenuItem1)
            {
                StatusConnection.Text = AppStrings.Messages.hi();
            }

            else if (menu == printToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hJ();
            }

            else if (menu == pagesetupToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hj();
            }

            else if (menu == printPreviewToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hK();
            }

            else if (menu == connectToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hk();
            }

            else if (menu == disconnectToolStripMenuItem)
            {
                StatusConnection.Text = AppStrings.Messages.hL();
            }

            else if (menu == newSessionToolStripMenuItem)
            {
                // This is the final branch. A menu item that matches none of the fields, including
                // any item added later but not listed here, leaves the previous status text in
                // place.
                StatusConnection.Text = AppStrings.Messages.hl();
            }
        }

    }
}
