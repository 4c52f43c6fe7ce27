/*
 * Reads the telnet layer of a host stream one byte at a time, answers option negotiation itself,
 * and passes everything else on as data. SocketConnection.ReadCallback sends each received byte to
 * ProcessInputByte. It returns false for display data and for an end-of-record marker, and true
 * for bytes it consumed as commands. Commands move it through the iac_mode, iac_manner and sb_mode
 * states; a finished WILL, WONT, DO or DONT goes to an option handler, which records agreed
 * options in tn3270_local or tn3270_remote and replies through tn3270_answer and SendBytes. A
 * complete IAC SB ... IAC SE block goes to tn3270_option_sb, which builds the TN3270E device-type,
 * functions and terminal-type replies and sets record-mode and keyboard flags on the form. Connect
 * creates a fresh instance for each connection, so this state never carries over from one host
 * session to the next.
 */
using System;

namespace Terminal
{
    public class TelnetProtocol
    {
        private const bool DEBUG = false;
        /// <summary>
        /// TN3270E option number, followed by the codes used inside its sub-negotiation blocks and
        /// the reason codes a host can send with a device-type reject.
        /// </summary>
        private const int TN_TN3270E = 40;
        private const int IS = 0;
        private const int SEND = 1;
        private const int TN_TN3270E_DEVICE_TYPE = 2;
        private const int TN_TN3270E_CONNECT = 1;
        private const int TN_TN3270E_RESPONSES = 2;
        private const int TN_TN3270E_FUNCTIONS = 3;
        private const int TN_TN3270E_IS = 4;
        private const int TN_TN3270E_REASON = 5;
        private const int TN_TN3270E_REJECT = 6;
        private const int TN_TN3270E_REQUEST = 7;
        private const int TN_TN3270E_SEND = 8;
        private const int TN_TN3270E_BIND_IMAGE = 0;
        private const int TN_TN3270E_SYSREQ = 4;
        private const int TN_TN3270E_REASON_CONN_PARTNER = 0;
        private const int TN_TN3270E_REASON_DEVICE_IN_USE = 1;
        private const int TN_TN3270E_REASON_CONN_INV_ASSOCIATE = 2;
        private const int TN_TN3270E_REASON_CONN_INV_NAME = 3;
        /// <summary>
        /// Telnet command bytes and option numbers used both to parse the host stream and to build
        /// replies; TELNET_NOPTIONS marks the highest option byte looked up in the option tables.
        /// </summary>
        private const int TN_DM = 242;
        private const int IAC = 255;
        private const int SE = 240;
        private const int SB = 250;
        private const int WILL = 251;
        private const int WONT = 252;
        private const int DO = 253;
        private const int DONT = 254;
        private const int TN_TRANSMIT_BINARY = 0;
        private const int TN_ECHO = 1;
        private const int TN_SUPPRESS_GA = 3;
        private const int TN_STATUS = 5;
        private const int TN_TIMING_MARK = 6;
        private const int TELNET_NOPTIONS = 250;
        private const int TN_TERMTYPE = 24;
        private const int TN_EOR = 25;
        private const int EOR = 239;

        /// <summary>
        /// Command byte (SB, WILL, WONT, DO or DONT) seen after an IAC, kept until the option byte
        /// that follows picks a handler; reset to 0 after each dispatch.
        /// </summary>
        private int iac_manner;
        /// <summary>
        /// True after a lone IAC, so that the next byte is read as a command rather than as data.
        /// </summary>
        private bool iac_mode;
        /// <summary>
        /// When true, each negotiation step is written to the screen through vtwrite as a trace.
        /// </summary>
        private bool negotiate_display;
        /// <summary>
        /// True between IAC SB and IAC SE; while it is set, every byte is collected into sb_data
        /// instead of being parsed.
        /// </summary>
        private bool sb_mode;
        /// <summary>
        /// Number of bytes held in sb_data; slot 0 always holds the option byte.
        /// </summary>
        private int sb_index;
        private TerminalForm m_form;

