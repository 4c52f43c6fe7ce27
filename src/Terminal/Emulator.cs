/*
 * Emulates a 3270-style block-mode terminal screen. Host records enter through ProcessInput, which
 * dispatches write, erase/write, read and structured-field commands. write_cmd and its order
 * handlers fill the cell array display, and Redraw copies those cells onto the form through
 * m_form. Keys and named commands pass through KeyPress, keypressed_normal, KeyInput and
 * ExecuteCommand, which edit the same cells and mark fields modified; an AID key calls
 * BuildReadReply, which packs the modified fields into ResponseBytes for TakeResponse or for
 * direct sending. Shared state includes the cursor and write addresses, the running attribute, the
 * reply-mode flags, the type-ahead ring and the translation tables, which show every code as a
 * blank until SetTranslation fills them; structured fields also drive a file or message transfer
 * whose packets go out at once through m_form.SendEscaped.
 */
using System;
using System.IO;

using System.Windows.Forms;

namespace Terminal
{
    using Messages = AppStrings.Messages;

    public class Emulator
    {
        /// <summary>
        /// One queued keystroke or command, saved while input was not being accepted and replayed
        /// by ProcessInput. An entry with Type 0 replays Key with Control and Shifted through
        /// keypressed_normal; any other Type replays Name through ExecuteCommand.
        /// </summary>
        public struct AheadEntry
        {
            public int Type;
            public int Flags;
            public int Key;
            public bool Shifted;
            public bool Control;
            public string Name;
        };
        const int  MAXKEYHELP    = 40;
        const int  MAX_FORMATS   = 300;
        /// <summary>
        /// Capacity of the ahead_data ring. AheadWriteIndex and AheadReadIndex both wrap to 0 when
        /// they reach it, and equal indexes mean an empty queue, so QueuedCount reports at most
        /// MAX_AHEAD - 1 entries.
        /// </summary>
        const int  MAX_AHEAD     = 2000;
        /// <summary>
        /// Cell capacity of display. The largest screen new_screen_size can set is 27 x 132 = 3564
        /// cells, and 43 x 80 = 3440, so every height get_alt_height can return fits in the array.
        /// </summary>
        const int  MAXX3270SIZE  = 5676;

        /// <summary>
        /// Length of the empty upload packet built in the 0x4611 branch of do_wsf, and also the
        /// limit SendSequence compares the encoded length of its first string against.
        /// </summary>
        const int  TN_HEADER    = 10;

        const int  ORDER_CHAR    = 0;
        const int  ORDER_COMMAND = 1;
        const int  ORDER_FILL    = 2;
        const int  ORDER_NOFILL  = 3;

        /// <summary>
        /// The values read_waiting takes. ProcessInput sets 1 for Read Buffer, 2 for Read Modified
        /// and 3 for Read Modified All, and BuildReadReply sets it back to 0 after every reply; the
        /// methods use the literal numbers rather than these names.
        /// </summary>
        const int  READ_NONE              = 0;
        const int  READ_READ_BUFFER       = 1;
        const int  READ_READ_MODIFIED     = 2;
        const int  READ_READ_MODIFIED_ALL = 3;

        /// <summary>
        /// AID bytes that keypressed_aid stores in aidkey and that become the first byte of a read
        /// reply. BuildReadReply sends only the AID byte for AID_CLEAR and AID_PA1 to AID_PA3
        /// unless a Read Modified All is pending, and keypressed_aid also erases the whole buffer
        /// for AID_CLEAR.
        /// </summary>
        const byte AID_PF1      = 0xf1;
        const byte AID_PF2      = 0xf2;
        const byte AID_PF3      = 0xf3;
        const byte AID_PF4      = 0xf4;
        const byte AID_PF5      = 0xf5;
        const byte AID_PF6      = 0xf6;
        const byte AID_PF7      = 0xf7;
        const byte AID_PF8      = 0xf8;
        const byte AID_PF9      = 0xf9;
        const byte AID_PF10     = 0x7a;
        const byte AID_PF11     = 0x7b;
        const byte AID_PF12     = 0x7c;
        const byte AID_PF13     = 0xc1;
        const byte AID_PF14     = 0xc2;
        const byte AID_PF15     = 0xc3;
        const byte AID_PF16     = 0xc4;
        const byte AID_PF17     = 0xc5;
        const byte AID_PF18     = 0xc6;
        const byte AID_PF19     = 0xc7;
        const byte AID_PF20     = 0xc8;
        const byte AID_PF21     = 0xc9;
        const byte AID_PF22     = 0x4a;
        const byte AID_PF23     = 0x4b;
        const byte AID_PF24     = 0x4c;

        const byte AID_CLEAR    = 0x6d;
        const byte AID_ENTER    = 0x7d;
        const byte AID_PA1      = 0x6c;
        const byte AID_PA2      = 0x6e;
        const byte AID_PA3      = 0x6b;

        /// <summary>
        /// Bit layout of one display cell. Bits 0-7 hold the character code, and a field-start cell
        /// keeps the host's field attribute byte shifted left by 8, so that byte's bits land on
        /// CellModifiedBit, the two intensity bits, FieldNumericBit and FieldProtectedBit. Bit 16
        /// marks a field start, and the bits above it carry highlights, a 3-bit color number and
        /// marker bits. Most methods below write these masks as literals, for example 0x00010000
        /// for FieldStartBit.
        /// </summary>
        public const ulong FieldProtectedBit    = 0x00002000;
        public const ulong FieldNumericBit      = 0x00001000;
        public const ulong IntensityMask        = 0x00000c00;
        public const ulong IntensityMaskAlt     = 0x00000c00;
        public const ulong IntensityHighBit     = 0x00000800;
        public const ulong CellModifiedBit      = 0x00000100;
        public const ulong FieldStartBit        = 0x00010000;
        public const ulong ExtendedBlinkBit     = 0x00020000;
        public const ulong ExtendedReverseBit   = 0x00040000;
        public const ulong ExtendedUnderlineBit = 0x00080000;
        /// <summary>
        /// Set by an SA reset order in do_sa. Redraw turns a running highlight off only at a cell
        /// that carries this bit without that highlight.
        /// </summary>
        public const ulong StartAttributeBit    = 0x01000000;
        /// <summary>
        /// The color number sits in bits 20-22, so a number from 1 to 7 shifted left by 20 gives
        /// these values. ColorWhite equals ColorMask, and Redraw uses ColorMask itself as the white
        /// for protected high-intensity fields.
        /// </summary>
        public const ulong ColorWhite           = 0x00700000;
        public const ulong ColorBlue            = 0x00100000;
        public const ulong ColorRed             = 0x00200000;
        public const ulong ColorPink            = 0x00300000;
        public const ulong ColorGreen           = 0x00400000;
        public const ulong ColorTurquoise       = 0x00500000;
        public const ulong ColorYellow          = 0x00600000;
        public const ulong ColorMask            = 0x00700000;
        public const ulong ExtendedAttributeBit = 0x00800000;
        public const ulong OddAttribBit         = 0x02000000;
        public const ulong OddAttribBitHigh     = 0x04000000;
        public const ulong HighAttribBit        = 0x08000000;
        public const ulong HighAttribBitTwo     = 0x10000000;
        /// <summary>
        /// Set by an SA color order with value 0. Redraw paints such a cell in the color of the
        /// last field start instead of the running color.
        /// </summary>
        public const ulong DefaultAttribBit     = 0x20000000;


        /// <summary>
        /// Text last entered in the hex input dialog; the dialog shows it again the next time it
        /// opens.
        /// </summary>
        private string last_textBox_hex = "";
        /// <summary>
        /// True while the screen is at the alternate height chosen by get_alt_height. Erase/write,
        /// and the 0x03 structured field with bit 0x80 clear, return the screen to 24 rows and
        /// clear this flag.
        /// </summary>
        private bool alternate = false;

        /// <summary>
        /// Byte budget of one upload chunk passed to indfile_read_pc_file. Text mode stops adding
        /// lines once the chunk is longer than this minus 256 bytes; binary mode reads exactly this
        /// many bytes.
        /// </summary>
        public int ReadChunkSize = 4000;

        public bool InsertMode;
        /// <summary>
        /// True is the state in which keypressed_normal types keys and ExecuteCommand runs
        /// commands. write_cmd sets it when the WCC has bit 0x02, and keypressed_aid clears it
        /// after an AID, so keys typed before the host answers go to the type-ahead queue or are
        /// refused.
        /// </summary>
        public bool KeyboardLocked;
        public bool SpareFlag;
        /// <summary>
        /// Set when a key or command is refused: input not accepted, a key on a field-start cell, a
        /// non-numeric key in a numeric field, or an insert into a full field. It is cleared at the
        /// start of each key, command and cursor move.
        /// </summary>
        public bool InputInhibited;
        /// <summary>
        /// Set together with InputInhibited only for a non-numeric key in a numeric field.
        /// </summary>
        public bool ProtectedAttempt;
        /// <summary>
        /// Ring indexes into ahead_data. insert_ahead writes at AheadWriteIndex and ProcessInput
        /// replays from AheadReadIndex; equal values mean nothing is queued.
        /// </summary>
        public int AheadWriteIndex;
        public int AheadReadIndex;

        /// <summary>
        /// Set to null by each ProcessInput and to an empty string by most ExecuteCommand calls.
        /// AIDs, SysReq and Attn store their command string here, and the hex entry stores
        /// Messages.Bn().
        /// </summary>
        public string LastCommandText;

        /// <summary>
        /// Cell addresses run from 0 to BufferSize - 1 in row order. BufferSize is recomputed as
        /// ScreenColumns * ScreenRows by the constructor and new_screen_size, so on an 80-column
        /// screen address 85 is row 1, column 5.
        /// </summary>
        public int ScreenColumns;
        public int ScreenRows;
        public int BufferSize;
        public int CursorAddress;
        /// <summary>
        /// Set while the transfer message box is open. A second message that arrives in that time
        /// is still passed to the form and logged, but it opens no second box and sends no second
        /// reply.
        /// </summary>
        public volatile bool InPopup;

        /// <summary>
        /// Tab stops for the line-mode writers, indexed by 1-based column up to 160. An entry of 0
        /// marks a stop, at columns 9, 17 and so on up to 129; every other column holds 1.
        /// </summary>
        private byte[] tab_tabel = new byte[161];


        /// <summary>
        /// Form that owns the visible cells, the settings and the connection; every redraw, send
        /// and dialog in this class goes through it.
        /// </summary>
        private TerminalForm m_form;

        /// <summary>
        /// When Recording is true, insert_record appends each key or command to RecordFile as a
        /// line that PumpScript can later replay. A failed write turns Recording off.
        /// </summary>
        public string RecordFile;
        public bool Recording;
        /// <summary>
        /// Script being replayed by PumpScript. It is set to null once the script ends or a read
        /// throws.
        /// </summary>
        public StreamReader ScriptReader;


        /// <summary>
        /// AID of the last AID key pressed. Read Buffer, Read Modified and Read Modified All
        /// commands from the host reply with it, and write_cmd resets it to 0x60 when the WCC has
        /// bit 0x02.
        /// </summary>
        private int aidkey;
        /// <summary>
        /// Raised by the SysReq and Attn commands in ExecuteCommand; TakeSysReq and TakeAttn read
        /// and clear them.
        /// </summary>
        private bool sysreq_on;
        private bool attn_on;
        /// <summary>
        /// Set when a host record is too short for an order's operands or gives an address past the
        /// buffer. ProcessInput clears it on entry and TakeProgError reads and clears it;
        /// prog_error_index keeps the record index or address involved.
        /// </summary>
        private bool prog_error;
        private int prog_error_index;
        /// <summary>
        /// While true, insert_record writes nothing. It is set during type-ahead replay and around
        /// the nested commands of the newline command, so those keys are not written to the
        /// recording twice.
        /// </summary>
        private bool newline_flag;

        // protocol attributes:
        private int buffer_adr;
        /// <summary>
        /// Attributes ORed into each character that write_cmd stores. The value is reset to 0 at
        /// the start of every write, changed by SA orders, and given the protected bit when an SBA
        /// lands inside a protected field.
        /// </summary>
        private UInt64 attrib;
        /// <summary>
        /// Reply-mode flags, set by a reply-mode structured field and cleared by a WCC with bit
        /// 0x40. When set, the modified read in BuildReadReply inserts SA orders for color or
        /// highlight changes, and the buffer read sends SFE instead of SF for extended fields.
        /// </summary>
        private bool reply_mode_extended;
        private bool reply_mode_color;

        /// <summary>
        /// Kind of the previous write_cmd item, read by the program tab order: 0 after data, 1
        /// after an address or attribute order, 3 after a program tab, and 2 when a program tab
        /// found no further unprotected field.
        /// </summary>
        private int last_order;
        /// <summary>
        /// True when ResponseBytes holds response_size bytes that TakeResponse has not yet
        /// collected.
        /// </summary>
        private bool response;
        private int response_size;
        /// <summary>
        /// Read type pending for BuildReadReply; the values are those of the READ_ constants.
        /// </summary>
        private int read_waiting;
        /// <summary>
        /// Cell of the field start found by the last goto_start, goto_end, goto_end2 or goto_end3
        /// call, or 0 when none was found. Callers read it right after the call, and the next goto_
        /// call overwrites it.
        /// </summary>
        private UInt64 last_attr;
        /// <summary>
        /// Set when an SBA order gives an address past the buffer. save_normal_data then advances
        /// without storing characters until an SBA with a valid address, or do_3270ds, clears it.
        /// </summary>
        private bool wrong_buffer_adr;

        /// <summary>
        /// Type-ahead ring of MAX_AHEAD entries, filled by insert_ahead and drained by
        /// ProcessInput.
        /// </summary>
        private AheadEntry[] ahead_data = new AheadEntry[MAX_AHEAD];

        /// <summary>
        /// Pending reply for the host. Besides read and query replies, the transfer helpers put
        /// their packets here while sending them at once, and keypressed_normal puts a single raw
        /// key byte here outside application keypad mode.
        /// </summary>
        public byte[] ResponseBytes;

        /// <summary>
        /// Restores the tab stops the constructor sets: every column holds 1 except columns 9 to
        /// 129 in steps of 8, which hold 0.
        /// </summary>
        private void reset_tab_tabel()
        {
            for (int i=0; i<=160; i++)
            { this.tab_tabel[i] = 1; }

            for (int i=9; i<=132; i += 8)
            { this.tab_tabel[i] = 0; }
        }

        /// <summary>
        /// Translation between host codes and display bytes, indexed by the byte to translate. Both
        /// tables start filled with ' ' and '@', and each SetTranslation call sets one entry in
        /// each so that they invert each other for that pair.
        /// </summary>
        private byte[] ebcdic_ascii = new byte[256];
        private byte[] ascii_ebcdic = new byte[256];

        /// <summary>
        /// True when the open request of the current transfer carried the byte sequence that do_wsf
        /// scans for; data packets are then shown as a message instead of being appended to a file.
        /// </summary>
        public bool MessageTransfer;
        /// <summary>
        /// Upload source, opened lazily by indfile_read_pc_file and closed by the next open
        /// request. TransferTextReader or TransferBinaryReader reads it, depending on text mode.
        /// </summary>
        public Stream TransferStream;
        public StreamReader TransferTextReader;
        public BinaryReader TransferBinaryReader;
        /// <summary>
        /// Last upload packet built for a 0x4611 request. While TransferLength is positive, a Read
        /// Modified from the host resends this buffer instead of building a read reply; the close
        /// request sets it back to 0.
        /// </summary>
        public int TransferLength = 0;
        public byte[] TransferBuffer;
        /// <summary>
        /// Transfer packet sequence number. Each open request restarts it at 1, and it is
        /// incremented after every acknowledgement and every data packet sent.
        /// </summary>
        public uint TransferSequence = 0;


        /// <summary>
        /// One cell per screen position, with the layout described at the flag constants; only the
        /// first BufferSize entries are in use.
        /// </summary>
        private UInt64[] display = new UInt64[MAXX3270SIZE];

        /// <summary>
        /// 1-based column and row used by WriteAsciiData and WriteAsciiDataToHost; those methods
        /// recompute CursorAddress from them.
        /// </summary>
        private int xcor = 1;
        private int ycor = 1;


        /// <summary>
        /// Zeroes only the cells of the current screen size; init_all clears the whole array.
        /// </summary>
        public void ClearDisplayBuffer()
        {
            for (int i = 0; i < this.BufferSize; i++)
            { this.display[i] = 0; }
        }

        /// <summary>
        /// Encodes with the form's CodePage first and with GetEncoding(0), the system default, if
        /// that throws. If both throw the result is the single byte '?', so callers always get at
        /// least one byte.
        /// </summary>
        public byte[] EncodeText(string str)
        {
            try
            {
	            return System.Text.Encoding.GetEncoding(m_form.CodePage).GetBytes(str);
            }
            catch (Exception)
            {
	            try
	            { return System.Text.Encoding.GetEncoding(0).GetBytes(str); }
	            catch (Exception)
	            { return new byte[]{ (byte)'?' }; }
            }
        }
        /// <summary>
        /// Decodes len bytes from index with the same fallback order as EncodeText; when both
        /// encodings throw, the text of Messages.Ck() is returned instead.
        /// </summary>
        public string DecodeText(byte[] src, int index, int len)
        {
            try
            {
	            return System.Text.Encoding.GetEncoding(m_form.CodePage).GetString(src, index, len);
            }
            catch (Exception)
            {
	            try
	            { return System.Text.Encoding.GetEncoding(0).GetString(src, index, len); }
	            catch (Exception)
	            { return Messages.Ck(); }
            }
        }


        //////////////////////////////////////////////////////////////////////////
        private byte[] tmps_2 = new byte[]
        {
	            0x88, 0x00, 0x16, 0x81, 0x86, 0x00, 0x08, 0x00,
	            0xf4, 0xf1, 0xf1, 0xf2, 0xf2, 0xf3, 0xf3, 0xf4,
	            0xf4, 0xf5, 0xf5, 0xf6, 0xf6, 0xf7, 0xf7,
	            0x00, 0x0d, 0x81, 0x87, 0x04, 0x00, 0xf0, 0xf1,
	            0xf1, 0xf2, 0xf2, 0xf4, 0xf4,
	            0x00, 0x17, 0x81, 0x81, 0x01, 0x00, 0x00, 0x50,
	            0x00, 0x18, 0x01, 0x00, 0x0a, 0x02, 0xe5, 0x00,
	            0x02, 0x00, 0x6f, 0x09, 0x0c, 0x07, 0x80,
	            0x00, 0x11, 0x81, 0xa6, 0x00, 0x00, 0x0b, 0x01,
	            0x00, 0x00, 0x50, 0x00, 0x18, 0x00, 0x50, 0x00,
	            0x18,
	            0x00, 0x07, 0x81, 0x88, 0x00, 0x01, 0x02,
	            0x00, 0x1b, 0x81, 0x85, 0x00, 0x00, 0x09, 0x10,
	            0x00, 0x00, 0x00, 0x00, 0x07, 0x00, 0x10, 0x00
        };

        //////////////////////////////////////////////////////////////////////////
        private byte[] tmps_3 = new byte[]
        {
	            0x88, 0x00, 0x16, 0x81, 0x86, 0x00, 0x08, 0x00,
	            0xf4, 0xf1, 0xf1, 0xf2, 0xf2, 0xf3, 0xf3, 0xf4,
	            0xf4, 0xf5, 0xf5, 0xf6, 0xf6, 0xf7, 0xf7,
	            0x00, 0x0d, 0x81, 0x87, 0x04, 0x00, 0xf0, 0xf1,
	            0xf1, 0xf2, 0xf2, 0xf4, 0xf4,
	            0x00, 0x17, 0x81, 0x81, 0x01, 0x00, 0x00, 0x50,
	            0x00, 0x20, 0x01, 0x00, 0x0a, 0x02, 0xe5, 0x00,
	            0x02, 0x00, 0x6f, 0x09, 0x0c, 0x0a, 0x00,
	            0x00, 0x11, 0x81, 0xa6, 0x00, 0x00, 0x0b, 0x01,
	            0x00, 0x00, 0x50, 0x00, 0x18, 0x00, 0x50, 0x00,
	            0x20,
	            0x00, 0x07, 0x81, 0x88, 0x00, 0x01, 0x02,
	            0x00, 0x1b, 0x81, 0x85, 0x00, 0x00, 0x09, 0x10,
	            0x00, 0x00, 0x00, 0x00, 0x07, 0x00, 0x10, 0x00
        };

