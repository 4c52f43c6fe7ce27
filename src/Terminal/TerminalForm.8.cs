/*
 * Refreshes the status bar from emulator and connection state, marks screen cells that match fixed
 * byte patterns while recording, and manages macro files kept in a folder under
 * LocalApplicationData plus Messages.ft(). Macro files are found with the Messages.fU() pattern.
 * Their title comes from a line starting with Messages.gf(), which the recorder and the macro
 * editor both write and get_macro_title reads back. Running a macro, from the popup menu or by
 * title, gives Emulator.ScriptReader a StreamReader, pumps the script, sends any response bytes
 * through SendEscaped and then calls UpdateStatusBar. Key names are mapped to command strings, and
 * progress, messages and closing are forwarded to the send and receive transfer dialogs held in
 * Mysend and Myrec.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using Messages = AppStrings.Messages;



namespace Terminal
{
    public partial class TerminalForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the mode, last-key, insert and connection labels on each call. The mode text
        /// comes from a fixed order of checks. Connected but not in application keypad mode comes
        /// first. Next is not connected, then keyboard locked with input inhibited (red, with a
        /// protected-attempt variant), then locked without inhibit. Otherwise the ready text is
        /// shown with the queued-macro suffix.
        /// </summary>
        public void UpdateStatusBar()
        {
            // Stays black unless the inhibited branch below sets red.
            Color color = Color.Black;
			string str1,str_macroname;
            // A count of zero selects Messages.W(). Otherwise the count sits between Messages.Gz()
            // and Messages.gA(), so 3 gives Gz + "3" + gA. Only the ready branch uses this suffix.
            int macroname = Emulator.QueuedCount();
            if (macroname == 0) {
				str_macroname = Messages.W();
            }
            else
            {
				str_macroname = Messages.Gz() + macroname.ToString() + Messages.gA();
            }

            bool show_key = false;
            // A null Connection counts as not connected.
            bool connection_open = Connection != null && Connection.IsConnected();
			
            // Clearing beepon once the inhibit ends lets the next inhibit beep again. While the
            // inhibit lasts, beepon stays true and the sound plays only once.
            if (beepon && !Emulator.InputInhibited)
                beepon = false;

            // When connected and not in application keypad mode, this text wins over every lock
            // state below.
            if (!ApplicationKeypadMode && connection_open)
            {
                // String.Format gets no arguments, so the message text must hold no {n}
                // placeholders or the call throws.
                str1 = String.Format(Messages.ga(), new object[0]);
            }
            else
            {

                if (!connection_open)
                {
                    str1 = String.Format(Messages.Bn(), new object[0]);
                }
                else
                {
                    // With auto_flag_ignore_error set, a locked keyboard falls through to the
                    // ready text.
                    if (Emulator.KeyboardLocked && !auto_flag_ignore_error)
                    {
                        if (Emulator.InputInhibited)
                        {
                            color = Color.Red;
                            if (Emulator.ProtectedAttempt)
                            {
                                str1 = String.Format(Messages.gB(), new object[0]);
                            }
                            else
                            {
								str1 = String.Format(Messages.gb(), new object[0]);
                            }
                            // Beeps only on the first pass of an inhibit episode, and only when
                            // AutoConnect is true.
                            if ((beepon == false) && (this.AutoConnect == true))
                            {
                                System.Media.SystemSounds.Exclamation.Play();
                            }
                            beepon = true;
                        }
                        else
                        {
							str1 = String.Format(Messages.Bn(), new object[0]);
                        }

                    }
                    else
                    {
						// The queued-count suffix becomes part of the format string, so it falls
						// under the same no-placeholder rule.
						str1 = String.Format(Messages.gC() + str_macroname, new object[0]);
                        show_key = true;
                    }
                }
            }

            // A pending attention also shows the last key, whatever branch chose the mode text.
            if (AttnPending)
                show_key = true;

            // This method never turns a red foreground back to black.
            if (StatusMode.ForeColor != Color.Red)
                this.StatusMode.ForeColor = color;

            // Mode text that is empty, one character long, or starts with a space is replaced by
            // Messages.Bn().
            if (str1.Length > 1 && str1[0] != ' ')
            {
                StatusMode.Text = str1;
            }
            else
            {
                StatusMode.Text = Messages.Bn();
            }

            if (show_key)
            {
                status_lastkey.Text = Emulator.LastCommandText;
            }
            else
            {
                status_lastkey.Text = Messages.Bn();
            }

            if (Emulator.InsertMode)
            {
                status_insert.Text = Messages.EP();
            }
            else
            {
                status_insert.Text = Messages.Bn();
            }

            // StatusConnection is written only when this returns true. Otherwise its current text
            // is kept.
            if (Emulator.TakeProgError())
            {
                StatusConnection.Text = Messages.gc();
            }
        }
        /// <summary>
        /// Runs only while IsRecording. It slides a four-cell window over every row and sets the
        /// 0x08000000 bit on cells that match the byte patterns below. Each newly marked cell gets
        /// its vram_rewrite_flag set and its row's d_status set so it is redrawn. Testing the bit
        /// before setting it keeps already-marked cells from dirtying their row again.
        /// </summary>
        public void MarkHighlights()
        {
            if (IsRecording == false)
                return;

            // Rows and columns are 1-based, so vram needs indices up to Rows and Columns.
            for (int l = 1; l <= Rows; l++)
            {
                // Stopping at Columns - 3 keeps c + 3 in range. With 80 columns the last window
                // starts at 77 and reads cells 77 to 80.
                for (int c = 1; c <= (Columns - 3); c++)
                {
                    byte b1 = (byte)(vram[l, c] & 0xff);
                    byte b2 = (byte)(vram[l, c + 1] & 0xff);
                    byte b3 = (byte)(vram[l, c + 2] & 0xff);
                    byte b4 = (byte)(vram[l, c + 3] & 0xff);

                    // First pattern: 0x46 followed by a byte in 0x30..0x39. A third byte of 0x3d
                    // marks the first two cells. A fourth byte of 0x3d after a third in 0x30..0x39
                    // marks the first two cells and, if the extra checks pass, the third.
                    if (b1 == 0x46 && (b2 >= 0x30 && b2 <= 0x39))
                    {
                        if (b3 == 0x3d)
                        {
                            if ((vram[l, c] & 0x08000000) != 0x08000000)
                            {
                                vram[l, c] |= 0x08000000;
                                vram_rewrite_flag[l, c] = 1;
                                d_status[l] = true;
                            }
                            if ((vram[l, c + 1] & 0x08000000) != 0x08000000)
                            {
                                vram[l, c + 1] |= 0x08000000;
                                vram_rewrite_flag[l, c + 1] = 1;
                                d_status[l] = true;
                            }
                            if (b3 <= Columns && (b3 >= 0x30 && b3 <= 0x39) && (vram[l, c + 2] & 0x08000000) != 0x08000000)
                            {

                                vram[l, c + 2] |= 0x08000000;
                                vram_rewrite_flag[l, c + 2] = 1;
                                d_status[l] = true;
                            }
                        }
                        if (b4 == 0x3d && b3 >= 0x30 && b3 <= 0x39)
                        {
                            if ((vram[l, c] & 0x08000000) != 0x08000000)
                            {
                                vram[l, c] |= 0x08000000;
                                vram_rewrite_flag[l, c] = 1;
                                d_status[l] = true;
                            }
                            if ((vram[l, c + 1] & 0x08000000) != 0x08000000)
                            {
                                vram[l, c + 1] |= 0x08000000;
                                vram_rewrite_flag[l, c + 1] = 1;
                                d_status[l] = true;
                            }
                            if (b3 <= Columns && (b3 >= 0x30 && b3 <= 0x39) && (vram[l, c + 2] & 0x08000000) != 0x08000000)
                            {
                                vram[l, c + 2] |= 0x08000000;
                                vram_rewrite_flag[l, c + 2] = 1;
                                d_status[l] = true;
                            }
                        }
                    }
                    // Second pattern: 0x50, then 0x46 or 0x41, then a byte in 0x30..0x39 marks
                    // three cells. The fourth cell is also marked when its byte is in that range.
                    if (b1 == 0x50)
                    {

                        if (b2 == 0x46 || b2 == 0x41)
                        {
                            if (b3 >= 0x30 && b3 <= 0x39)
                            {
                                if ((vram[l, c] & 0x08000000) != 0x08000000)
                                {
                                    vram[l, c] |= 0x08000000;
                                    vram_rewrite_flag[l, c] = 1;
                                    d_status[l] = true;
                                }
                                if ((vram[l, c + 1] & 0x08000000) != 0x08000000)
                                {
                                    vram[l, c + 1] |= 0x08000000;
                                    vram_rewrite_flag[l, c + 1] = 1;
                                    d_status[l] = true;
                                }
                                if ((vram[l, c + 2] & 0x08000000) != 0x08000000)
                                {
                                    vram[l, c + 2] |= 0x08000000;
                                    vram_rewrite_flag[l, c + 2] = 1;
                                    d_status[l] = true;
                                }
                                if (b4 >= 0x30 && b4 <= 0x39 && (vram[l, c + 3] & 0x08000000) != 0x08000000)
                                {
                                    vram[l, c + 3] |= 0x08000000;
                                    vram_rewrite_flag[l, c + 3] = 1;
                                    d_status[l] = true;
                                }
                            }
                        }
                    }
                    // The fifth byte stays 0 when c + 4 would pass the last column. With 80
                    // columns, c = 77 gives c + 4 = 81, so pre is 0.
                    byte pre = 0x0;
                    if (c <= Columns - 4)
                    {
                        pre = (byte)(vram[l, c + 4] & 0xff);
                    }

                    byte[] name = { b1, b2, b3, b4, pre };

                    // The five bytes are decoded by Emulator. Messages.fy() is matched ignoring
                    // case and Messages.gD() case-sensitively, both under the current culture
                    // because the culture argument is null.
                    var tmpSubString = Emulator.DecodeText(name, 0, 5);
                    if (tmpSubString.StartsWith(Messages.fy(), true, null) || tmpSubString.StartsWith(Messages.gD(), false, null))
                    {
                        // Marks from column c up to the first cell whose low byte is 0x20, at most
                        // up to the last column.
                        for (int d = 0; c + d <= Columns && (vram[l, c + d] & 0xff) != 0x20; d++)
                        {
                            if ((vram[l, c + d] & 0x08000000) != 0x08000000)
                            {
                                vram[l, c + d] |= 0x08000000;
                                vram_rewrite_flag[l, c + d] = 1;
                                d_status[l] = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the check_license() result unchanged.
        /// </summary>
        public bool HasLicense()
        {
            return check_license();
        }
        /// <summary>
        /// Ignored while already recording. Ensures the macro folder exists and proposes the first
        /// unused numbered file name. On OK it starts recording into the chosen file.
        /// </summary>
        private void startrecordMacroToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (Emulator.Recording == true)
            {
                return;
            }
            RecordMacroForm dial = new RecordMacroForm(this);

            dial.FileNameBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Messages.ft();

            // If the folder is missing it is created. The check below stops here if the folder is
            // still absent.
            if (Directory.Exists(dial.FileNameBox.Text) == false)
                Directory.CreateDirectory(dial.FileNameBox.Text);

            if (Directory.Exists(dial.FileNameBox.Text) == false)
            {
                System.Windows.Forms.MessageBox.Show(Messages.gd() + dial.FileNameBox.Text);
                return;
            }

            int macro_nr = 0;
            // Tries folder + Messages.gE() + n for n from 0 up. If files for 0 and 1 exist, n
            // becomes 2.
            while (macro_nr < 1000)
            {
                if (File.Exists(dial.FileNameBox.Text + Messages.gE() + macro_nr.ToString()) == false)
                    break;
                macro_nr++;
            }

            // All 1000 names from 0 to 999 are taken, so it reports and stops.
            if (macro_nr == 1000)
            {
                System.Windows.Forms.MessageBox.Show(Messages.ge() + dial.FileNameBox.Text);
                return;
            }

            dial.FileNameBox.Text = dial.FileNameBox.Text + Messages.gE() + macro_nr.ToString();

            if (dial.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Recording is set before the header is written so the catch block can turn it off
                // again.
                Emulator.Recording = true;
                Emulator.RecordFile = dial.FileNameBox.Text;
                // A file that already exists is left untouched. Only a new file gets the header
                // lines: Messages.gF(), then Messages.gf() plus the title, which get_macro_title
                // later reads.
                if (File.Exists(Emulator.RecordFile) == false)
                    try
                    {
                        using (System.IO.StreamWriter file = new System.IO.StreamWriter(Emulator.RecordFile))
                        {
                            file.WriteLine(Messages.gF());
                            file.WriteLine(Messages.gf() + dial.TitleBox.Text);
                            file.Close();
                        }
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(Messages.gG());
                        Emulator.Recording = false;
                    }
                // The tooltip changes only if recording survived the header write.
                if (Emulator.Recording)
                    status_online.ToolTipText = Messages.gg();
            }
        }
        /// <summary>
        /// Turns recording off, resets the tooltip and calls UpdateDirtyRegions so flagged cells
        /// are redrawn.
        /// </summary>
        private void stopRecordingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Emulator.Recording = false;
            status_online.ToolTipText = Messages.gH();
            UpdateDirtyRegions();
        }
        /// <summary>
        /// Counts files matching Messages.fU() in the macro folder and returns 0 when the folder is
        /// missing. The loop gives the same count as fileEntries.Length.
        /// </summary>
        int antal_macro_files()
        {
            int fcount = 0;
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Messages.ft();
            if (Directory.Exists(folder) == false)
                return 0;
            string[] fileEntries = Directory.GetFiles(folder, Messages.fU());
            foreach (string fileName in fileEntries)
            {
                fcount++;
            }
            return fcount;
        }

        /// <summary>
        /// Builds a new popup on each click, listing macros by title. Files with no readable title
        /// are skipped. Each item's Name holds the full path, which the hover and click handlers
        /// read back. If no item was added, no menu is shown.
        /// </summary>
        private void macrorunToolStripButton_Click(object sender, System.EventArgs e)
        {
            if (Emulator.Recording == true)
            {
                return;
            }

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Messages.ft();

            if (Directory.Exists(folder) == false)
            {
                System.Windows.Forms.MessageBox.Show(Messages.gh() + folder, Messages.GS(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            System.Windows.Forms.ContextMenuStrip toolbarmenu = new System.Windows.Forms.ContextMenuStrip();
            string[] fileEntries = Directory.GetFiles(folder, Messages.fU());
            foreach (string fileName in fileEntries)
            {
                string macro_name = get_macro_title(fileName);
                if (macro_name == null)
                    continue;
                System.Windows.Forms.ToolStripItem tsmi = toolbarmenu.Items.Add(macro_name);
                tsmi.Name = fileName;
                tsmi.MouseHover += macro_name_hover;
                tsmi.Click += macro_name_Click;
            }
            if (toolbarmenu.Items.Count > 0)
            {
                // The popup opens at the mouse position converted to form client coordinates.
                toolbarmenu.Show(this, this.PointToClient(Control.MousePosition));
                toolbarmenu.MouseLeave += menu_MouseLeave;
            }
        }
        /// <summary>
        /// Closes the popup when the mouse leaves it and resets the StatusConnection text that the
        /// hover handler set.
        /// </summary>
        void menu_MouseLeave(object sender, EventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms != null)
            {
                cms.Close(ToolStripDropDownCloseReason.AppFocusChange);
                StatusConnection.Text = Messages.W();
                return;
            }
        }
        /// <summary>
        /// Shows the hovered macro's file path in StatusConnection.
        /// </summary>
        void macro_name_hover(object sender, EventArgs e)
        {
            ToolStripMenuItem mi;
            string nstr;

            mi = sender as ToolStripMenuItem;
            nstr = mi.Name;
            if (nstr != null)
            {
                String short_name;
                int len = nstr.Length;
                // A long path is shortened to Messages.gI() plus its last MAX_TOOLBAR_ITEMS - 3
                // characters. With a limit of 40 and a 100-character path, characters 63 to 99 are
                // kept.
                if (len > MAX_TOOLBAR_ITEMS)
                {
                    short_name = Messages.gI() + nstr.Substring(len - (MAX_TOOLBAR_ITEMS - 3));
                }
                else
                {
                    short_name = nstr;
                }
                StatusConnection.Text = Messages.gi() + short_name;
                return;
            }
        }
        /// <summary>
        /// Acts on the prefix of the status_online text. The recording prefix asks to stop
        /// recording, Messages.fR() connects, and Messages.gK() shows the cipher details. The three
        /// checks are independent of each other.
        /// </summary>
        private void status_online_Click(object sender, EventArgs e)
        {
            if (status_online.Text.StartsWith(Messages.fr()))
            {
                if (System.Windows.Forms.MessageBox.Show(Messages.gJ(), Messages.gj(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    stopRecordingToolStripMenuItem_Click(null, null);
                }
            }

            if (status_online.Text.StartsWith(Messages.fR()))
            {
                menuConnect_Click(null, null);
            }
            if (status_online.Text.StartsWith(Messages.gK()))
            {
                string cipher_algo = Messages.W();
                // Cipher algorithm and strength are added only when connected with a SecureStream.
                // Otherwise Messages.W() is used.
                if (Connection != null && Connection.IsConnected() && Connection.SecureStream != null)
                    cipher_algo = Messages.gk() + Connection.SecureStream.CipherAlgorithm.ToString() + Messages.gL() + Connection.SecureStream.CipherStrength.ToString();
                System.Windows.Forms.MessageBox.Show(Messages.gl() + cipher_algo);
            }
        }
        /// <summary>
        /// Runs the clicked macro file: it opens the file as the emulator's script reader, pumps
        /// the script, checks attention/sysreq, sends any response bytes escaped, and refreshes the
        /// status bar. If the file cannot be opened, ScriptReader is null before PumpScript runs.
        /// </summary>
        void macro_name_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi;
            string file_name;

            string text = null;
            mi = sender as ToolStripMenuItem;

            text = mi.Text;
            StatusConnection.Text = Messages.Bn();
            file_name = mi.Name;
            if (file_name != null)
            {
                try
                {
                    Emulator.ScriptReader = new System.IO.StreamReader(file_name);
                }
                catch (System.Exception)
                {
                    System.Windows.Forms.MessageBox.Show(Messages.gM() + mi.Name);
                    Emulator.ScriptReader = null;
                }
                Emulator.PumpScript();
                byte[] b = Emulator.TakeResponse();
                check_attn_sysreq();
                if (b != null && b.Length > 0)
                {
                    SendEscaped(b, b.Length);
                }
                UpdateStatusBar();
            }
        }

        /// <summary>
        /// Runs the first macro file whose title compares equal to macroname under
        /// String.CompareTo, which is culture-sensitive. Later files with the same title are never
        /// reached. Unlike the menu click path, this one does not call check_attn_sysreq.
        /// </summary>
        public void RunMacro(string macroname)
        {
            if (Emulator.Recording == true)
            {
                return;
            }
			
			// A null or empty name does nothing, with no message.
			if (macroname == null || macroname.Length == 0)
				return;

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Messages.ft();

            if (Directory.Exists(folder) == false)
            {
                System.Windows.Forms.MessageBox.Show(Messages.gh() + folder, Messages.GS(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            string[] fileEntries = Directory.GetFiles(folder, Messages.fU());
            foreach (string fileName in fileEntries)
            {
                string macro_name = get_macro_title(fileName);
                if (macro_name == null)
                    continue;

                if (macroname.CompareTo(macro_name) == 0)
                {
                    try
                    {
                        Emulator.ScriptReader = new System.IO.StreamReader(fileName);
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(Messages.gM() + fileName);
                        Emulator.ScriptReader = null;
                    }
                    Emulator.PumpScript();
                    byte[] b = Emulator.TakeResponse();
                    if (b != null && b.Length > 0)
                    {
                        SendEscaped(b, b.Length);
                    }
                    UpdateStatusBar();
                    return;
                }
            }

            // Reached only when no file's title matched.
            System.Windows.Forms.MessageBox.Show(Messages.gm() + macroname+ Messages.gN(), Messages.GS(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
        }

        /// <summary>
        /// Opens a macro in MacroListForm for editing. The first line starting with Messages.gn()
        /// is kept as macro_line, and the Messages.gO() line as description_line. Lines of seven or
        /// more characters starting with '#' are listed without the '#'. Every other line is
        /// dropped. On Retry the file is deleted; on OK it is rewritten from the dialog.
        /// </summary>
        private void e_macro_name_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi;
            string file_name, macro_line, description_line;
            string line;
            macro_line = null;
            description_line = null;

            string text = null;
            mi = sender as ToolStripMenuItem;

            text = mi.Text;
            MacroListForm edittmp = new MacroListForm(this);
            file_name = mi.Name;
            if (file_name != null)
            {
                try
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(file_name))
                    {

                        while ((line = reader.ReadLine()) != null)
                        {
                            // A later matching line replaces an earlier one, so the last
                            // occurrence is kept.
                            if (line.StartsWith(Messages.gn()))
                            {
                                macro_line = line;
                                continue;
                            }
                            if (line.StartsWith(Messages.gO()))
                            {
                                description_line = line;
                                continue;
                            }
                            // Lines under seven characters are skipped even when they start with
                            // '#'.
                            if (line.Length < 7)
                                continue;
                            if (line[0] == '#')
                            {
								edittmp.MacroList.Items.Add(line.Substring(1));
                            }
                        }
                        reader.Close();
                    }
                }
                catch (System.Exception)
                {
                    System.Windows.Forms.MessageBox.Show(Messages.gM() + mi.Name);
                    return;
                }
                if (description_line != null)
                    edittmp.MacroNameBox.Text = description_line.Substring(6);
                // An empty list gets a Messages.Ca() entry so that selecting index 0 is valid.
                if (edittmp.MacroList.Items.Count == 0)
					edittmp.MacroList.Items.Add(Messages.Ca());
                edittmp.MacroList.SelectedIndex = 0;

                DialogResult ret = edittmp.ShowDialog();
                StatusConnection.Text = Messages.Bn();
                if (ret == System.Windows.Forms.DialogResult.Retry)
                { // Delete
                    try
                    {
                        File.Delete(mi.Name);
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(Messages.go() + mi.Name);
                    }
                }
                // Deletes the old file, ignoring any failure, then writes macro_line, the new
                // Messages.gf() title line, and each list entry prefixed with Messages.gP(). If no
                // Messages.gn() line was found, macro_line is null and WriteLine writes an empty
                // line.
                if (ret == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        File.Delete(mi.Name);
                    }
                    catch (System.Exception)
                    {

                    }
                    description_line = Messages.gf() + edittmp.MacroNameBox.Text;
                    try
                    {
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(mi.Name))
                        {
                            writer.WriteLine(macro_line);
                            writer.WriteLine(description_line);

                            foreach (string str in edittmp.MacroList.Items)
                            {
                                writer.WriteLine(Messages.gP() + str);
                            }
                            writer.Close();
                        }
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(Messages.gp() + mi.Name);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the mapping form without blocking and routes its key presses to keydown_virtual.
        /// </summary>
        private void showKeyboardMappingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            KeyboardMappingForm key = new KeyboardMappingForm(this);

            key.SetKeyHandler(keydown_virtual);
            key.Show();
        }

        /// <summary>
        /// Assumes the sender is a KeyboardMappingForm and passes its pressed key to
        /// do_toolbar_key.
        /// </summary>
        void keydown_virtual(object sender, EventArgs e)
        {
            KeyboardMappingForm key = (KeyboardMappingForm)sender;

            do_toolbar_key(key.PressedKey);
            return;
        }

        /// <summary>
        /// Compares the name against each key name in turn, and the first equal one decides the
        /// command. Null or unmatched names give null. Both Messages.Eq() and Messages.GM() map to
        /// Messages.HG().
        /// </summary>
        public string LookupKeyCommand(string keyName)
        {
            if (keyName == null)
                return null;

            if (keyName == Messages.EC()) return Messages.gQ();
            if (keyName == Messages.Ec()) return Messages.gq();
            if (keyName == Messages.ED()) return Messages.gR();
            if (keyName == Messages.Ed()) return Messages.gr();
            if (keyName == Messages.EE()) return Messages.gS();
            if (keyName == Messages.Ee()) return Messages.gs();
            if (keyName == Messages.EF()) return Messages.gT();
            if (keyName == Messages.Ef()) return Messages.gt();
            if (keyName == Messages.EG()) return Messages.gU();
            if (keyName == Messages.Eg()) return Messages.gu();
            if (keyName == Messages.EH()) return Messages.gV();
            if (keyName == Messages.Eh()) return Messages.gv();
            if (keyName == Messages.EI()) return Messages.gW();
            if (keyName == Messages.Ei()) return Messages.gw();
            if (keyName == Messages.EJ()) return Messages.gX();
            if (keyName == Messages.Ej()) return Messages.gx();
            if (keyName == Messages.EK()) return Messages.gY();
            if (keyName == Messages.Ek()) return Messages.gy();
            if (keyName == Messages.EL()) return Messages.gZ();
            if (keyName == Messages.El()) return Messages.gz();
            if (keyName == Messages.EM()) return Messages.HA();
            if (keyName == Messages.Em()) return Messages.Ha();
            if (keyName == Messages.EN()) return Messages.HB();
            if (keyName == Messages.En()) return Messages.Hb();
            if (keyName == Messages.eE()) return Messages.HC();
            if (keyName == Messages.ee()) return Messages.Hc();
            if (keyName == Messages.eF()) return Messages.HD();
            if (keyName == Messages.EO()) return Messages.Hd();
            if (keyName == Messages.Eo()) return Messages.HE();
            if (keyName == Messages.EP()) return Messages.He();
            if (keyName == Messages.Ep()) return Messages.HF();
            if (keyName == Messages.EQ()) return Messages.Hf();
            if (keyName == Messages.Eq()) return Messages.HG();
            if (keyName == Messages.GM()) return Messages.HG();
            if (keyName == Messages.ER()) return Messages.Hg();
            if (keyName == Messages.Er()) return Messages.HH();
            if (keyName == Messages.ES()) return Messages.Hh();
            if (keyName == Messages.Es()) return Messages.HI();
            if (keyName == Messages.ET()) return Messages.Hi();
            if (keyName == Messages.Et()) return Messages.HJ();
            if (keyName == Messages.EU()) return Messages.Hj();
            if (keyName == Messages.Eu()) return Messages.HK();
            if (keyName == Messages.EV()) return Messages.Hk();
            if (keyName == Messages.Ev()) return Messages.HL();
            if (keyName == Messages.EW()) return Messages.Hl();
            if (keyName == Messages.eh()) return Messages.HM();
            if (keyName == Messages.Ew()) return Messages.Hm();
            if (keyName == Messages.EX()) return Messages.HN();
            if (keyName == Messages.Ex()) return Messages.Hn();
            if (keyName == Messages.EY()) return Messages.HO();
            if (keyName == Messages.Ey()) return Messages.Ho();
            if (keyName == Messages.EZ()) return Messages.HP();
            if (keyName == Messages.Ez()) return Messages.Hp();
            if (keyName == Messages.eA()) return Messages.HQ();
            if (keyName == Messages.ea()) return Messages.Hq();
            if (keyName == Messages.eB()) return Messages.HR();
            if (keyName == Messages.eb()) return Messages.Hr();
            if (keyName == Messages.eC()) return Messages.HS();
            if (keyName == Messages.ec()) return Messages.Hs();
            if (keyName == Messages.eD()) return Messages.HT();
            if (keyName == Messages.ef()) return Messages.Ht();
            if (keyName == Messages.eG()) return Messages.HU();
            if (keyName == Messages.eg()) return Messages.Hu();
            if (keyName == Messages.eH()) return Messages.HV();

            return null;
        }

        /// <summary>
        /// Returns the text after the first six characters of the first line longer than six that
        /// starts with Messages.gf(). Returns null when no such line exists or when opening or
        /// reading the file throws.
        /// </summary>
        private string get_macro_title(string fname)
        {
            string line;
            try
            {
                using (System.IO.StreamReader macro_file = new System.IO.StreamReader(fname))
                {

                    while ((line = macro_file.ReadLine()) != null)
                    {
                        if (line.Length > 6 && line.StartsWith(Messages.gf()))
                        {
                            return line.Substring(6);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// Opens the send dialog modally. It is stored in Mysend so progress and refresh calls
        /// reach it while it is open.
        /// </summary>
        private void do_send_file(object sender, EventArgs e)
        {
            Mysend = new SendChannel(this);
            Mysend.ShowDialog();
        }

        /// <summary>
        /// Opens the receive dialog modally. It is stored in Myrec for the same forwarding as the
        /// send dialog.
        /// </summary>
        private void receive_file_from_server(object sender, EventArgs e)
        {
            Myrec = new ReceiveChannel(this);
            Myrec.ShowDialog();
        }


        /// <summary>
        /// Sends progress to whichever transfer dialogs exist, both if both are set.
        /// </summary>
        public void UpdateTransferProgress(int progress)
        {
            if (Myrec != null)
            {
                Myrec.UpdateProgress(progress);
            }
            if (Mysend != null)
            {
                Mysend.UpdateProgress(progress);
            }
            return;
        }

        /// <summary>
        /// Resets TransferLength and closes the dialogs only when closeForms is true. Both
        /// references are cleared either way, so later progress and message calls reach neither
        /// dialog.
        /// </summary>
        public void CloseTransferForms(bool closeForms)
        {
            Emulator.TransferLength = 0;
            if (Myrec != null & closeForms)
                Myrec.CloseTransfer();
            Myrec = null;
            if (Mysend != null & closeForms)
                Mysend.CloseTransfer();
            Mysend = null;
        }

        /// <summary>
        /// Only the receive dialog accepts messages. With no receive dialog the message is dropped.
        /// </summary>
        public void ReceiveTransferMessage(string message)
        {
            if (Myrec != null)
            {
                Myrec.AddMessage(message);
            }
        }
        /// <summary>
        /// Refreshes each transfer dialog that is currently set.
        /// </summary>
        public void RefreshTransfers()
        {
            if (Mysend != null)
            {
                Mysend.RefreshState();
            }
            if (Myrec != null)
            {
                Myrec.RefreshState();
            }
            return;
        }
        /// <summary>
        /// Disposes the designer components only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resets the StatusConnection text to Messages.Bn().
        /// </summary>
        void ClearmenuInfo(object sender, EventArgs e)
        {
            StatusConnection.Text = Messages.Bn();
        }


    }
}
