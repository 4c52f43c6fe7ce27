/*
 * Connects the terminal emulator to the network connection and to the screen grid. Keys, text and
 * toolbar commands go to the emulator; its reply is collected with TakeResponse and framed by
 * SendEscaped before Connection.SendData. Incoming frames enter ProcessIncoming, which strips the
 * five-byte header when IsKeyboardLocked is set, feeds the emulator, sends any reply and refreshes
 * the status bar and dirty regions. Screen cells live in vram as packed ulong values, with per-row
 * d_status and per-cell vram_rewrite_flag marking what must be repainted. The remaining handlers
 * open dialogs, manage connect, disconnect and exit, build the context menu, and append an
 * optional hex dump to the file named by DefaultTitle.
 */
namespace Terminal {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class TerminalForm : System.Windows.Forms.Form {
        /// <summary>
        /// Turns a string into bytes and sends them with SendEscaped. A backslash starts an octal
        /// escape of up to three digits 0-7. The escape ends at the fourth character, at the first
        /// non-octal character (which is then re-read as plain text), at another backslash, or at
        /// the end of the string. Example "A\101B": 'A' gives 0x41, the digits build 1, 8, 65, then
        /// 'B' flushes 65 and is retried, giving 41 41 42. An escape with no digits emits 0, so
        /// "\\" alone sends one zero byte.
        /// </summary>
        private void conv_and_send(string str) {
            char c;
            bool b_esc_flag = false;
            int c_n = 0;   /* number of byte in buffer */
            int byte_count = 0;   /* byte count */
            int oct_len = 0;   /* octal data length */
            int num_len = str.Length;  /* total data length or escape end */
            // Each emitted byte uses up at least one input character, so the output never outgrows
            // str.Length.
            byte[] buf = new byte[Math.Max(num_len, 1)];   /* room for the '?' an empty string sends */

            for (int cc = 0; cc < num_len; cc++) {
                c = str[cc];
                // A backslash seen while an escape is open flushes the value collected so far (0
                // if no digits came) and stays in escape mode, so the backslash opens the next
                // escape.
                if (c == '\\') {
                    if (b_esc_flag) {
                        buf[byte_count] = (byte)c_n;
                        byte_count++;
                        c_n = 0;
                        oct_len = 0;
                    } else {
                        b_esc_flag = true;
                    }
                } else {
                    if (b_esc_flag) {
                        if (oct_len < 3) {
                            if (c >= '0' && c <= '7') {
                                // Builds the value base 8. The (byte) cast keeps only the low 8
                                // bits, so "\777" (511) is sent as 0xFF.
                                c_n = c_n * 8 + (c - '0');
                                oct_len++;
                            } else {
                                buf[byte_count] = (byte)c_n;
                                byte_count++;
                                c_n = 0;
                                oct_len = 0;
                                b_esc_flag = false;
                                // Stepping cc back makes the loop see the terminating character
                                // again, now outside escape mode, so it is sent as a literal byte.
                                cc--;  /* retry at next char */
                            }
                        } else {
                            // Three digits were already taken, so the value is complete even
                            // though the current character may itself be an octal digit. For
                            // example "\1012" sends 65 and then '2'.
                            buf[byte_count] = (byte)c_n;
                            byte_count++;
                            c_n = 0;
                            oct_len = 0;
                            b_esc_flag = false;
                            cc--;  /* retry at next char */
                        }
                    } else {
                        // Plain characters are cast straight to byte, so any char above 0xFF keeps
                        // only its low 8 bits.
                        buf[byte_count] = (byte)c;
                        byte_count++;
                    }
                }
            }
            // Flushes an escape left open at the end of the string, including a trailing lone
            // backslash, which sends 0.
            if (b_esc_flag) {
                buf[byte_count] = (byte)c_n;
                byte_count++;
            }
            // Only an empty input gets here with no bytes. A '?' is sent in its place, using the
            // one-byte room reserved in buf.
            if (byte_count == 0) {
                byte_count++;
                buf[0] = (byte)'?';
            }
            if (byte_count > 0) {
                this.SendEscaped(buf, byte_count);
            }
        }
        /// <summary>
        /// Encodes the text with the emulator's encoding and passes it to WriteAsciiDataToHost,
        /// then repaints. Nothing here goes through SendEscaped.
        /// </summary>
        public void SendText(string key) {
            byte[] tmp = Emulator.EncodeText(key);
            Emulator.WriteAsciiDataToHost(ref tmp, tmp.Length);
            this.Invalidate();
        }
        /// <summary>
        /// Like SendText, but the bytes are already encoded, and the status bar is refreshed before
        /// the repaint.
        /// </summary>
        public void SendBytes(byte[] dat) {
            Emulator.WriteAsciiDataToHost(ref dat, dat.Length);
            this.UpdateStatusBar();
            this.Invalidate();
        }
        public void SendBytesWithCount(byte[] dat, int cn) {
        }
        /// <summary>
        /// Connect sets connect_time_counter to 1 when a connection starts and back to 0 on
        /// failure. This clears it and resets the connection status text.
        /// </summary>
        public void ResetConnectTimer() {
            connect_time_counter = 0;
            StatusConnection.Text = AppStrings.Messages.W();
        }
        /// <summary>
        /// Handles one received frame taken from buf[spos..spos+len). When IsKeyboardLocked is
        /// false, the whole span goes to Emulator.ProcessInput. Otherwise the first byte is treated
        /// as a TN3270E header type. Type 0x00 has its five header bytes stripped and goes to the
        /// emulator. Types 0x07 and 0x05 write their payload with WriteAsciiData and return early.
        /// Any other type is dropped. After processing, any emulator reply is sent, the display is
        /// refreshed, and the session's auto-login may run once.
        /// </summary>
        public void ProcessIncoming(byte[] buf, int spos, int len) {
            // Incoming data clears mouse_active, which menu_context uses to enable copy, cut and
            // append.
            mouse_active = false;
            StatusConnection.Text = AppStrings.Messages.W();

            byte[] buf2;

            // Plain mode: copies the span into a zero-based buffer, because ProcessInput takes a
            // whole array rather than an offset.
            if (!IsKeyboardLocked) {
                buf2 = new byte[len];
                for (int cc = 0; cc < len; cc++) {
                    buf2[cc] = buf[cc + spos];
                }
            } else {   //TN3270E
                // A 3270-DATA header (byte 0 is 0x00) whose byte 2 is 0x02 gets an immediate
                // reply. The reply echoes header bytes 3 and 4 and doubles each one that equals
                // 0xFF. Example: bytes 3 and 4 of 00 and FF give 9 bytes: 02 00 00 00 FF FF 00 FF
                // EF.
                if (len >= 5 && buf[spos] == 0 && buf[spos + 2] == 0x02) {
                    int channel_byte_len = 0;
                    int accessory_byte_len = 0;
                    if (buf[spos + 3] == 255) {
                        channel_byte_len = 1;
                    }
                    if (buf[spos + 4] == 255) {
                        accessory_byte_len = 1;
                    }
                    // The reply is 8 bytes plus one more for each echoed byte that had to be
                    // doubled.
                    byte[] rep = new byte[8 + channel_byte_len + accessory_byte_len];
                    int next = 0;
                    rep[next++] = 0x02;
                    rep[next++] = 0x00;
                    rep[next++] = 0x00; /* normal */
                    rep[next++] = buf[spos + 3];
                    if (channel_byte_len == 1) {
                        rep[next++] = 0xff;
                    }
                    rep[next++] = buf[spos + 4];
                    if (accessory_byte_len == 1) {
                        rep[next++] = 0xff;
                    }
                    rep[next++] = 0x00; /* DATA-TYPE = 3270-DATA */
                    rep[next++] = 0xff; /* IAC */
                    rep[next++] = 0xef; /* EOR */

                    this.SendRaw(rep);  /* reply with the same channels */
                }

                /* TN3270E */
                /* 3270-DATA 0x00 start */
                if (buf[spos] == 0x00) {
                    // A 3270-DATA frame clears IsTraceEnabled, and a RESPONSE frame (0x05) sets it
                    // below.
                    IsTraceEnabled = false;
                }
                // Drops the five header bytes and shrinks len to match. A header-only frame ends
                // with len 0 and returns at the check below.
                if (len >= 5 && buf[spos] == 0x00) {
                    buf2 = new byte[len - 5];
                    for (int cc = 0; cc < len - 5; cc++) {
                        buf2[cc] = buf[cc + spos + 5];
                    }
                    len -= 5;
                } else {
                    // SCS-DATA needs more than the header. Its payload goes to WriteAsciiData, not
                    // ProcessInput, so no reply is built from it.
                    if (buf[spos] == 0x07 && len > 5) {   /* SCS-DATA */
                        buf2 = new byte[len - 5];
                        for (int cc = 0; cc < len - 5; cc++) {
                            buf2[cc] = buf[cc + spos + 5];
                        }
                        Emulator.WriteAsciiData(ref buf2, buf2.Length);
                    }
                    if (buf[spos] == 0x05) {   /* RESPONSE */
                        IsTraceEnabled = true;
                        if (len > 5) {
                            buf2 = new byte[len - 5];
                            for (int cc = 0; cc < len - 5; cc++) {
                                buf2[cc] = buf[cc + spos + 5];
                            }
                            Emulator.WriteAsciiData(ref buf2, buf2.Length);
                        }
                    }
                    // Every non-3270-DATA frame stops here, skipping ProcessInput, the status
                    // refresh and the auto-login step.
                    return;
                }
            }

            // Nothing left to interpret: an empty span in plain mode, or a header with no payload
            // in TN3270E mode.
            if (len == 0) {
                return;
            }
            // When ProcessInput returns true, pending Attn or SysReq commands go out first,
            // through check_attn_sysreq, and then the emulator's reply goes through SendEscaped.
            if (Emulator.ProcessInput(ref buf2, len)) {   /* true: erase */
                check_attn_sysreq();
                byte[] orep = Emulator.TakeResponse();
                if (orep.Length != 0) {
                    this.SendEscaped(orep, orep.Length);
                }
            }
            this.UpdateStatusBar();
            this.UpdateDirtyRegions();
            // Auto-login runs at most once per connection. Connect resets auto_flag_done, and it
            // is set only after the user and password sequence is accepted without inhibiting
            // input.
            if (Sessions[CurrentSessionIndex].AutoLogin) {
                if (!auto_flag_done) {   /* auto string */
                    if (len > KEEP_ALIVE_INTERVAL) {   /* enough to wait keyboard unlock */
                        // auto_flag_ignore_error is true only while SendSequence runs, so the form
                        // can tell the login keystrokes apart from user input.
                        auto_flag_ignore_error = true;
                        Emulator.SendSequence(Sessions[CurrentSessionIndex].AutoUser, Sessions[CurrentSessionIndex].AutoPassword);
                        auto_flag_ignore_error = false;
                        // If the sequence left input inhibited, the inhibit is cleared, the beep
                        // is silenced and the method returns without setting auto_flag_done. The
                        // login is then tried again on a later frame.
                        if (Emulator.InputInhibited) {
                            beepon = false;   /* no beep */
                            Emulator.InputInhibited = false;
                            return;
                        }
                        auto_flag_done = true;
                        byte[] orep = Emulator.TakeResponse();
                        if (orep != null) {
                            if (orep.Length != 0) {
                                this.SendEscaped(orep, orep.Length);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Polls the emulator for a pending Attn and a pending SysReq, and sends each as a two-byte
        /// Telnet command. Both can fire in one call. The bytes go straight to
        /// Connection.Protocol.SendBytes, so they carry no 0xFF doubling, no TN3270E header and no
        /// trailing IAC EOR. Both paths set AttnPending and refresh the status bar.
        /// </summary>
        private void check_attn_sysreq() {
            if (Emulator.TakeAttn()) {
                byte[] rep = new byte[2];
                rep[0] = 0xff;   /* IAC - BRK */
                rep[1] = 0xf3;
                // In TN3270E mode Attn is sent as IP (0xF4) instead of BRK (0xF3).
                if (IsKeyboardLocked) {
                    rep[1] = 0xf4;
                }
                AttnPending = true;

                Connection.Protocol.SendBytes(rep, 2);
                this.UpdateStatusBar();
            }
            if (Emulator.TakeSysReq()) {
                byte[] rep = new byte[2];
                rep[0] = 0xff;   /* IAC - IP */
                rep[1] = 0xf4;
                // In TN3270E mode SysReq is sent as AO (0xF5) instead of IP (0xF4). EnterUsesReset
                // is flipped on each SysReq, and the whole emulator buffer is erased and redrawn.
                if (IsKeyboardLocked) {
                    rep[1] = 0xf5;
                    if (!EnterUsesReset) {
                        EnterUsesReset = true;
                    } else {
                        EnterUsesReset = false;
                    }
                    Emulator.EraseBuffer(true, Emulator.BufferSize);

                    Emulator.Redraw();
                    this.InvalidateScreen();
                }
                AttnPending = true;

                Connection.Protocol.SendBytes(rep, 2);
                this.UpdateStatusBar();
            }
        }   /* check_attn_sysreq */

        /// <summary>
        /// Passes its third argument to WriteTrafficLog as the start offset and its fourth as the
        /// byte count.
        /// </summary>
        public void LogTraffic(string p_szTypeCaption, byte[] p_byData, int p_iLength, int stpos) {
            this.WriteTrafficLog(p_szTypeCaption, p_byData, p_iLength, stpos);
        }
        public void ShowMessage(string msg) {
            System.Windows.Forms.MessageBox.Show(msg, AppStrings.Messages.ag(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #region Event Handling

        /// <summary>
        /// Works as a toggle. When SaveFilePath is already set, a click shows it with a message and
        /// then replaces it with a message string. When SaveFilePath is empty, a click asks for a
        /// new path. The dialog's FilterIndex is 1-based, so 2 preselects the second entry of the
        /// filter string.
        /// </summary>
        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e) {
            if (SaveFilePath.Length > 0) {
                MessageBox.Show(this, AppStrings.Messages.Gg() + SaveFilePath);
                SaveFilePath = AppStrings.Messages.W();
            } else {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = AppStrings.Messages.dI();
                dlg.Filter = AppStrings.Messages.GH();
                dlg.FilterIndex = 2;
                dlg.FileName = AppStrings.Messages.Gh();
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK) {
                    SaveFilePath = dlg.FileName;
                }
            }
        }
        private void Onstatusbartoggle(object Sender, System.EventArgs e) {
            if (statusStrip1.Visible) {
                statusStrip1.Visible = false;
            } else {
                statusStrip1.Visible = true;
            }
            // Records the chosen visibility in param_statusStrip1, separately from the control's
            // own Visible property.
            param_statusStrip1 = statusStrip1.Visible;
            window_height = 0;/* force redraw */
            this.Invalidate();
        }
        private void Ontoolbartoggle(object Sender, System.EventArgs e) {
            if (toolStrip1.Visible) {
                toolStrip1.Visible = false;
            } else {
                toolStrip1.Visible = true;
            }
            // Same pattern as the status bar toggle, stored in param_toolStrip1.
            param_toolStrip1 = toolStrip1.Visible;
            window_height = 0;/* force redraw */
            this.Invalidate();
        }

        private void keyboardLayoutToolStripMenuItem_Click(object sender, EventArgs e) {
            using (KeyboardLayoutDialog layoutDlg = new KeyboardLayoutDialog(this)) {
                layoutDlg.ShowDialog();
            }
        }

        private void options_Click(object sender, EventArgs e) {
            using (SettingsDialog optionsDlg = new SettingsDialog(this)) {
                optionsDlg.ShowDialog();
            }
            // Redraws the emulator screen once the modal settings dialog has closed.
            Emulator.Redraw();
        }

        private void about_Click(object sender, EventArgs e) {
            // When check_license returns false, the license dialog is shown instead of the about
            // box.
            if (check_license()) {
                using (AboutDialog AboutBox = new AboutDialog(this)) {
                    AboutBox.A.Text = this.LicenseName;
                    // The about box text depends on the first character of lictype: '0' and '1'
                    // pick fixed messages, and any other character is shown followed by a message.
                    // When lictype is null, that text is left unset.
                    if (this.lictype != null) {
                        if (this.lictype[0] == '0') {
                            AboutBox.a.Text = AppStrings.Messages.GI();
                        } else if (this.lictype[0] == '1') {
                            AboutBox.a.Text = AppStrings.Messages.Gi();
                        } else {
                            AboutBox.a.Text = this.lictype[0].ToString() + AppStrings.Messages.GJ();
                        }
                    }
                    AboutBox.ShowDialog();
                }
            } else {
                using (LicenseDialog2 AboutBox = new LicenseDialog2(this)) {
                    AboutBox.ShowDialog();
                }
            }
        }
        #endregion
        /* return value: true if all data are transferred. */
        public bool SendRaw(byte[] data) {
            // res starts true, so a missing or disconnected Connection reports true even though
            // nothing was sent. SendEscaped starts from false instead.
            bool res = true;
            if (this.Connection != null) {
                if (this.Connection.IsConnected()) {
                    res = this.Connection.SendData(data, data.Length);
                }
            }
            return res;
        }
        /// <summary>
        /// Frames data for the wire and returns Connection.SendData's result, or false when no
        /// connection is up. With ApplicationKeypadMode set, each 0xFF is doubled and IAC EOR (FF
        /// EF) is appended. In TN3270E mode a five-byte all-zero header comes first as well.
        /// Example in TN3270E mode, data 7D FF: totlen is 2 + 2 + 1 + 5 = 10, giving 00 00 00 00 00
        /// 7D FF FF FF EF. Without ApplicationKeypadMode the first len bytes are copied unchanged.
        /// </summary>
        public bool SendEscaped(byte[] data, int len) {
            bool res = false;
            int totlen;
            byte[] tmp;

            if (this.ApplicationKeypadMode) {   /* telnet negotiated for EOR */
                // The size has to be exact before filling: 2 bytes for IAC EOR plus one extra for
                // every 0xFF that gets doubled.
                totlen = len + 2;

                for (int i = 0; i < len; i++) {
                    if (data[i] == 0xff) {
                        totlen++;
                    }
                }
                if (IsKeyboardLocked) {   /* TN3270E */
                    totlen += 5;
                    tmp = new byte[totlen];
                    if (tmp != null) {
                        tmp[0] = 0x00;
                        tmp[1] = 0x00;
                        tmp[2] = 0x00; /* normal */
                        tmp[3] = 0x00;
                        tmp[4] = 0x00;

                        int cn = 5;
                        for (int i = 0; i < len; i++) {
                            if (data[i] == 0xff) {
                                tmp[cn++] = data[i];
                            }
                            tmp[cn++] = data[i];
                        }
                        tmp[cn++] = 0xff;
                        tmp[cn++] = 0xef;
                    }
                } else {
                    tmp = new byte[totlen];
                    if (tmp != null) {
                        int cn = 0;
                        for (int i = 0; i < len; i++) {
                            if (data[i] == 0xff) {
                                tmp[cn++] = data[i];
                            }
                            tmp[cn++] = data[i];
                        }
                        tmp[cn++] = 0xff;
                        tmp[cn++] = 0xef;
                    }
                }
            } else {
                // Unframed mode copies only the first len bytes, so data may be longer than len.
                totlen = len;
                tmp = new byte[totlen];
                for (int i = 0; i < totlen; i++) {
                    tmp[i] = data[i];
                }
            }

            if (this.Connection != null) {
                if (this.Connection.IsConnected()) {
                    res = this.Connection.SendData(tmp, totlen);
                }
            }
            return res;
        }
        private void menuDisconnect_Click(object sender, EventArgs e) {
            // CloseSession shows its notices or closes the form only while AutoRefresh is false.
            // Setting it first marks this disconnect as user-initiated for that check.
            this.AutoRefresh = true;   /* manual disconnect */
            if (this.Connection != null) {
                this.Connection.CloseConnection();
            }
        }

        private void menuConnect_Click(object esender, EventArgs ee) {
            // When command_flag_R is set and command_string_H is present, the form connects
            // directly through do_auto_connect and no menu is shown.
            if (command_flag_R == true) {
                if (command_string_H != null) {
                    do_auto_connect();
                    return;
                }
            }
            ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();
            contextMenuStrip1.AutoClose = true;
            // Offers only the entries among the first EntryCount that are in use and have a
            // non-empty name. Each item's click goes to connect_name_Click.
            for (int i = 0; i < this.EntryCount; i++) {
                if (this.Sessions[i].InUse) {
                    if (this.Sessions[i].Name.Length > 0) {
                        contextMenuStrip1.Items.Add(this.Sessions[i].Name).Click += new System.EventHandler(this.connect_name_Click);
                    }
                }
            }
            if (contextMenuStrip1.Items.Count > 0) {
                contextMenuStrip1.Show(this, this.PointToClient(Control.MousePosition));
            } else {
                // With no named sessions to list, falls back to the session editor, which picks or
                // creates a default entry.
                this.menu_new_edit_Click(null, null);
            }
        }
        /// <summary>
        /// Builds a right-click menu at the mouse position. Copy, append and cut need a live
        /// connection plus mouse_active. Paste needs a live connection plus clipboard text. The CSV
        /// paste item is added only when the clipboard holds comma-separated data. The screen-image
        /// copy is always enabled.
        /// </summary>
        private void menu_context() {
            bool onSelectText = false;
            bool onText = false;
            ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();
            bool isAlive = false;

            if (Connection != null) {
                if (Connection.IsConnected()) {
                    isAlive = true;
                }
            }

            if (isAlive && this.mouse_active) {
                onSelectText = true;
            }
            // Clipboard calls can throw when another process holds the clipboard. A failure just
            // leaves paste disabled.
            try {
                if (isAlive && Clipboard.ContainsText()) {
                    onText = true;
                }
            } catch (Exception) { }

            ToolStripItem copyToolStripMenuItem = contextMenuStrip1.Items.Add(AppStrings.Messages.Gj());
            copyToolStripMenuItem.Click += new EventHandler(this.copyToolStripButton_Click);
            copyToolStripMenuItem.Enabled = onSelectText;
            ToolStripItem pasteToolStripMenuItem = contextMenuStrip1.Items.Add(AppStrings.Messages.GK());
            pasteToolStripMenuItem.Click += new EventHandler(this.pasteToolStripButton_Click);
            pasteToolStripMenuItem.Enabled = onText;

            // A failure while reading the clipboard data object only omits the CSV item. The rest
            // of the menu is still built and shown.
            try {
                IDataObject iData = Clipboard.GetDataObject();
                if (isAlive && iData.GetDataPresent(DataFormats.CommaSeparatedValue)) {
                    ToolStripItem pasteInExcelCSVFormatToolStripMenuItem;
                    pasteInExcelCSVFormatToolStripMenuItem = contextMenuStrip1.Items.Add(AppStrings.Messages.Gk());
                    pasteInExcelCSVFormatToolStripMenuItem.Click += new EventHandler(this.pasteInExcelCSVFormatToolStripMenuItem_Click);
                    pasteInExcelCSVFormatToolStripMenuItem.Enabled = true;
                }
            } catch (ExternalException) { }
            catch (System.Runtime.Serialization.SerializationException) { }

            ToolStripItem appendToolStripMenuItem = contextMenuStrip1.Items.Add(AppStrings.Messages.cS());
            appendToolStripMenuItem.Click += new EventHandler(this.appendToolStripMenuItem_Click);
            appendToolStripMenuItem.Enabled = onSelectText;
            ToolStripItem cutToolStripMenuItem = contextMenuStrip1.Items.Add(AppStrings.Messages.GL());
            cutToolStripMenuItem.Click += new EventHandler(this.cutToolStripButton_Click);
            cutToolStripMenuItem.Enabled = onSelectText;
            ToolStripItem copyGraToolStripMenuItem = contextMenuStrip1.Items.Add(AppStrings.Messages.Gl());
            copyGraToolStripMenuItem.Click += new EventHandler(this.copy_screen_to_clipboard_as_img);
            copyGraToolStripMenuItem.Enabled = true;
            contextMenuStrip1.Show(this, this.PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// Runs a named emulator command. When ExecuteCommand returns true, pending Attn or SysReq
        /// commands are sent before the emulator's reply so they reach the host first. The dirty
        /// regions and status bar are refreshed whether or not anything was sent.
        /// </summary>
        private void do_toolbar_key(string text) {
            if (Emulator.ExecuteCommand(text)) {
                check_attn_sysreq();
                byte[] rep = Emulator.TakeResponse();
                if (rep != null) {
                    if (rep.Length != 0) {
                        this.SendEscaped(rep, rep.Length);
                    }
                }
            }
            this.UpdateDirtyRegions();
            this.UpdateStatusBar();
        }   /* do_toolbar_key */

        private void ToolStripButton_Click(object sender, EventArgs e) {
            // The button's caption selects the action, so the captions must match these message
            // strings exactly. CompareTo returning 0 means equal under the current culture. The
            // first match wins, and a caption that matches nothing does nothing.
            string name = (sender as ToolStripButton).Text;
            if (name.CompareTo(AppStrings.Messages.bl()) == 0) {
                do_toolbar_key(AppStrings.Messages.dY());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Er()) == 0) {
                do_toolbar_key(AppStrings.Messages.Er());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.eE()) == 0) {
                do_toolbar_key(AppStrings.Messages.eE());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.ee()) == 0) {
                do_toolbar_key(AppStrings.Messages.ee());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.eF()) == 0) {
                do_toolbar_key(AppStrings.Messages.eF());
                this.UpdateStatusBar();
                return;
            }
            // From here some captions map to a different command string than the caption itself.
            // The earlier ones pass the caption through unchanged.
            if (name.CompareTo(AppStrings.Messages.GM()) == 0) {
                do_toolbar_key(AppStrings.Messages.Eq());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Gm()) == 0) {
                do_toolbar_key(AppStrings.Messages.EQ());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.GN()) == 0) {
                do_toolbar_key(AppStrings.Messages.ER());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Gn()) == 0) {
                do_toolbar_key(AppStrings.Messages.Et());
                this.UpdateStatusBar();
                return;
            }
            // No extra status refresh here because do_toolbar_key already refreshes the status
            // bar.
            if (name.CompareTo(AppStrings.Messages.GO()) == 0) {
                do_toolbar_key(AppStrings.Messages.Ep());
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Go()) == 0) {
                do_toolbar_key(AppStrings.Messages.EO());
                this.UpdateStatusBar();
                return;
            }

            if (name.CompareTo(AppStrings.Messages.GP()) == 0) {
                do_toolbar_key(AppStrings.Messages.Eo());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Gp()) == 0) {
                do_toolbar_key(AppStrings.Messages.Eu());
                return;
            }
            // The remaining captions go through tool_fxx_key, which neither checks Attn or SysReq
            // nor refreshes dirty regions. That is why each branch refreshes the status bar
            // itself.
            if (name.CompareTo(AppStrings.Messages.EC()) == 0) {
                tool_fxx_key(AppStrings.Messages.EC());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Ec()) == 0) {
                tool_fxx_key(AppStrings.Messages.Ec());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.ED()) == 0) {
                tool_fxx_key(AppStrings.Messages.ED());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Ed()) == 0) {
                tool_fxx_key(AppStrings.Messages.Ed());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EE()) == 0) {
                tool_fxx_key(AppStrings.Messages.EE());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Ee()) == 0) {
                tool_fxx_key(AppStrings.Messages.Ee());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EF()) == 0) {
                tool_fxx_key(AppStrings.Messages.EF());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Ef()) == 0) {
                tool_fxx_key(AppStrings.Messages.Ef());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EG()) == 0) {
                tool_fxx_key(AppStrings.Messages.EG());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Eg()) == 0) {
                tool_fxx_key(AppStrings.Messages.Eg());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EH()) == 0) {
                tool_fxx_key(AppStrings.Messages.EH());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Eh()) == 0) {
                tool_fxx_key(AppStrings.Messages.Eh());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EI()) == 0) {
                tool_fxx_key(AppStrings.Messages.EI());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Ei()) == 0) {
                tool_fxx_key(AppStrings.Messages.Ei());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EJ()) == 0) {
                tool_fxx_key(AppStrings.Messages.EJ());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Ej()) == 0) {
                tool_fxx_key(AppStrings.Messages.Ej());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EK()) == 0) {
                tool_fxx_key(AppStrings.Messages.EK());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Ek()) == 0) {
                tool_fxx_key(AppStrings.Messages.Ek());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EL()) == 0) {
                tool_fxx_key(AppStrings.Messages.EL());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.El()) == 0) {
                tool_fxx_key(AppStrings.Messages.El());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EM()) == 0) {
                tool_fxx_key(AppStrings.Messages.EM());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.Em()) == 0) {
                tool_fxx_key(AppStrings.Messages.Em());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.EN()) == 0) {
                tool_fxx_key(AppStrings.Messages.EN());
                this.UpdateStatusBar();
                return;
            }
            if (name.CompareTo(AppStrings.Messages.En()) == 0) {
                tool_fxx_key(AppStrings.Messages.En());
                this.UpdateStatusBar();
                return;
            }
        }

        /* common routine for key input */
        private void tool_fxx_key(string tt) {
            // Unlike do_toolbar_key, the reply is sent without calling check_attn_sysreq first,
            // and the screen's dirty regions are not updated here.
            if (Emulator.ExecuteCommand(tt)) {     /* click Fx -- move cursor */
                byte[] rep = Emulator.TakeResponse();
                if (rep != null) {
                    if (rep.Length != 0) {
                        this.SendEscaped(rep, rep.Length);
                    }
                }
            }
        }



        /// <summary>
        /// Picks a session and opens the connect dialog. If CurrentSessionIndex already points at
        /// an in-use entry in 0..19, that entry is used. Otherwise it takes the first in-use entry
        /// marked UseAsDefaultHost, then the first in-use entry. If there is none, entry 0 is
        /// filled with defaults, including port 23 and no SSL. CurrentSessionIndex is left pointing
        /// at the chosen entry.
        /// </summary>
        private void menu_new_edit_Click(object sender, EventArgs e) {
            if (command_flag_R == true) {
                if (command_string_H != null) {
                    do_auto_connect();
                    return;
                }
            }
            if (CurrentSessionIndex >= 0 && CurrentSessionIndex < 20) {
                if (Sessions[CurrentSessionIndex].InUse) {
                    load_connect_dialog();
                    return;
                }
            }

            CurrentSessionIndex = 0;
            while (CurrentSessionIndex < 20) {
                if (Sessions[CurrentSessionIndex].InUse) {
                    if (Sessions[CurrentSessionIndex].UseAsDefaultHost == true) {   /* default */
                        break;
                    }
                }
                CurrentSessionIndex++;
            }
            // Running off the end (index 20) means no default entry exists, so the search falls
            // back to any in-use entry.
            if (CurrentSessionIndex == 20) {
                CurrentSessionIndex = 0;
                while (CurrentSessionIndex < 20) {
                    if (Sessions[CurrentSessionIndex].InUse) {
                        break;
                    }
                    CurrentSessionIndex++;
                }
                if (CurrentSessionIndex == 20) {
                    CurrentSessionIndex = 0;
                    Sessions[CurrentSessionIndex].UseAsDefaultHost = true;
                    Sessions[CurrentSessionIndex].Name = AppStrings.Messages.W();
                    Sessions[CurrentSessionIndex].InUse = true;
                    Sessions[CurrentSessionIndex].Port = 23;
                    Sessions[CurrentSessionIndex].UseSsl = false;
                    Sessions[CurrentSessionIndex].Address = AppStrings.Messages.GQ();
                    Sessions[CurrentSessionIndex].TermType = AppStrings.Messages.BL();
                    load_connect_dialog();
                } else {
                    load_connect_dialog();
                }
            } else {
                load_connect_dialog();
            }
        }
        private void load_connect_dialog() {
            using (ConnectDialog conD = new ConnectDialog(this)) {
                conD.ShowDialog();
            }
        }
        /// <summary>
        /// Shows at most one notice per connection, because AutoRefresh is set true before the
        /// message and later calls skip the block. A close within 20,000,000 ticks (2 seconds at
        /// 100 ns per tick) of connect_start_tick gets its own message. Later closes either notify
        /// or close the form, depending on ExitOnSession. The connection is closed in every case.
        /// </summary>
        public void CloseSession() {   /* when close button is clicked */
            if (this.AutoRefresh == false) {
                this.AutoRefresh = true;
                if (DateTime.Now.Ticks - this.connect_start_tick < 20000000) {
                    MessageBox.Show(AppStrings.Messages.Gq(), AppStrings.Messages.ag(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                } else {
                    if (Sessions[CurrentSessionIndex].ExitOnSession == false) {   /* notify */
                        MessageBox.Show(AppStrings.Messages.GR(), AppStrings.Messages.ag(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else {
                        this.Close();
                    }
                }
            }

            if (this.Connection != null) {
                this.Connection.CloseConnection();
            }
        }
        private void Form1_Shown(object sender, System.EventArgs e) {
            // When an exit was already requested, the license check and its dialog are skipped.
            if (this.ExitRequested) return;   /* don't show infomessage */
            if (this.check_license() == false) {
                using (LicenseDialog2 AboutBox = new LicenseDialog2(this)) {
                    AboutBox.ShowDialog();
                }
            }

        }
        /// <summary>
        /// Resets all per-connection state before dialing. This includes auto_flag_done, so
        /// auto-login can run again, and IsKeyboardLocked, so incoming data starts in plain mode.
        /// It also clears the emulator's cursor, buffer and read-ahead indexes and the screen grid.
        /// A Cancel at the logging prompt abandons the connection after the reset, so the screen is
        /// already cleared.
        /// </summary>
        public void Connect(bool autoconnect) {
            if (this.ExitRequested) return;

            this.auto_flag_done = false;
            this.IsKeyboardLocked = false;
            this.EnterUsesReset = false; /* TN3270E vary SYSREQ flipflop */
            this.IsTraceEnabled = false;
            this.myluname = AppStrings.Messages.W();
            this.Emulator.SetCursorAddress(0);
            this.Emulator.ClearDisplayBuffer();/* reset flags */
            this.Emulator.AheadWriteIndex = 0;
            this.Emulator.AheadReadIndex = 0;
            this.ApplicationKeypadMode = false;
            this.ClearScreenBuffer();

            this.InvalidateScreen();

            if (this.LogEnabled) {
                if (System.Windows.Forms.MessageBox.Show(AppStrings.Messages.Gr(), AppStrings.Messages.ag(),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) {
                    return;
                }
            }
            if (Sessions[CurrentSessionIndex].InUse) {
                if (Sessions[CurrentSessionIndex].Port > 0) {
                    // An address must be longer than one character, so an empty or
                    // single-character address silently skips the connect.
                    if (Sessions[CurrentSessionIndex].Address.Length > 1) {
                        // CloseSession compares against connect_start_tick to tell a quick failure
                        // from a normal close.
                        this.connect_start_tick = DateTime.Now.Ticks;
                        this.connect_time_counter = 1;
                        if (this.command_string_N != null) {  /* use -N switch strings */
                            this.Text = this.command_string_N;
                        } else {
                            this.Text = Sessions[CurrentSessionIndex].Name;
                        }
                        // The address is trimmed before use. On failure the title and counter are
                        // reset, and the address and port are shown in a message.
                        if (!this.Connection.Connect(Sessions[CurrentSessionIndex].Address.Trim(), Sessions[CurrentSessionIndex].Port)) {
                            this.Text = AppStrings.Messages.GS();
                            StatusConnection.Text = AppStrings.Messages.W();
                            this.connect_time_counter = 0;
                            MessageBox.Show(AppStrings.Messages.Gs() + Sessions[CurrentSessionIndex].Address + AppStrings.Messages.GT() + Sessions[CurrentSessionIndex].Port.ToString(), AppStrings.Messages.ag(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }
        public void SetLuName(string name) {
            this.myluname = name;
        }
        /// <summary>
        /// Closes the connection, then either shows a notice or closes the form, following the
        /// session's ExitOnSession setting just as CloseSession does.
        /// </summary>
        public void TryExit() {
            if (this.Connection != null) {
                this.Connection.CloseConnection();
            }
            if (Sessions[CurrentSessionIndex].ExitOnSession == false) {   /* notify */
                MessageBox.Show(AppStrings.Messages.Gt());
            } else {
                this.Close();
                return;
            }
        }
        private void OncustomizeToolStripMenuItem_Click(object sender, EventArgs e) {
            // Assigns toolStrip1 to both a_ and b_ before calling A with this form.
            this.customizeToolStrip1.a_ = new ToolStrip[] { this.toolStrip1 };
            this.customizeToolStrip1.b_ = this.toolStrip1;
            customizeToolStrip1.A(this);
        }

        /// <summary>
        /// Collects every toolbar item held in a non-public instance field of this form and hands
        /// them to ctsea.A. The field's declared type must equal one of the seven listed types
        /// exactly. Fields declared as a base type such as ToolStripItem, or as a subclass, are not
        /// included. The typed ToArray works because each listed type derives from ToolStripItem.
        /// </summary>
        private void customizeToolStrip1_SelectedToolStripChanged(object sender, CustomizeEventArgs ctsea) {
            FieldInfo[] afs;
            System.Collections.ArrayList ali = new System.Collections.ArrayList();

            afs = typeof(TerminalForm).GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);
            for (int j = 0; j < afs.Length; j++) {
                Type afsj = afs[j].FieldType;
                if (afsj == typeof(System.Windows.Forms.ToolStripButton) ||
                afsj == typeof(System.Windows.Forms.ToolStripSeparator) ||
                afsj == typeof(System.Windows.Forms.ToolStripComboBox) ||
                afsj == typeof(System.Windows.Forms.ToolStripDropDownButton) ||
                afsj == typeof(System.Windows.Forms.ToolStripLabel) ||
                afsj == typeof(System.Windows.Forms.ToolStripTextBox) ||
                afsj == typeof(System.Windows.Forms.ToolStripSplitButton)) {
                    ali.Add(afs[j].GetValue(this));
                }
            }
            ctsea.A((System.Windows.Forms.ToolStripItem[])ali.ToArray(typeof(System.Windows.Forms.ToolStripItem)));
        }

        /// <summary>
        /// Asks for confirmation only when connected, the current session is in use and ConfirmExit
        /// is set. Yes sets ExitRequested2 before closing, and No leaves the form open. Every other
        /// path closes at once.
        /// </summary>
        private void menuExit_Click(object sender, EventArgs e) {
            if (this.Connection != null) {
                if (this.Connection.IsConnected() == true) {
                    if (Sessions[CurrentSessionIndex].InUse) {
                        if (Sessions[CurrentSessionIndex].ConfirmExit) {   /* confirm */
                            if (MessageBox.Show(AppStrings.Messages.GU(), AppStrings.Messages.DE(),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                this.ExitRequested2 = true;   /* forced quit */
                                this.Close();
                                return;
                            }
                        } else {
                            this.Close();
                            return;
                        }
                    } else {
                        this.Close();
                        return;
                    }
                } else {
                    this.Close();
                }
            } else {
                this.Close();
            }
        }
        /// <summary>
        /// Builds one shell-executed target from a message prefix plus the text of each non-blank
        /// screen row, then starts it. Rows and columns are 1-based. Only the low byte of each vram
        /// cell is read, and a row whose bytes are all 0x20 is skipped. Each kept row is decoded,
        /// has three substrings replaced with the same string, and is appended followed by a
        /// separator. A failure to start is shown in a message box.
        /// </summary>
        private void menuMail_Click(object sender, EventArgs e) {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.FileName = AppStrings.Messages.Gu();
            /* for every line, find mail address */
            byte[] data = new byte[this.Columns];
            bool data_exist;
            for (int i = 1; i <= this.Rows; i++) {
                data_exist = false;
                for (int j = 1; j <= this.Columns; j++) {
                    data[j - 1] = (byte)(this.GetVramCell(i, j) & 0xff);
                    if (data[j - 1] != 0x20) {
                        data_exist = true;
                    }
                }
                if (data_exist) {
                    string ss = this.Emulator.DecodeText(data, 0, this.Columns);
                    ss = ss.Replace(AppStrings.Messages.GV(), AppStrings.Messages.Bn());
                    ss = ss.Replace(AppStrings.Messages.fX(), AppStrings.Messages.Bn());
                    ss = ss.Replace(AppStrings.Messages.Gv(), AppStrings.Messages.Bn());
                    p.StartInfo.FileName += ss;
                    p.StartInfo.FileName += AppStrings.Messages.GW();
                }
            }
            try {
                p.Start();
            } catch (Exception ee) {
                MessageBox.Show(AppStrings.Messages.aj() + ee);
            }
        }

        /* initialize line status */
        public void ClearScreenBuffer()    /* 出力のあった画面を記録するための初期化 */
        {
            // Resets the row flags and per-cell redraw flags, then fills every cell, rows
            // 0..VRAM_MAX_Y and columns 0..MAXWIDTH inclusive, with 0x20 and no attribute bits.
            // vram must therefore be at least [VRAM_MAX_Y+1, MAXWIDTH+1].
            System.Array.Clear(this.d_status, 0, this.d_status.Length);
            System.Array.Clear(this.vram_rewrite_flag, 0, this.vram_rewrite_flag.Length);
            for (int i = 0; i <= VRAM_MAX_Y; i++) {
                for (int j = 0; j <= MAXWIDTH; j++) {
                    this.vram[i, j] = (0x20);
                }
            }
        }

        /// <summary>
        /// d_status is indexed by screen row. The update loops below use rows 1..Rows.
        /// </summary>
        public bool IsRowDirty(int index) {		/*line status*/
            return d_status[index];
        }

        /// <summary>
        /// Marks cells for redraw without clearing any flags, and returns true if any cell was
        /// marked. A cell with bit 0x20000 is marked when its low byte is above 0x20 or bit 0x40000
        /// is set. For example, 0x20041 is marked, while 0x20020 is marked only if 0x40000 is also
        /// set. With ForceRedraw on, any cell carrying 0x2000000 is marked as well.
        /// </summary>
        public bool UpdateDirtyRows() {
            int i, j;
            bool res = false;

            for (i = 1; i <= this.Rows; i++) {
                for (j = 1; j <= this.Columns; j++) {
                    if ((this.vram[i, j] & 0x00020000) == (0x20000)) {
                        if ((this.vram[i, j] & 0x000000ff) > 0x20) {
                            res = true;
                            d_status[i] = true;
                            vram_rewrite_flag[i, j] = 1;
                        } else if ((this.vram[i, j] & 0x00040000) == (0x40000)) {
                            res = true;
                            d_status[i] = true;
                            vram_rewrite_flag[i, j] = 1;
                        }
                    }
                    if (this.ForceRedraw) {
                        if ((this.vram[i, j] & 0x02000000) == (0x2000000)) {
                            res = true;
                            d_status[i] = true;
                            vram_rewrite_flag[i, j] = 1;
                        }
                    }
                }
            }
            return res;
        }

        /* finally, the line whose status is true is actually output */
        public void MarkRowsDirty() {
            for (int i = 1; i <= this.Rows; i++) {
                int j;
                int iArown = i;		/*screen <-> line number & index*/
                for (j = 1; j <= this.Columns; j++) {
                    if ((this.vram[iArown, j] & 0x00020000) == (0x20000)) {
                        d_status[i] = true;
                        // Jumping j past Columns ends the column scan at the first marked cell,
                        // since the row is already dirty.
                        j = 999;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a cell and flags it only when the value changes. Bit 0x8000000 of the stored
        /// value is ignored in the comparison. For example, a stored 0x8000041 and a new 0x41
        /// compare equal, so the stored bit is kept. If i itself carries that bit, the values never
        /// compare equal, so every call rewrites and flags the cell.
        /// </summary>
        public void SetCell(ulong i, int sy, int x) {
            if ((this.vram[sy, x] & 0xfffffffff7ffffff) != i) {
                this.vram[sy, x] = i;
                this.vram_rewrite_flag[sy, x] = 1;
                d_status[sy] = true;
            }
        }

        /// <summary>
        /// Reads Emulator.ScreenColumns cells starting at column 0, not 1 like the dirty-row loops,
        /// and turns each cell's low byte into a char.
        /// </summary>
        public string GetRowText(int i) {
            string s = AppStrings.Messages.W();
            for (int i2 = 0; i2 < Emulator.ScreenColumns; i2++) {
                char ch = (char)(this.vram[i, i2] & 0xff);
                s += ch.ToString();
            }
            return s;
        }

        /// <summary>
        /// Copies row j into row i for columns 0..132, then flags row i and its columns
        /// 0..MAXWIDTH-1 for redraw.
        /// </summary>
        public void CopyRow(int i, int j) {
            int i3, i2 = i;
            int ii2 = j;

            for (int i1 = 0; i1 < 133; i1++) {
                this.vram[i2, i1] = this.vram[ii2, i1];
            }

            d_status[i] = true;

            for (i3 = 0; i3 < MAXWIDTH; i3++) {
                this.vram_rewrite_flag[i, i3] = 1;
            }
        }
        /// <summary>
        /// Shifts rows 2..Rows up by one, covering columns 0..Columns inclusive, and fills the last
        /// row with 0x20. Row 0 is untouched. No dirty flags are set, so the repaint relies on
        /// InvalidateScreen.
        /// </summary>
        public void ScrollUp() {
            for (int ii = 1; ii < this.Rows; ii++) {
                for (int ij = 0; ij <= this.Columns; ij++) {
                    this.vram[ii, ij] = this.vram[ii + 1, ij];
                }
            }
            for (int ik = 0; ik <= this.Columns; ik++) {
                this.vram[this.Rows, ik] = 0x20;
            }
            this.InvalidateScreen();
        }


        private void saveShortcutToolStripMenuItem_Click(object sender, EventArgs e) {
            using (ShortcutsDialog optionsDlg = new ShortcutsDialog(this)) {
                optionsDlg.ShowDialog();
            }
        }
        /// <summary>
        /// The first argument indexes the row and the second the column, matching menuMail_Click's
        /// GetVramCell(row, column).
        /// </summary>
        public ulong GetVramCell(int x, int y) {
            return vram[x, y];
        }
        /// <summary>
        /// Moves scroll_index by i and wraps it into 0..VRAM_MAX_Y-1 with one correction. For
        /// example, index 2 with i = -5 becomes VRAM_MAX_Y - 3. Because only one wrap is applied,
        /// the magnitude of i must stay below VRAM_MAX_Y. The cursor cell is cleared before the
        /// move.
        /// </summary>
        public void Scroll(int i) {
            this.ClearCursorCell();
            scroll_index += i;
            if (scroll_index < 0) {
                scroll_index = VRAM_MAX_Y + scroll_index;
            }
            if (scroll_index >= VRAM_MAX_Y) {
                scroll_index -= VRAM_MAX_Y;
            }
        }

        public string FormatNumber(int i) {
            return string.Format(AppStrings.Messages.Gw(), i);
        }

        /* used in debug mode  */
        public void AppendLog(string s) {

            // Logging needs LogEnabled and a non-null DefaultTitle, which is used as the log file
            // path.
            if (!LogEnabled) {
                return;
            }
            if (this.DefaultTitle == null) {
                return;
            }
            try {
                // ConfirmExit here means the log file is deleted once, before the first write
                // after it is set, so that write starts a fresh file. A failed delete is ignored.
                if (ConfirmExit) {
                    File.Delete(this.DefaultTitle);
                    ConfirmExit = false;
                }
            } catch (Exception) {
            }
            try {
                using (StreamWriter wwssss = File.AppendText(DefaultTitle)) {
                    wwssss.Write(s);
                    wwssss.Write(AppStrings.Messages.GX());
                }
            } catch (Exception) {
                // When the append fails, DefaultTitle is replaced with a message string, and later
                // writes go to that path instead.
                DefaultTitle = AppStrings.Messages.W();
            }
        }

        /// <summary>
        /// Appends a hex dump of abyte0[i..i+j), where i is the start offset and j the count. A
        /// blank line comes first, then the caption and the current time. Each dump line holds up
        /// to 16 formatted bytes, followed by their text form from Emulator.ToAscii. Bytes below 32
        /// print as a placeholder. Also returns early when DefaultTitle is empty, a check AppendLog
        /// does not make.
        /// </summary>
        public void WriteTrafficLog(string s1, byte[] abyte0, int i, int j) {
            int l, m;
            byte byte1;
            byte[] innerbyte = new byte[1];

            if (!LogEnabled) {
                return;
            }
            if (DefaultTitle == null) {
                return;
            }
            if (DefaultTitle.Length == 0) {
                return;
            }
            try {
                if (ConfirmExit) {
                    File.Delete(DefaultTitle);
                    ConfirmExit = false;
                }
            } catch (Exception) {
            }
            try {
                using (StreamWriter sw = File.AppendText(DefaultTitle)) {
                    sw.Write(AppStrings.Messages.GX());
                    sw.Write(s1 + AppStrings.Messages.Gx());
                    sw.Write(AppStrings.Messages.GY(), DateTime.Now.ToLongTimeString());
                    l = 0;
                    m = 0;
                    for (; l < j; l++) {
                        sw.Write(AppStrings.Messages.Gy(), abyte0[l + i]);
                        // After every 16th byte, the text column is written. m = l - 15 is the
                        // index of that line's first byte.
                        if (++m == 16) {
                            sw.Write(AppStrings.Messages.Ge());
                            m = l - 15;
                            for (; m <= l; m++) {
                                byte1 = this.Emulator.ToAscii(abyte0[m + i]);	/* リードの場合 byte1 は空白はEBCDIC 0x40*/
                                if (byte1 >= 32) {
                                    innerbyte[0] = byte1;
                                    string sss = this.Emulator.DecodeText(innerbyte, 0, 1);
                                    sw.Write(sss);
                                } else {
                                    sw.Write(AppStrings.Messages.Cv());
                                }
                            }
                            m = 0;
                            sw.Write(AppStrings.Messages.GX());
                        }
                    }
                    // A partial last line is padded with one filler per missing slot (16 - m of
                    // them) so its text column lines up. Then its last m bytes are shown. For
                    // example, j = 20 gives one full line, then 4 bytes, 12 fillers and the text
                    // of bytes 16 to 19.
                    if (m != 0) {
                        for (int k = m; k <= 15; k++) {
                            sw.Write(AppStrings.Messages.GZ());
                        }
                        sw.Write(AppStrings.Messages.Ge());
                        for (int j1 = l - m; j1 < l; j1++) {
                            byte1 = this.Emulator.ToAscii(abyte0[j1 + i]);	/* リードの場合 byte1 は空白はEBCDIC 0x40*/
                            if (byte1 >= 32) {
                                innerbyte[0] = byte1;
                                string sss = this.Emulator.DecodeText(innerbyte, 0, 1);
                                sw.Write(sss);
                            } else {
                                sw.Write(AppStrings.Messages.Cv());
                            }
                        }
                        sw.Write(AppStrings.Messages.GX());
                    }
                }
            } catch (Exception ) {
                // As in AppendLog, a write failure replaces DefaultTitle, so later traffic goes to
                // that path.
                DefaultTitle = AppStrings.Messages.W();
            }
        }
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e) {
            Help.ShowHelp(this, HelpLookup.HelpNamespace, HelpNavigator.TableOfContents);
        }

        private void detailsToolStripMenuItem_Click(object sender, EventArgs e) {
            using (DetailsDialog AboutBox = new DetailsDialog()) {
                // Shows the configuration file path and the location of the running assembly.
                AboutBox.a.Text = this.config.FilePath;
                AboutBox.A.Text = Assembly.GetExecutingAssembly().Location;
                AboutBox.ShowDialog();
            }
        }

        private void Form1_Load(object sender, EventArgs e) {
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        private void logTrafficToolStripMenuItem_Click(object sender, EventArgs e) {
            using (TrafficLogDialog logTrafficDlg = new TrafficLogDialog(this)) {
                logTrafficDlg.ShowDialog();
            }
        }
    }
}