        /// <summary>
        /// One sub-negotiation: the option at 0, then its parameters, ending with the IAC that came
        /// before SE. ProcessInputByte fills at most 80 slots.
        /// </summary>
        private byte[] sb_data = new byte[512];
        /// <summary>
        /// Indexed by option byte: true where this side has agreed to perform the option, meaning a
        /// WILL was sent.
        /// </summary>
        private bool[] tn3270_local = new bool[255];
        /// <summary>
        /// Indexed by option byte: true where the host performs the option, meaning a DO was sent.
        /// </summary>
        private bool[] tn3270_remote = new bool[255];

        /** \brief
         * Ask the host for a timing mark.
         */
        public void RequestTimingMark()
        {
            // Sends the three bytes IAC, DO, TIMING-MARK through tn3270_answer; no option state is
            // recorded for this request.
            tn3270_answer(DO, TN_TIMING_MARK);
        }

        private void vtwrite(string s)
        {
            // Hands the text to the form through Invoke, the same route every call in this class
            // uses to reach the form's callbacks.
            m_form.Invoke(m_form.InvalidateCallback, s);
        }

        /** \brief
         * Send raw bytes to the host over the socket connection.
         */
        public void SendBytes(byte[] data, int length)
        {
            // Writes synchronously through SocketConnection.SendData, which logs the bytes when
            // logging is on and returns false instead of throwing when the write fails.
            m_form.Connection.SendData(data, length);
        }

        public TelnetProtocol(TerminalForm form)
        {
            m_form = form;
            // IAC is 255, the length of both arrays, so this loop clears every entry.
            for (int i = 0; i < IAC; i++)
            {
                tn3270_local[i] = false;
                tn3270_remote[i] = false;
            }
            // Local echo starts on. A DO ECHO from the host is therefore treated as already agreed
            // and gets no answer, while a WILL ECHO turns it off.
            tn3270_local[TN_ECHO] = true;
            sb_mode = false;
            sb_index = 0;
            iac_manner = 0;
        }

        /// <summary>
        /// Name of a negotiation verb for the trace text; any other byte gets one generic label.
        /// </summary>
        private string getopcode(byte opcode)
        {
            if (opcode == WILL)
            {
                return AppStrings.Messages.tf();
            }
            if (opcode == WONT)
            {
                return AppStrings.Messages.tG();
            }
            if (opcode == DO)
            {
                return AppStrings.Messages.tg();
            }
            if (opcode == DONT)
            {
                return AppStrings.Messages.tH();
            }
            return AppStrings.Messages.th();
        }

        /// <summary>
        /// Name of an option for the trace text; an unknown option shows its decimal value.
        /// </summary>
        private string gettype(byte typ)
        {
            switch (typ)
            {
                case TN_TRANSMIT_BINARY:
                    return AppStrings.Messages.tI();
                case TN_SUPPRESS_GA:
                    return AppStrings.Messages.ti();
                case TN_STATUS:
                    return AppStrings.Messages.tJ();
                case TN_TIMING_MARK:
                    return AppStrings.Messages.tj();
                case TN_ECHO:
                    return AppStrings.Messages.tK();
                case TN_TERMTYPE:
                    return AppStrings.Messages.tk();
                case TELNET_NOPTIONS:
                    return AppStrings.Messages.tL();
                case TN_EOR:
                    return AppStrings.Messages.tl();
                case TN_TN3270E:
                    return AppStrings.Messages.be();
                default:
                    return AppStrings.Messages.Bn() + typ.ToString();
            }
        }

        /// <summary>
        /// The six-byte form is used only when opcode equals TN_TERMTYPE. The handlers here always
        /// pass WILL, WONT, DO or DONT, so three bytes go out. Example: tn3270_answer(DO, TN_EOR)
        /// sends 255, 253, 25.
        /// </summary>
        private void tn3270_answer(byte opcode, byte ch)
        {
            byte[] answer = new byte[6];
            answer[0] = IAC;
            answer[1] = opcode;
            answer[2] = ch;
            answer[3] = 32;
            answer[4] = 32;
            answer[5] = 0;
            if (opcode == TN_TERMTYPE)
            {
                SendBytes(answer, 6);
            }
            else
            {
                SendBytes(answer, 3);
            }
            if (negotiate_display)
            {
                vtwrite(AppStrings.Messages.tM() + getopcode(opcode) + gettype(ch) + AppStrings.Messages.tm());
            }
        }

