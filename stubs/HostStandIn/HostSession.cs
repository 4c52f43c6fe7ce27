/*
 * Serves one client connection on its own thread, after an optional TLS handshake done as server
 * with Host.Certificate. Next turns the incoming telnet stream into events, buffering 3270 bytes
 * until IAC EOR and answering DO TIMING-MARK itself. Send locks the session so that each write
 * goes out whole. In 3270 mode Run3270 negotiates, sends a Query, draws the field screen and hands
 * over to Serve, which parses each inbound record and redraws the screen with what it held. An
 * Enter with an IND$FILE command in Input runs Transfer, which drives DFT Open, data and Close
 * exchanges through Reply. In Nvt mode RunNvt only echoes typed lines, and each step in either
 * mode is logged to the host's transcript.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace HostStandIn
{
    /// <summary>
    /// One connection: telnet negotiation (TN3270E when the client takes it, else TERMINAL-TYPE,
    /// EOR and BINARY; or plain text), then a screen of fields that shows what the last input
    /// held, and IND$FILE transfers typed into its input field.
    /// </summary>
    public class HostSession
    {
        const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, SB = 250, SE = 240;
        const byte EOR = 239, BRK = 243, IP = 244, AO = 245;
        const byte BINARY = 0, ECHO = 1, SGA = 3, TM = 6, TTYPE = 24, OPT_EOR = 25, TN3270E = 40;
        const int Columns = 80;

        static readonly byte[] Code6 = {
            0x40, 0xC1, 0xC2, 0xC3, 0xC4, 0xC5, 0xC6, 0xC7, 0xC8, 0xC9, 0x4A, 0x4B, 0x4C, 0x4D, 0x4E, 0x4F,
            0x50, 0xD1, 0xD2, 0xD3, 0xD4, 0xD5, 0xD6, 0xD7, 0xD8, 0xD9, 0x5A, 0x5B, 0x5C, 0x5D, 0x5E, 0x5F,
            0x60, 0x61, 0xE2, 0xE3, 0xE4, 0xE5, 0xE6, 0xE7, 0xE8, 0xE9, 0x6A, 0x6B, 0x6C, 0x6D, 0x6E, 0x6F,
            0xF0, 0xF1, 0xF2, 0xF3, 0xF4, 0xF5, 0xF6, 0xF7, 0xF8, 0xF9, 0x7A, 0x7B, 0x7C, 0x7D, 0x7E, 0x7F };

        /// <summary>The input fields: name, row, attribute (6-bit code), length, colour or 0.</summary>
        static readonly object[][] Fields = {
            new object[] { "Input", 3, 0x40, 40, 0 },
            new object[] { "Password", 4, 0x4C, 20, 0 },
            new object[] { "Number", 5, 0x50, 8, 0 },
            new object[] { "Bright", 6, 0xC8, 20, 0 },
            new object[] { "Colour", 7, 0x40, 20, 0xF2 } };

        readonly Host host;
        readonly TcpClient client;
        readonly bool tls;
        readonly Encoding ebcdic = Encoding.GetEncoding(37);
        Stream stream;
        readonly List<byte> record = new List<byte>();
        bool tn3270e, sscp;
        bool hasDdm;
        string message = "";
        readonly string[] values = new string[Fields.Length];

        enum Kind { Record, Command, Sub, Data }

        struct Event
        {
            public Kind Kind;
            public byte Verb, Option;
            public byte[] Bytes;
        }

        public HostSession(Host host, TcpClient client, bool tls)
        {
            this.host = host;
            this.client = client;
            this.tls = tls;
        }

        public void Run()
        {
            try
            {
                stream = client.GetStream();
                client.ReceiveTimeout = 120000;
                host.Log("connect" + (tls ? " tls" : ""));
                if (tls)
                {
                    SslStream secure = new SslStream(stream, false);
                    secure.AuthenticateAsServer(host.Certificate, false, System.Security.Authentication.SslProtocols.Tls12, false);
                    stream = secure;
                    host.Log("tls " + secure.SslProtocol);
                }
                if (host.Nvt)
                    RunNvt();
                else
                    Run3270();
            }
            catch (Exception e)
            {
                host.Log("closed: " + e.GetType().Name + " " + e.Message);
            }
            finally
            {
                client.Close();
            }
        }

        // ---------------------------------------------------------------- telnet

        void Send(params byte[] bytes)
        {
            lock (this)
                stream.Write(bytes, 0, bytes.Length);
        }

        int ReadByte()
        {
            int b = stream.ReadByte();
            if (b < 0)
                throw new EndOfStreamException("the client closed the connection");
            return b;
        }

        /// <summary>The next record, telnet command, subnegotiation or (in plain text) data byte.
        /// DO TIMING-MARK is answered here.</summary>
        Event Next()
        {
            while (true)
            {
                int b = ReadByte();
                if (b != IAC)
                {
                    if (host.Nvt)
                        return new Event { Kind = Kind.Data, Option = (byte)b };
                    record.Add((byte)b);
                    continue;
                }
                int c = ReadByte();
                switch (c)
                {
                    case IAC:
                        if (host.Nvt)
                            return new Event { Kind = Kind.Data, Option = IAC };
                        record.Add(IAC);
                        break;
                    case EOR:
                        byte[] rec = record.ToArray();
                        record.Clear();
                        return new Event { Kind = Kind.Record, Bytes = rec };
                    case WILL:
                    case WONT:
                    case DO:
                    case DONT:
                        byte option = (byte)ReadByte();
                        host.Log("telnet " + Verb((byte)c) + " " + option);
                        if (c == DO && option == TM)
                        {
                            Send(IAC, WILL, TM);
                            host.Log("timing mark answered");
                            break;
                        }
                        return new Event { Kind = Kind.Command, Verb = (byte)c, Option = option };
                    case SB:
                        List<byte> sub = new List<byte>();
                        while (true)
                        {
                            int s = ReadByte();
                            if (s == IAC)
                            {
                                int t = ReadByte();
                                if (t == SE)
                                    break;
                                sub.Add((byte)t);
                            }
                            else
                                sub.Add((byte)s);
                        }
                        return new Event { Kind = Kind.Sub, Bytes = sub.ToArray() };
                    case BRK:
                    case IP:
                    case AO:
                        host.Log("telnet " + Verb((byte)c));
                        return new Event { Kind = Kind.Command, Verb = (byte)c };
                    default:
                        host.Log("telnet command " + c);
                        break;
                }
            }
        }

        static string Verb(byte c)
        {
            switch (c)
            {
                case WILL: return "WILL";
                case WONT: return "WONT";
                case DO: return "DO";
                case DONT: return "DONT";
                case BRK: return "BRK";
                case IP: return "IP";
                case AO: return "AO";
                default: return c.ToString();
            }
        }

        /// <summary>Waits for WILL or WONT (or DO or DONT) of option, and tells whether it was the yes.</summary>
        bool Answer(byte option)
        {
            while (true)
            {
                Event e = Next();
                if (e.Kind == Kind.Command && e.Option == option && e.Verb != 0)
                    return e.Verb == WILL || e.Verb == DO;
            }
        }

        Event NextSub(byte option)
        {
            while (true)
            {
                Event e = Next();
                if (e.Kind == Kind.Sub && e.Bytes.Length > 0 && e.Bytes[0] == option)
                    return e;
            }
        }

        // ---------------------------------------------------------------- negotiation

        void Run3270()
        {
            if (host.OfferTn3270e)
            {
                Send(IAC, DO, TN3270E);
                tn3270e = Answer(TN3270E);
            }
            if (tn3270e)
                NegotiateTn3270e();
            else
            {
                Send(IAC, DO, TTYPE);
                if (!Answer(TTYPE))
                    throw new IOException("the client will not send its terminal type");
                Send(IAC, SB, TTYPE, 1, IAC, SE);
                byte[] type = NextSub(TTYPE).Bytes;
                host.Log("terminal type " + Encoding.ASCII.GetString(type, 2, type.Length - 2));
                Send(IAC, DO, OPT_EOR, IAC, WILL, OPT_EOR, IAC, DO, BINARY, IAC, WILL, BINARY);
                bool willEor = false, doEor = false;
                while (!willEor || !doEor)
                {
                    Event e = Next();
                    if (e.Kind == Kind.Command && e.Option == OPT_EOR)
                    {
                        willEor |= e.Verb == WILL;
                        doEor |= e.Verb == DO;
                    }
                }
                host.Log("tn3270 mode");
            }
            Query();
            SendScreen();
            Serve();
        }

        void NegotiateTn3270e()
        {
            Send(IAC, SB, TN3270E, 8, 2, IAC, SE);
            byte[] request = NextSub(TN3270E).Bytes;
            // 40 02 07 <type> [01 <lu>]
            int connect = Array.IndexOf(request, (byte)1, 3);
            string type = Encoding.ASCII.GetString(request, 3, (connect < 0 ? request.Length : connect) - 3);
            // Takes whatever device type and LU name the client asked for, and names the LU
            // LU0001, LU0002 and so on, counted across the whole host, when none was given. A
            // TN3270E server may instead reject the request, which this stub never does.
            string lu = connect < 0 ? host.NextLuName() : Encoding.ASCII.GetString(request, connect + 1, request.Length - connect - 1);
            List<byte> reply = new List<byte> { IAC, SB, TN3270E, 2, 4 };
            reply.AddRange(Encoding.ASCII.GetBytes(type));
            reply.Add(1);
            reply.AddRange(Encoding.ASCII.GetBytes(lu));
            reply.AddRange(new byte[] { IAC, SE });
            Send(reply.ToArray());
            byte[] functions = NextSub(TN3270E).Bytes;
            // 40 03 07 <functions>: grant the same list
            List<byte> answer = new List<byte> { IAC, SB };
            answer.AddRange(functions);
            answer[4] = 4;
            answer.AddRange(new byte[] { IAC, SE });
            Send(answer.ToArray());
            host.Log("tn3270e type " + type + " lu " + lu);
        }

        // ---------------------------------------------------------------- 3270 records

        void SendRecord(byte[] data, byte dataType = 0)
        {
            List<byte> framed = new List<byte>();
            if (tn3270e)
                framed.AddRange(new byte[] { dataType, 0, 0, 0, 0 });
            foreach (byte b in data)
            {
                framed.Add(b);
                if (b == IAC)
                    framed.Add(IAC);
            }
            framed.Add(IAC);
            framed.Add(EOR);
            Send(framed.ToArray());
        }

        /// <summary>The next inbound 3270 record, without its TN3270E header; other data types
        /// are logged and passed over, SSCP-LU data is echoed.</summary>
        byte[] NextRecord(out byte command)
        {
            while (true)
            {
                command = 0;
                Event e = Next();
                if (e.Kind == Kind.Command && (e.Verb == BRK || e.Verb == IP || e.Verb == AO))
                {
                    command = e.Verb;
                    return null;
                }
                if (e.Kind != Kind.Record)
                    continue;
                byte[] data = e.Bytes;
                if (!tn3270e)
                    return data;
                if (data.Length < 5)
                    continue;
                byte[] body = new byte[data.Length - 5];
                Array.Copy(data, 5, body, 0, body.Length);
                if (data[0] == 0)
                    return body;
                if (data[0] == 7)
                {
                    string text = ebcdic.GetString(body).Trim();
                    host.Log("sscp-lu data '" + text + "'");
                    SendRecord(ebcdic.GetBytes("SSCP ECHO: " + text), 7);
                    continue;
                }
                host.Log("tn3270e data type " + data[0]);
            }
        }

        /// <summary>Sends Read Partition Query and reads the Query Reply.</summary>
        void Query()
        {
            SendRecord(new byte[] { 0xF3, 0x00, 0x05, 0x01, 0xFF, 0x02 });
            byte command;
            byte[] reply = NextRecord(out command);
            if (reply == null || reply.Length == 0 || reply[0] != 0x88)
                throw new IOException("no query reply");
            List<string> codes = new List<string>();
            for (int i = 1; i + 3 < reply.Length;)
            {
                int length = reply[i] * 256 + reply[i + 1];
                if (length < 4)
                    break;
                codes.Add(reply[i + 3].ToString("X2"));
                hasDdm |= reply[i + 2] == 0x81 && reply[i + 3] == 0x95;
                i += length;
            }
            host.Log("query reply " + string.Join(" ", codes) + (hasDdm ? " ddm" : ""));
        }

        static void Address(List<byte> b, int address)
        {
            b.Add(Code6[(address >> 6) & 0x3F]);
            b.Add(Code6[address & 0x3F]);
        }

        static int Address(byte high, byte low)
        {
            if ((high & 0xC0) == 0)
                return ((high & 0x3F) << 8) | low;
            return ((high & 0x3F) << 6) | (low & 0x3F);
        }

        void Text(List<byte> b, int row, int column, byte attribute, string text)
        {
            b.Add(0x11);
            Address(b, (row - 1) * Columns + column - 1);
            b.Add(0x1D);
            b.Add(attribute);
            b.AddRange(ebcdic.GetBytes(text));
        }

        static int FieldStart(int f)
        {
            return ((int)Fields[f][1] - 1) * Columns + 15;
        }

        void SendScreen()
        {
            List<byte> b = new List<byte> { 0xF5, 0xC3 };
            Text(b, 1, 1, 0xE8, "TN3270 HOST STAND-IN" + (tn3270e ? "   TN3270E" : "   TN3270") + (tls ? "   TLS" : ""));
            for (int f = 0; f < Fields.Length; f++)
            {
                int row = (int)Fields[f][1];
                Text(b, row, 1, 0x60, ((string)Fields[f][0]).PadRight(9) + "===>");
                b.Add(0x11);
                Address(b, FieldStart(f) - 1);
                if ((int)Fields[f][4] != 0)
                    b.AddRange(new byte[] { 0x29, 0x02, 0xC0, (byte)(int)Fields[f][2], 0x42, (byte)(int)Fields[f][4] });
                else
                {
                    b.Add(0x1D);
                    b.Add((byte)(int)Fields[f][2]);
                }
                if (f == 0)
                    b.Add(0x13);
                b.Add(0x11);
                Address(b, FieldStart(f) + (int)Fields[f][3]);
                b.Add(0x1D);
                b.Add(0x60);
            }
            string[] lines = message.Split('\n');
            for (int i = 0; i < lines.Length && i < 12; i++)
                Text(b, 10 + i, 1, 0x60, lines[i]);
            Text(b, 23, 1, 0x60, "Type IND$FILE PUT or GET in Input to transfer a file.");
            SendRecord(b.ToArray());
        }

        static string AidName(byte aid)
        {
            if (aid >= 0xF1 && aid <= 0xF9) return "PF" + (aid - 0xF0);
            if (aid >= 0x7A && aid <= 0x7C) return "PF" + (aid - 0x70);
            if (aid >= 0xC1 && aid <= 0xC9) return "PF" + (aid - 0xC0 + 12);
            if (aid >= 0x4A && aid <= 0x4C) return "PF" + (aid - 0x4A + 22);
            switch (aid)
            {
                case 0x7D: return "ENTER";
                case 0x6D: return "CLEAR";
                case 0x6C: return "PA1";
                case 0x6E: return "PA2";
                case 0x6B: return "PA3";
                case 0x88: return "SF";
                default: return "AID " + aid.ToString("X2");
            }
        }

        /// <summary>Answers each inbound record with a screen that shows what it held.</summary>
        void Serve()
        {
            while (true)
            {
                byte command;
                byte[] data = NextRecord(out command);
                if (data == null)
                {
                    string what = command == BRK || (command == IP && tn3270e) ? "ATTN" : "SYSREQ";
                    host.Log("in " + what);
                    if (what == "SYSREQ" && tn3270e)
                    {
                        sscp = !sscp;
                        if (sscp)
                        {
                            SendRecord(ebcdic.GetBytes("SYSREQ RECEIVED - SSCP-LU SESSION"), 7);
                            continue;
                        }
                    }
                    message = what + " RECEIVED";
                    SendScreen();
                    continue;
                }
                if (data.Length == 0)
                    continue;
                string aid = AidName(data[0]);
                if (data[0] == 0x6D)
                {
                    host.Log("in CLEAR");
                    SendRecord(new byte[] { 0xF5, 0xC3 });
                    message = "CLEAR RECEIVED";
                    continue;
                }
                StringBuilder line = new StringBuilder("in " + aid);
                StringBuilder shown = new StringBuilder("AID " + aid);
                if (data.Length >= 3)
                {
                    int cursor = Address(data[1], data[2]);
                    string at = " CURSOR " + (cursor / Columns + 1) + "," + (cursor % Columns + 1);
                    line.Append(at.ToLowerInvariant());
                    shown.Append(at);
                    ReadFields(data);
                    for (int f = 0; f < Fields.Length; f++)
                    {
                        if (values[f] == null)
                            continue;
                        line.Append(" " + Fields[f][0] + "='" + values[f] + "'");
                        shown.Append("\n" + ((string)Fields[f][0]).ToUpperInvariant() + ": '" + values[f] + "' HEX " + Hex(ebcdic.GetBytes(values[f])));
                    }
                }
                host.Log(line.ToString());
                string input = values[0] == null ? "" : values[0].Trim();
                if (input.StartsWith("IND$FILE ", StringComparison.OrdinalIgnoreCase) && data[0] == 0x7D)
                    message = Transfer(input);
                else
                    message = shown.ToString();
                SendScreen();
            }
        }

        void ReadFields(byte[] data)
        {
            Array.Clear(values, 0, values.Length);
            for (int i = 3; i < data.Length;)
            {
                if (data[i] != 0x11 || i + 2 >= data.Length)
                {
                    i++;
                    continue;
                }
                int address = Address(data[i + 1], data[i + 2]);
                List<byte> text = new List<byte>();
                for (i += 3; i < data.Length && data[i] != 0x11; i++)
                {
                    if (data[i] == 0x28)
                        i += 2;
                    else
                        text.Add(data[i]);
                }
                for (int f = 0; f < Fields.Length; f++)
                    if (FieldStart(f) == address)
                        values[f] = ebcdic.GetString(text.ToArray()).TrimEnd(' ');
            }
        }

        static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        // ---------------------------------------------------------------- IND$FILE

        /// <summary>Runs "IND$FILE PUT|GET name [(] [ASCII] [CRLF] [APPEND]" and returns the
        /// text for the screen.</summary>
        string Transfer(string command)
        {
            string[] words = command.Replace("(", " ( ").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 3 || (words[1].ToUpperInvariant() != "PUT" && words[1].ToUpperInvariant() != "GET"))
                return "IND$FILE: USE IND$FILE PUT|GET NAME [ASCII] [CRLF] [APPEND]";
            bool put = words[1].ToUpperInvariant() == "PUT";
            List<string> name = new List<string>();
            HashSet<string> options = new HashSet<string>();
            foreach (string w in new ArraySegment<string>(words, 2, words.Length - 2))
            {
                string u = w.ToUpperInvariant();
                // Only ASCII, CRLF and APPEND are recognised. ASCII is stored but never applied,
                // so bytes are kept exactly as they were sent, whereas IND$FILE with ASCII
                // translates between ASCII and EBCDIC. Any other word, such as an option IND$FILE
                // would accept, becomes part of the data set name.
                if (u == "ASCII" || u == "CRLF" || u == "APPEND")
                    options.Add(u);
                else if (u != "(")
                    name.Add(w);
            }
            // Data sets are plain files in Host.Folder whose name is the remaining words joined
            // with dots, with quotes removed. Quoted and unquoted names therefore give the same
            // file, unlike TSO, which adds the user's prefix to an unquoted name.
            string dataSet = Path.Combine(host.Folder, string.Join(".", name).Replace('/', '.').Replace('\\', '.').Replace("'", ""));
            host.Log("ind$file " + (put ? "put " : "get ") + Path.GetFileName(dataSet) + " " + string.Join(" ", options));
            if (!hasDdm)
                return SendMessage("TRANS00 THE TERMINAL DID NOT ANSWER THE QUERY WITH DDM");
            if (!put && !File.Exists(dataSet))
                return SendMessage("TRANS14 DATA SET " + Path.GetFileName(dataSet) + " NOT FOUND");
            bool crlf = options.Contains("CRLF");
            Open("FT:DATA");
            int count;
            if (put)
            {
                MemoryStream received = new MemoryStream();
                while (true)
                {
                    SendRecord(new byte[] { 0xF3, 0x00, 0x05, 0xD0, 0x46, 0x11 });
                    byte[] reply = Reply(0x46);
                    if (reply[5] == 0x08)
                        break;
                    int length = reply[15] * 256 + reply[16] - 5;
                    received.Write(reply, 17, Math.Min(length, reply.Length - 17));
                }
                byte[] bytes = received.ToArray();
                if (crlf)
                    bytes = Encoding.GetEncoding(28591).GetBytes(Encoding.GetEncoding(28591).GetString(bytes).Replace("\r\n", "\n"));
                using (FileStream file = new FileStream(dataSet, options.Contains("APPEND") ? FileMode.Append : FileMode.Create))
                    file.Write(bytes, 0, bytes.Length);
                count = bytes.Length;
            }
            else
            {
                byte[] bytes = File.ReadAllBytes(dataSet);
                count = bytes.Length;
                if (crlf)
                    bytes = Encoding.GetEncoding(28591).GetBytes(Encoding.GetEncoding(28591).GetString(bytes).Replace("\n", "\r\n"));
                ushort sequence = 1;
                for (int at = 0; at < bytes.Length; at += 2000, sequence++)
                {
                    int n = Math.Min(2000, bytes.Length - at);
                    List<byte> sf = new List<byte> { 0xF3, (byte)((n + 10) >> 8), (byte)(n + 10), 0xD0, 0x47, 0x04, 0xC0, 0x80, 0x61, (byte)((n + 5) >> 8), (byte)(n + 5) };
                    for (int i = 0; i < n; i++)
                        sf.Add(bytes[at + i]);
                    SendRecord(sf.ToArray());
                    Reply(0x47);
                }
            }
            Close();
            host.Log("ind$file done " + count + " bytes");
            return SendMessage("TRANS03 FILE TRANSFER COMPLETE, " + count + " BYTES");
        }

        /// <summary>Sends a DFT Open for name (FT:DATA or FT:MSG) and waits for its ack.</summary>
        void Open(string name)
        {
            List<byte> sf = new List<byte> { 0xF3, 0x00, 0x23, 0xD0, 0x00, 0x12, 0x01, 0x06, 0x01, 0x01, 0x03, 0x0A, 0x0A,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A, 0x00, 0x09, 0x02, 0x03, 0x00, 0x00, 0x00 };
            sf.AddRange(Encoding.ASCII.GetBytes(name.PadRight(7)));
            SendRecord(sf.ToArray());
            Reply(0x00);
        }

        void Close()
        {
            SendRecord(new byte[] { 0xF3, 0x00, 0x05, 0xD0, 0x41, 0x12 });
            Reply(0x41);
        }

        /// <summary>Sends the host's message as an FT:MSG transfer and returns it.</summary>
        string SendMessage(string text)
        {
            Open("FT:MSG ");
            byte[] data = Encoding.ASCII.GetBytes(text + "$");
            List<byte> sf = new List<byte> { 0xF3, (byte)((data.Length + 10) >> 8), (byte)(data.Length + 10), 0xD0, 0x47, 0x04, 0xC0, 0x80, 0x61, (byte)((data.Length + 5) >> 8), (byte)(data.Length + 5) };
            sf.AddRange(data);
            SendRecord(sf.ToArray());
            Reply(0x47);
            Close();
            host.Log("ind$file message " + text);
            return text;
        }

        /// <summary>Waits for the DFT reply to a request of the given type (D0 tt ..); the
        /// terminal's other input meanwhile is passed over.</summary>
        byte[] Reply(byte type)
        {
            while (true)
            {
                byte command;
                byte[] data = NextRecord(out command);
                if (data != null && data.Length >= 6 && data[0] == 0x88 && data[3] == 0xD0 && data[4] == type)
                {
                    if (data[5] == 0x08 && data.Length >= 9 && data[8] != 0x22)
                        throw new IOException("the terminal aborted the transfer");
                    return data;
                }
                host.Log("during transfer: " + (data == null ? Verb(command) : AidName(data.Length > 0 ? data[0] : (byte)0)));
            }
        }

        // ---------------------------------------------------------------- plain text

        void RunNvt()
        {
            Send(IAC, WILL, ECHO, IAC, WILL, SGA, IAC, DO, SGA);
            Send(Encoding.ASCII.GetBytes("HOST STAND-IN (plain text)\r\n> "));
            StringBuilder line = new StringBuilder();
            while (true)
            {
                Event e = Next();
                if (e.Kind != Kind.Data)
                    continue;
                byte b = e.Option;
                if (b == '\r' || b == '\n')
                {
                    if (line.Length == 0)
                        continue;
                    host.Log("line '" + line + "'");
                    Send(Encoding.ASCII.GetBytes("\r\nYOU TYPED: " + line + "\r\n> "));
                    line.Clear();
                }
                else if (b == 8 || b == 127)
                {
                    if (line.Length > 0)
                    {
                        line.Length--;
                        Send(8, (byte)' ', 8);
                    }
                }
                else if (b >= 32 && b < 127)
                {
                    line.Append((char)b);
                    Send(b);
                }
            }
        }
    }
}