        //////////////////////////////////////////////////////////////////////////
        private byte[] tmps_new = new byte[]
        {
	            0x88, 0x00, 0x17, 0x81, 0x81, 0x01, 0x00, 0x00,
	            0x50, 0x00, 0x20, 0x01, 0x00, 0xd3, 0x03, 0x20,
	            0x00, 0x9e, 0x02, 0x58, 0x07, 0x0c, 0x07, 0x80,
	            0x00, 0x11, 0x81, 0xa6, 0x00, 0x00, 0x0b, 0x01,
	            0x00, 0x00, 0x50, 0x00, 0x18, 0x00, 0x50, 0x00,
	            0x20,
	            0x00, 0x16, 0x81, 0x86, 0x00, 0x08, 0x00, 0xf4,
	            0xf1, 0xf1, 0xf2, 0xf2, 0xf3, 0xf3, 0xf4, 0xf4,
	            0xf5, 0xf5, 0xf6, 0xf6, 0xf7, 0xf7,
	            0x00, 0x0d, 0x81, 0x87, 0x04, 0x00, 0xf0, 0xf1,
	            0xf1, 0xf2, 0xf2, 0xf4, 0xf4,
	            0x00, 0x07, 0x81, 0x88, 0x00, 0x01, 0x02,
	            0x00, 0x1b, 0x81, 0x85, 0x02, 0x00, 0x07, 0x0c,
	            0x00, 0x00, 0x00, 0x00, 0x07, 0x00, 0x00, 0x00,
	            0x02, 0xb9, 0x04, 0x17, 0x01, 0x00, 0xf1, 0x03,
	            0xc3, 0x01, 0x36,
	            0x00, 0x0c, 0x81, 0x80, 0x80, 0x81, 0x85, 0x86,
	            0x87, 0x88, 0xa6, 0x95,
	            0x00, 0x0c, 0x81, 0x95, 0x00, 0x00, 0x40, 0x00,
	            0x40, 0x00, 0x01, 0x01
        };


        /// <summary>
        /// Starts at 24 x 80 with the cursor and the write address at 0, aidkey 0x60 and both reply
        /// modes off. KeyboardLocked starts false, so typed keys are queued or refused until a host
        /// write with WCC bit 0x02, reset_keyboard or the Messages.EV() command sets it.
        /// </summary>
        public Emulator(TerminalForm mform)
        {
            int i;
            m_form = mform;
            sysreq_on = false;
            AheadWriteIndex = AheadReadIndex = 0;
            attn_on = false;
            aidkey = 0x60;
            InsertMode = false;
            LastCommandText = null;
            KeyboardLocked = false;
            InputInhibited = false;
            ProtectedAttempt = false;
            ScreenColumns = 80;
            ScreenRows = 24;
            BufferSize = ScreenColumns * ScreenRows;
            CursorAddress = 0;
            buffer_adr = 0;
            attrib = 0;
            last_attr = 0;
            reply_mode_extended = false;
            reply_mode_color = false;
            alternate = false;
            last_order = 0;
            read_waiting = 0;

            // Every code translates to a blank for display and to '@' toward the host until
            // SetTranslation replaces entries.
            for (i = 0; i < 256; i++)
            {
	            ebcdic_ascii[i] = (byte)' ';
	            ascii_ebcdic[i] = (byte)'@';
            }
            xcor = 1;
            ycor = 1;
            response = false;

            ResponseBytes = null;
            // Same tab stops as reset_tab_tabel.
            for (i=0; i<=160; i++)
                tab_tabel[i] = 1;


            for (i=9; i<=132; i+=8)
                tab_tabel[i] = 0;
        }

        /// <summary>
        /// Switches the screen to size rows. A height of 27 selects 132 columns and any other
        /// height 80, so 43 gives 43 x 80 = 3440 cells. init_all clears the whole cell array, which
        /// loses whatever was on screen, and Redraw then paints the empty buffer.
        /// </summary>
        private void new_screen_size(int size)
        {
	            if (size == 27)
	            {
	                m_form.ResizeTerminal(size, 132);
		            ScreenRows = 27;
		            ScreenColumns = 132;
	            }
	            else
	            {
	                m_form.ResizeTerminal(size, 80);
		            ScreenRows = size;
		            ScreenColumns = 80;
	            }
	            BufferSize = ScreenColumns * ScreenRows;
	            init_all ();
	            Redraw ();
        }
        /// <summary>
        /// Adds one pair to both translation tables. strfrom is parsed with m_form.ParseHex; strto
        /// is parsed the same way when it is longer than one character, otherwise its first encoded
        /// byte is used. If ParseHex returns 0x4B and 0x2E, ebcdic_ascii[0x4B] becomes 0x2E and
        /// ascii_ebcdic[0x2E] becomes 0x4B. A pair with either value of 256 or more is dropped.
        /// </summary>
        public void SetTranslation(string strfrom, string strto)
        {
	            uint tto = 0;
	            uint ufrom = m_form.ParseHex(strfrom);
	            if (strto.Length > 1)
	            { tto = m_form.ParseHex(strto); }
	            else
	            {
		            byte[] tempa = this.EncodeText(strto);
		            if (tempa.Length != 0)
		             { tto = (uint)tempa[0]; }
	            }
	            if (((ufrom) >= 0) && (ufrom < 256) && ((tto) >= 0) && (tto < 256))
	            {
		            this.ebcdic_ascii[ufrom] = (byte)tto;
		            this.ascii_ebcdic[tto] = (byte)ufrom;
	            }
        }


        //////////////////////////////////////////////////////////////////////
        private int to_int(char c1)
        {
	            // Value of one hexadecimal digit in either case; any other character gives 0.
	            if ((c1 >= '0') && (c1 <= '9'))
	            { return c1 - '0'; }
	            if ((c1 >= 'A') && (c1 <= 'F'))
	            { return (int)((int)c1 - (int)'A' + 10); }
	            if ((c1 >= 'a') && (c1 <= 'f'))
	            { return (int)((int)c1 - (int)'a' + 10); }
	            return 0;
        }

        /// <summary>
        /// A byte always indexes inside the 256-entry table, so this lookup needs no range check.
        /// </summary>
        public byte ToAscii(byte by)
        {
	            return this.ebcdic_ascii[by];
        }
        public byte ToEbcdic(byte by)
        {
	            return this.ascii_ebcdic[by];
        }

        /// <summary>
        /// With all set, the first stop cells are cleared outright. Otherwise only cells with
        /// neither FieldStartBit nor FieldProtectedBit (mask 0x00012000) are zeroed, which keeps
        /// field starts and characters stored with the protected bit. Both forms home the cursor,
        /// the write address and the line-mode position.
        /// </summary>
        public void EraseBuffer(bool all, int stop)
        {
	            int i;
	            if (all)
	            {
		            for (i = 0; i < stop; i++)
		            { this.display[i] = (ulong)0; }
	            }
	            else
	            {
		            for (i=0; i<stop; i++)
		            {
			            if ((this.display[i] & (ulong)0x00012000) == 0)
			            { this.display[i] = (ulong)0; }
		            }
	            }
	            this.CursorAddress = 0;
	            this.buffer_adr = 0;
	            this.xcor = 1;
	            this.ycor = 1;
        }



        /// <summary>
        /// Marks the cell at curs and the start of its field as modified, which is what makes
        /// BuildReadReply send that field. It walks backward from curs, wrapping past address 0, to
        /// the nearest field start and sets CellModifiedBit there. A null character at curs changes
        /// nothing, and when the screen has no field start only the cell itself is marked.
        /// </summary>
        private void set_modified(int curs)
        {
	            bool finished = true;
	            int cortmp = curs;

	            if (curs > BufferSize) { return; }

	            if ((display[curs] & (ulong)0x000000ff) == 0)
	            { return; }	// empty
	            display[curs] |= (ulong)0x00000100;

	            while (finished)
	            {
		            if ((display[cortmp] & (ulong)0x00010000) != 0)
		            {
		                finished = false;
		                display[cortmp] |= (ulong)0x00000100;
		            }
		            if (--cortmp < 0)
		            { cortmp = BufferSize - 1; }
		            if (cortmp == curs)
		            { finished = false; }
	            }
        }

        /// <summary>
        /// Protection of the field containing curs, read from the nearest field start at or before
        /// curs with wrap-around. A field-start cell answers for itself, and a screen with no field
        /// start counts as unprotected.
        /// </summary>
        private bool is_protected(int curs)
        {
	            bool finished = true;
	            int cortmp = curs;

	            if (curs > BufferSize)
	            { return false; }

	            /* go back to the closest start field */
	            while (finished)
	            {
		            if ((display[cortmp] & (ulong)0x00010000) != 0)
		            {
		                if ((display[cortmp] & (ulong)0x00002000) == 0)
		                { return false; }
		                return true;
		            }
		            if (--cortmp < 0)
		            { cortmp = BufferSize - 1; }
		            if (cortmp == curs)
		            { return false; }
	            }
	            return false;
        }

        /// <summary>
        /// Clears cells from from up to, not including, the next field start; it stops at the end
        /// of the buffer instead of wrapping. With all false, cells that carry the protected bit
        /// are kept.
        /// </summary>
        private void field_fill(int from, bool all)
        {
	            int i = from;
	            while ((i < BufferSize) && ((display[i] & (ulong)0x00010000) == 0))
	            {
		            if (all)
		            { display[i] = 0; }
		            else
		            {
		                /* not protected */
		                if ((display[i] & (ulong)0x00002000) == 0)
		                { display[i] = 0; }
		            }
		            i++;
	            }
        }

        /// <summary>
        /// Applies one type/value pair of an SFE or MF order to the cell at buffer_adr. Type 0x41
        /// maps 0xF1, 0xF2 and 0xF4 to blink, reverse and underscore, and value 0 clears all three;
        /// type 0x42 keeps the low 3 bits as the color, so 0xF2 becomes 2 &lt;&lt; 20 = ColorRed;
        /// type 0xC0 stores the attribute byte in bits 8-15 together with FieldStartBit. Unknown
        /// types leave the cell as it is.
        /// </summary>
        private void do_sfe(int typer, UInt64 value, bool clear_first)
        {
	            // Only the first pair of an SFE clears the cell, so later pairs add to what
	            // earlier ones set. Removing StartAttributeBit from attrib means characters
	            // written after this field no longer carry the reset marker.
	            if (clear_first)
	            {
		            display[buffer_adr] = 0;
		            attrib &= 0xfffffffffeffffffUL;
	            }
	            switch (typer)
	            {
	            case 0x41:   /* attribute highl */
	                if (value != 0)
	                {
		                // The subtraction is unsigned, so nonzero values below 0xF1 also fall to
		                // the default and add nothing.
		                switch (value - 0xf1)
		                {
		                // blink
		                case 0:
		                    value = 0x00020000;
		                    break;

		                // reverse
		                case 1:
		                    value = 0x00040000;
		                    break;

		                // underscore
		                case 3:
		                    value = 0x00080000;
		                    break;
		                default:
		                    value = 0;
		                    break;
		                }
	                }
	                else
	                {
		            display[buffer_adr] &= 0xfffffffffff1ffffUL;
	                }
	                break;


	            case 0x42:    /* color attribute */
		            display[buffer_adr] &= 0xffffffffff8fffffUL;
		            value = (value & 0x07) << 20;
	                break;

	            case 0xc0:
	                display[buffer_adr] &= 0xffffffffffff00ffUL;
		            value = (value << 8) + 0x00010000;
	                break;
	            default:
	                return;
	            }
	            display[buffer_adr] |= value;
        }

        /// <summary>
        /// Handles an SA order by changing attrib, the attributes later characters are written
        /// with, rather than the current cell; types 0 and 0xC0 are the exceptions that also touch
        /// the cell at buffer_adr.
        /// </summary>
        private void do_sa(int typer, UInt64 value)
        {
	            switch (typer)
	            {
	            // Type 0 resets attrib to StartAttributeBit alone, dropping color, highlights and
	            // the protected bit, and marks the current cell so that Redraw ends running
	            // highlights there.
	            case 0:	/* basic - default */
		            display[buffer_adr] |= (ulong)0x01000000;
		            attrib = (ulong)0x01000000;
		            break;
	            // Type 0xC0 turns the current cell into a field start with value as its attribute
	            // byte, without advancing buffer_adr.
	            case 0xc0:	/* Extended - end field */
		            display[buffer_adr] = (value << 8) + 0x00010000;
		            break;
	            case 0x41:  /* attribute highl */
	                // Setting a highlight removes StartAttributeBit from attrib; value 0 clears
	                // all highlights and sets the bit again, which Redraw treats as the point
	                // where highlights stop.
	                if (value != 0)
	                {
		                switch (value - 0xf1)
		                {
		                // blink
		                case 0:
		                    attrib |= (ulong)0x00020000;
		                    attrib &= 0xfffffffffeffffffUL;
		                    break;

		                // reverse
		                case 1:
		                    attrib |= (ulong)0x00040000;
		                    attrib &= 0xfffffffffeffffffUL;
		                    break;

		                // underscore
		                case 3:
		                    attrib |= (ulong)0x00080000;
		                    attrib &= 0xfffffffffeffffffUL;
		                    break;
		                default:
		                    break;
		                }
	                }
	                else
	                {
		                attrib &= 0xfffffffffff1ffffUL;
		                attrib |= (ulong)0x01000000;
	                }
	                break;


	            // The color number is value & 7, so 0xF4 gives 4 << 20 = ColorGreen. Value 0 also
	            // sets DefaultAttribBit so that Redraw falls back to the field's own color.
	            case 0x42:  /* color attribute */
		            attrib &= 0xffffffffff8fffffUL;
		            attrib |= (ulong)((value & 0x07) << 20);
		            if (value == 0)
		            { attrib |= DefaultAttribBit; }    // default
	                break;
	            default:
	                break;
	            }
        }

        /// <summary>
        /// Advances buffer_adr by no cells, wrapping to 0 at the end of the buffer.
        /// </summary>
        private void buffer_forward(int no)
        {
	            int i;
	            for (i = 0; i < no; i++)
	            {
		            buffer_adr++;
		            if (buffer_adr >= BufferSize)
		            { buffer_adr = 0; }
	            }
        }


        /// <summary>
        /// Reads and clears the error flag in one step, so each error is reported once.
        /// </summary>
        public bool TakeProgError()
        {
	            bool rc = prog_error;
	            prog_error = false;
	            return rc;
        }

