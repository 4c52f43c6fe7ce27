/*
 * Provides helper routines for the main terminal form. It turns key-function names into readable
 * descriptions and reads a macro file's display title. It passes the mouse-support check on to the
 * license check, and releases designer components on disposal. It also shows hover help for menu
 * items in the status bar label status_menutext. The hover handlers share that label: ShowmenuInfo
 * writes a hint unless a "Connecting" message is showing, and ClearmenuInfo overwrites whatever is
 * there.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace tn3270
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Maps a key or function name to the help text shown for it, using an exact,
        /// case-sensitive string switch. Each listed name returns its own sentence, and anything
        /// else returns null.
        /// </summary>
        public string translate_5250function(string t)
        {
            switch (t)
            {
                // F1 through F24 all follow one pattern: the name is echoed after "Function key".
                case "F1": return "Function key F1";
                case "F2": return "Function key F2";
                case "F3": return "Function key F3";
                case "F4": return "Function key F4";
                case "F5": return "Function key F5";
                case "F6": return "Function key F6";
                case "F7": return "Function key F7";
                case "F8": return "Function key F8";
                case "F9": return "Function key F9";
                case "F10": return "Function key F10";
                case "F11": return "Function key F11";
                case "F12": return "Function key F12";
                case "F13": return "Function key F13";
                case "F14": return "Function key F14";
                case "F15": return "Function key F15";
                case "F16": return "Function key F16";
                case "F17": return "Function key F17";
                case "F18": return "Function key F18";
                case "F19": return "Function key F19";
                case "F20": return "Function key F20";
                case "F21": return "Function key F21";
                case "F22": return "Function key F22";
                case "F23": return "Function key F23";
                case "F24": return "Function key F24";
                // The three Program Attention keys share a prefix and differ only in the key name
                // at the end.
                case "PA1": return "3270 Program Attention key: PA1";
                case "PA2": return "3270 Program Attention key: PA2";
                case "PA3": return "3270 Program Attention key: PA3";
                case "ATTN": return "ATTN: Attention key";
                case "SYSREQ": return "SYSREQ: System Request function";
                case "INSERT": return "INSERT: Toggle Insert mode";
                case "ERASEINPUT": return "ERASEINPUT: Erase all input fields";
                case "ERASEF": return "ERASEF: Erase field at cursor position";
                case "ERASEEOF": return "ERASEEOF: Erase from cursor to the end of the current field";
                // "EOF" is a second name for the same action and returns exactly the same text as
                // "ERASEEOF", so both spellings get identical help.
                case "EOF": return "ERASEEOF: Erase from cursor to the end of the current field";
                case "DUP": return "DUP: Insert a DUP (Duplicate) character at the cursor position. Displayed as a '*'";
                case "FM": return "DUP: Insert a FM (Field Mark) character at the cursor position. Displayed as a ';'";
                case "LAST": return "LAST: Jump to the last character in a field";
                case "BEGIN": return "BEGIN: Place the cursor at the start of a a field";
                case "END": return "END: Place the cursor at the end of a a field";
                case "CLEAR": return "CLEAR: Send a Clear command to the IBM Mainframe";
                case "FIELDS": return "FIELDS: Toggles the input fields background";
                case "CURSOR": return "CURSOR: Swap between normal and cross hair cursor mode";
                case "HEX": return "HEX: Show a dialog, where a hex value can be typed. Useful for characters not shown on the keyboard";
                case "RESET": return "RESET: Opens the keyboard for input";
                case "ENTER": return "ENTER: Send an ENTER command to the IBM Mainframe";
                case "NEWLINE": return "NEWLINE: Jump to the next line";
                case "DELETE": return "DELETE: Delete character at cursor position";
                case "LEFTDELETE": return "LEFTDELETE: Delete character left to the cursor, and move cursor 1 position left.";
                case "PRINT": return "PRINT: Send Print command to the IBM Mainframe, as to start a host print";
                case "UP": return "UP: Move cursor 1 position up";
                case "DOWN": return "DOWN: Move cursor one position down";
                case "RIGHT": return "RIGHT: Move cursor one position right";
                case "LEFT": return "LEFT: Move cursor one position left";
                case "HARDCOPY": return "HARDCOPY: Send a copy of the current screen to a Windows Printer";
                case "NEXT": return "NEXT: Jump to the next field";
                case "PREVIOUS": return "PREVIOUS: Jump to the previous field";
                // The FAST movement names describe a three-position step, where the plain UP,
                // DOWN, LEFT and RIGHT names above describe a one-position step.
                case "FASTUP": return "FASTUP: Move cursor 3 position up";
                case "FASTDOWN": return "FASTDOWN: Move cursor 3 position down";
                case "FASTLEFT": return "FASTLEFT: Move cursor 3 position left";
                case "FASTRIGHT": return "FASTRIGHT: Move cursor 3 position right";
                // All four SELECT names return one identical sentence, so the direction is not
                // visible in the help text.
                case "SELECTUP": return "SELECTUP: Select position at the cursor";
                case "SELECTDOWN": return "SELECTDOWN: Select position at the cursor";
                case "SELECTLEFT": return "SELECTLEFT: Select position at the cursor";
                case "SELECTRIGHT": return "SELECTRIGHT: Select position at the cursor";

            }
            // Reached for any name not matched above, including different casing such as "f1" and
            // a null argument, because a switch on a null string matches no case. Callers must
            // therefore be ready for a null result.
            return null;
        }

        /// <summary>
        /// Mouse support is decided entirely by check_license; its result is returned unchanged,
        /// and no other state is read here.
        /// </summary>
        public bool tn3270_mouse()
        {
            return check_license();
        }

        /// <summary>
        /// Scans a macro file line by line and returns the text after the first line that begins
        /// with "#name ". For example, a line "#name Logon to CICS" yields "Logon to CICS". It
        /// returns null if no such line exists or if the file cannot be opened or read.
        /// </summary>
        private string get_macro_title(string fname)
        {
            string line;

            try
            {
                // The using block closes the reader on every exit path, including the early return
                // from inside the loop.
                using (StreamReader sr = new StreamReader(fname))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        // The Length > 6 test skips a bare "#name " line with nothing after it,
                        // since that line is exactly 6 characters long. Only the first qualifying
                        // line counts, and later "#name " lines are ignored.
                        if (line.Length > 6 && line.StartsWith("#name "))
                            return line.Substring(6);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, denied access or a read error, is folded
                // into the same null result as "no title found", so callers cannot tell the two
                // apart.
                return null;
            }

            // Reached when the whole file was read without finding a usable "#name " line,
            // including when the file is empty.
            return null;
        }

        /// <summary>
        /// Follows the standard dispose pattern: the designer's component container is released
        /// only on an explicit dispose (disposing true) and only if it exists. The base form is
        /// always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Resets the status-bar hint to a single space when the pointer leaves a menu item. Unlike
        /// ShowmenuInfo, it does not check for a "Connecting" message, so it overwrites that too.
        /// </summary>
        private void ClearmenuInfo(object sender, System.EventArgs e)
        {
            status_menutext.Text = " ";
        }
        /// <summary>
        /// Shows a one-line description of the menu item under the pointer. It identifies the item
        /// by comparing the sender's reference against each known menu field in turn.
        /// </summary>
        private void ShowmenuInfo(object sender, System.EventArgs e)
        {
            // The direct cast throws InvalidCastException if this handler is attached to anything
            // other than a ToolStripMenuItem.
            System.Windows.Forms.ToolStripMenuItem item = (System.Windows.Forms.ToolStripMenuItem)sender;

            // While a connection attempt is being reported in the status bar, hover hints are
            // suppressed so they do not replace that progress text.
            if (status_menutext.Text.StartsWith("Connecting"))
                return;

            // Only the first matching reference sets the text, and each branch tests a different
            // field. An item with no branch, including any added later without a matching case
            // here, leaves the label's current text unchanged.
            if (item == contentsToolStripMenuItem)
            {
                status_menutext.Text = "Get Help on using the product";
            }
            else if (item == aboutToolStripMenuItem)
            {
                status_menutext.Text = "Display general information about Mocha tn3270";
            }
            else if (item == importToolStripMenuItem)
            {
                status_menutext.Text = "Read a configuration from an external file";
            }
            else if (item == exportToolStripMenuItem)
            {
                status_menutext.Text = "Write the configuration to a file";
            }
            else if (item == resetToolStripMenuItem)
            {
                status_menutext.Text = "Reset the configuration to factory settings";
            }
            else if (item == logTrafficToolStripMenuItem)
            {
                status_menutext.Text = "Log all data traffic to a file";
            }
            else if (item == startrecordMacroToolStripMenuItem)
            {
                status_menutext.Text = "Record a new macro";
            }
            else if (item == stopRecordingToolStripMenuItem)
            {
                status_menutext.Text = "Stop recording the current macro";
            }
            else if (item == editMacroToolStripMenuItem)
            {
                status_menutext.Text = "Edit an existing macro file";
            }
            else if (item == playMacroToolStripMenuItem)
            {
                status_menutext.Text = "Play a macro";
            }
            else if (item == macroToolStripMenuItem)
            {
                status_menutext.Text = "Work with macro data files";
            }
            else if (item == configurationToolStripMenuItem)
            {
                status_menutext.Text = "Work with program configuration data";
            }
            else if (item == saveShortcutToolStripMenuItem)
            {
                status_menutext.Text = "Make a shortcut to the program";
            }
            else if (item == keyboardLayoutToolStripMenuItem)
            {
                status_menutext.Text = "Define the data keys should transmit";
            }
            else if (item == licenseToolStripMenuItem)
            {
                status_menutext.Text = "Insert license informations";
            }
            else if (item == optionsToolStripMenuItem)
            {
                status_menutext.Text = "Change settings that affect the program operation";
            }
            else if (item == customizeToolStripMenuItem)
            {
                status_menutext.Text = "Add and remove tool bar elements";
            }
            else if (item == statusBarToolStripMenuItem)
            {
                status_menutext.Text = "Show or hide the status bar";
            }
            else if (item == toolBarToolStripMenuItem)
            {
                status_menutext.Text = "Show or hide the tool bar";
            }
            else if (item == pasteInExcelCSVFormatToolStripMenuItem)
            {
                status_menutext.Text = "Paste data from the Clipboard in CSV format";
            }
            else if (item == pasteToolStripMenuItem)
            {
                status_menutext.Text = "Paste data from the Clipboard";
            }
            else if (item == appendToolStripMenuItem)
            {
                status_menutext.Text = "Append the selection to the Clipboard";
            }
            else if (item == selectAllToolStripMenuItem)
            {
                status_menutext.Text = "Select the full screen";
            }
            else if (item == cutToolStripMenuItem)
            {
                status_menutext.Text = "Delete the selection, and put it into the Clipboard";
            }
            else if (item == copyToolStripMenuItem)
            {
                status_menutext.Text = "Copy the selection, and put it into the Clipboard";
            }
            else if (item == mailToolStripMenuItem1)
            {
                status_menutext.Text = "Send the screen text as a mail";
            }
            else if (item == exitToolStripMenuItem1)
            {
                // The exit item's hint notes that exiting also closes the mainframe connection.
                status_menutext.Text = "Close connection to the IBM Mainframe, and exit Mocha tn3270";
            }
            else if (item == printToolStripMenuItem)
            {
                status_menutext.Text = "Print the current screen";
            }
            else if (item == pagesetupToolStripMenuItem)
            {
                status_menutext.Text = "Change the printer layout settings";
            }
            else if (item == printPreviewToolStripMenuItem)
            {
                status_menutext.Text = "Display a preview of the print";
            }
            else if (item == connectToolStripMenuItem)
            {
                status_menutext.Text = "Make a connection to an IBM Mainframe";
            }
            else if (item == disconnectToolStripMenuItem)
            {
                status_menutext.Text = "Close an active session";
            }
            else if (item == newSessionToolStripMenuItem)
            {
                // This is the last branch; items reaching this point without a match keep whatever
                // hint was already shown.
                status_menutext.Text = "Configure sessions";
            }
        }
        #endregion
    }
}