        /// <summary>
        /// The host offers to perform option ch. For an accepted option, the first offer is
        /// answered with DO and recorded in tn3270_remote; a repeat offer is dropped, so the two
        /// sides do not keep acknowledging each other. Any other option is refused with DONT every
        /// time, and no state is kept for it.
        /// </summary>
        private void tn3270_option_will(byte ch)
        {
            if (negotiate_display)
            {
                vtwrite(AppStrings.Messages.tN() + gettype(ch) + AppStrings.Messages.tn());
            }
            byte reply;
            switch (ch)
            {
                case TN_ECHO:
                    // Host echo replaces local echo, so local echo is turned off even when this
                    // offer is a repeat.
                    tn3270_local[ch] = false;
                    if (tn3270_remote[ch])
                    {
                        return;
                    }
                    tn3270_remote[ch] = true;
                    reply = DO;
                    break;
                case TN_EOR:
                case TN_TRANSMIT_BINARY:
                case TN_SUPPRESS_GA:
                case TN_TERMTYPE:
                    if (ch == TN_EOR)
                    {
                        // Set before the repeat check, so every WILL EOR sets it. While it is on,
                        // ReadCallback holds received data until an end of record instead of
                        // passing it on after each read.
                        m_form.ApplicationKeypadMode = true;
                    }
                    if (tn3270_remote[ch])
                    {
                        return;
                    }
                    tn3270_remote[ch] = true;
                    reply = DO;
                    break;
                default:
                    reply = DONT;
                    break;
            }
            tn3270_answer(reply, ch);
        }