        /// <summary>
        /// Executes one write command: t[index] is the write control character and t[index + 1] to
        /// t[lastindex] hold orders and data. Each order advances i by its own length. A record too
        /// short for an order's operands ends the write, usually with prog_error set, and cells
        /// already written stay. Characters go to buffer_adr with attrib ORed in, and buffer_adr
        /// wraps at the end of the buffer. A WCC with bit 0x04 also plays the system asterisk sound
        /// when m_form.AutoConnect is set.
        /// </summary>
        private void write_cmd(ref byte[] t, int index, int lastindex)
        {
	            int i, j;
	            int tstmt;
	            // attrib starts clean for each write, so attributes from an earlier record never
	            // carry into this one.
	            attrib = 0;

	            tstmt = (int)t[index];

	            /* copy allowed? */
	            if ((tstmt & 0x02) == 0x02)
	            {
		            // WCC bit 0x02 makes input accepted again and resets aidkey. ProcessInput then
		            // replays type-ahead, because KeyboardLocked is now true.
		            KeyboardLocked = true;
		            this.aidkey = 0x60;
	            }


	            /* keyboard reset */
	            if ((tstmt & 0x01) == 0x01)
	            {
		            // WCC bit 0x01 clears the modified flag of every field start, so a later Read
		            // Modified skips fields the user has not touched since.
		            for (i=0; i<BufferSize; i++)
		            {
		                if ((display[i] & (ulong)0x00010000) != 0)
		                { display[i] &= 0xfffffffffffffeffUL; }
		            }
	            }


	            /* alarm? */
	            if ((tstmt & 0x04) == 0x04 && m_form.AutoConnect)
	            { System.Media.SystemSounds.Asterisk.Play (); }


	            // With nothing after the WCC the write ends here. Otherwise writing starts at the
	            // cursor address, unless the first order is an SBA (0x11), which sets the address
	            // itself.
	            if ((index + 1) > lastindex)
	            { return; }


	            /* set buffer_adr only when not insert cursor */
	            if (t[index + 1] != 0x11)
	            { buffer_adr = this.CursorAddress; }


	            i = index + 1;
	            /* analyze orders and data */
	            while (i <= lastindex)
	            {
		            int chr;
		            chr = (int)t[i];
		            switch (chr)
		            {
		            // SBA: two address bytes decoded by conv_from_3270adr. An address past the
		            // buffer sets prog_error, wraps modulo BufferSize and sets wrong_buffer_adr so
		            // the characters that follow are skipped. Landing inside a protected field
		            // adds the protected bit to attrib for the rest of this write.
		            case 0x11: /* insert/move cursor */
		                {
		                wrong_buffer_adr = false;
		                if ((i + 2) > lastindex)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                int tb2;
		                tb2 = (int)t[i+1];
		                j = (int)t[i+2];
		                int newadr = conv_from_3270adr (tb2, j);
		                i += 3;
		                if ((newadr) < this.BufferSize)
		                { buffer_adr = newadr; }
		                else
		                {
		                    wrong_buffer_adr = true;
		                    prog_error = true;
		                    prog_error_index = i;
		                    buffer_adr = newadr % this.BufferSize;

		                }
		                if (is_protected (newadr))
		                {
			                attrib |= (ulong)0x00002000;   // protected
		                }
		                last_order = 1;
		                }
		                break;
		            // IC puts the cursor at the current write address and does not advance it.
		            case 0x13: /* insert cursor */
		                last_order = 1;
		                CursorAddress = buffer_adr;
		                i++;
		                break;
		            // SF: the attribute byte goes into bits 8-15 together with FieldStartBit,
		            // replacing whatever the cell held. Attribute 0x28 gives 0x12800, which is
		            // FieldStartBit, FieldProtectedBit and IntensityHighBit.
		            case 0x1d: /* SF - Start Field */
		                if ((i + 1) > lastindex)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                j = (int)t[i+1];
		                display[buffer_adr] = (ulong)((ulong)j << 8) | 0x00010000;
		                buffer_adr++;
		                if (buffer_adr >= BufferSize)
		                { buffer_adr = 0; }
		                last_order = 1;
		                i += 2;
		                break;
		            // GE: a following byte of 0x85 stores the translated '|', and any other value
		            // stores the translated '-', each with attrib.
		            case 0x08: /* graphic escape */
		                if ((i + 1) > lastindex)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                j = (int)t[i+1];
		                if (j == 0x85)
		                { display[buffer_adr] = this.ToEbcdic((byte)'|') | attrib; }
		                else
		                { display[buffer_adr] = this.ToEbcdic((byte)'-') | attrib; }
		                buffer_adr++;
		                if (buffer_adr >= BufferSize)
		                { buffer_adr = 0; }
		                i += 2;
		                break;
		            // PT: right after another order or a PT, or when sitting on an unprotected
		            // field start, it only moves to the next unprotected field. After data it
		            // first nulls the rest of the current field and then moves; a result of 0 from
		            // next_field, which means no field lies ahead, records last_order 2.
		            case 0x05: /* program tab */
		                {
		                int adr = buffer_adr;

		                if (((display[adr] & (ulong)0x00010000) == (ulong)0x00010000 &&
			                (display[adr] & (ulong)0x00002000) == 0 ) ||
			                (last_order == 1 || last_order == 3))
		                {
			                buffer_adr = next_field (buffer_adr);
			                last_order = 3;
		                }
		                else
		                {
		                    last_order = 3;
		                    field_fill (buffer_adr, true);
		                    buffer_adr = next_field (buffer_adr);
		                    if (buffer_adr == 0)
		                    { last_order = 2; }
		                }
		                i++;
		                }
		                break;
		            // RA: fills from buffer_adr up to, not including, the stop address with the
		            // repeat byte and attrib, wrapping past the end, and then sets buffer_adr to
		            // the stop. From 10 with a stop of 15, cells 10 to 14 are filled. A stop equal
		            // to the current address fills the whole buffer and leaves buffer_adr where it
		            // was.
		            case 0x3c: /* repeat to address */
		                {
		                if ((i + 3) > lastindex)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                int tb2 = (int)t[i+1];
		                j = (int)t[i+2];
		                int repeat_len = conv_from_3270adr (tb2, j);
		                if (repeat_len >= BufferSize)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    repeat_len = repeat_len % BufferSize;
		                }

		                UInt64 repeat_chr = t[i+3];
		                // A repeat byte of 0x08 is stored as 0x60, the same substitution
		                // save_normal_data makes.
		                if ((repeat_chr & 0x00ff) == 0x08)
		                { repeat_chr = 0x60; }
		                if (repeat_len == buffer_adr)
		                {
		                    for (j = 0; j < BufferSize; j++)
		                    { display[j] = repeat_chr | this.attrib; }
		                }
		                else
		                {
		                    int k = buffer_adr;
		                    while (repeat_len != k)
		                    {
		                        display[k] = repeat_chr | attrib;
		                        if (++k >= BufferSize)
		                        { k = 0; }
		                    }
		                    this.buffer_adr = repeat_len;
		                }
		                i += 4;
		                last_order = 1;
		                }
		                break;
		            // EUA: uses the same range rule as RA, but nulls only cells that are not field
		            // starts and lie in unprotected fields. is_protected is called for each cell,
		            // so each cell walks back to its own field start.
		            case 0x12: /* erase unprotected to address */
		                {
		                if ((i + 2) > lastindex)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                int tb2 = (int)t[i+1];
		                j = (int)t[i+2];
		                int erase_addr = conv_from_3270adr (tb2, j);
		                if (erase_addr >= BufferSize)
		                {
		                    prog_error = true;
		                    prog_error_index = erase_addr;
		                    erase_addr = erase_addr % BufferSize;
		                }

		                if (erase_addr == buffer_adr)
		                {
		                    for (j = 0; j < BufferSize; j++)
		                    {
		                        if ((display[j] & (ulong)0x00010000) == 0)
		                        {
		                            if (!this.is_protected(j))
		                            { display[j] = 0; }
		                        }
		                    }
		                }
		                else
		                {
		                int k = buffer_adr;
		                while (erase_addr != k)
		                {
			                if ((display[k] & (ulong)0x00010000) == 0)
			                {
			                    if (! this.is_protected(k))
			                    { display[k] = 0; }
			                }
			                if (++k >= BufferSize)
			                { k = 0; }
		                }
		                this.buffer_adr = erase_addr;
		                }
		                i += 3;
		                last_order = 1;
		                }
		                break;
		            // SA: type and value go to do_sa, which changes attrib for the characters that
		            // follow.
		            case 0x28: /* SA - Set Attribute type + value */
		                if ((i + 2) > lastindex)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                this.do_sa (t[i+1], t[i+2]);
		                i += 3;
		                last_order = 1;
		                break;
		            // SFE: a count byte followed by that many type/value pairs. A record too short
		            // for the pairs ends the write without setting prog_error. The cell then
		            // receives FieldStartBit and ExtendedAttributeBit (0x00810000), and the write
		            // address moves past it. A field given no 0xC0 pair keeps attribute byte 0,
		            // and a count of 0 makes a plain field start with attribute 0.
		            case 0x29: /* SFE - Start field - extended */
		                {
		                if ((i + 1) > lastindex)
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                int no2 = t[i + 1];
		                if ((i + 1 + 2*no2) > lastindex)
		                { return; }

		                if (no2 == 0)
		                { this.do_sfe (0xc0, 0, true); }
		                else
		                { this.do_sfe (t [i + 2], t [i + 2 + 1], true); }

		                for (j = 1; j < no2; j++)
		                { this.do_sfe (t [i+2+2*j], t [i+2+2*j+1], false); }
		                i += 2 + no2 * 2;

		                this.display[this.buffer_adr] |= (ulong)0x00810000; // extended start field
		                this.buffer_forward (1);
		                last_order = 1;
		                }
		                break;
		            // MF: applies its pairs to the field start at buffer_adr without clearing it
		            // first. If buffer_adr is not a field start the rest of the write is dropped;
		            // otherwise the write address moves past the field start.
		            case 0x2c: /* MF - modified field */
		                {
		                if ((i + 1) > lastindex)
		                {
		                    this.prog_error = true;
		                    this.prog_error_index = i;
		                    return;
		                }
		                int no2 = t[i + 1];
		                if ((i + 1 + 2*no2) > lastindex)
		                { return ; }

		                /* only if Start Field */
		                if ((this.display[this.buffer_adr] & (ulong)0x00010000) == 0)
		                { return; }

		                for (j = 0; j < no2; j++)
		                    { this.do_sfe (t [i+1+2*j+1], t [i+1+2*j+1+1], false); }
		                i += 2 + no2 * 2;
		                last_order = 1;
		                this.buffer_forward (1);
		                }
		                break;
		            // Any other byte is character data.
		            default: /* normal chars or stuff */
		                last_order = 0;
		                this.save_normal_data (t [i]);
		                i++;
		                break;
		        }
		    }
        }

        /// <summary>
        /// Stores one host data byte at buffer_adr with attrib and advances with wrap. 0x08 is
        /// stored as 0x60. 0x15 stores nothing and moves buffer_adr to the start of the next row,
        /// so 85 on an 80-column screen becomes 165 and then 160, and an address past the end
        /// becomes 0.
        /// </summary>
        private void save_normal_data(UInt64 code)
        {
            if (code == 0x08)
                { code = 0x60; }
            else if (code == 0x15) /* NewLine */
            {
                buffer_adr += ScreenColumns;
                buffer_adr = (buffer_adr / ScreenColumns) * ScreenColumns;
                if (buffer_adr >= BufferSize)
                    { buffer_adr = 0; }
                return;
            }
            // After an out-of-range SBA the position still advances, but nothing is stored.
            if (! this.wrong_buffer_adr)
                { display[buffer_adr] = code |attrib; }
            if (++buffer_adr >= BufferSize)
                { buffer_adr = 0; }
        }

        /// <summary>
        /// Alternate screen height for a terminal type string: 24, unless the string starts with
        /// one of three Messages prefixes, which give 32, 43 and 27. If several prefixes match, the
        /// last test wins.
        /// </summary>
        private int get_alt_height (string t)
        {
	            int theheight = 24;
	            if (t.StartsWith(Messages.BL()))
	            { theheight = 32; }
	            if (t.StartsWith(Messages.BM()))
	            { theheight = 43; }
	            if (t.StartsWith(Messages.Bm()))
	            { theheight = 27; }
	            return theheight;
        }

        /// <summary>
        /// Runs the data stream carried inside a 0x40 structured field; t[index] is its command
        /// byte and lastindex its last byte. The cases mirror the write commands of ProcessInput:
        /// write, erase/write, erase/write alternate and erase all unprotected. Other command
        /// bytes, reads included, are ignored, and wrong_buffer_adr is cleared first.
        /// </summary>
        private void do_3270ds(ref byte[] t, int index, int lastindex)
        {
	        int i = t[index];

	        wrong_buffer_adr = false;

	        switch (i)
	        {
	            case 0xf1:
	            case 0x01:
		            /* write */
		            write_cmd (ref t, index + 1, lastindex);
		            break;

	            // Erase/write: the cursor and write address go home. Leaving the alternate size
	            // resizes and clears the screen before EraseBuffer runs, so BufferSize already
	            // covers 24 rows.
	            case 0xf5:
	            case 0x05:
		            /* erase/write */
		            buffer_adr = 0;
		            CursorAddress = 0;

		            if (alternate)
		            {
		                /* go back to 24 x 80 screen */
		    	            alternate = false;
		                new_screen_size (24);
		            }
		            this.EraseBuffer (true, this.BufferSize);

		            // WCC bit 0x40 returns replies to plain field format until another reply-mode
		            // structured field.
		            if ((index + 1) <= lastindex && (t[index+1] & 0x40) == 0x40)
		            {
		                reply_mode_color = false;
		                reply_mode_extended = false; // 3270 compatible
		            }

		            write_cmd (ref t, index + 1, lastindex);
		            break;

	            // Erase/write alternate: the size changes only when the screen is not already
	            // alternate and the session's TermType does not start with Messages.Bl().
	            case 0x7e:
	            case 0x0d:
		            /* erase/w Alternate */

		            if (! this.alternate && ! m_form.Sessions[m_form.CurrentSessionIndex].TermType.StartsWith(Messages.Bl()))
		            {
		                alternate = true;
		                int height;
		                height = get_alt_height (m_form.Sessions[m_form.CurrentSessionIndex].TermType);
		                // A height of 24 leaves alternate false, so new_screen_size(24) then only
		                // clears and redraws.
		                if (height == 24)
		                { alternate = false; }
		                new_screen_size (height);
		            }
		            this.EraseBuffer (true, this.BufferSize);

		            if ((index + 1) <= lastindex && (t[index+1] & 0x40) == 0x40)
		            {
		                reply_mode_color = false;
		                reply_mode_extended = false; // 3270 compatible
		            }

		            write_cmd (ref t, index + 1, lastindex);
		            break;

	            // Erase all unprotected takes no write after it, and the cursor goes home.
	            case 0x6f:
	            case 0x0f:
		            /* erase all unprotected */
		            this.EraseBuffer (false, this.BufferSize);
		            CursorAddress = 0;
		            break;
	            default:
		            break;
	        }
        }

        /// <summary>
        /// Writes 11 bytes into til starting at index: four bytes chosen by comparing
        /// m_form.CodePage2 with a list of Messages strings, then seven fixed bytes. A null
        /// CodePage2, or one that matches none of the strings, keeps the first four-byte value. til
        /// must have room through index + 10.
        /// </summary>
        private void save_CGCSGID(ref byte[] til, int index)
        {
	            string tgt = m_form.CodePage2;
	            byte[] cgcsgid = new byte[] { 0x02, 0xb9, 0x00, 0x25 };

	            // just get one code page
	            if (tgt != null)
	            {
		            if (tgt == Messages.fJ())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x78 }; }
		            else if (tgt == Messages.lw())
		            { cgcsgid = new byte[] { 0x03, 0xbf, 0x03, 0x66 }; }
		            else if (tgt == Messages.lX())
		            { cgcsgid = new byte[] { 0x02, 0xb9, 0x01, 0xf4 }; }
		            else if (tgt == Messages.fj())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x75 }; }
		            else if (tgt == Messages.fk())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x79 }; }
		            else if (tgt == Messages.lx())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x7c }; }
		            else if (tgt == Messages.fK())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x7b }; }
		            else if (tgt == Messages.fi())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x76 }; }
		            else if (tgt == Messages.CQ())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x7a }; }
		            else if (tgt == Messages.fL())
		            { cgcsgid = new byte[] { 0x04, 0x64, 0x03, 0x9d }; }
		            else if (tgt == Messages.lY())
		            { cgcsgid = new byte[] { 0x03, 0xfc, 0x04, 0xa8 }; }
		            else if (tgt == Messages.fI())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x77 }; }
		            else if (tgt == Messages.fM())
		            { cgcsgid = new byte[] { 0x02, 0xb7, 0x04, 0x7d }; }
		            else if (tgt == Messages.ly())
		            { cgcsgid = new byte[] { 0x04, 0x7e, 0x04, 0x01 }; }
		            else if (tgt == Messages.fl())
		            { cgcsgid = new byte[] { 0x04, 0x80, 0x04, 0x02 }; }
	            }

	            // do_query_reply passes index 99, so bytes 99 to 109 of the copied template are
	            // replaced here.
	            til[index]     = cgcsgid[0];
	            til[index + 1] = cgcsgid[1];
	            til[index + 2] = cgcsgid[2];
	            til[index + 3] = cgcsgid[3];

            // The seven bytes after the chosen value are the same for every code page.
            til[index + 4] = (byte)'\x01';
            til[index + 5] = (byte)'\x10';
            til[index + 6] = (byte)'\xf1';
            til[index + 7] = (byte)'\x03';
            til[index + 8] = (byte)'\xc3';
            til[index + 9] = (byte)'\x01';
            til[index + 10] = (byte)'\x36';
        }


        /// <summary>
        /// Answers a query: copies tmps_new into a new ResponseBytes, patches the screen size and
        /// code-page bytes, and sets response so the caller collects it through TakeResponse. The
        /// result has the same length as tmps_new.
        /// </summary>
        private void do_query_reply()
        {
	            int i;
	            int num = (int)tmps_new.Length;

	            this.response_size = num;

	            this.ResponseBytes = new byte[num];
	            for (i=0; i < tmps_new.Length; i++)
	            {
		            this.ResponseBytes[i] = tmps_new[i];
	            }

	            /* different screen sizes */
	            int height = get_alt_height (m_form.Sessions[m_form.CurrentSessionIndex].TermType);
	            // The height from get_alt_height goes into offsets 10 and 40. Only a 27-row type
	            // also writes 132 into offsets 8 and 38; for other heights those bytes keep the
	            // template values.
	            ResponseBytes[40] = (byte)height;
	            ResponseBytes[10] = (byte)height;

	            if (height == 27)
	            {
		            ResponseBytes[8] = (byte)132;
		            ResponseBytes[38] = (byte)132;
	            }

	            save_CGCSGID (ref this.ResponseBytes,  99);

	            this.response = true;
        }

        /// <summary>
        /// Handles one attribute type from a character reply-mode list: 0x41 turns on extended
        /// replies, 0x42 turns on color replies, and any other type is ignored.
        /// </summary>
        private void save_reply(int value)
        {
	        switch(value)
	        {
	        case 0x41:  // extended attributes
		    this.reply_mode_extended = true;
		    break;
	        case 0x42:  // color - 4 base colors
		    this.reply_mode_color = true;
		    break;
	        default:
		    break;
	        }
        }

        /// <summary>
        /// Builds a read reply in ResponseBytes for the pending read_waiting and sets response.
        /// When m_form.EnterUsesReset or m_form.IsTraceEnabled is set it returns at once and builds
        /// nothing. Read Buffer (1) starts with the stored aidkey and sends the whole screen; Read
        /// Modified (2) and Read Modified All (3) start with the aid argument and send only fields
        /// whose start has CellModifiedBit.
        /// </summary>
        public void BuildReadReply(int aid)
        {
	        if (m_form.EnterUsesReset || m_form.IsTraceEnabled)
	        { return; }

	        UInt64 last_color = 0;
	        UInt64 last_reply = 0;

	        int i, n, m, k, r;
	        UInt64 cell;
	        bool searching;
	        // Capacity is 2 * BufferSize + 1 bytes. The guarded increments below stop advancing at
	        // tmedata_len, so any surplus lands on the final slot instead of past the array.
	        int tmedata_len = (int)(2 * BufferSize);
	        int current_tmedata_index = 0;
	        byte[] tmedata = new byte[tmedata_len + 1];

	        InsertMode = false;

	        // With no read pending, as when the user presses an AID key, the reply is built as
	        // Read Modified.
	        if (read_waiting == 0)
	        { read_waiting = 2; }


	    switch (read_waiting)
	    {

	    case 0:		/* read buffer */
		tmedata[0] = (byte) aid;
		/* cursor pos */
		n = conv_to_3270adr (CursorAddress);
		tmedata[1] = (byte)(n >> 8);
		tmedata[2] = (byte)(n & 0xff);
		current_tmedata_index = 3;
		for (i = 0; i < BufferSize; i++)
		{

		    cell = display [i];

		    if ((cell & 0x00000100) == 0)
			continue;

		    if ((cell & 0x000000ff) == 0)
			continue;	/* don't save empty char */

		    tmedata[current_tmedata_index++] = (byte)(cell & 0xff);

		}
		break;


	    // Read Buffer format: AID, cursor address, then every cell in order. A field start becomes
	    // SF (0x1D) with its attribute translated through sf_code_table, or SFE (0x29) with three
	    // pairs when the field has ExtendedAttributeBit and extended reply mode is on. Every other
	    // cell sends its character byte, nulls included.
	    case 1:		/* read modified */
		tmedata[0] = (byte)this.aidkey;
		n = conv_to_3270adr (this.CursorAddress);
		tmedata[1] = (byte)(n >> 8);
		tmedata[2] = (byte)(n & 0xff);
		current_tmedata_index = 3;
		for (i = 0; i < BufferSize; i++)
		{
		    cell = display [i];
		    if ((cell & 0x00010000) != 0)
		    {
			if (((cell & ExtendedAttributeBit) == 0) ||
			    (!this.reply_mode_extended))
			{
			    tmedata[current_tmedata_index] = 0x1D;
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;
			    // Only the low six bits of the attribute byte index sf_code_table, so bits 6 and 7
			    // of the stored byte are not sent.
			    k = (int)((cell >> 8) & 0x3f);
			    tmedata[current_tmedata_index] = sf_code_table[k];
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;
			}
			else
			{

			    // extended attributes, color / etc...

			    tmedata[current_tmedata_index] = 0x29;
			    // The three SFE pairs are 0xC0 with the attribute byte, 0x41 with the highlight
			    // byte and 0x42 with the color byte.
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;
			    tmedata[current_tmedata_index] = 0x03;
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;

			    tmedata[current_tmedata_index] = 0xC0;
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;
			    tmedata[current_tmedata_index] = (byte)((cell & 0x0000ff00) >> 8);
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;

			    tmedata[current_tmedata_index] = 0x41;
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;

			    // Highlight byte: blink 1, reverse 2, underscore 4, plus 0xF0 when any is set.
			    // Reverse alone gives 0xF2, and no highlight gives 0x00.
			    r = (int)0;
			    if ((cell & 0x00020000) != 0)
				r |= 0x01;
			    if ((cell & 0x00040000) != 0)
				r |= 0x02;
			    if ((cell & 0x00080000) != 0)
				r |= 0x04;
			    if (r > 0)
				r += 0xF0;
			    tmedata[current_tmedata_index] = (byte)r;
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;


			    tmedata[current_tmedata_index] = 0x42;
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;

			    // Color byte: the 3-bit color number plus 0xF0, so ColorRed (2 << 20) gives 0xF2
			    // and no color gives 0xF0.
			    tmedata[current_tmedata_index] = (byte)(((cell >> 20) & 0x07) + 0xF0);
			    if (current_tmedata_index < tmedata_len)
				current_tmedata_index++;

			}
		    }
		    else
		    {
		    tmedata[current_tmedata_index] = (byte)(display [i] & 0xff);
		    if (current_tmedata_index < tmedata_len)
			current_tmedata_index++;

		    }
		}
		break;

	    // Read Modified and Read Modified All.
	    default:


		/* (r == 3) = read modified all */


		tmedata[0] = (byte)aid;
		current_tmedata_index = 1;

		// For CLEAR (0x6D) and PA1 to PA3 (0x6C, 0x6E, 0x6B), a Read Modified replies with the AID
		// byte alone; a Read Modified All always adds the cursor address and the fields.
		if (((aid != 0x6D) && (aid != 0x6C) && (aid != 0x6E) && (aid != 0x6B)) || (read_waiting == 3))
		{

		    n = conv_to_3270adr (this.CursorAddress);
	            tmedata[1] = (byte)(n >> 8);
	            tmedata[2] = (byte)(n & 0xff);
		    current_tmedata_index = 3;


		    // Finds the first field start. A screen without any sends all non-null characters in
		    // order, with no addresses.
		    for (i = 0; i < BufferSize; i++)
		    {
			if ((display [i] & 0x00010000) != 0)
			{
			    break;	/* found something */
			}
		    }

		    if (i == BufferSize)	/* found nothing */
		    {
			for (i = 0; i < BufferSize; i++)
			{
			    cell = display [i];
			    if ((cell & 0x000000ff) != 0)
				tmedata[current_tmedata_index++] = (byte)(cell);	/* copy all chars */
			}
		    }
		    else
		    {
			// m is the first field start. The walk goes field by field with wrap-around and ends
			// when it comes back to m; at the top of each pass i sits on a field start.
			m = i;
			searching = true;
			while (searching)
			{
			    if ((display [i] & 0x00000100) != 0)
			    {

				/* modified field - transmit */

				tmedata[current_tmedata_index] = 0x11;		/* order: set buffer address */
				// A modified field sends SBA (0x11) with the address of the first cell after its
				// field start, then its characters up to the next field start, skipping nulls. A
				// field start at 79 on an 80-column screen gives address 80, encoded as 0xC1 0x50.
				if (current_tmedata_index < tmedata_len)
				    current_tmedata_index++;
				if (++i >= BufferSize)
				    i = 0;

				n = conv_to_3270adr (i);
				tmedata[current_tmedata_index] = (byte)(n >> 8);
				if (current_tmedata_index < tmedata_len)
				    current_tmedata_index++;
				tmedata[current_tmedata_index] = (byte)(n & 0xff);	/* set address */
				if (current_tmedata_index < tmedata_len)
				    current_tmedata_index++;

				/* up to the next start field */
				while (i != m && (display [i] & 0x00010000) == 0)
				{
				    cell = display [i];

				    /* color */
				    if (reply_mode_color && (cell & ColorMask) != last_color)
				    {
					// In color reply mode an SA color order is inserted whenever the color differs
					// from the last one sent. last_color starts at 0 once for the whole reply and
					// is not reset per field.
					last_color = cell & ColorMask;
					tmedata[current_tmedata_index] = 0x28;
					if (current_tmedata_index < tmedata_len)
					    current_tmedata_index++;
					tmedata[current_tmedata_index] = 0x42;
					if (current_tmedata_index < tmedata_len)
					    current_tmedata_index++;
					tmedata[current_tmedata_index] = (byte)(((last_color >> 20) & 0x07) + 0xF0);
					if (current_tmedata_index < tmedata_len)
					    current_tmedata_index++;
				    }

				    if (reply_mode_extended && (cell & 0x000e0000UL) != last_reply)
				    {
					// Extended mode does the same for highlights: bits 17-19 shifted down give 1,
					// 2 or 4, plus 0xF0 when nonzero, so underscore alone is sent as 0xF4 and no
					// highlight as 0x00.
					last_reply = cell & 0x000e0000UL;
					tmedata[current_tmedata_index] = 0x28;
					if (current_tmedata_index < tmedata_len)
					    current_tmedata_index++;
					tmedata[current_tmedata_index] = 0x41;
					if (current_tmedata_index < tmedata_len)
					    current_tmedata_index++;
					tmedata[current_tmedata_index] = (byte)((last_reply >> 17));
					if (tmedata[current_tmedata_index] > 0)
					{
					    tmedata[current_tmedata_index] += 0xF0;
					}
					if (current_tmedata_index < tmedata_len)
					    current_tmedata_index++;
				    }

				    // Null characters inside a field are left out of the reply.
				    if ((cell & 0x000000ff) != 0)
				    {
					tmedata[current_tmedata_index] = (byte)(cell);		/* copy char */
					if (current_tmedata_index < tmedata_len)
					    current_tmedata_index++;
				    }


				    if (++i >= BufferSize)
					i = 0;
				}

				// After a modified field, i sits on the next field start, or back on m when that
				// was the last field.
				if (m == i)
				    searching = false;
			    }	// mdt found

			    else
			    {
				// An unmodified field is skipped: step off its start, then advance to the next
				// field start.
				if (++i >= BufferSize)
				    i = 0;

				while ((display [i] & 0x00010000) == 0)
				{
				    if (++i >= BufferSize)
					i = 0;
				}
				if (m == i)
				    searching = false;
			    }
			}
		    }
		}
		break;
	    }



	    // Only the bytes actually produced are copied out, and response_size is set to match them
	    // for TakeResponse.
	    ResponseBytes = new byte[current_tmedata_index];
	    for (i = 0; i < current_tmedata_index; i++)
	    {
		ResponseBytes[i] = tmedata[i];
	    }

	    response = true;
	    this.response_size = current_tmedata_index;
	    // Clearing read_waiting makes the next AID key produce a Read Modified reply again.
	    read_waiting = 0;
        }



        /// <summary>
        /// Decodes a 2-byte buffer address. When the top two bits of the first byte are 0, the
        /// address is 14-bit binary, (high &lt;&lt; 8) | low; otherwise it is 12-bit, with six bits
        /// taken from each byte. For example, 0xC1 0x50 gives (1 &lt;&lt; 6) | 0x10 = 80.
        /// </summary>
        private int conv_from_3270adr(int high, int low)
        {
	            int ret;
	            if ((high & 0xc0) == 0)
	            { ret = ((high << 8) | (low & 0xff)); }
	            else
	            { ret = (((high & 0x3f) << 6) | (low & 0x3f)); }
	            return ret;
        }

        /// <summary>
        /// Maps a 6-bit value (only ch &amp; 0x3F is used) to the byte the 12-bit address form uses
        /// for it. 0x21 gives 0x61 and 0x30 gives 0xF0; a value whose low four bits are 1 to 9 gets
        /// 0xC0 ORed in, and any other gets 0x40. So 0x01 gives 0xC1 and 0x10 gives 0x50.
        /// </summary>
        private int sethighorder (int ch)
        {
	            int low;
	            int ret;

	            low = ch & 0x3f;
	            if (low == 0x21)
	            { ret = 0x61; }
	            else if (low == 0x30)
	            { ret = 0xf0; }
	            else if ((low & 0x0f) >= 1 && (low & 0x0f) <= 9)
	            { ret = low | 0xc0; }
	            else
	            { ret = low | 0x40; }

	            return ret;
        }

        /// <summary>
        /// Encodes a cell address as two bytes, high byte in bits 8-15 of the result, by passing
        /// bits 6-11 and bits 0-5 through sethighorder. Address 80 gives 0xC150, which
        /// conv_from_3270adr turns back into 80. Bits above bit 11 are dropped.
        /// </summary>
        private int conv_to_3270adr(int adr)
        {
	            int low, hi;
	            int ret;

	            low = sethighorder (adr);
	            hi = sethighorder (adr >> 6);
	            ret = ((hi << 8) | low);
	            return ret;
        }


        /// <summary>
        /// Walks the structured fields of a write-structured-field record from index + 1 up to len.
        /// Each field starts with a 2-byte big-endian length that counts the whole field, followed
        /// by a 1-byte identifier. The loop steps by that length and stops at a zero length or when
        /// fewer than three bytes remain. The identifiers handled are 0x40, 0x01, 0x09, 0x03 and
        /// 0xD0; any other field is skipped by its length.
        /// </summary>
        private void do_wsf(ref byte[] t, int index, int len)
        {
	            int i, no, idc;
	            // lastindex is the last byte of the record; every offset check below compares
	            // against it.
	            int lastindex = len - 1;

	            /* skip the command byte */
	            for (i = index + 1; i < (len - 2); i += no)
	            {

		            // For the bytes 00 05 01 FF 02, no is 5 and idc is 0x01, and the next field
		            // starts five bytes later.
		            no = (t[i] * 256) + t[i+1];
		            idc = t[i+2];
		            switch (idc)
		            {

		            // The embedded data stream's command byte sits at offset 4 of the field and
		            // its last byte at i + no - 1; both are checked against the record before
		            // do_3270ds runs.
		            case 0x40:			/* write structured field */
		                if ((i + 5) > (lastindex))
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                if ((i + no - 1) > (lastindex))
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                this.do_3270ds (ref t, i + 4, i + no - 1);
		                break;
		            // The query reply is left in ResponseBytes for the caller to collect, unlike
		            // the transfer replies below, which are sent at once.
		            case 0x01: 		/* Query Reply */
		                do_query_reply();
		                break;
		            case 0x09: 		/* Reply Mode */
		                {
		                if ((i + 4) > (lastindex))
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                // Mode byte at offset 4: 0 turns both reply modes off and 1 turns both on.
		                // 2 reads the attribute type list from offset 5 to the end of the field,
		                // where only 0x41 and 0x42 change anything.
		                int replymode = t[i+4];
		                switch (replymode)
		                {
		                case 0: 	/* Field */
		                    reply_mode_color = false;
		                    reply_mode_extended = false;
		                    break;
		                case 1: 	/* Extended Field */
		                    reply_mode_color = true;
		                    reply_mode_extended = true;
		                    break;
		                case 2: 	/* Char */
		                    int j = 5;
		                    while (j < no && (j + i) <= lastindex)
		                    {
			                    this.save_reply (t [j+i]);
			    	            j++;
		                    }
		                    break;

		                default:
		                    break;
		                }
		                }
		                break;
		            // Bit 0x80 of the byte at offset 3 selects the alternate size under the same
		            // rules as erase/write alternate; a clear bit returns to 24 rows. Either way
		            // the whole buffer is erased afterwards.
		            case 0x03: 		/* Read partition */
		                /* reset Alternate screensize */
		                if ((i + 3) > (lastindex))
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                if (0x80 == (t[i+3] & 0x80))
		                {
		                    if (! this.alternate && ! m_form.Sessions[m_form.CurrentSessionIndex].TermType.StartsWith(Messages.Bl()))
		                    {
		                        this.alternate = true;
		                        int height;
		                        height = get_alt_height (m_form.Sessions[m_form.CurrentSessionIndex].TermType);
		                        if (height == 24)
		                        { this.alternate = false; }
		                        new_screen_size (height);
		                    }
		                }
		                else
		                {
		                    if (this.alternate)
		                    {
		                        this.alternate = false;
		                        new_screen_size (24);
		                    }
		                }
		                this.EraseBuffer(true, this.BufferSize);
		                break;
		            // Transfer field: the 2-byte subcommand at offsets 3 and 4 selects open, data
		            // from the host, a data request or close. 0x4511 and 0x4711 are accepted with
		            // no action.
		            case 0xd0:
		                {
		                if ((i + 4) > (lastindex))
		                {
		                    prog_error = true;
		                    prog_error_index = i;
		                    return;
		                }
		                int arg = (t[i+3] * 256) + t[i+4];
		                switch (arg)
		                {
		                case 0x4511:
		                case 0x4711:
		                    break;
		                // Open request: a stream left over from an earlier transfer is closed, the
		                // sequence restarts at 1, and the field is scanned from offset 2 for the
		                // five bytes checked below, which switch on message mode. The fixed
		                // acknowledgement is then sent at once.
		                case 0x12: /* open request */
		                    {
		                    if (TransferStream != null)
		                    { TransferStream.Close(); }
		                    TransferStream = null;
		                    TransferTextReader = null;
		                    TransferLength = 0;
		                    MessageTransfer = false;
		                    TransferSequence = 1;
		                    for (int j = 0; j < no - 6 && (i + 6 + j) <= lastindex; j++)
		                    {
                                if ((t[i + 2 + j] == 0x46) && //'F'
                                    (t[i + 3 + j] == 0x54) && //'T'
                                    (t[i + 4 + j] == 0x3a) && //':'
                                    (t[i + 5 + j] == 0x4d) && //'M'
                                    (t[i + 6 + j] == 0x53) //'S'
                                    )
                                {
                                    MessageTransfer = true;
                                }
		                    }
		                    byte[] tmpbuf = new byte[]
		                    {
			                    0x88, 0x00, 0x05, 0xd0, 0x00, 0x09
		                    };
		                    response_size = tmpbuf.Length;
		                    ResponseBytes = new byte[tmpbuf.Length];
		                    for (int j = 0; j < tmpbuf.Length; j++)
		                    {
		                        ResponseBytes[j] = tmpbuf[j];
		                    }

		                    m_form.SendEscaped(ResponseBytes, ResponseBytes.Length);
		                    }
		                    break;
		                // Data packet: the payload runs from offset 10 to the end of the field,
		                // clamped to the record length.
		                case 0x4704: /* data from host */
		                    {
		                    int theend = Math.Min(i + no, len);
		                    // Message mode acknowledges the packet, then collects payload bytes up
		                    // to the first 0x24 as characters with the same codes. The form
		                    // receives and logs the text, and it is shown in a box; closing the
		                    // box closes the transfer forms and sends an ENTER read reply built by
		                    // BuildReadReply(0x7d).
		                    if (MessageTransfer)
		                    {
		                        // a message instead of a file
		                        this.indfile_send_ack (this.TransferSequence);
		                        this.TransferSequence++;

		                        string aaa = "";
		                        int addj;
		                        for (addj = i + 10; addj < theend; addj++)
		                        {
			                        if (t[addj] == 0x24)
			                        { break; }
			                        aaa += Convert.ToChar(t[addj]);
		                        }

		                        m_form.ReceiveTransferMessage(aaa);
		                        m_form.AppendLog(Messages.OJ() + this.InPopup.ToString ());
		                        // A message that arrives while the box is still open stops here:
		                        // it is passed on and logged, but it opens no box and sends no
		                        // reply.
		                        if (this.InPopup)
		                        { break; }
		                        this.InPopup = true;
		                        MessageBox.Show(aaa, Messages.ag(),
			                        MessageBoxButtons.OK);
		                        m_form.CloseTransferForms(true);
		                        this.BuildReadReply(0x7d);
		                        byte[] tempa;
		                        tempa = this.TakeResponse();
		                        if (tempa != null && tempa.Length > 0)
		                        {
		                            m_form.SendEscaped(tempa, tempa.Length);
		                        }
		                        this.InPopup = false;
		                        break;
		                    }
		                    else if (this.indfile_add_to_file (ref t, (i + 10), theend, (m_form.AutoWrap)))
		                    {
		                        // A successful append is acknowledged with the current sequence
		                        // number, which then advances.
		                        this.indfile_send_ack (this.TransferSequence);
		                        this.TransferSequence++;
		                    }
		                    else
		                    {
		                        // A failed append sends an abort carrying 0x47, the high byte of
		                        // 0x4704.
		                        this.indfile_abort (0x4704);
		                    }
		                    }
		                    break;
		                // Data request: one chunk is read from the local file and wrapped in a
		                // packet. A read failure shows a message and sends an abort carrying 0x46.
		                case 0x4611: /* host requests data */
		                    {
		                    byte[] tempa = new byte[] { };
		                    bool rc = this.indfile_read_pc_file ((m_form.AutoWrap), ref tempa, this.ReadChunkSize);
		                    if (rc == false)
		                    {
		                        MessageBox.Show(Messages.OL(),
			                        Messages.ag(),
			                        MessageBoxButtons.OK);
		                        this.indfile_abort (0x4611);
		                        break;
		                    }

		                    int newcount = 0;
		                    int desired = tempa.Length;
		                    int time = 20;

		                    // tmpss has 21 bytes beyond the data, which covers both the 17-byte
		                    // header of a data packet and the 10-byte empty packet.
		                    byte[] tmpss = new byte[desired + time + 1];
		                    tmpss[0] = (byte)0x88;
		                    tmpss[3] = (byte)(0xd0);

		                    // Data packet layout: 0x88, the length after byte 0 in bytes 1-2, 0xD0
		                    // and four fixed bytes, the sequence number in bytes 8-11, three fixed
		                    // bytes, data length + 5 in bytes 15-16, then the data from byte 17.
		                    // For 100 data bytes, bytes 15-16 hold 105, bytes 1-2 hold 116, and
		                    // 117 bytes are sent.
		                    if (tempa.Length > 0)
		                    {
		                        tmpss[4] = (byte)(0x46);
		                        tmpss[5] = (byte)(0x05);
		                        tmpss[6] = (byte)(0x63);
		                        tmpss[7] = (byte)(0x06);
		                        this.PutUInt32 (ref tmpss, 8, TransferSequence);	// packet seq
		                        TransferSequence++;
		                        tmpss[12] = (byte)(0xc0);
		                        tmpss[13] = (byte)(0x80);
		                        tmpss[14] = (byte)(0x61);
		                        this.PutUInt16 (ref tmpss, 15, (int)desired + 5);
		                        int j;
		                        for (j=0; j<desired; j++)
		                        { tmpss[17 + j] = tempa[j]; }
		                        this.PutUInt16 (ref tmpss, 1, (int)(16 + desired));
		                        m_form.UpdateTransferProgress (desired);
		                        newcount = 16 + desired + 1;
		                    }
		                    else
		                    {
		                        // With no data left, a fixed 10-byte packet is sent with 9 in its
		                        // length field, and the sequence number stays as it is.
		                        tmpss[4] = (byte)(0x46);
		                        tmpss[5] = (byte)(0x08);
		                        tmpss[6] = (byte)(0x69);
		                        tmpss[7] = (byte)(0x04);
		                        tmpss[8] = (byte)(0x22);
		                        tmpss[9] = (byte)(0x00);
		                        this.PutUInt16 (ref tmpss, 1, (int)(9));
		                        newcount = TN_HEADER;
		                    }

		                    // The packet is kept in TransferBuffer as well as sent, so a Read
		                    // Modified from the host while TransferLength is positive resends it
		                    // unchanged.
		                    this.TransferBuffer = new byte[newcount];
		                    this.TransferLength = newcount;
		                    for (int j = 0; j < newcount; j++)
		                    {
		                        this.TransferBuffer[j] = tmpss[j];
		                    }
		                    this.response_size = (int) newcount;
		                    this.ResponseBytes = new byte[newcount];
		                    for (int j = 0; j < newcount; j++)
		                    {
		                        this.ResponseBytes[j] = tmpss[j];
		                    }
		                    m_form.SendEscaped(ResponseBytes, ResponseBytes.Length);
		                    }
		                    break;
		                // Close: clearing TransferLength stops Read Modified from resending the
		                // last upload packet, and the close acknowledgement goes out.
		                // TransferStream is left open until the next open request closes it.
		                case 0x4112: /* close file */
                            TransferLength = 0;
		                    this.indfile_close_ack ();
		                    break;

		                default:
		                    break;
		                }
		                }
		                break;

		            default:
		                break;
		            }

		            // A zero length would never advance i, so parsing ends here; the zero-length
		            // field has still gone through the switch above.
		            if (no == 0)
		            { return; }
		    }
        }


        /// <summary>
        /// Resends the last upload packet kept by the 0x4611 branch of do_wsf.
        /// </summary>
        private void infile_read_modifie()
        {
	        m_form.SendEscaped(TransferBuffer, this.TransferLength);
        }

        /// <summary>
        /// Writes the low 16 bits of num big-endian at t[ind] and t[ind + 1]; 116 becomes 0x00,
        /// 0x74.
        /// </summary>
        public void PutUInt16(ref byte[] t, int ind, int num)
        {
	        t[ind]     = (byte)((num & 0xff00) >> (byte)8);
	        t[ind + 1] = (byte)((num & 0x00ff) >> (byte)0);
        }

        /// <summary>
        /// Writes num big-endian at t[ind] to t[ind + 3]; sequence 3 becomes 00 00 00 03.
        /// </summary>
        public void PutUInt32(ref byte[] t, int ind, UInt32 num)
        {
	        t[ind]     = (byte)((num & 0xff000000) >> (int)24);
	        t[ind + 1] = (byte)((num & 0x00ff0000) >> (int)16);
	        t[ind + 2] = (byte)((num & 0x0000ff00) >> (int)8);
	        t[ind + 3] = (byte)((num & 0x000000ff) >> (int)0);
        }

        /// <summary>
        /// Returns a new array with first followed by second; neither input is changed.
        /// </summary>
        private static byte[] Combine(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// Reads the next upload chunk from the local file whose path is m_form.TerminalType,
        /// opening it on the first call of a transfer. It returns false when opening or reading
        /// throws. An empty res_array with true means nothing is left, which do_wsf answers with
        /// the empty packet.
        /// </summary>
        private bool indfile_read_pc_file(bool textmode, ref byte[] res_array, int maxsize)
        {
            if (textmode == true)
            {
                if (TransferStream == null)
                {
                    try {
                        TransferStream = File.OpenRead(m_form.TerminalType);
                        TransferTextReader = new StreamReader (TransferStream);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                try {

                    // A reader set to null by an earlier call, or one at the end of the stream,
                    // yields an empty chunk; this is how the call after the last line reports the
                    // end.
                    if (TransferTextReader == null || TransferTextReader.EndOfStream)
                    {
                        res_array = new byte[] { };
                        return true;
                    }

                    // Lines are appended with a line-end string chosen by m_form.LocalEcho and
                    // encoded with the form's code page, until the chunk exceeds maxsize - 256
                    // bytes. With the default ReadChunkSize of 4000, that means more than 3744
                    // bytes.
                    bool what = true;
                    while (what == true)
                    {
                        var str = TransferTextReader.ReadLine();
                        // At the end of the file the lines gathered so far are still returned, and
                        // the reader is dropped so that the next call returns the empty chunk.
                        if (str == null)
                        {
                            TransferTextReader.Close();
                            TransferTextReader = null;
                            return true;
                        }
                        if (m_form.LocalEcho == true)
                        { str = str + Messages.GX(); }
                        else
                        { str = str + Messages.Ol(); }
                        byte[] tmpbuf = this.EncodeText(str);
                        res_array = Combine(res_array, tmpbuf);
                        if (res_array.Length > maxsize - 256)
                        {
                            what = false;
                            return true;
                        }
                    }

                    return false;
                } catch (Exception) {
                    return false;
                }
            } else {
                if (TransferStream == null)
                {
                    try {
                        TransferStream = File.OpenRead(m_form.TerminalType);
                        TransferBinaryReader = new BinaryReader (TransferStream);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                try {

                    // A reader dropped by an earlier short read yields an empty chunk.
                    if (TransferBinaryReader == null)
                    {
                        res_array = new byte[] { };
                        return true;
                    }
                    res_array = TransferBinaryReader.ReadBytes(maxsize);
                    if (res_array == null)
                    {
                        res_array = new byte[] { };
                        TransferBinaryReader.Close ();
                        TransferBinaryReader = null;
                        return true;
                    }
                    // A read shorter than maxsize means the file is exhausted, so the reader is
                    // closed and dropped and the next call yields an empty chunk.
                    if (res_array.Length != maxsize)
                    {
                        TransferBinaryReader.Close ();
                        TransferBinaryReader = null;
                    }
                    return true;

                } catch (Exception) {
                    return false;
                }
            }

        }

        /// <summary>
        /// Appends the payload bytes t[index] to t[lastindex - 1] to the local file named by
        /// m_form.TerminalType; lastindex is exclusive here. It returns false after showing a
        /// message when the write throws.
        /// </summary>
        private bool indfile_add_to_file(ref byte[] t, int index, int lastindex, bool textmode)
        {
            // A path ending with Messages.bV() or Messages.Lg() first gets Messages.OM() appended
            // in text mode or Messages.Om() in binary mode. TerminalType itself is changed, so the
            // new name is used for this packet and all later ones.
            if (m_form.TerminalType.EndsWith(Messages.bV()) ||
                m_form.TerminalType.EndsWith(Messages.Lg()))
            {
                if (textmode == true)
                {
                    m_form.TerminalType += Messages.OM();
                } else {
                    m_form.TerminalType += Messages.Om();
                }
            }
            // Progress is reported with the payload length before the write runs.
            m_form.UpdateTransferProgress(lastindex - index);

	        try
	        {
	            if (textmode)
	            {
	                using (StreamWriter swd = File.AppendText(m_form.TerminalType))
	                {
	                    var str = "";
	                    // Text mode turns each byte into the char with the same code and writes
	                    // the resulting string through File.AppendText.
	                    for (int i = index; i < lastindex; i++)
		                { str += Convert.ToChar(t[i]); }
	                    swd.Write(str);
	                }
	            }
	            else
	            {
	                using (var stream = File.Open(m_form.TerminalType, FileMode.Append))
	                {
	                    using (var writer = new BinaryWriter(stream, System.Text.Encoding.UTF8, false))
	                    {
		                    int j = 0;
		                    // Binary mode copies the payload into its own array and appends it
		                    // through the BinaryWriter.
		                    byte[] tmp2 = new byte[lastindex - index];
		                    for (int i = index; i < lastindex; i++)
		                    {
		                        tmp2[j++] = t[i];
		                    }
		                    writer.Write(tmp2);
	                    }
	                }
	            }
	        } catch (Exception)
	        {
	            MessageBox.Show(Messages.ON(),
		            Messages.ag(),
		            MessageBoxButtons.OK);
	            return false;
	        }
	        return true;
        }

        /// <summary>
        /// Sends the fixed close acknowledgement at once through SendEscaped; ResponseBytes and
        /// response_size are overwritten with it.
        /// </summary>
        private void indfile_close_ack()
        {
	        byte[] tmpbuf = new byte[]
	        {
		            0x88, 0x00, 0x05, 0xd0, 0x41, 0x09
	        };

	        response_size = tmpbuf.Length;
	        ResponseBytes = new byte[tmpbuf.Length];
	        for (int j = 0; j < tmpbuf.Length; j++)
	        {
	            ResponseBytes[j] = tmpbuf[j];
	        }

	        m_form.SendEscaped(ResponseBytes, ResponseBytes.Length);
        }

        /// <summary>
        /// Sends a transfer abort whose byte 4 is the high byte of what, so 0x4704 gives 0x47 and
        /// 0x4611 gives 0x46; the other bytes are fixed.
        /// </summary>
        private void indfile_abort(UInt32 what)
        {
	        byte[] tmpbuf = new byte[]
	        {
		            0x88, 0x00, 0x09, 0xd0, 0x99, 0x08, 0x69, 0x04, 0x01, 0x00
	        };

	        tmpbuf[4] = (byte)((what & 0xff00) >> 8);

	        response_size = tmpbuf.Length;
	        ResponseBytes = new byte[tmpbuf.Length];
	        for (int j = 0; j < tmpbuf.Length; j++)
	        {
	            ResponseBytes[j] = tmpbuf[j];
	        }
	        m_form.SendEscaped(ResponseBytes, ResponseBytes.Length);
        }

        /// <summary>
        /// Sends a data acknowledgement carrying the low 16 bits of the sequence number in bytes 10
        /// and 11, so sequence 258 gives 0x01 0x02; bytes 8 and 9 stay 0.
        /// </summary>
        private void indfile_send_ack(uint no)
        {
	        byte[] tmpbuf = new byte[]
	        {
		        0x88, 0x00, 0x0b, 0xd0, 0x47, 0x05, 0x63, 0x06, 0x00, 0x00, 0x00, 0x01
	        };

	        tmpbuf[10] = (byte)((no & 0xff00) >> 8);
	        tmpbuf[11] = (byte)((no & 0x00ff));

	        response_size = tmpbuf.Length;
	        ResponseBytes = new byte[tmpbuf.Length];
	        for (int j = 0; j < tmpbuf.Length; j++)
	        {
	            ResponseBytes[j] = tmpbuf[j];
	        }
	        m_form.SendEscaped(ResponseBytes, ResponseBytes.Length);
        }


        /// <summary>
        /// Handles one host record of ar bytes and returns true when a reply is waiting in
        /// ResponseBytes. The first byte picks the command. Erase all unprotected, the two
        /// erase/write forms and write consume the rest of the record and end the loop; write
        /// structured field hands the whole record to do_wsf. Each read command builds a reply and
        /// moves on one byte, so the next byte is examined as another command. A record starting
        /// with any other byte is written as plain characters from buffer_adr.
        /// </summary>
        public bool ProcessInput(ref byte[] t, int ar)
        {
	        bool finished = true;
	        int ttype;
	        int lastindex = ar - 1;
	        int i = 0;

	        // Errors are reported per record, so the flag starts clear.
	        this.prog_error = false;

	        LastCommandText = null;
	        // get type of read command, or Sys_Req
	        while (i < ar && finished != false)
	        {
	            ttype = t[i];
	            switch (ttype)
	            {
	            // Erase all unprotected takes no operands, so any bytes after it in the record are
	            // ignored.
	            case 0x6f:
	            case 0x0f:
		            /* erase all unprotected */
		            this.EraseBuffer(false, this.BufferSize);
		            CursorAddress = 0;
		            finished = false;
		            continue;


	            // Erase/write alternate switches to the alternate height only when the screen is
	            // not already alternate and the session's TermType does not start with
	            // Messages.Bl(). Because get_alt_height returning 24 leaves alternate false, a
	            // 24-row type never counts as alternate.
	            case 0x7e:
	            case 0x0d:
		            /* Alternate - new screen size if allowed */

		            if (! this.alternate && ! m_form.Sessions[m_form.CurrentSessionIndex].TermType.StartsWith(Messages.Bl()))
		            {
		                this.alternate = true;
		                int height;
		                height = get_alt_height (m_form.Sessions[m_form.CurrentSessionIndex].TermType);
		                if (height == 24)
		                { this.alternate = false; }
		                new_screen_size (height);
		            }
		            this.EraseBuffer(true, this.BufferSize);

		            // WCC bit 0x40 returns replies to plain field format.
		            if ((i+1) < ar && (t[i+1] & 0x40) == 0x40)
		            {
		                this.reply_mode_color    = false;
		                this.reply_mode_extended = false; // 3270 compatible
		            }
		            write_cmd (ref t, i + 1, lastindex);
		            finished = false;
		            continue;


	            // Erase/write homes the cursor and the write address and leaves the alternate size
	            // first, because new_screen_size clears the buffer and changes BufferSize, which
	            // the erase and the write then use.
	            case 0x05:
	            case 0xf5:
		            /* Erase - Write/Write */

		            CursorAddress = 0;
		            buffer_adr = 0;

		            if (alternate)
		            {
		                this.alternate = false;
		                new_screen_size (24);
		            }
		            this.EraseBuffer(true, this.BufferSize);  /* erase all, even protected */

		            /* set reply_mode_? according to WCC */
		            if ((i+1) < ar && (t[i+1] & 0x40) == 0x40)
		            {
		                this.reply_mode_color    = false;
		                this.reply_mode_extended = false; /* 3270 compatible */
		            }
		            write_cmd (ref t, i + 1, lastindex);
		            finished = false;
		            continue;


	            // Read Buffer: the reply starts with the stored aidkey, and the loop continues
	            // with the next byte.
	            case 0x02:
	            case 0xf2:
		            /* Read Buffer */

		            this.read_waiting = 1;
		            this.BuildReadReply(this.aidkey);
		            i++;
		            continue;

	            case 0x06:
	            case 0xf6:
		            /* Read Modified */

		            if (TransferLength > 0) {
		                // While an upload packet is outstanding, Read Modified resends it instead
		                // of reading the screen. Otherwise the reply is built and KeyboardLocked
		                // is set, which lets typing through again.
		                this.infile_read_modifie();
		            } else {
		                this.read_waiting = 2;
		                this.BuildReadReply(this.aidkey);
		                this.KeyboardLocked = true;
		            }
		            i++;
		            continue;

	            // Read Modified All sends the fields even for CLEAR and PA AIDs; see
	            // BuildReadReply.
	            case 0x0e:
	            case 0x6e:
		            /* Read Modified All */

		            this.read_waiting = 3;
		            this.BuildReadReply(this.aidkey);
		            this.KeyboardLocked = true;
		            i++;
		            continue;

	            case 0x01:
	            case 0xf1:
		            /* write */
		            write_cmd (ref t, i + 1, lastindex);
		            finished = false;
		            continue;


	            // 0x11 and 0xF3 hand the whole record to do_wsf, which starts parsing structured
	            // fields at i + 1.
	            case 0x11:
	            case 0xf3:
		            /*  Write structured field */
		            do_wsf (ref t, i, ar);
		            finished = false;
		            continue;

	            default:
		            /* normal output - put stray characters */
		            break;
		        }

		        // Default case: every remaining byte goes through save_normal_data. This consumes
		        // the record and ends the outer loop.
		        while (i < ar)
		        {
		            this.save_normal_data ((UInt64) t[i]);
		            i++;
		        }

		    }


		    // One redraw covers every change the record made.
		    this.Redraw();

		    // Transfers are refreshed only when input is accepted again.
		    if (this.KeyboardLocked)
		    {
		        m_form.RefreshTransfers();
		    }

		    // if there is real input still, try to read it
		    if (this.ScriptReader != null)
		    {
		        // A running script resumes here, because PumpScript stops whenever input stops
		        // being accepted.
		        this.PumpScript ();
		    }

		    // process key ahead
		    while (this.KeyboardLocked && this.AheadWriteIndex != this.AheadReadIndex)
		    {
		        // Each was recorded when it was typed ahead, so it is not recorded again.
		        newline_flag = true;
		        // Type 0 entries are keys and go back through keypressed_normal; others are
		        // commands. Replay stops as soon as a replayed AID clears KeyboardLocked, leaving
		        // the remaining entries for after the next host write.
		        if (this.ahead_data[this.AheadReadIndex].Type == 0)
		        {
		            this.keypressed_normal(this.ahead_data[this.AheadReadIndex].Key, this.ahead_data[this.AheadReadIndex].Control, this.ahead_data[this.AheadReadIndex].Shifted);
		        }
		        else
		        {
		            this.ExecuteCommand(this.ahead_data[this.AheadReadIndex].Name);
		        }
		        newline_flag = false;

		        // The read index wraps at MAX_AHEAD in the same way insert_ahead wraps the write
		        // index.
		        if (AheadWriteIndex != AheadReadIndex)
		        {
		            if (++AheadReadIndex >= MAX_AHEAD)
		            { AheadReadIndex = 0; }
		        }
		    }

	    return response;
        }

        /// <summary>
        /// Clears all MAXX3270SIZE cells, not just BufferSize, so nothing from a larger screen
        /// survives a resize.
        /// </summary>
        private void init_all()
        {
	            int i;
	            for (i=0; i<MAXX3270SIZE; i++)
	            { display[i] = 0; }
        }

        /// <summary>
        /// Takes the packed form GetCursorAddress returns: 1-based column in the low byte and
        /// 1-based row in the bits above.
        /// </summary>
        public void SetCursorAddress(int uc)
        {
	            this.SetCursorRowCol(uc & 0xff, uc >> 8);
        }

        /// <summary>
        /// Returns ((row + 1) &lt;&lt; 8) plus column + 1. On an 80-column screen address 85 is row
        /// 1, column 5, which gives 0x0206.
        /// </summary>
        public int GetCursorAddress()
        {
	            /* Cursor Address Calculation */
	            int lin = this.CursorAddress / this.ScreenColumns;
	            return (this.CursorAddress - (lin * this.ScreenColumns)) + 1 + (((lin + 1) << 8));
        }

        /// <summary>
        /// Moves the cursor to 1-based column x and row y, ignoring positions outside the buffer;
        /// the inhibit flags are cleared and the screen redrawn either way.
        /// </summary>
        public void SetCursorRowCol(int x, int y)
        {
	            this.InputInhibited = false;
	            this.ProtectedAttempt = false;
	            // Only the combined address is range-checked, so x beyond the row width carries
	            // into later rows: x = 85, y = 1 on 80 columns gives address 84.
	            int newpos = ((y - 1) * this.ScreenColumns) + (x - 1);
	            if (newpos >= 0 && newpos < BufferSize)
	            { CursorAddress = newpos; }
	            this.Redraw();
        }


        /// <summary>
        /// Types s1 and then, if given, s2 as keystrokes, and finishes with an ENTER read reply
        /// (AID 0x7D). Each byte goes through keypressed_normal, so keys are queued or refused when
        /// input is not accepted.
        /// </summary>
        public void SendSequence(string s1, string s2)
        {
	            int i;

	            byte[] tmp1 = m_form.Emulator.EncodeText(s1);
	            byte[] tmp2 = m_form.Emulator.EncodeText(s2);

	            for (i=0; i < tmp1.Length; i++)
	            { this.keypressed_normal(tmp1[i], false, false); }

	            if (s2.Length > 0)	// add cursor movement
	            {
	                // When s1 encodes to fewer than TN_HEADER bytes, the cursor moves to the next
	                // unprotected field before s2 is typed.
	                if (tmp1.Length < TN_HEADER)
		            { this.ExecuteCommand(Messages.ea()); }
	                for (i=0; i<tmp2.Length; i++)
	                { this.keypressed_normal(tmp2[i], false, false); }
	                this.BuildReadReply(0x7d);	// ENTER
	            }
	            else
	            { this.BuildReadReply(0x7d); } /* ENTER */

        }

        /// <summary>
        /// Hands out a copy of the pending reply and clears response, so each reply is collected
        /// once; the result is null when nothing is pending or response_size is 0. ResponseBytes
        /// itself stays until the next builder replaces it.
        /// </summary>
        public byte[] TakeResponse ()
        {
	            if (this.response && this.response_size > 0)
	            {
		            this.response = false;
		            byte[] ret = new byte[this.response_size];
					if (ret == null)
						return null;
					for (int i = 0; i < response_size; i++) {
						ret[i] = ResponseBytes[i];
						}
		            return ret;
	            }
	            return null;
        }

        /// <summary>
        /// Builds a reply holding the cursor's row up to the cursor. The layout is a marker byte
        /// (0x05 when m_form.IsTraceEnabled is set, else 0x07), four zero bytes, the raw character
        /// bytes from the start of the row up to but not including the cursor column, and then 0xFF
        /// 0xEF.
        /// </summary>
        public void BuildSnapshot()
        {
	            int cury = this.CursorAddress / this.ScreenColumns;
	            int curx = this.CursorAddress - (cury * this.ScreenColumns);
	            // Cursor 85 on 80 columns gives curx 5 and a 12-byte reply with cells 80 to 84
	            // copied.
	            this.response_size = 5 + curx + 2;
	            this.ResponseBytes = new byte[response_size];
	            if (this.ResponseBytes == null)
	            {
		            this.response_size = 0;
		            return;
	            }
	            int tmp = 0;
	            if (m_form.IsTraceEnabled) /* text */
	            { this.ResponseBytes[tmp++] = 0x05; }
	            else
	            { this.ResponseBytes[tmp++] = 0x07; }
	            this.ResponseBytes[tmp++] = 0x00; this.ResponseBytes[tmp++] = 0x00;
	            this.ResponseBytes[tmp++] = 0x00; this.ResponseBytes[tmp++] = 0x00;
	            int roff = this.CursorAddress - curx;
	            int i;
	            for (i = 0; i < curx; i++)
	            {
		            this.ResponseBytes[tmp++] = (byte)(this.display[roff + i] & 0xff);
	            }
	            this.ResponseBytes[tmp++] = (byte)0xFF;
	            this.ResponseBytes[tmp++] = (byte)0xEF;
	            this.response = true;
        }

        /// <summary>
        /// Writes line-mode bytes into display at the 1-based xcor/ycor position, each byte
        /// replacing the whole cell with no attributes and no translation. Backspace, tab, line
        /// feed, carriage return and 0x15 only move the position; any other byte is stored and
        /// advances it, wrapping to the next row after m_form.Columns. Passing row 24 wraps to row
        /// 1 and clears the buffer, whatever ScreenRows is.
        /// </summary>
        public void WriteAsciiData(ref byte[] t, int n)
        {
	            int i;

	            for (i = 0; i < n; i++)
	            {
		            int chr;
		            chr = t [i];
		            switch (chr)
		            {
		            case 0x08:
		                if (this.xcor > 1)
		                { this.xcor--; }
		                break;

		            // Tab: step once, then advance to the next column whose tab_tabel entry is 0,
		            // stopping at m_form.Columns. If that last column is not a stop, step back
		            // one. From column 3 this reaches 9; from column 75 with 80 columns it ends at
		            // 79.
		            case 0x09:
		                if (this.xcor < m_form.Columns)
		                { this.xcor++; }
		                while (this.tab_tabel[this.xcor] != 0 && this.xcor < m_form.Columns)
		                { this.xcor++; }
		                if (this.tab_tabel[this.xcor] != 0)
		                { this.xcor--; }
		                break;

		            case 0x0a:
		                this.ycor++;
		                break;

		            case 0x0d:
		                this.xcor = 1;
		                break;

		            case 0x15:
		                this.xcor = 1;
		                this.ycor++;
		                break;

		            default:
		                // The byte is stored at the CursorAddress left by the previous byte; the
		                // address is recomputed below after every byte.
		                this.display[this.CursorAddress] = (byte)chr;
		                if (++xcor > m_form.Columns) { this.ycor++; this.xcor = 1; }
		                break;
		        }
		        // Row 24 is a fixed limit here, not ScreenRows.
		        if (this.ycor > 24) {  this.ycor = 1; this.EraseBuffer(true, this.BufferSize); }
		        if (this.xcor <= 0) { this.xcor = 1; }
		        if (this.ycor <= 0) { this.ycor = 1; }
		        // The address is built from ScreenColumns while line wrapping above uses
		        // m_form.Columns. An address past the buffer falls back to 0.
		        CursorAddress = this.xcor - 1 + (this.ycor - 1) * this.ScreenColumns;
		        if (CursorAddress >= this.BufferSize) { CursorAddress = 0; };
	        }

	        this.Redraw();
	        m_form.InvalidateScreen();
        }


        /// <summary>
        /// Uses the same position handling as WriteAsciiData, but each printable byte goes straight
        /// to the form cell at (ycor, xcor) through SetCell, and display is not touched. 0x15 has
        /// no special meaning here.
        /// </summary>
        public void WriteAsciiDataToHost(ref byte[] t, int n)
        {
	            int i;

	            for (i = 0; i < n; i++)
	            {
		            int chr;
		            chr = t [i];
		            switch (chr)
		            {
		            case 0x08:
		                if (this.xcor > 1)
		                { this.xcor--; }
		                break;

		            case 0x09:
		                if (this.xcor < m_form.Columns)
		                { this.xcor++; }
		                while (this.tab_tabel[this.xcor] != 0 && this.xcor < m_form.Columns)
		                { this.xcor++; }
		                if (this.tab_tabel[this.xcor] != 0)
		                { this.xcor--; }
		                break;

		            case 0x0a:
		                this.ycor++;
		                break;

		            case 0x0d:
		                this.xcor = 1;
		                break;

		            default:
		                m_form.SetCell((ulong)(chr & 0xff), this.ycor, this.xcor);
		                if (++xcor > m_form.Columns) { this.ycor++; this.xcor = 1; }
		                break;
		            }
		            // Running past m_form.Rows scrolls the form up one line and keeps writing on
		            // the last row, instead of clearing.
		            if (this.ycor > m_form.Rows) { m_form.ScrollUp(); this.ycor = m_form.Rows; }
	            }
	            if (this.xcor <= 0) { this.xcor = 1; }
	            if (this.ycor <= 0) { this.ycor = 1; }
	            CursorAddress = this.xcor - 1 + (this.ycor - 1) * this.ScreenColumns;
	            if (CursorAddress >= BufferSize) {  CursorAddress = 0; };
	            m_form.InvalidateScreen();
        }

        /// <summary>
        /// Replays a recorded script while input is accepted. It pauses when a replayed AID clears
        /// KeyboardLocked and resumes from ProcessInput after the next host write. Any exception
        /// ends the script.
        /// </summary>
        public void PumpScript()
        {
	            try
	            {
		            while (this.KeyboardLocked && this.ScriptReader != null)
		            {
		                string temps;
		                temps = this.ScriptReader.ReadLine();
		                // A null, empty or shorter-than-six line ends the script. Lines starting
		                // with Messages.On() run the text after their first six characters as a
		                // command, the same prefix insert_record writes for commands.
		                if (string.IsNullOrEmpty(temps) || temps.Length < 6)
		                { this.ScriptReader.Close(); this.ScriptReader = null; }
		                else if (temps.StartsWith(Messages.On()))
		                { this.ExecuteCommand(temps.Substring(6)); }
		                else if (temps.StartsWith(Messages.OO()))
		                {
		                    // Lines starting with Messages.OO(), the prefix insert_record writes
		                    // for keys, type the seventh encoded byte, or a blank when the line
		                    // encodes to fewer than seven bytes.
		                    byte ttc = (byte)' ';
		                    byte[] ttext = this.EncodeText(temps);
		                    if (ttext.Length >= 7)
		                    { ttc = ttext[6]; }
		                    this.keypressed_normal(ttc, false, false);
		                }
		            }
	            }
	            catch (Exception)
	            {
		            if (this.ScriptReader != null)
		            { this.ScriptReader.Close(); }
		            this.ScriptReader = null;
	            }
        }

        /// <summary>
        /// Clears the characters of every unprotected field, starting from the field that contains
        /// the cursor and going once around the screen. Fields whose intensity bits are both set
        /// lose their modified bits as well; other fields keep them. On a screen with no field
        /// start it clears every cell's character and modified bit and homes the cursor. It returns
        /// false on every path.
        /// </summary>
        public bool ClearUnprotectedFields()
        {
	            // goto_start leaves the attribute of the field it found in last_attr, which the
	            // loop reads for protection and intensity.
	            int start = this.goto_start (this.CursorAddress);
	            if (start == -1)
	            {
		            int i;
		            for (i = 0; i < this.BufferSize; i++)
		            {
		                // Mask 0xFFFFFFFFFFFFFE00 clears the character byte and CellModifiedBit
		                // together.
		                this.display [i] &= 0xfffffffffffffe00UL;
		            }
		            CursorAddress = 0;
		            xcor = 1;
		            ycor = 1;
		            Redraw ();
		            return false;
	            }
	            var finish = start;

	            do
	            {
		            bool finished = true;
		            while (finished)
		            {
		                // A field start ends the current field, and its own cell is not cleared.
		                if ((display[start] & 0x00010000) == 0x00010000)
		                { finished = false; }
		                else if ((last_attr & 0x00002000) == 0)
		                {
		                    if ((last_attr & 0x00000C00) == 0x00000C00)        /* non-display field */
		                    {
			                    this.display[start] &= 0xfffffffffffffe00UL;
		                    }
		                    else
		                    {
			                    this.display[start] &= 0xffffffffffffff00UL;
		                    }
		                }

		                if (++start >= this.BufferSize)
		                { start = 0; }
		                if (start == finish)
		                {
		                    Redraw ();
		                    return false;
		                }
		            }
		            if (start == finish)
		            {
		                Redraw ();
		                return false;
		            }
		            // start is one past the field start just reached; goto_start from there
		            // returns the same address but reloads last_attr with this field's attribute.
		            start = goto_start (start);
	            } while (start != finish && start != -1);
	            Redraw ();
	            return false;
        }

        /// <summary>
        /// Clears an unprotected field from its first cell (from_start) or from the cursor, up to
        /// the cell before the next field start, then places the cursor at that first cell or
        /// leaves it at the original cursor. Displayable cells are marked modified before their
        /// character is cleared; non-display cells lose their modified bit too. Nothing changes on
        /// a field-start cell, in a protected field, or on a screen with no fields.
        /// </summary>
        private void erase_field(bool from_start)
        {
	            if ((this.display[this.CursorAddress] & 0x00010000UL) != 0)
	            { return; }

	            int start;
	            int finish;
	            UInt64 attr;

	            if (from_start)
	            {
		            start = finish = this.goto_start(this.CursorAddress);
	            }
	            else
	            {
		            if (this.goto_start(this.CursorAddress) == -1)
		            { return; }
		            start = finish = this.CursorAddress;
	            }

	            if ((last_attr & 0x00002000UL) != 0)
	            { return; }

	            // goto_end below overwrites last_attr with the next field's attribute, so the
	            // current field's attribute is saved in attr first.
	            attr = last_attr;
	            if (start != -1)
	            {
		            int finish2 = this.goto_end(start);
		            while (true)
		            {
		                if (start == finish2)
		                {
			                if ((attr & 0x00000C00) == 0x00000C00)        /* non-display field */
			                { this.display[start] &= 0xfffffffffffffe00UL; }
			                else
			                {
			                    // set_modified runs while the character is still present, because
			                    // it ignores cells holding a null.
			                    this.set_modified(start);
			                    this.display[start] &= 0xffffffffffffff00UL;
			                }
			                this.CursorAddress = finish;
			                Redraw ();
			                return;
		                }

		                if ((attr & 0x00000C00) == 0x00000C00)        /* non-display field */
		                { this.display[start] &= 0xfffffffffffffe00UL; }
		                else
		                {
		                    this.set_modified(start);
		                    this.display[start] &= 0xffffffffffffff00UL;
		                }

		                if (++start >= this.BufferSize)
		                { start = 0; }
		            }
	            }
        }

        /// <summary>
        /// Deletes the character under the cursor and shifts the rest of the field left by one. The
        /// shift stops at the field's end on the same row or, when the field continues past the
        /// row, at the row's last cell, and that final cell becomes null. Field-start cells and
        /// protected or non-display fields are left alone.
        /// </summary>
        private void erase_character()
        {
	            int lin, pos, end;
	            lin = this.CursorAddress / this.ScreenColumns;
	            // Called only for the last_attr it leaves behind; the returned address is not
	            // needed.
	            this.goto_start(this.CursorAddress);
	            if ((this.display[this.CursorAddress] & (UInt64)0x00010000) != 0)
	            { return; }

	            if ((this.last_attr & 0x00002000) != 0)	/* protected */
	            { return; }

	            if ((this.last_attr & 0x00000C00) == 0x00000C00)	/* non-display field */
	            { return; }

	            if (this.is_protected(this.CursorAddress))
	            { return; }

	            pos = this.CursorAddress;

	            // goto_end3 returns -1 only after wrapping the whole buffer; the end of the
	            // cursor's row is used instead. Example on 80 columns: cursor 85 with the next
	            // field start at 90 moves 86-89 into 85-88 and clears 89.
	            end = this.goto_end3(this.CursorAddress);
	            if (end == -1)
	            { end = (lin + 1) * (this.ScreenColumns) - 1; }

	            pos = this.CursorAddress;
	            while (pos != end)
	            {
	                int tpos;
	                tpos = pos;
	                if (++tpos >= this.BufferSize)
		            { tpos = 0; }
	                // Each cell is marked modified before it changes, since set_modified skips
	                // cells holding a null.
	                this.set_modified(pos);
	                this.display[pos] &= 0xffffffffffffff00;
	                this.display[pos] |= this.display[tpos] & 0xff;
	                pos = tpos;
	            }

	            this.set_modified(end);
	            this.display[end] &= 0xffffffffffffff00;
	            this.Redraw();
        }
        /// <summary>
        /// Appends one line to RecordFile: for type 0, Messages.OO() followed by the key decoded as
        /// a one-byte string; otherwise Messages.On() followed by the command name. Nothing is
        /// written while newline_flag is set or when RecordFile is null or empty.
        /// </summary>
        private void insert_record(int ekey, bool control,	bool shifted, int type, string keyname)
        {

            if (this.newline_flag) { return; }

            if (this.RecordFile != null && this.RecordFile.Length > 0)
            {
	            try {
		            using (StreamWriter swd2 = File.AppendText(this.RecordFile))
		            {
		                if (type == 0)
		                {
			                byte[] charc2 = new byte[1];
			                charc2[0] = (byte)(ekey & 0xff);
			                string temps = this.DecodeText(charc2, 0, 1);
			                swd2.WriteLine(Messages.OO() + temps);
		                }
		                else
		                {
			                swd2.WriteLine(Messages.On() + keyname);
		                }
		            }
		        }
	            catch (Exception)
	            {
		            // On a write failure the user sees a message and recording stops.
		            MessageBox.Show(Messages.gG());
		            this.Recording = false;
	            }
            }
        }

        /// <summary>
        /// Stores one entry in the ahead_data ring at AheadWriteIndex and advances the index with
        /// wrap at MAX_AHEAD.
        /// </summary>
        private void insert_ahead(int ekey, bool control,	bool shifted, int flags, int type, string name)
        {

            this.ahead_data[this.AheadWriteIndex].Type = type;
            this.ahead_data[this.AheadWriteIndex].Flags = flags;
            this.ahead_data[this.AheadWriteIndex].Key = ekey;
            this.ahead_data[this.AheadWriteIndex].Control = control;
            this.ahead_data[this.AheadWriteIndex].Shifted = shifted;
            this.ahead_data[this.AheadWriteIndex].Name = name;

            if (++AheadWriteIndex >= MAX_AHEAD)
            { AheadWriteIndex = 0; }
        }

        /// <summary>
        /// Moves the cursor to the next line's input position. It goes to the last cell of the
        /// current row, onto the next row's first cell if that cell is a field start, then one cell
        /// further if that next cell is unprotected. Landing on a field start there, or finding the
        /// next cell protected or past the buffer, passes the decision to the
        /// next-unprotected-field command. Example on 80 columns: cursor 85 goes to 159, then to
        /// 160 when 160 is not a protected cell.
        /// </summary>
        private void do_new_line()
        {

            CursorAddress = CursorAddress / ScreenColumns;
            CursorAddress = (CursorAddress + 1) * ScreenColumns;
            if (CursorAddress > 0)
                { CursorAddress--; }
            if (CursorAddress >= BufferSize)
                { CursorAddress = 0; }

            if (CursorAddress + 1 < BufferSize)
            {
                if ((display[CursorAddress + 1] & 0x00010000) == 0x00010000)
	                { CursorAddress++; }
            }

            if (CursorAddress + 1 < BufferSize && ! this.is_protected(CursorAddress + 1))
            {
                CursorAddress++;
                if ((display[CursorAddress] & 0x00010000) == 0x00010000)
		            { this.ExecuteCommand(Messages.ea()); }
                return;
            }

            /* go to first unprotected */
            this.ExecuteCommand(Messages.ea());
        }

        /// <summary>
        /// Searches forward from cur, without wrapping, for an unprotected field start, and returns
        /// the address after it through goto_start, which also sets last_attr. It returns 0 when
        /// none is found before the end of the buffer; write_cmd's program tab treats that as no
        /// field ahead.
        /// </summary>
        private int next_field(int cur)
        {
	            int tmpc = cur;
	            do
	            {
		            if (((display[tmpc] & 0x00010000) != 0) && ((display[tmpc] & 0x00002000) == 0))
		                return this.goto_start(tmpc);
	            } while (++tmpc < BufferSize);

	            return 0;
        }

        /// <summary>
        /// Walks backward from cur, wrapping, to the nearest field start at or before cur, stores
        /// that cell in last_attr and returns the address after it. With no field start it returns
        /// -1 and leaves last_attr 0. A field start at 79 with cur 85 returns 80, and cur 79 itself
        /// also returns 80.
        /// </summary>
        private int goto_start(int cur)
        {
	            int tmpc = cur;
	            this.last_attr = 0;

	            while (true)
	            {
		            if ((display[tmpc] & 0x00010000) == 0x00010000)
		            {
		                this.last_attr = display[tmpc];
		                if (++tmpc >= BufferSize)
		                    tmpc = 0;
		                return tmpc;
		            }
		            if (--tmpc < 0)
		                tmpc = BufferSize - 1;
		            if (tmpc == cur)
		                break;
	            }
	            return -1;
        }

        /// <summary>
        /// Walks forward from cur, wrapping, to the first field start at or after cur, and returns
        /// the address before it, with that field start's cell in last_attr; -1 when there is none.
        /// A field start at 90 with cur 85 returns 89; when cur itself is a field start the result
        /// is cur - 1.
        /// </summary>
        private int goto_end(int cur)
        {
	            int tmpc = cur;
	            this.last_attr = 0;
	            while (true)
	            {
		            if ((display[tmpc] & 0x00010000) != 0)
		            {
		                this.last_attr = display[tmpc];
		                if (--tmpc < 0)
		                    tmpc = BufferSize - 1;
		                return tmpc;
		            }
		            if (++tmpc >= BufferSize)
		                tmpc = 0;
		            if (tmpc == cur)
		                break;
	            }
	            return -1;
        }

        /// <summary>
        /// Like goto_end, but it also stops at the first null character: it returns the cell before
        /// a field start, or the first null cell of the run starting at cur. KeyInput's insert path
        /// uses it to find where the typed text ends. A full circle of non-null cells returns -1.
        /// </summary>
        private int goto_end2(int cur)
        {
	            int tmpc = cur;
	            this.last_attr = 0;
	            while (((display[tmpc] & (UInt64)0x000000ff) > 0) || ((display[tmpc] & (UInt64)0x00010000) != 0))
	            {
		            if ((display[tmpc] & 0x00010000) != 0)
		            {
		                this.last_attr = display[tmpc];
		                if (--tmpc < 0)
		                    tmpc = BufferSize - 1;
		                return tmpc;
		            }
		            if (++tmpc >= BufferSize)
		                tmpc = 0;
		            if (tmpc == cur)
		                return -1;
	            }
	            return tmpc;
        }

        /// <summary>
        /// Like goto_end, but limited to the row of cur: it returns the cell before the next field
        /// start on that row, or the row's last cell when the row ends first, and -1 after a full
        /// circle. On 80 columns, cur 85 with no field start from 85 to 159 returns 159.
        /// </summary>
        private int goto_end3(int cur)
        {
	            int tmpc = cur;
	            int line = cur / this.ScreenColumns;
	            this.last_attr = 0;
	            while (true)
	            {
		            if ((display[tmpc] & 0x00010000) != 0)
		            {
		                this.last_attr = display[tmpc];
		                if (--tmpc < 0)
		                    tmpc = BufferSize - 1;
		                return tmpc;
		            }
		            if (++tmpc >= BufferSize)
		                tmpc = 0;
		            if (tmpc == cur)
		                return -1;

		            if (line != (tmpc / ScreenColumns))
		                break;
	            }

	            if (tmpc > 0)
	                tmpc--;

	            return tmpc;
        }

        /// <summary>
        /// Refreshes one screen cell from display. It keeps the upper bits of the form cell, the
        /// attributes Redraw set there, and replaces only the low byte with the translated
        /// character. KeyInput uses it after overtyping in a displayed field instead of a full
        /// Redraw.
        /// </summary>
        private void update_vram_pos(int pos)
        {

	            UInt64 sa;
	            int ly = pos / ScreenColumns;
	            int lx = pos - (ly * ScreenColumns);
	            sa = m_form.GetVramCell(ly + 1, lx + 1);
	            sa &= 0xffffffffffffff00;
	            sa |= this.ToAscii((byte)(display[pos] & 0xff));
	            m_form.SetCell(sa, ly + 1, lx + 1);
	            m_form.MarkHighlights();
	            m_form.UpdateDirtyRegions();
        }

        /// <summary>
        /// Repaints the form from display. Drawing starts at the first field start so that every
        /// cell gets the attributes of the field before it, and it wraps once around the buffer.
        /// Running state for color, intensity, protection, highlights and non-display is kept in
        /// def_attr and the flags below, and most data cells reach SetCell as def_attr plus their
        /// translated character.
        /// </summary>
        public void Redraw()
        {
	            int offset;
	            int offset2;
	            UInt64 attr;
	            bool extended_field = false;
	            // def_attr holds the form-side attributes for the next cell and carries across
	            // fields; it starts as ColorGreen.
	            UInt64 def_attr = ColorGreen;
	            bool nondisplay = false;
	            bool finished = true;
	            bool unprotected_start = false;
	            bool underscore_on = false;
	            bool blink_on = false;
	            bool reverse_on = false;
	            bool state;
	            UInt64 last_field_color = ColorGreen;

	            offset = 0;
	            while (offset < this.BufferSize)
	            {
		            if ((this.display[offset] & 0x00010000) != 0)
		                break;
		            offset++;
	            }
	            if (offset == BufferSize)   /* no fields at all */
	            {
		            // With no field start, the whole screen is drawn from address 0 as protected
		            // green: 0x00402000 is ColorGreen with FieldProtectedBit.
		            def_attr = 0x00402000;
		            offset = 0;
	            }

	            offset2 = offset;
	            // lin and lastx follow offset as row and column, so each cell lands at its own
	            // position even though drawing starts mid-screen.
	            int lin = offset2 / this.ScreenColumns;
	            int lastx = offset2 - (lin * this.ScreenColumns);

	            while (finished)
	            {
		            attr = this.display[offset];

		            if ((attr & 0x00010000) != 0)	/* new field */
		            {
		                extended_field = false;
		                last_field_color = attr & ColorMask;
		                // Every field start first marks def_attr protected; an unprotected field
		                // clears that bit again at its first data cell through unprotected_start.
		                // High intensity is taken from intensity bits equal to 0x800.
		                def_attr |= 0x00012000;
		                if ((attr & 0x00000C00) == 0x00000800)
		                { def_attr |= 0x00000800; }
		                else
		                { def_attr &= 0xfffffffffffff7ffUL; }

		                // The field's own highlight bits switch the running highlight flags on or
		                // off so that they match this field.
		                state = (attr & 0x00080000) == 0x00080000;
		                if (state != underscore_on)
		                {
		                    underscore_on = state;
		                    if (state)
		                    { def_attr |= 0x00080000; }
		                    else
		                    { def_attr &= 0xfffffffffff7ffffUL; }
		                }
		                state = (attr & 0x00020000) == 0x00020000;
		                if (state != blink_on)
		                {
		                    blink_on = state;
		                    if (state)
		                    { def_attr |= 0x00020000; }
		                    else
		                    { def_attr &= 0xfffffffffffdffffUL; }
		                }
		                state = (attr & 0x00040000) == 0x00040000;
		                if (state != reverse_on)
		                {
		                    reverse_on = state;
		                    if (state)
		                    { def_attr |= 0x00040000; }
		                    else
		                    { def_attr &= 0xfffffffffffbffffUL; }
		                }

		                if ((attr & 0x00002000) == 0)
		                { unprotected_start = true; }

		                // A field without its own color gets one from protection and intensity:
		                // unprotected high red, unprotected normal green, protected high ColorMask
		                // (white), protected normal blue. An explicit field color overrides this.
		                if ((attr & ColorMask) == 0)
		                {
		                    def_attr &= 0xffffffffff8fffffUL;
		                    if ((attr & 0x00002000) == 0)
		                    {
		                        if ((attr & 0x00000C00) == 0x00000800)
		                        { def_attr |= ColorRed; }
		                        else
		                        { def_attr |= ColorGreen; }
		                    }
		                    else if ((attr & 0x00000C00) == 0x00000800)
		                    { def_attr |= ColorMask; }
		                    else
		                    { def_attr |= ColorBlue; }
		                }
		                else
		                {
		                    def_attr &= 0xffffffffff8fffffUL;
		                    def_attr |= attr & ColorMask;
		                }

		                // Both intensity bits set make the field non-display. The field-start cell
		                // itself is drawn as the fixed value 0x2020.
		                nondisplay = (attr & 0x00000C00) == 0x00000C00;
		                m_form.SetCell(0x2020, lin + 1, lastx + 1);
		            }
		            else
		            {
		                // Any highlight bit on a data cell marks the rest of this field as
		                // extended, which changes how null characters are drawn below.
		                if ((attr & 0x000e0000) != 0)	/* extended attributes */
		                { extended_field = true; }

		                // A cell color overrides the running color; a cell with DefaultAttribBit
		                // and no color goes back to the field's color.
		                if ((attr & ColorMask) != 0)
		                {
		                    def_attr &= 0xffffffffff8fffffUL;
		                    def_attr |= attr & ColorMask;
		                }
		                else if ((attr & DefaultAttribBit) == DefaultAttribBit)
		                {
		                    def_attr &= 0xffffffffff8fffffUL;
		                    def_attr |= last_field_color;	/* default from field */
		                }

		                if (unprotected_start)
		                {
		                    unprotected_start = false;
		                    def_attr &= 0xffffffffffffdfffUL;
		                }

		                /* underscore ON */
		                if ((attr & 0x00080000) == 0x00080000 && !underscore_on)
		                {
		                    // Each highlight switches on at the first cell that has it and clears
		                    // the other two highlights from def_attr. It switches off only at a
		                    // cell that has StartAttributeBit without it, so an SA reset is what
		                    // ends it.
		                    underscore_on = true;
		                    def_attr |= 0x00080000;
		                    def_attr &= 0xfffffffffff9ffffUL;
		                }
		                if (underscore_on && (attr & 0x00080000) == 0 &&
		                    (attr & 0x01000000) == 0x01000000)
		                {
		                    underscore_on = false;
		                    def_attr &= 0xfffffffffff7ffffUL;
		                }

		                /* blink ON */
		                if ((attr & 0x00020000) == 0x00020000 && !blink_on)
		                {
		                    blink_on = true;
		                    def_attr |= 0x00020000;
		                    def_attr &= 0xfffffffffff3ffffUL;
		                }
		                if (blink_on && (attr & 0x00020000) == 0 &&
		                    (attr & 0x01000000) == 0x01000000)
		                {
		                    blink_on = false;
		                    def_attr &= 0xfffffffffffdffffUL;
		                }

		                /* reverse ON */
		                if ((attr & 0x00040000) == 0x00040000 && !reverse_on)
		                {
		                    reverse_on = true;
		                    def_attr |= 0x00040000;
		                    def_attr &= 0xfffffffffff5ffffUL;
		                }
		                if (reverse_on && (attr & 0x00040000) == 0 &&
		                    (attr & 0x01000000) == 0x01000000)
		                {
		                    reverse_on = false;
		                    def_attr &= 0xfffffffffffbffffUL;
		                }

		                // In a non-display field a modified cell is drawn as the translated '*'
		                // and an unmodified one as null. Reverse and underscore are removed while
		                // def_attr carries the protected bit.
		                if (nondisplay)
		                {
		                    if ((attr & 0x00000100) != 0)	/* modified */
		                    { attr = this.ToEbcdic((byte)'*'); }
		                    else
		                    {
		                        attr = 0;
		                        if ((def_attr & 0x00002000) == 0x00002000 &&
		                            (def_attr & 0x00040000) == 0x00040000)
		                        { def_attr &= 0xfffffffffffbffffUL; }
		                        if ((def_attr & 0x00002000) == 0x00002000 &&
		                            (def_attr & 0x00080000) == 0x00080000)
		                        { def_attr &= 0xfffffffffff7ffffUL; }
		                    }
		                }

		                // A null in an extended field is drawn with no attributes, so highlights
		                // and color do not spread into empty cells.
		                if ((attr & 0x000000ff) == 0 && extended_field)
		                {
		                    m_form.SetCell((ulong)this.ToAscii((byte)(attr & 0xff)), lin + 1, lastx + 1);
		                }
		                else
		                {
		                    m_form.SetCell(def_attr + this.ToAscii((byte)(attr & 0xff)), lin + 1, lastx + 1);
		                }
		            }

		            if (++lastx >= this.ScreenColumns)
		            {
		                lastx = 0;
		                if (++lin >= this.ScreenRows)
		                    lin = 0;
		            }

		            if (++offset >= this.BufferSize)
		                offset = 0;
		            // Drawing stops after exactly BufferSize cells, when offset comes back to
		            // where it began.
		            if (offset == offset2)
		                finished = false;
	            }

	            // The form marks highlights and redraws dirty regions once, after all cells are
	            // set.
	            m_form.MarkHighlights ();
	            m_form.UpdateDirtyRegions ();
        }

        /// <summary>
        /// Sets KeyboardLocked, the state in which keys and commands are accepted.
        /// </summary>
        private void reset_keyboard()
        {
	        this.KeyboardLocked = true;
        }

        /// <summary>
        /// Reads and clears the SysReq request in one step.
        /// </summary>
        public bool TakeSysReq()
        {
	            bool rc = this.sysreq_on;
	            this.sysreq_on = false;
	            return rc;
        }
        /// <summary>
        /// Reads and clears the Attn request in one step.
        /// </summary>
        public bool TakeAttn()
        {
	            bool rc = this.attn_on;
	            this.attn_on = false;
	            return rc;
        }
        /// <summary>
        /// Restores both tables to the constructor's defaults, undoing every SetTranslation.
        /// </summary>
        public void ResetTranslation()
        {
	            int i;
	            for (i = 0; i < 256; i++)
	            {
		            this.ebcdic_ascii[i] = (byte)' ';
		            this.ascii_ebcdic[i] = (byte)'@';
	            }
        }

        /// <summary>
        /// Runs a named editor command or AID. While input is not accepted and m_form.IsAutoScroll
        /// is set, every command except one starting with Messages.EV() is queued for replay.
        /// Without IsAutoScroll only the Messages.Eo() and Messages.EO() commands proceed and other
        /// commands set InputInhibited; the Messages.EV() command re-enables input in both cases.
        /// '%' runs a macro, '#' types the characters after it, and other strings are compared with
        /// the Messages command names, with cursor moves applied at the end. Returns true for AIDs,
        /// SysReq, Attn, macros, typed strings and a completed delete, and false otherwise.
        /// </summary>
        public bool ExecuteCommand(string s)
        {
	            bool select = false;
	            int repeat = 1;
	            int move = 0;
	            int pos, next;

	            // Row and column of the cursor, taken before any branch changes CursorAddress; the
	            // movement code at the end and the delete fallback use them.
	            int cury = this.CursorAddress / this.ScreenColumns;
	            int curx = this.CursorAddress - (cury * this.ScreenColumns);
	            int tmpcurx = curx;
	            int tmpcury = cury;


	            this.InputInhibited = false;
	            this.ProtectedAttempt = false;

	            // Commands are recorded when they are queued, so replay with newline_flag set does
	            // not record them a second time.
	            if (! s.StartsWith(Messages.EV()) && m_form.IsAutoScroll && ! this.KeyboardLocked)
	            {
	                if (this.Recording)
	                { this.insert_record (0, false, false, 1, s); }
	                this.insert_ahead (0, false, false, 0, 1, s);
	                return false;
	            }
	            if (this.Recording)
	            {
		            this.insert_record (0, false, false, 1, s);
	            }

	            if (!this.KeyboardLocked && !s.StartsWith(Messages.Eo()) && !s.StartsWith(Messages.EO()))
	            {
	                // A command starting with Messages.EV() sets KeyboardLocked, so input is
	                // accepted from here on.
	                if (s.StartsWith(Messages.EV()))
	                {
		                this.KeyboardLocked = true;
		                return false;
	                }
	                this.ProtectedAttempt = false;
	                this.InputInhibited = true;
	                return false;
	            }

	            /* special keys */

	            if (s.Length > 0 && s[0] == '%')
	            {
		            m_form.RunMacro(s.Substring(1));
		            return true;
	            }

	            if (s.Length > 0 && s[0] == '#')
	            {
	                // Each character is encoded on its own and only its first byte is typed
	                // through KeyPress, which also sends any reply at once.
	                for (int i = 1; i < s.Length; i++) {
		                int chr = s[i];
		                byte[] tmpcharc = this.EncodeText((char)chr + "");
		                if (tmpcharc.Length != 0)
		                {
		                    this.KeyPress(tmpcharc[0], false, false);
		                }
		            }
		            return true;
	            }

	            // The cursor-movement names set move (1 row up, 2 row down, 3 column right, 4
	            // column left), with repeat 3 for the fast forms and select for the forms that
	            // extend a selection. The move itself is applied after the branches.
	            LastCommandText = "";

	            /* cursor movement */
	            if (s == Messages.ef()) { select = true; move = 1; }
	            else if (s == Messages.eb()) { repeat = 3; move = 1; }
	            else if (s == Messages.EY()) { move = 1; }
	            else if (s == Messages.eG()) { select = true; move = 2; }
	            else if (s == Messages.eC()) { repeat = 3; move = 2; }
	            else if (s == Messages.Ey()) { move = 2; }
	            else if (s == Messages.eH()) { select = true; move = 3; }
	            else if (s == Messages.eD()) { repeat = 3; move = 3; }
	            else if (s == Messages.EZ()) { move = 3; }
	            else if (s == Messages.eg()) { select = true; move = 4; }
	            else if (s == Messages.ec()) { repeat = 3; move = 4; }
	            else if (s == Messages.Ez()) { move = 4; }
	            else if (s == Messages.EU())
	            {
	                // The cursor-visibility and crosshair toggles only repaint the screen; the
	                // cursor stays where it is.
	                m_form.IsCursorVisible = !m_form.IsCursorVisible;
	                m_form.InvalidateScreen();
	                return false;
	            }
	            else if (s == Messages.ed())
	            {
	                m_form.CrosshairEnabled = !m_form.CrosshairEnabled;
	                m_form.InvalidateScreen();
	                return false;
	            }
	            /* aid keys */
	            else if (s == Messages.EC()) { LastCommandText = s; this.keypressed_aid (AID_PF1); return true; }
	            else if (s == Messages.Ec()) { LastCommandText = s; this.keypressed_aid (AID_PF2); return true; }
	            else if (s == Messages.ED()) { LastCommandText = s; this.keypressed_aid (AID_PF3); return true; }
	            else if (s == Messages.Ed()) { LastCommandText = s; this.keypressed_aid (AID_PF4); return true; }
	            else if (s == Messages.EE()) { LastCommandText = s; this.keypressed_aid (AID_PF5); return true; }
	            else if (s == Messages.Ee()) { LastCommandText = s; this.keypressed_aid (AID_PF6); return true; }
	            else if (s == Messages.EF()) { LastCommandText = s; this.keypressed_aid (AID_PF7); return true; }
	            else if (s == Messages.Ef()) { LastCommandText = s; this.keypressed_aid (AID_PF8); return true; }
	            else if (s == Messages.EG()) { LastCommandText = s; this.keypressed_aid (AID_PF9); return true; }
	            else if (s == Messages.Eg()) { LastCommandText = s; this.keypressed_aid (AID_PF10); return true; }
	            else if (s == Messages.EH()) { LastCommandText = s; this.keypressed_aid (AID_PF11); return true; }
	            else if (s == Messages.Eh()) { LastCommandText = s; this.keypressed_aid (AID_PF12); return true; }
	            else if (s == Messages.EI()) { LastCommandText = s; this.keypressed_aid (AID_PF13); return true; }
	            else if (s == Messages.Ei()) { LastCommandText = s; this.keypressed_aid (AID_PF14); return true; }
	            else if (s == Messages.EJ()) { LastCommandText = s; this.keypressed_aid (AID_PF15); return true; }
	            else if (s == Messages.Ej()) { LastCommandText = s; this.keypressed_aid (AID_PF16); return true; }
	            else if (s == Messages.EK()) { LastCommandText = s; this.keypressed_aid (AID_PF17); return true; }
	            else if (s == Messages.Ek()) { LastCommandText = s; this.keypressed_aid (AID_PF18); return true; }
	            else if (s == Messages.EL()) { LastCommandText = s; this.keypressed_aid (AID_PF19); return true; }
	            else if (s == Messages.El()) { LastCommandText = s; this.keypressed_aid (AID_PF20); return true; }
	            else if (s == Messages.EM()) { LastCommandText = s; this.keypressed_aid (AID_PF21); return true; }
	            else if (s == Messages.Em()) { LastCommandText = s; this.keypressed_aid (AID_PF22); return true; }
	            else if (s == Messages.EN()) { LastCommandText = s; this.keypressed_aid (AID_PF23); return true; }
	            else if (s == Messages.En()) { LastCommandText = s; this.keypressed_aid (AID_PF24); return true; }
	            else if (s == Messages.Ev()) { LastCommandText = s; this.keypressed_aid (AID_ENTER); return true; }
	            else if (s == Messages.Et()) { LastCommandText = s; this.keypressed_aid (AID_CLEAR); return true; }
	            else if (s == Messages.eE()) { LastCommandText = s; this.keypressed_aid (AID_PA1); return true; }
	            else if (s == Messages.ee()) { LastCommandText = s; this.keypressed_aid (AID_PA2); return true; }
	            else if (s == Messages.eF()) { LastCommandText = s; this.keypressed_aid (AID_PA3); return true; }
	            else if (s == Messages.Eu())
	            {
	                /* enter a character by its code */
	                LastCommandText = Messages.Bn();
	                // The hex dialog starts with the previous entry. A parsed code above 0 is
	                // translated with ToAscii and typed through KeyInput, which applies ToEbcdic
	                // to it again; a code of 0 is ignored.
	                HexInputDialog dlg = new HexInputDialog();
	                dlg.A.Text = last_textBox_hex;
	                if (dlg.ShowDialog() == DialogResult.OK)
	                {
	                    last_textBox_hex = dlg.A.Text;
	                    uint code = m_form.ParseHex(last_textBox_hex);
	                    if (code > 0)
	                    { this.KeyInput(this.ToAscii((byte)code), false, false); }
	                }
	                dlg.Dispose();
	            }
	            else if (s == Messages.eh())
	            {
	                /* first unprotected field */
	                bool searching = true;
	                // First unprotected field: scans from address 0 and puts the cursor on the
	                // cell after the first unprotected field start.
	                pos = 0;
	                while (searching)
	                {
	                    if ((display[pos] & 0x00010000) != 0 && (display[pos] & 0x00002000) == 0)
	                    {
	                        this.CursorAddress = pos;
	                        if (++this.CursorAddress >= BufferSize)
	                        { this.CursorAddress = 0; }
	                        searching = false;
	                    }
	                    pos++;
	                    if (pos >= BufferSize - 1)
	                    { searching = false; }
	                }
	            }
	            else if (s == Messages.EP())
	            {
	                this.InsertMode = !this.InsertMode;
	            }
	            else if (s == Messages.eA())
	            {
	                m_form.OnPrintClick((object)null, (EventArgs)null);
	            }
	            else if (s == Messages.EX())
	            {
	                // Delete before the cursor, in the style of a backspace: like erase_character,
	                // except that the cursor first steps back one cell unless that cell is a field
	                // start. Field-start cells and protected fields are left alone.
	                int fstart = this.goto_start(this.CursorAddress);
	                pos = fstart;
	                if ((this.display[this.CursorAddress] & 0x00010000) != 0)
	                { return false; }
	                if ((this.last_attr & 0x00002000) != 0)	/* protected */
	                { return false; }
	                // In a non-display field the field is cleared with its modified bits from its
	                // first cell to its end on that row, and the cursor goes to the field's first
	                // cell.
	                if (pos != -1 && (this.last_attr & 0x00000C00) == 0x00000C00) /* non-display field */
	                {
		                int fend = this.goto_end3(pos);
		                while (true)
		                {
		                    if (pos == fend)
		                    {
			                    this.display[pos] &= 0xfffffffffffffe00UL;
			                    this.CursorAddress = fstart;
			                    Redraw();
			                    return false;
		                    }
		                    this.display[pos] &= 0xfffffffffffffe00UL;
		                    if (++pos >= this.BufferSize)
		                    { pos = 0; }
		                }
	                }

	                if (this.is_protected(this.CursorAddress))
	                { return false; }

	                pos = this.CursorAddress;
	                // Stepping back from address 0 wraps to the last cell.
	                if (--pos < 0) { pos = BufferSize - 1; }
	                if ((this.display[pos] & 0x00010000) == 0) /* no startfield */
	                { this.CursorAddress = pos; }

	                // When goto_end3 wraps the whole buffer, the end falls back to the last cell
	                // of the original cursor row.
	                int end = this.goto_end3(this.CursorAddress);
	                if (end == -1)
	                { end = (cury + 1) * (this.ScreenColumns) - 1; }

	                pos = this.CursorAddress;
	                while (pos != end)
	                {
	                    next = pos;
	                    if (++next >= BufferSize) { next = 0; }
	                    this.set_modified(pos);
	                    this.display[pos] &= 0xffffffffffffff00;
	                    this.display[pos] |= this.display[next] & 0xff;
	                    pos = next;
	                }

	                this.set_modified(end);
	                this.display[end] &= (UInt64)0xffffffffffffff00;
	                this.Redraw();
	                return true;
	            }
	            else if (s == Messages.Ep())
	            {
	                return this.ClearUnprotectedFields();
	            }
	            else if (s == Messages.EW())
	            {
	                // Newline: the same moves as do_new_line. newline_flag stays set while the
	                // nested next-field command runs, so that command is not recorded a second
	                // time.
	                CursorAddress = CursorAddress / ScreenColumns;
	                CursorAddress = (CursorAddress + 1) * ScreenColumns;
	                if (CursorAddress > 0)
		                CursorAddress--;
	                if (CursorAddress >= BufferSize)
		                CursorAddress = 0;
	                if (CursorAddress + 1 < BufferSize)
	                {
	                    if ((display[CursorAddress + 1] & 0x00010000) == 0x00010000)
		                { CursorAddress++; }
	                }
	                newline_flag = true;
	                if (CursorAddress + 1 < BufferSize && ! is_protected (CursorAddress + 1))
	                {
	                    CursorAddress++;
	                    if ((display[CursorAddress] & 0x00010000) == 0x00010000)
		                { ExecuteCommand(Messages.ea()); }
	                    newline_flag = false;
	                }
	                else
	                {
	                    /* go to first unprotected */
	                    ExecuteCommand(Messages.ea());
	                    newline_flag = false;
	                }
	            }
	            else if (s == Messages.ER())
	            {
	                // KeyInput stores 0x1C and 0x1E untranslated; the first is followed by a move
	                // to the next unprotected field.
	                this.KeyPress((byte)0x1c, false, false); /*FS*/
	                this.ExecuteCommand(Messages.ea());
	            }
	            else if (s == Messages.Er())
	            {
	                this.KeyPress((byte)0x1e, false, false); /*RS*/
	            }
	            else if (s == Messages.EQ())
	            {
	                this.erase_field(true);    /* erase everything */
	            }
	            else if (s == Messages.Eo())
	            {
	                LastCommandText = s;
	                sysreq_on = true;
	                return true;
	            }
	            else if (s == Messages.EO())
	            {
	                LastCommandText = s;
	                attn_on = true;
	                return true;
	            }
	            else if (s == Messages.ea())
	            {
	                /* next unprotected field */
	                bool searching = true;
	                // Next unprotected field: scans forward with wrap from the cursor and puts the
	                // cursor after each unprotected field start found, stopping only when that
	                // cell is not another field start, so empty fields are skipped. The scan ends
	                // after one full circle.
	                pos = this.CursorAddress;
	                int origin = this.CursorAddress;
	                while (searching)
	                {
	                    if ((display[pos] & 0x00010000) != 0 && (display[pos] & 0x00002000) == 0)
	                    {
		                    this.CursorAddress = pos;
		                    if (++this.CursorAddress >= BufferSize)
		                    { this.CursorAddress = 0; }
		                    if ((display[this.CursorAddress] & 0x00010000) == 0)
		                    { searching = false; }
	                    }

	                    if (++pos >= BufferSize) { pos = 0; }
	                    if (pos == origin)
	                    { searching = false; }
	                }
	                if ((this.display[this.CursorAddress] & 0x00010000) != 0 && select)
	                {
	                    this.CursorAddress = origin;   /* original position */
	                }
	            }
	            else if (s == Messages.eB())
	            {
	                /* previous unprotected field */
	                bool searching = true;
	                // Previous field: going backward, the first unprotected field start met is
	                // normally the one of the current field, so it only parks the cursor there;
	                // the next one found ends the search with the cursor after it.
	                bool first = true;
	                pos = this.CursorAddress;
	                int origin = this.CursorAddress;
	                while (searching)
	                {
	                    if ((display[pos] & 0x00010000) != 0 && (display[pos] & 0x00002000) == 0)
	                    {
		                    this.CursorAddress = pos;
		                    if (first)
		                    { first = false; }
		                    else
		                    {
		                        if (++this.CursorAddress >= BufferSize)
		                        { this.CursorAddress = 0; }
		                        if ((display[this.CursorAddress] & 0x00010000) == 0)
		                        { searching = false; }
		                    }
	                    }

	                    if (--pos < 0) { pos = this.BufferSize - 1; }
	                    if (pos == origin)
	                    { searching = false; }
	                }
	                if ((display[this.CursorAddress] & 0x00010000) != 0 && select)
	                {
	                    this.CursorAddress = origin;   /* original position */
	                }
	            }
	            else if (s == Messages.Es())
	            {
	                // Field home: in an unprotected field the cursor goes to the field's first
	                // cell.
	                if (! this.is_protected (this.CursorAddress))
	                {
	                    pos = this.goto_start (this.CursorAddress);
	                    if (pos != -1)
	                    { this.CursorAddress = pos; }
	                }
	            }
	            else if (s == Messages.Ew())
	            {
	                this.erase_character();
	            }
	            else if (s == Messages.Eq() || s == Messages.GM())
	            {
	                // Both names erase from the cursor to the end of an unprotected field.
	                if (! is_protected(this.CursorAddress))
	                { this.erase_field(false); }
	            }
	            else if (s == Messages.ES())
	            {
	                /* end of the text in the field */
	                if (! this.is_protected(this.CursorAddress))
	                {
	                    // End of text: first finds the next field start going forward and puts the
	                    // cursor on the cell before it; if the screen has none, the cursor goes to
	                    // 0 and the second step is skipped. From there it walks back over cells
	                    // holding 0 or 0x40 and lands one past the last other character. Text in
	                    // 81-82, nulls in 83-89 and a field start at 90 leave the cursor at 83; an
	                    // all-blank field leaves it on the field's first cell.
	                    bool searching = true;
	                    int origin = this.CursorAddress;
	                    int end = this.CursorAddress;
	                    while (searching)
	                    {
	                        if ((display[end] & 0x00010000) != 0)
	                        {
		                        this.CursorAddress = end;
		                        if (--this.CursorAddress < 0)
		                        { this.CursorAddress = BufferSize - 1; }
		                        searching = false;
	                        }
	                        if (++end >= BufferSize) { end = 0; }
	                        if (end == this.CursorAddress)
	                        { searching = false; }
	                    }
	                    if (end == this.CursorAddress)  // only one field
	                    { this.CursorAddress = 0; }

	                    if (this.CursorAddress != 0)
	                    {
	                        end = this.CursorAddress;
	                        searching = true;
	                        while (searching)
	                        {
	                            if ((display[end] & 0x00010000) == 0)
	                            {
		                            if ((display[end] & 0xff) == 0 || (display[end] & 0xff) == 0x40)
		                            {
		                                end--;
		                                if (end >= 0)
		                                    continue;
		                                searching = false;
		                                this.CursorAddress = origin;
		                                continue;
		                            }
	                            }
	                            if (end + 1 < BufferSize &&
		                            (display[end + 1] & 0x00010000) == 0)
	                            { end++; }
	                            this.CursorAddress = end;
	                            searching = false;
	                        }
	                    }
	                }
	            }
	            else if (s == Messages.ET())
	            {
	                /* end of the field */
	                if (! this.is_protected(this.CursorAddress))
	                {
	                    // End of field: in an unprotected field the cursor goes to the cell before
	                    // the next field start, or to 0 when the screen has none.
	                    bool searching = true;
	                    int end = this.CursorAddress;
	                    while (searching)
	                    {
	                        if ((display[end] & 0x00010000) != 0)
	                        {
		                        this.CursorAddress = end;
		                        if (--this.CursorAddress < 0)
		                        { this.CursorAddress = BufferSize - 1; }
		                        searching = false;
	                        }
	                        if (++end >= BufferSize) { end = 0; }
	                        if (end == this.CursorAddress)
	                        { searching = false; }
	                    }
	                    if (end == this.CursorAddress)
	                    { this.CursorAddress = 0; }
	                }
	            }

	            // Movement keeps the other coordinate and wraps on its own axis: row up from 0
	            // goes to the last row, and column right past the last column goes to column 0 of
	            // the same row.
	            if (move == 1)
	            {
	                for (int n = 0; n < repeat; n++)
	                {
	                    if (--cury < 0)
	                    { cury = this.ScreenRows - 1; }
	                }
	                this.CursorAddress = curx + cury * this.ScreenColumns;
	            }
	            else if (move == 2)
	            {
	                for (int n = 0; n < repeat; n++)
	                {
	                    if (++cury >= this.ScreenRows)
	                    { cury = 0; }
	                }
	                this.CursorAddress = curx + cury * this.ScreenColumns;
	            }
	            else if (move == 3)
	            {
	                for (int n = 0; n < repeat; n++)
	                {
	                    if (++curx >= this.ScreenColumns)
	                    { curx = 0; }
	                }
	                this.CursorAddress = curx + cury * this.ScreenColumns;
	            }
	            else if (move == 4)
	            {
	                for (int n = 0; n < repeat; n++)
	                {
	                    if (--curx < 0)
	                    { curx = this.ScreenColumns - 1; }
	                }
	                this.CursorAddress = curx + cury * this.ScreenColumns;
	            }

	            // A selecting move passes the old and new column and row to the form, but only
	            // while m_form.IsInsertMode is set.
	            if (move != 0 && m_form.IsInsertMode && select)
	            {
	                m_form.HandleMouseSelection(tmpcurx, tmpcury, curx, cury);
	            }

	        return false;
        }

        /// <summary>
        /// Stores the AID in aidkey and clears the whole screen for CLEAR (0x6D). Unless
        /// m_form.EnterUsesReset or IsTraceEnabled is set, input stops being accepted; then the
        /// read reply is built. BuildReadReply returns without building anything under those same
        /// two flags.
        /// </summary>
        private bool keypressed_aid(int aid)
        {
	            aidkey = aid;
	            if (aidkey == 0x6d)
	            {
	                /* clear buffer */
	                this.EraseBuffer(true, this.BufferSize);
	                this.Redraw();
	            }
	            if (! m_form.EnterUsesReset && ! m_form.IsTraceEnabled)
	            { this.KeyboardLocked = false; }
	            this.BuildReadReply(this.aidkey);
	            return true;
        }

        /// <summary>
        /// Entry for one typed byte that also sends any reply at once through SendEscaped.
        /// </summary>
        public void KeyPress(byte ekey, bool control, bool shifted)
        {
	            if (m_form.IsLogging)
	            {
	                // While m_form.IsLogging is set and bit 0x00400000 of InputStateFlags is on,
	                // bytes 0x2C and 0x2E are swapped before anything else happens.
	                bool comma = (m_form.InputStateFlags & 0x00400000) == 0x00400000;
		            if (ekey == (byte)'\x2c' && comma)
		            { ekey = (byte)'\x2e'; }
		            else if (ekey == (byte)'\x2e' && comma)
			        { ekey = (byte)'\x2c'; }
	            }
	            if (this.keypressed_normal(ekey, control, shifted))
	            {
	                byte[] z = this.TakeResponse();
	                if (z.Length != 0)
	                { m_form.SendEscaped(z, z.Length); }
	            }
        }

        /// <summary>
        /// Outside m_form.ApplicationKeypadMode the key never touches the screen; it becomes a
        /// one-byte reply. In keypad mode, a key that arrives while input is not accepted is queued
        /// under IsAutoScroll or refused otherwise; an accepted key is recorded and typed through
        /// KeyInput. Returns the response flag, which tells KeyPress whether to send.
        /// </summary>
        private bool keypressed_normal(int ekey, bool control, bool shifted)
        {
	            this.InputInhibited = false;
	            this.ProtectedAttempt = false;

	            if (! m_form.ApplicationKeypadMode)
	            {
		            ResponseBytes = new byte[1];
		            ResponseBytes[0] = (byte)ekey;
		            response = true;
		            response_size = 1;
		            return response;
	            }

	            if (! this.KeyboardLocked)
	            {
		            if (m_form.IsAutoScroll)
		            {
		                if (this.Recording)
		                { this.insert_record (ekey, control, shifted, 0, null); }
		                this.insert_ahead (ekey, control, shifted, 0, 0, null);
		                m_form.UpdateStatusBar(); /* beep */
		            }
		            else
		            {
		                this.InputInhibited = true;
		                this.ProtectedAttempt = false;
		            }
		            return false;
	            }

	            if (this.Recording)
	                { this.insert_record(ekey, control, shifted, 0, null); }

	            this.KeyInput((byte)ekey, control, shifted);
	            return this.response;
        }

        /// <summary>
        /// Types one byte at the cursor. In an unprotected data cell it either overtypes or, in
        /// insert mode in a displayed field, shifts the field's text right; then it marks the field
        /// modified and moves the cursor. A key on a field-start cell or in a protected field only
        /// sets InputInhibited.
        /// </summary>
        public void KeyInput(byte by, bool control, bool shifted)
        {
	            /* really type a key */

	            int start;
	            int tab_at = -1;
	            bool finished;

	            bool update_at_end = false;
	            if (! this.is_protected(this.CursorAddress))
	            {
		            if ((display[this.CursorAddress] & 0x00010000) != 0)
		            {
		                /* in start field */
		                this.InputInhibited = true;
		                return;
		            }
		            update_at_end = true;

		            start = this.goto_start(this.CursorAddress);

		            // A byte at or above 'A' in a numeric field is refused while m_form.ShowCursor
		            // is set; digits and other lower codes pass.
		            if ((int)by >= (int) 'A' && (this.last_attr & 0x00001000) == 0x00001000 && m_form.ShowCursor)
		            {
		                /* numeric field */
		                this.InputInhibited = true;
		                ProtectedAttempt = true;
		                return;
		            }

		            // tab_at names the single cell to refresh at the end after overtyping in a
		            // displayed field; insert and non-display typing use a full Redraw.
		            if (! this.InsertMode && ((this.last_attr & 0x00000C00) != 0x00000C00))
		            { tab_at = this.CursorAddress; }

		            // Non-display fields always overtype, even in insert mode.
		            if (! this.InsertMode || ((this.last_attr & 0x00000C00) == 0x00000C00))
		            {
		                /* overtype */
		                this.display[this.CursorAddress] &= 0xffffffffffffff00;
		                // 0x1C and 0x1E are stored as they are; every other byte goes through
		                // ToEbcdic.
		                if (by == 0x1c || by == 0x1e)	/* no code conversion */
		                { this.display[this.CursorAddress] |= by; }
		                else
		                { this.display[this.CursorAddress] |= this.ToEbcdic(by); }
		                // set_modified comes after the store because it ignores null cells.
		                this.set_modified(this.CursorAddress);

		                if (++this.CursorAddress >= BufferSize)
		                    this.CursorAddress = 0;
		                // The cursor has reached the next field start. With
		                // m_form.IsToolbarVisible false the cursor skips on: a start with both
		                // protected and numeric bits (0x3000) jumps to the next unprotected field,
		                // and any other start puts the cursor after it unless that cell is another
		                // field start. The screen is redrawn in full and tab_at is not used.
		                if ((display[this.CursorAddress] & 0x00010000) != 0)
		                {
		                    finished = true;
		                    int nr = this.CursorAddress;
		                    if (false == m_form.IsToolbarVisible)	/* autoskip */
		                    {
		                        while (finished)
		                        {
		                            if ((display[nr] & 0x00010000) != 0 && (display[nr] & 0x00003000) == 0x00003000)
		                            {
		                                /* autoskip field */
			                            this.CursorAddress = nr;
			                            finished = false;
			                            this.ExecuteCommand(Messages.ea());
		                            }
		                            else if ((display[nr] & 0x00010000) != 0 && (display[nr] & 0x00003000) != 0x00003000)
		                            {
			                            int temp = this.CursorAddress;
			                            this.CursorAddress = nr;
			                            if (++(this.CursorAddress) >= this.BufferSize)
				                            this.CursorAddress = 0;
			                            /* skip fields without text */
			                            if ((display[this.CursorAddress] & 0x00010000) == 0)
			                            { finished = false; }
			                            else
			                            { this.CursorAddress = temp; }
		                            }

		                            if (++nr >= BufferSize)
		                            { nr = 0; }
		                            if (nr == this.CursorAddress)
		                            { finished = false; }
		                        }
		                    }

		                    this.Redraw();
		                    return;
		                }
		            }
		            else
		            {
		                /* insert */
		                int end = this.goto_end2(this.CursorAddress);
		                // An end cell other than the cursor that holds a character other than 0 or
		                // 0x40 means the field is full, and the key is refused.
		                if (end != -1)
		                {
		                    if (end != this.CursorAddress && (this.display[end] & 0x000000ff) != 0	/* empty */
			                    && (this.display[end] & 0x000000ff) != 0x40)
		                    {
		                        this.InputInhibited = true;     /* overflow condition */
		                        return;
		                    }

		                    // Shifts the cells from end back to the cursor one place right, each
		                    // taking its left neighbour's character; the cursor cell then receives
		                    // the new key.
		                    start = end;
		                    while (start != this.CursorAddress)
		                    {
		                        int mover = start;
		                        if (--mover < 0)
		                            { mover = BufferSize - 1; }
		                        this.set_modified(start);
		                        this.display[start] &= 0xffffffffffffff00;
		                        this.display[start] |= this.display[mover] & 0xff;
		                        if (--start < 0)
		                            { start = BufferSize - 1; }
		                    }
		                }

		                this.display[this.CursorAddress] &= 0xffffffffffffff00;
		                this.display[this.CursorAddress] |= this.ToEbcdic(by);
		                this.set_modified(this.CursorAddress);

		                // The cursor advances unless the next cell is a field start, so it stays
		                // on the last cell of a full field.
		                int next = this.CursorAddress;
		                if (++next >= BufferSize)
		                    { next = 0; }
		                if ((display[next] & 0x00010000) == 0)
		                    { this.CursorAddress = next; }
		            }
	            }
	            else
				{
		        	this.InputInhibited = true;
				}

				if (update_at_end)
				{
		            // After an overtype in a displayed field only the typed cell, tab_at, is
		            // refreshed; tab_at is the address the cursor had before it advanced.
		            if (tab_at != -1)
		            {
		                this.update_vram_pos(tab_at);
		                return;
		            }
		            this.Redraw();
				}
			}

        /// <summary>
        /// Counts type-ahead entries by stepping from AheadReadIndex to AheadWriteIndex with wrap;
        /// read index 1998 and write index 2 give 4.
        /// </summary>
        public int QueuedCount()
        {
	        var tmp = 0;
	        var index = this.AheadReadIndex;

	        while (index != this.AheadWriteIndex)
	        {
	            tmp = tmp + 1;
	            if (++index >= MAX_AHEAD)
	            { index = 0; }
	        }

	        return tmp;
        }
        /// <summary>
        /// 64 bytes indexed by the low six bits of a field attribute; the Read Buffer reply sends
        /// the looked-up byte after each SF order.
        /// </summary>
        private static readonly byte[] sf_code_table = new byte[]
        {
	        0x40, 0xc1, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9,
	        0x4a, 0x4b, 0x4c, 0x4d, 0x4e, 0x4f, 0x50, 0xd1, 0xd2, 0xd3,
	        0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0x5a, 0x5b, 0x5c, 0x5d, 0x5e,
	        0x5f, 0x60, 0x61, 0xe2, 0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9,
	        0x6a, 0x6b, 0x6c, 0x6d, 0x6e, 0x6f, 0xf0, 0xf1, 0xf2, 0xf3, 0xf4,
	        0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0x7a, 0x7b, 0x7c, 0x7d, 0x7e, 0x7f
        };
    }
}