        private int memcmp(byte[] d1, int o1, byte[] d2, int o2, int len)
        {
            for (int i = 0; i < len; i++)
            {
                byte u = d1[o1 + i];
                byte v = d2[o2 + i];
                if (u < v)
                {
                    return -1;
                }
                if (u > v)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// The host stops performing option ch. For options up to 250, a DONT is sent only when the
        /// option was on, so the change is acknowledged once. Option bytes above 250 skip the table
        /// and are always answered.
        /// </summary>
        private void tn3270_option_wont(byte ch)
        {
            if (negotiate_display)
            {
                vtwrite(AppStrings.Messages.tO() + gettype(ch) + AppStrings.Messages.tm());
            }
            if (ch <= TELNET_NOPTIONS)
            {
                if (!tn3270_remote[ch])
                {
                    return;
                }
                tn3270_remote[ch] = false;
            }
            tn3270_answer(DONT, ch);
        }

        /** \brief
         * Handle a completed sub-negotiation held in sb_data.
         */
        private void tn3270_option_sb()
        {
            int i;
            if (negotiate_display)
            {
                vtwrite(AppStrings.Messages.to() + gettype(sb_data[0]));
                // The bound sb_index - 1 leaves out the trailing IAC stored before SE.
                for (i = 1; i < sb_index - 1; i++)
                {
                    vtwrite(AppStrings.Messages.Bn() + sb_data[i].ToString());
                }
                vtwrite(AppStrings.Messages.tP());
            }

            /* TN3270E SEND DEVICE-TYPE: request our device type and device name */
            if (sb_data[1] == TN_TN3270E_SEND && sb_data[0] == TN_TN3270E)
            {
                // The reply is IAC SB TN3270E DEVICE-TYPE REQUEST, then the terminal type, then
                // CONNECT and the LU name when the session has one, then IAC SE. devlen counts the
                // CONNECT byte together with the name.
                string termtype = m_form.Sessions[m_form.CurrentSessionIndex].TermType;
                if (termtype == null || termtype.Length == 0)
                {
                    termtype = AppStrings.Messages.BL();
                }
                int typelen = termtype.Length;
                string device = m_form.Sessions[m_form.CurrentSessionIndex].LuName;
                int devlen = 0;
                if (device != null)
                {
                    devlen = device.Length;
                }
                if (devlen > 0)
                {
                    devlen++;
                }
                // Example: an 11-character type and an 8-character LU name give devlen 9 and an
                // array of 7 + 11 + 9 = 27 bytes. That is 5 header bytes, 11 type bytes, 1
                // CONNECT, 8 name bytes and the 2-byte trailer, so pos ends at 27.
                byte[] reply = new byte[7 + typelen + devlen];
                int pos = 0;
                reply[pos++] = IAC;
                reply[pos++] = SB;
                reply[pos++] = TN_TN3270E;
                reply[pos++] = TN_TN3270E_DEVICE_TYPE;
                reply[pos++] = TN_TN3270E_REQUEST;
                for (i = 0; i < typelen; i++)
                {
                    // Each char is cast to a byte, which keeps only its low 8 bits.
                    reply[pos++] = (byte)termtype[i];
                }
                if (devlen > 0)
                {
                    reply[pos++] = TN_TN3270E_CONNECT;
                    for (i = 0; i < devlen - 1; i++)
                    {
                        reply[pos++] = (byte)device[i];
                    }
                }
                reply[pos++] = IAC;
                reply[pos++] = SE;
                SendBytes(reply, pos);
                if (negotiate_display)
                {
                    vtwrite(AppStrings.Messages.tp() + termtype + AppStrings.Messages.tQ());
                }
                return;
            }

            /* TN3270E DEVICE-TYPE IS: take the device name and request the functions */
            if (sb_data[1] == TN_TN3270E_DEVICE_TYPE && sb_data[0] == TN_TN3270E && sb_data[2] == TN_TN3270E_IS)
            {
                // Scans from index 3 for the first CONNECT byte. The bytes after it, up to the IAC
                // kept before SE, form the LU name the host assigned. When no CONNECT byte is
                // present, SetLuName is not called.
                bool found = false;
                for (int idx = 3; !found && idx < sb_index && idx < sb_data.Length; idx++)
                {
                    if (sb_data[idx] == TN_TN3270E_CONNECT)
                    {
                        found = true;
                        string luname = AppStrings.Messages.W();
                        for (idx++; idx < sb_index && sb_data[idx] != IAC; idx++)
                        {
                            luname += Convert.ToChar(sb_data[idx]).ToString();
                        }
                        m_form.SetLuName(luname);
                    }
                }
                // Requests BIND-IMAGE, RESPONSES and SYSREQ whether or not a name was found. The
                // host answers with FUNCTIONS REQUEST or FUNCTIONS IS, both handled below.
                byte[] functions = new byte[10];
                functions[0] = IAC;
                functions[1] = SB;
                functions[2] = TN_TN3270E;
                functions[3] = TN_TN3270E_FUNCTIONS;
                functions[4] = TN_TN3270E_REQUEST;
                functions[5] = TN_TN3270E_BIND_IMAGE;
                functions[6] = TN_TN3270E_RESPONSES;
                functions[7] = TN_TN3270E_SYSREQ;
                functions[8] = IAC;
                functions[9] = SE;
                SendBytes(functions, functions.Length);
                if (negotiate_display)
                {
                    vtwrite(AppStrings.Messages.tq());
                }
                return;
            }

            /* TN3270E DEVICE-TYPE REJECT: report the reason and give up */
            if (sb_data[1] == TN_TN3270E_DEVICE_TYPE && sb_data[0] == TN_TN3270E && sb_data[2] == TN_TN3270E_REJECT)
            {
                string reason;
                // A missing REASON marker or an unknown reason code both give the generic message.
                // This branch does not return, but none of the checks below match DEVICE-TYPE in
                // sb_data[1], so nothing more is sent.
                if (sb_data[3] == TN_TN3270E_REASON)
                {
                    switch (sb_data[4])
                    {
                        case TN_TN3270E_REASON_CONN_PARTNER:
                            reason = AppStrings.Messages.tR();
                            break;
                        case TN_TN3270E_REASON_DEVICE_IN_USE:
                            reason = AppStrings.Messages.tr();
                            break;
                        case TN_TN3270E_REASON_CONN_INV_ASSOCIATE:
                            reason = AppStrings.Messages.tR();
                            break;
                        case TN_TN3270E_REASON_CONN_INV_NAME:
                            reason = AppStrings.Messages.tS();
                            break;
                        default:
                            reason = AppStrings.Messages.ts();
                            break;
                    }
                }
                else
                {
                    reason = AppStrings.Messages.ts();
                }
                m_form.Invoke(m_form.RefreshCheck, reason);
                m_form.TryExit();
            }

            /* TN3270E FUNCTIONS REQUEST: accept with no functions */
            if (sb_data[1] == TN_TN3270E_FUNCTIONS && sb_data[0] == TN_TN3270E && sb_data[2] == TN_TN3270E_REQUEST)
            {
                // The 7-byte reply IAC SB TN3270E FUNCTIONS IS IAC SE lists no functions. Record
                // mode and the keyboard lock are set on the form before the reply goes out.
                byte[] accept = new byte[7];
                m_form.ApplicationKeypadMode = true;
                m_form.IsKeyboardLocked = true;
                accept[0] = IAC;
                accept[1] = SB;
                accept[2] = TN_TN3270E;
                accept[3] = TN_TN3270E_FUNCTIONS;
                accept[4] = TN_TN3270E_IS;
                accept[5] = IAC;
                accept[6] = SE;
                SendBytes(accept, accept.Length);
            }

            /* TN3270E FUNCTIONS IS */
            if (sb_data[1] == TN_TN3270E_FUNCTIONS && sb_data[0] == TN_TN3270E && sb_data[2] == TN_TN3270E_IS)
            {
                // The host's function list is not read; only the two form flags are set.
                m_form.ApplicationKeypadMode = true;
                m_form.IsKeyboardLocked = true;
            }

            /* TERMINAL-TYPE SEND: answer with our terminal type */
            if (sb_data[1] == SEND || sb_data[1] == TN_TN3270E_SEND)
            {
                // Both SEND (1) and TN3270E SEND (8) in sb_data[1] reach this point, but only the
                // TERMINAL-TYPE option in sb_data[0] gets an answer. A TN3270E SEND DEVICE-TYPE
                // has already returned above.
                if (sb_data[0] == TN_TERMTYPE)
                {
                    string termtype = m_form.Sessions[m_form.CurrentSessionIndex].TermType;
                    if (termtype == null || termtype.Length == 0)
                    {
                        termtype = AppStrings.Messages.BL();
                    }
                    int typelen = termtype.Length;
                    // Example: a 10-character type gives a 16-byte reply: 4 header bytes, 10 type
                    // bytes, then IAC and SE at indexes 14 and 15.
                    byte[] reply = new byte[4 + typelen + 2];
                    reply[0] = IAC;
                    reply[1] = SB;
                    reply[2] = TN_TERMTYPE;
                    reply[3] = IS;
                    for (i = 0; i < typelen; i++)
                    {
                        reply[4 + i] = (byte)termtype[i];
                    }
                    reply[4 + typelen] = IAC;
                    reply[4 + typelen + 1] = SE;
                    SendBytes(reply, 6 + typelen);
                    if (negotiate_display)
                    {
                        vtwrite(AppStrings.Messages.tT() + termtype + AppStrings.Messages.tQ());
                    }
                }
            }
        }

        /// <summary>
        /// The host asks this side to perform option ch. Accepted options are recorded in
        /// tn3270_local and answered with WILL once; unknown options get WONT every time.
        /// </summary>
        private void tn3270_option_do(byte ch)
        {
            if (negotiate_display)
            {
                vtwrite(AppStrings.Messages.tt() + gettype(ch) + AppStrings.Messages.tm());
            }
            byte reply;
            switch (ch)
            {
                case TN_TN3270E:
                    // The session's UseTn3270e setting chooses WILL or WONT. This case reads
                    // tn3270_local but never sets it, so every DO TN3270E is answered.
                    if (tn3270_local[ch])
                    {
                        return;
                    }
                    if (m_form.Sessions[m_form.CurrentSessionIndex].UseTn3270e)
                    {
                        reply = WILL;
                    }
                    else
                    {
                        reply = WONT;
                    }
                    break;
                case TN_ECHO:
                    if (tn3270_local[ch])
                    {
                        return;
                    }
                    tn3270_local[ch] = true;
                    reply = WILL;
                    break;
                case TN_TIMING_MARK:
                    // Answered with WILL on every request, with no state recorded.
                    reply = WILL;
                    break;
                case TN_EOR:
                    // Set even when EOR was already agreed, the same as in tn3270_option_will.
                    m_form.ApplicationKeypadMode = true;
                    if (tn3270_local[ch])
                    {
                        return;
                    }
                    tn3270_local[ch] = true;
                    reply = WILL;
                    break;
                case TN_TRANSMIT_BINARY:
                case TN_SUPPRESS_GA:
                case TN_TERMTYPE:
                    if (tn3270_local[ch])
                    {
                        return;
                    }
                    tn3270_local[ch] = true;
                    reply = WILL;
                    break;
                default:
                    reply = WONT;
                    break;
            }
            tn3270_answer(reply, ch);
        }

        /// <summary>
        /// Mirror of tn3270_option_wont for options this side performs: WONT goes out only when the
        /// option was on, and always for option bytes above 250.
        /// </summary>
        private void tn3270_option_dont(byte ch)
        {
            if (negotiate_display)
            {
                vtwrite(AppStrings.Messages.tU() + gettype(ch) + AppStrings.Messages.tm());
            }
            if (ch <= TELNET_NOPTIONS)
            {
                if (!tn3270_local[ch])
                {
                    return;
                }
                tn3270_local[ch] = false;
            }
            tn3270_answer(WONT, ch);
        }

        /** \brief
         * Process one byte received from the host.
         *
         * \param [in] ch - the received byte.
         * \param [out] endOfRecord - set when an end of record was received.
         * \return true if the byte was consumed by the telnet protocol, false if it is data.
         */
        public bool ProcessInputByte(byte ch, out bool endOfRecord)
        {
            // Worked trace for IAC SB 24 1 IAC SE: 255 sets iac_mode; 250 sets iac_manner to SB;
            // 24 starts sb_data with sb_index 1; 1 and 255 are stored at slots 1 and 2; 240 then
            // finds sb_data[2] == IAC and calls tn3270_option_sb.
            endOfRecord = false;
            if (sb_mode)
            {
                // SE closes the block only when the previous stored byte is IAC and the option
                // byte is already held; otherwise 240 is kept as a parameter.
                if (ch == SE && sb_index > 1 && sb_data[sb_index - 1] == IAC)
                {
                    sb_mode = false;
                    tn3270_option_sb();
                }
                else if (sb_index < 80)
                {
                    // Slots 0 to 79 fill in order.
                    sb_data[sb_index++] = ch;
                }
                else
                {
                    // Past the bytes kept, the last slot takes each new byte, so the IAC before
                    // SE is still seen.
                    sb_data[sb_index - 1] = ch;
                }
                return true;
            }
            if (ch == IAC || iac_mode)
            {
                // Bytes 250 to 254 (SB, WILL, WONT, DO, DONT) are remembered and iac_mode stays
                // on, so the next byte is read as their option.
                if (ch >= SB && ch < IAC)
                {
                    iac_manner = ch;
                }
                else if (ch == IAC)
                {
                    // IAC IAC is an escaped 255. The second IAC returns false, so ReadCallback
                    // stores a single 255 as data.
                    if (iac_mode)
                    {
                        iac_mode = false;
                        return false;
                    }
                    iac_mode = true;
                    return true;
                }
                else if (ch == TN_DM)
                {
                    // Data Mark ends the command and is not stored.
                    if (negotiate_display)
                    {
                        vtwrite(AppStrings.Messages.tu());
                    }
                    iac_mode = false;
                    return true;
                }
                else if (ch == EOR)
                {
                    // IAC EOR returns false with endOfRecord set. ReadCallback then passes the
                    // bytes gathered so far to ResizeCallback and does not store the EOR byte
                    // itself.
                    iac_mode = false;
                    endOfRecord = true;
                    return false;
                }
                else
                {
                    // The byte after a verb is its option. After SB, that byte instead opens a
                    // sub-negotiation and is stored in slot 0.
                    iac_mode = false;
                    switch (iac_manner)
                    {
                        case WILL:
                            tn3270_option_will(ch);
                            break;
                        case WONT:
                            tn3270_option_wont(ch);
                            break;
                        case DO:
                            tn3270_option_do(ch);
                            break;
                        case DONT:
                            tn3270_option_dont(ch);
                            break;
                        case SB:
                            sb_index = 1;
                            sb_data[0] = ch;
                            sb_mode = true;
                            break;
                    }
                    // A command without an option (NOP, GA) that follows is no answer to this one.
                    iac_manner = 0;
                }
                return true;
            }
            // Bytes outside any command are display data.
            return false;
        }
    }
}
