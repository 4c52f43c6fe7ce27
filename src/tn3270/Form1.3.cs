/*
 * Handles the terminal window's timer tick, mouse, keyboard and clipboard work. Pixel positions
 * are mapped to 1-based cell coordinates by get_xcor and get_ycor. The shared mouse_start and
 * mouse_stop fields hold a rectangular selection: the mouse handlers set it, rewrite_small redraws
 * it, and do_copy_clipboard turns it into plain text and a CSV stream. Paste handlers feed
 * clipboard characters into xvt one keystroke at a time, then read what xvt has queued and pass it
 * to send_to_net. Clicks on cells carrying a particular vram bit act as hotspots that open a
 * browser or press a function or PA key.
 */
namespace tn3270
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;

    using tn3270.tcp;
    using tn3270.xvt;
    using System.Media;
    using System.Text;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs once per timer tick. It advances the connecting progress dots, flips the blink
        /// phase, and counts ticks toward a keep-alive.
        /// </summary>
        private void OnTimer(Object sender, EventArgs args)
        {


            // Clearing this here means OnMouseDown treats a click as a focus-only click only when
            // it arrives before the next tick.
            just_got_focus = false;

            // A positive counter marks a connection attempt in progress. For example, a counter of
            // 2 becomes 3 on this tick, and the loop then adds three dots, giving "Connecting
            // ...". The loop caps the display at 24 dots.
            if (connect_time_counter > 0)
            {
                connect_time_counter++;
                status_menutext.Text = "Connecting ";
                for (int n = 0; n < 24; n++)
                {
                    if (n < connect_time_counter)
                    {
                        status_menutext.Text = status_menutext.Text + ".";
                    }
                }
            }


            // The blink phase flips every tick, so blinking cells alternate between ticks. A
            // redraw happens only when blink attributes are in use.
            blink_mode = !blink_mode;

            if (blink_in_use())
            {
                rewrite_small();
            }

            update_toolbar_status();

            // Once the tick count exceeds KEEP_ALIVE_INTERVAL it resets. A keep-alive is then sent
            // only when all of these hold: the current session entry asks for one, that entry does
            // not use SSL, and a live connection exists.
            keep_alive_counter++;
            if (keep_alive_counter > KEEP_ALIVE_INTERVAL)
            {
                keep_alive_counter = 0;


                // This check keeps my_session inside connect_ary before it is used as an index.
                if (my_session < MAX_SESSIONS)
                {
                    if (connect_ary[my_session].send_keep_alive)
                    {
                        if (connect_ary[my_session].use_ssl == false)
                        {
                            if (mytcp != null)
                                if (mytcp.has_connection())
                                    mytcp.m_netop.keep_alive();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When connected and param_wheel is set, each wheel event presses one key, whatever the
        /// size of the delta. Rolling down (negative delta) presses NEXT and rolling up presses
        /// PREVIOUS. The base handler runs in every case.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (mytcp != null)
                if (mytcp.has_connection())
                {
                    int sign = e.Delta;
                    if (param_wheel)
                    {
                        if (sign < 0)
                        {
                            do_toolbar_key("NEXT");

                        }
                        else
                        {
                            do_toolbar_key("PREVIOUS");

                        }
                    }

                }

            base.OnMouseWheel(e);
        }


        /// <summary>
        /// Converts a pixel x to a 1-based column. For example, with charwidth 8, pixels 0 to 7
        /// give column 1 and pixel 20 gives column 3. There is no upper clamp, so callers limit the
        /// result to vt_width.
        /// </summary>
        int get_xcor(int x)
        {


            int tx = x / charwidth;
            tx++;

            return tx;
        }

        /// <summary>
        /// Mouse y is measured from the top of the client area, so the height of each visible strip
        /// is subtracted first. For example, with a visible 24-pixel menu, charheight 16 and y 60,
        /// the row is 36/16+1 = 3. Integer division truncates toward zero, so a y from -15 to 15
        /// after subtraction still maps to row 1.
        /// </summary>
        int get_ycor(int y)
        {


            if (toolStrip1.Visible == true)
            {
                y = y - toolStrip1.Size.Height;

            }
            if (menuStrip1.Visible == true)
            {
                y = y - menuStrip1.Size.Height;
            }

            int ty = y / charheight;

            ty++;

            return ty;
        }

        /// <summary>
        /// Takes 0-based cell positions and makes them 1-based. The first call anchors the
        /// selection at the old point and does not clamp. Later calls move only the stop corner,
        /// clamped to the screen size.
        /// </summary>
        public void do_arrow_select(int oldx, int oldy, int x, int y)
        {
            oldx++;
            oldy++;
            x++;
            y++;
            if (mouse_active == false)
            {
                mouse_active = true;
                mouse_start_x = oldx;
                mouse_start_y = oldy;
                mouse_stop_x = x;
                mouse_stop_y = y;
                rewrite_small();
            }
            else
            {
                if (x > vt_width)
                    x = vt_width;

                if (y > vt_height)
                    y = vt_height;

                mouse_stop_x = x;
                mouse_stop_y = y;

                rewrite_small();
            }
        }

        /// <summary>
        /// Sets the selection to the whole screen, from column and row 1 to vt_width and vt_height.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mouse_active = true;
            mouse_stop_y = vt_height;
            mouse_start_y = 1;
            mouse_stop_x = vt_width;
            mouse_start_x = 1;

            rewrite_small();
        }

        /// <summary>
        /// my_paste_csv returns false in four cases: record mode, no CSV data on the clipboard, a
        /// read error, or empty CSV text. Each of these shows this message.
        /// </summary>
        private void pasteInExcelCSVFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool success = my_paste_csv();
            if (success == false)
            {
                string t = "No Excel (CSV) data in the clipboard";
                MessageBox.Show(t, "Kestrel tn3270", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Pastes the clipboard's CSV data as keystrokes. Text inside double quotes is typed
        /// literally, and the quote characters themselves are never typed. A separator outside
        /// quotes presses NEXT; the separator is a comma, or also a semicolon when param_eu_paste
        /// is set. Carriage returns are dropped, and the KEEP_ALIVE_INTERVAL byte steps down a row.
        /// </summary>
        bool my_paste_csv()
        {
            if (xvt.record_mode)
            {
                return false;
            }

            string trf = null;
            try
            {
                IDataObject iData = Clipboard.GetDataObject();
                // When no CSV format is present, trf stays null and the check after the try block
                // returns false.
                if (iData.GetDataPresent(DataFormats.CommaSeparatedValue))
                {
                    
                    
                    // The CSV stream is decoded with param_encoding. The copy side in
                    // do_copy_clipboard encodes with the same setting, so the two stay in step.
                    Encoding us = Encoding.GetEncoding(this.param_encoding);

                    StreamReader sr = new StreamReader( (Stream)iData.GetData(DataFormats.CommaSeparatedValue),us);
                    trf = sr.ReadToEnd();

                    
                    sr.Close();

                    if ((trf == null) || (trf.Length == 0))
                        return false;

                }
            }
            catch (Exception se)
            {
                return false;
            }
            if (trf == null)
                return false;

            global_paste_mode = true;
            int peger = this.xvt.get_peger();
            global_paste_mode = true;
            if (trf.Length > 0)
            {
                byte[] ar = this.xvt.StrToByteArray(trf);

                int mflag = 0;

                // Trace for `"a,b",c`. The first quote sets mflag to 1. Then a, the comma and b
                // are typed, because the comma is inside quotes. The next quote sets mflag back to
                // 0. The comma after it presses NEXT, and c is typed. A doubled quote toggles
                // mflag twice and types nothing.
                for (int n = 0; n < ar.Length; n++)
                {
                    if (ar[n] == 0x22)
                    {
                        if (mflag != 0)
                            mflag = 0;
                        else
                            mflag++;
                    }
                    else if ( (((ar[n] == 0x2c) && (mflag == 0)) ) ||
                              ((mflag == 0) && (param_eu_paste) && ( ar[n] == 0x3b)
                             )
                           )
                    { 
                        this.xvt.keypress_3270("NEXT");
                    }
                    else
                        if ((ar[n] != 0xd) && (ar[n] != KEEP_ALIVE_INTERVAL))
                    {
                        this.xvt.keypress_3270_simpel(ar[n], false, false);
                    }
                    else
                        if (ar[n] == KEEP_ALIVE_INTERVAL)
                        {
                            // Before DOWN is pressed, this restores the value that get_peger gave
                            // at the start of the paste or after the previous row byte. The new
                            // value is then recorded for the next row.
                            this.xvt.set_peger(peger);
                            this.xvt.keypress_3270("DOWN");

                            peger = this.xvt.get_peger();

                        }
                }
            }

            // Whatever xvt queued while the keystrokes were applied is read once at the end and
            // sent to the host.
            byte[] h2 = this.xvt.read();
            check_attn_sysreq();
            if (h2 != null)
            {
                if (h2.Length > 0)
                    send_to_net(h2, h2.Length);
            }


            update_statusline();

            global_paste_mode = false;

            return true;

        }
        /// <summary>
        /// Plain-text paste. Record mode only beeps. Any selection is cleared first. A call with a
        /// null EventArgs tries the CSV path first when param_paste_csv is set, and falls back to
        /// plain text if that returns false.
        /// </summary>
        private void pasteToolStripButton_Click(object sender, EventArgs e)
        {
            if (xvt.record_mode)
            {
                SystemSounds.Asterisk.Play();
                return;
            }

            mouse_active = false;
            rewrite_small();


            if ((e == null) && (param_paste_csv == true))
            {
                if (my_paste_csv() == true)
                    return;
            }

            string trf;
            try
            {
                // GetData gives null when there is no text on the clipboard, and an exception when
                // the clipboard cannot be read. Both cases end the paste silently.
                trf = (string)Clipboard.GetData(DataFormats.Text);
            }
            catch (Exception ddl)
            { 
               return;
            }

            if (trf == null)
                return;


            int peger = this.xvt.get_peger();
         
            mylparam = 0;
            // Unlike the CSV path, global_paste_mode stays false while plain text is typed.
            global_paste_mode = false;
            if (trf.Length > 0)
            {
                byte[] ar = this.xvt.StrToByteArray(trf);
                for (int n = 0; n < ar.Length; n++)
                {
                    // No separator or quote handling is done here. Every byte except a carriage
                    // return and the KEEP_ALIVE_INTERVAL byte is typed as it stands.
                    if ((ar[n] != 0xd) && (ar[n] != KEEP_ALIVE_INTERVAL))
                    {
                        this.xvt.keypress_3270_simpel(ar[n], false, false);
                    }
                    else
                        if (ar[n] == KEEP_ALIVE_INTERVAL)
                        {
                            this.xvt.set_peger(peger);
                            this.xvt.keypress_3270("DOWN");

                            peger = this.xvt.get_peger();

                        }
                }
            }

            byte[] h = this.xvt.read();
            check_attn_sysreq();
            if (h != null)
            {
                if (h.Length > 0)
                    send_to_net(h, h.Length);
            }

            update_statusline();
        }

        /// <summary>
        /// Copies the selection and appends it to the text and CSV already on the clipboard,
        /// instead of replacing them.
        /// </summary>
        private void appendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            do_copy_clipboard(true);

        }

        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            // With no active selection, a cut does nothing.
            if (mouse_active == false)
                return;

            int dy_start;
            int dy_stop;
            int dx_start;
            int dx_stop;
            // This orders the selection so that the loops run from top to bottom and from left to
            // right: rows and columns are each ordered on their own, so a drag in any direction
            // spans the rectangle between its two points.
            if (mouse_start_y > mouse_stop_y)
            {
                dy_start = mouse_stop_y;
                dy_stop = mouse_start_y;

                dx_start = Math.Min(mouse_start_x, mouse_stop_x);
                dx_stop = Math.Max(mouse_start_x, mouse_stop_x);
            }
            else
                if (mouse_start_y < mouse_stop_y)
                {
                    dy_start = mouse_start_y;
                    dy_stop = mouse_stop_y;

                    dx_start = Math.Min(mouse_start_x, mouse_stop_x);
                    dx_stop = Math.Max(mouse_start_x, mouse_stop_x);
                }
                else
                {
                    dy_start = dy_stop = mouse_start_y;



                    if (mouse_start_x > mouse_stop_x)
                    {
                        dx_start = mouse_stop_x;
                        dx_stop = mouse_start_x;
                    }
                    else
                    {
                        dx_start = mouse_start_x;
                        dx_stop = mouse_stop_x;
                    }
                }


            do_copy_clipboard(false);
            // A copy that failed leaves the selection, and nothing is blanked.
            if (mouse_active)
                return;

            // Insert mode is turned off so each typed space overwrites its cell rather than
            // shifting the rest of the field.
            this.xvt.insert_mode = false;
            // Each cell of the rectangle is blanked by moving the cursor there and typing a space
            // through xvt. What a protected cell accepts is left to xvt.
            for (int y = dy_start; y <= dy_stop; y++)
            {
                for (int x = dx_start; x <= dx_stop; x++)
                {
                    this.xvt.new_cursor(x, y);
                    this.xvt.keypress_3270_simpel(0x20, false, false);
                }
            }

            this.xvt.keyboard_bug = false;
            this.xvt.numeric_bug = false;

        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            do_copy_clipboard(false);

        }

        /// <summary>
        /// Puts two formats in one DataObject: plain text of the rectangle, and a CSV stream where
        /// each run of cells between delimiter cells becomes a quoted field. mouse_active is
        /// cleared only on success, so callers such as the cut handler can see whether anything was
        /// copied.
        /// </summary>
        private void do_copy_clipboard(bool append_mode)
        {
            int dy_start;
            int dy_stop;
            int dx_start;
            int dx_stop;

            string toClipboard2 = "";

            if (mouse_active == false)
                return;

            // This ordering matches the one in cutToolStripButton_Click. The cut handler blanks
            // its own copy of the rectangle, so both must change together.
            if (mouse_start_y > mouse_stop_y)
            {
                dy_start = mouse_stop_y;
                dy_stop = mouse_start_y;

                dx_start = Math.Min(mouse_start_x, mouse_stop_x);
                dx_stop = Math.Max(mouse_start_x, mouse_stop_x);
            }
            else
                if (mouse_start_y < mouse_stop_y)
                {
                    dy_start = mouse_start_y;
                    dy_stop = mouse_stop_y;

                    dx_start = Math.Min(mouse_start_x, mouse_stop_x);
                    dx_stop = Math.Max(mouse_start_x, mouse_stop_x);
                }
                else
                {
                    dy_start = dy_stop = mouse_start_y;



                    if (mouse_start_x > mouse_stop_x)
                    {
                        dx_start = mouse_stop_x;
                        dx_stop = mouse_start_x;
                    }
                    else
                    {
                        dx_start = mouse_start_x;
                        dx_stop = mouse_stop_x;
                    }
                }

            if (append_mode)
            {
                try
                {
                    toClipboard2 = (string)Clipboard.GetData(DataFormats.Text);


                }
                catch (Exception ddl)
                {
                   
                }
            }
            // A failed GetData read while appending leaves the string empty, so the copy still
            // goes ahead. A null result from GetData, with no text there, is taken as empty too.
            if (toClipboard2 == null)
                toClipboard2 = "";




            // l is a two-byte scratch buffer turned into text by xvt.ByteArrayToStr. When
            // appending to existing text, a carriage return plus KEEP_ALIVE_INTERVAL byte pair
            // separates the old text from the new rows.
            byte[] l = new byte[2];
            if ((append_mode) && (toClipboard2.Length > 0))
            {
                l[0] = 0xd;
                l[1] = KEEP_ALIVE_INTERVAL;
                toClipboard2 += this.xvt.ByteArrayToStr(l, 0, 2);
            }
            

            for (int py = dy_start; py <= dy_stop; py++)
            {
                for (int px = dx_start; px <= dx_stop; px++)
                {
                    // read returns the whole cell as a ulong. Only the low byte is kept as the
                    // character, and the higher attribute bits are dropped.
                    ulong t = read(py, px);

                    l[0] = (byte)(t & 0xff);

                    toClipboard2 += this.xvt.ByteArrayToStr(l, 0, 1);
                }
                // The row-break pair goes only between rows, so the text has no trailing break.
                if (py < dy_stop)
                {
                    l[0] = 0xd;
                    l[1] = KEEP_ALIVE_INTERVAL;
                    toClipboard2 += this.xvt.ByteArrayToStr(l, 0, 2);
                }
            }

            DataObject o = new DataObject();
            o.SetData(DataFormats.Text, true, toClipboard2);


            //-------------------------------------------------------
            // Described here how to set multiple text data
            // http://msdn.microsoft.com/en-us/library/vstudio/ms649013%28v=vs.90%29.aspx
            //-------------------------------------------------------
            string toClipboard = "";
            
            // In append mode, the existing CSV text becomes the start of the new CSV, and the new
            // rows are added directly after it.
            if (append_mode)
            {
                try
                {
                    IDataObject iData = Clipboard.GetDataObject();

                    if (iData.GetDataPresent(DataFormats.CommaSeparatedValue))
                    {
                        

                        
                        Encoding us = Encoding.GetEncoding(this.param_encoding);

                        StreamReader sr = new StreamReader((Stream)iData.GetData(DataFormats.CommaSeparatedValue),us);
                        toClipboard = sr.ReadToEnd();

                        sr.Close();
                    }
                }
                catch (Exception ddl)
                {
                  
                }
            } 


            
            // The separator follows param_eu_paste, the same setting my_paste_csv uses to accept a
            // semicolon.
            string separetor ;
            if (param_eu_paste)
                separetor = ";";
            else
                separetor = ",";

            // Trace for one row, with D standing for a cell whose byte equals VRAM_MAX_Y. For the
            // cells a b D c, cell a opens `"a`, and b gives `"ab`. D closes the field as `"ab"`
            // and sets append_flag. Cell c adds the separator and `"c`, and the end of the row
            // closes it, giving `"ab","c"`. Leading or repeated D cells add nothing.
            for (int py = dy_start; py <= dy_stop; py++)
            {

                // xstart_flag true means no field is open. append_flag becomes true once a field
                // has closed on this row, so the next field is preceded by a separator.
                bool xstart_flag = true;
                bool append_flag = false;
                for (int px = dx_start; px <= dx_stop; px++)
                {
                    ulong t = read(py, px);

                    l[0] = (byte)(t & 0xff);

                    bool ignore_next_flag = false;
                    if ((dx_start == px) || (px == 1))
                        ignore_next_flag = false;

                    if ((ignore_next_flag == false) && (l[0] == VRAM_MAX_Y))
                    {
                        if (xstart_flag == false)
                        {

                            append_flag = true;
                            xstart_flag = true;
                            toClipboard += "\"";
                        }

                    }
                    else
                    {
                        // Double-quote cells are dropped from the CSV, so field contents never
                        // hold a quote that would break the quoting.
                        if (l[0] != 0x22)
                        {

                            if (xstart_flag == true)
                            {
                                xstart_flag = false;
                                if (append_flag == true)
                                {
                                    toClipboard += separetor;
                                }

                                toClipboard += "\"";
                                toClipboard += this.xvt.ByteArrayToStr(l, 0, 1);
                            }
                            else
                            {
                                toClipboard += this.xvt.ByteArrayToStr(l, 0, 1);
                            }
                        }
                    }

                }
                // A field still open at the end of the row gets its closing quote here.
                if (xstart_flag == false)
                    toClipboard += "\"";

                if (py < dy_stop)
                {
                    l[0] = 0xa;
                    toClipboard += this.xvt.ByteArrayToStr(l, 0, 1);
                }
            }
            // The CSV format is added only when some field was produced. A selection holding only
            // delimiter cells therefore yields text alone.
            if ((toClipboard != null) && (toClipboard.Length > 0))
            {
                Encoding us = Encoding.GetEncoding(this.param_encoding);
                byte[] It = us.GetBytes(toClipboard);
                MemoryStream clipboardStream = new MemoryStream(It);
                o.SetData(DataFormats.CommaSeparatedValue, true, clipboardStream);
            }

            try
            {
                // The second argument true keeps the data on the clipboard after the application
                // exits. A clipboard held by another process makes this throw: the selection then
                // stays, so a cut sees that nothing was copied.
                Clipboard.SetDataObject(o, true);
            }
            catch (Exception ddl)
            {
                return;
            }
            // This point is reached only after SetDataObject succeeded. Clearing mouse_active here
            // is what the cut handler tests.
            mouse_active = false;
            update_toolbar_status();
            rewrite_small();
        }


        /// <summary>
        /// Only sets screen_capture_flag and forces a full redraw. The capture itself is left to
        /// code that reads the flag.
        /// </summary>
        private void copy_screen_to_clipboard_as_img(Object sender, EventArgs e)
        {
            screen_capture_flag = true;
            rewrite_all();
        }

        /// <summary>
        /// Captures this window by its Handle as a bitmap. If the capture throws or returns null,
        /// the empty DataObject is still placed on the clipboard. A click sound plays when
        /// param_bell is set.
        /// </summary>
        private void copy_screen_to_clipboard_as_img_from_paint()
        {
            DataObject o = new DataObject();
            try
            {
                ScreenCapture capture = new ScreenCapture();

                System.Drawing.Image img;
                img = capture.CaptureWindow(Handle);

                if (img != null)
                    o.SetData(DataFormats.Bitmap, true, img);
            }
            catch (Exception ddl)
            {
 
            }
            try
            {
                Clipboard.SetDataObject(o, true);
            }
            catch (Exception ddl)
            {
            }
            if (param_bell)
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(tn3270.Properties.Resources.click);
                player.Play();
            }
        }


        private void runexplorer(string t)
        {
            try
            {
                // Process.Start hands the URL to the shell. Any failure is reported with the
                // exception text.
                System.Diagnostics.Process.Start(t);
            }
            catch (Exception ddl)
            {
                MessageBox.Show("Failed to load the Web browser program: " + ddl);
            }
        }


        private void run_hotkey(int fkey)
        {
            // The number becomes a key name; for example, 12 gives "F12".
            do_toolbar_key("F" + fkey);
            update_statusline();
        }


        /// <summary>
        /// Starting at column x, walks left and then right over cells that carry the 0x8000000 bit.
        /// Each such cell gets the 0x10000000 bit and is marked for redraw. The left walk never
        /// touches column 0, and the right walk stops before vt_width.
        /// </summary>
        private void mark_hotspot_down(int y, int x)
        {


            for (int p = x; p > 0; p--)
            {
                if ((vram[y, p] & 0x8000000) != 0x8000000)
                    break;

                vram[y, p] |= 0x10000000;
                vram_rewrite_flag[y, p] = 1;
            }

            for (int p = x; p < (vt_width); p++)
            {
                if ((vram[y, p] & 0x8000000) != 0x8000000)
                    break;

                vram[y, p] |= 0x10000000;
                vram_rewrite_flag[y, p] = 1;
            }

            // Flags this row so the redraw code picks up the marked cells.
            d_status[y] = true;

        }

        /// <summary>
        /// Works in this order: record-mode beep, abort a pending connect, right-click context
        /// menu, focus-only click, clamping, hotspot actions, and otherwise a new selection anchor.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {

            int x = get_xcor(e.X);
            int y = get_ycor(e.Y);

            if (xvt.record_mode)
            {
                SystemSounds.Asterisk.Play();
                return;
            }

            // A click while connecting aborts the attempt. The click is then still handled by the
            // code below.
            if (status_menutext.Text.StartsWith("Connecting"))
            {
                connect_time_counter = 0;
                status_menutext.Text = "";
                if (mytcp != null)
                    mytcp.abort();

                MessageBox.Show("Connection has been aborted with a mouse click", "Kestrel tn3270", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (e.Button == MouseButtons.Right)
            {
                menu_context();
                base.OnMouseDown(e);
                return;
            }

            // The first click after focus is gained only clears the selection. The flag is set
            // elsewhere and cleared by the next OnTimer tick.
            if (just_got_focus)
            {
                just_got_focus = false;
                mouse_active = false;

                mouse_start_x_real = 0;
                mouse_start_y_real = 0;

                mouse_start_x = 0;
                mouse_start_y = 0;
                mouse_stop_x = 0;
                mouse_stop_y = 0;
                base.OnMouseDown(e);
                return;
            }

            if (x > vt_width)
                x = vt_width;

            if (y > vt_height)
                y = vt_height;



            // Cells with the 0x8000000 bit form a hotspot, and the whole run of such cells on this
            // row is its text.
            ulong d = read(y, x);
            if ((d & 0x8000000) == 0x8000000)
            {

                int temp3 = x;
                for (; temp3 > 0; temp3--)
                {
                    if ((read(y, temp3) & 0x8000000) != 0x8000000)
                    {
                        break;
                    }
                }
                // The left scan stops one cell before the run, or at 0, so stepping forward lands
                // on the first hotspot cell.
                temp3++;
                byte[] buffer2 = new byte[200];
                int temp4 = 0;
                while (temp3 < vt_width)
                {
                    if ((read(y, temp3) & 0x8000000) != 0x8000000)
                    {
                        break;
                    }
                    buffer2[temp4] = (byte)(read(y, temp3) & (ulong)(0xff));
                    temp3++;
                    temp4++;
                }
                String tstr = xvt.ByteArrayToStr(buffer2, 0, temp4);
                if (tstr.StartsWith("http:", true, null))
                {
                    runexplorer(tstr);

                    mouse_active = false;

                    mouse_start_x_real = 0;
                    mouse_start_y_real = 0;

                    mouse_start_x = 0;
                    mouse_start_y = 0;
                    mouse_stop_x = 0;
                    mouse_stop_y = 0;
                    return;
                }

                if (tstr.StartsWith("www", true, null))
                {
                    runexplorer("http://" + tstr);

                    mouse_active = false;


                    mouse_start_x_real = 0;
                    mouse_start_y_real = 0;

                    mouse_start_x = 0;
                    mouse_start_y = 0;
                    mouse_stop_x = 0;
                    mouse_stop_y = 0;
                    return;
                }


                // Looks for an 'F' at x, x-1 or x-2. If one is found, x ends on it and the two
                // cells after it give the function key number. If none is found, x returns to the
                // clicked cell and the PA path below is tried.
                if ( ((byte)(d & (ulong)(0xff))) != (byte)('F'))
                {
                    x--;
                    d = read(y, x);
                    if (((byte)(d & (ulong)(0xff))) != (byte)('F'))
                    {
                        x--;
                        d = read(y, x);
                        if (((byte)(d & (ulong)(0xff))) != (byte)('F'))
                        {
                            x = x + 2;
                            d = read(y, x);

                            // When the clicked cell holds the (byte)MAXWIDTH value and the next
                            // cell is not 'A', x moves on one cell and the function-key path runs
                            // from there.
                            if (((byte)(d & (ulong)(0xff))) == (byte)(MAXWIDTH) && ((byte)(read(y, x+1) & (ulong)(0xff))) != (byte)('A'))
                            {
                                x++;
                            }
                            else
                            {
                                d = read(y, x);
                                // Searches x, x-1 and x-2 for the (byte)MAXWIDTH value. If none
                                // matches, the click does nothing. If one matches, the digit two
                                // cells to its right gives the PA number; for example, a '2' gives
                                // "PA2".
                                if (((byte)(d & (ulong)(0xff))) != (byte)(MAXWIDTH))
                                {
                                    x--;
                                    d = read(y, x);
                                    if (((byte)(d & (ulong)(0xff))) != (byte)(MAXWIDTH))
                                    {
                                        x--;
                                        d = read(y, x);
                                        if (((byte)(d & (ulong)(0xff))) != (byte)(MAXWIDTH))
                                        {
                                            return;
                                        }
                                    }
                                }
                                temp3 = x + 2;
                                d = read(y, temp3);
                                d &= (ulong)(0xff);


                                mark_hotspot_down(y, x);

                                do_toolbar_key("PA" + (d - (ulong)('0')));

                                update_statusline();
                                return;
                            }
                        }
                    }
                }
                // Up to two digit cells follow the 'F'. A first digit alone gives the key; for
                // example, "F5 " gives 5. When the second cell is also a digit, it is added to the
                // first digit times KEEP_ALIVE_INTERVAL. With no digits the key number is 0.
                byte d1 = (byte)(read(y, x + 1) & (ulong)(0xff));
                byte d2 = (byte)(read(y, x + 2) & (ulong)(0xff));
                int keyh = 0;
                if (d1 >= (byte)('0') && d1 <= (byte)('9'))
                {
                    keyh = d1 - (byte)('0');
                }
                if (d2 >= (byte)('0') && d2 <= (byte)('9'))
                {
                    keyh = (d2 - (byte)('0')) + keyh * KEEP_ALIVE_INTERVAL;
                }

                // The hotspot is highlighted and redrawn before the key is sent. The selection
                // anchor is reset so the press cannot start a drag.
                mark_hotspot_down(y, x);
                rewrite_small();

                mouse_active = false;

                mouse_start_x_real = 0;
                mouse_start_y_real = 0;

                mouse_start_x = 0;
                mouse_start_y = 0;
                mouse_stop_x = 0;
                mouse_stop_y = 0;

                run_hotkey(keyh);
                base.OnMouseDown(e);
                return;

            }


            // A plain left press stores both the pixel anchor and the cell. The selection becomes
            // active only once OnMouseMove sees a large enough drag.
            mouse_active = false;

            mouse_start_x_real = e.X;
            mouse_start_y_real = e.Y;


            mouse_start_x = x;
            mouse_start_y = y;
            mouse_stop_x = x;
            mouse_stop_y = y;


            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            bool have_connection = false;


            if (xvt.record_mode)
            {
                SystemSounds.Asterisk.Play();
                return;
            }


            if (mytcp != null)
            {
                if (mytcp.has_connection())
                {
                    have_connection = true;
                }
            }

            if (have_connection == true)
            {

                int x = get_xcor(e.X);
                int y = get_ycor(e.Y);


                // A doubleclick setting of 2 selects the word under the pointer. A setting of 1
                // moves the cursor there and presses ENTER.
                if (doubleclick == 2)
                {
                    int temp3 = x;

                    // Word boundaries are cells whose low byte is at most 0x20. The left scan
                    // stops at column 1 and the right scan at vt_width-1. A boundary cell found by
                    // either scan is stepped back over, so it is not included.
                    for (; temp3 > 1; temp3--)
                    {
                        if ((read(y, temp3) & 0xff) <= 0x20)
                            break;
                    }
                    if ((read(y, temp3) & 0xff) <= 0x20)
                        temp3++;


                    mouse_start_x = temp3;
                    mouse_start_y = y;

                    temp3 = x;

                    for (; temp3 < (vt_width - 1); temp3++)
                    {
                        if ((read(y, temp3) & 0xff) <= 0x20)
                            break;
                    }
                    if ((read(y, temp3) & 0xff) <= 0x20)
                        temp3--;


                    mouse_stop_x = temp3;
                    mouse_stop_y = y;


                    mouse_active = true;

                    // The single click before a double click moved the cursor in OnMouseUp. This
                    // puts it back at the position OnMouseUp saved in husk_x and husk_y.
                    xvt.new_cursor(husk_x, husk_y);

                    rewrite_small();
                }
                else
                if (doubleclick == 1)
                {
                    this.xvt.new_cursor(x, y);

                    do_toolbar_key("ENTER");
                }

            }


            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Returns the absolute difference; for example, 3 and 7 give 4.
        /// </summary>
        int my_diff(int a, int b)
        {
            if (a > b)
                return a - b;

            return b - a;
        }



        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.xvt.record_mode)
                return;


            // The license check is deferred to the first mouse move, and its result is shown in a
            // message box later in this handler.
            if (check_license_flag)
            {
                check_license_flag = false;

                if (check_license() == true)
                {
                    show_license_ok_flag = true;

                }
                else
                {
                    show_license_bad_flag = true;
                }

            }
            // A drag needs the left button and a pixel anchor from OnMouseDown. An anchor of 0
            // means it was cleared, so a press at pixel x or y of exactly 0 cannot start a drag
            // either.
            if ((e.Button == MouseButtons.Left) && (mouse_start_x_real > 0) && (mouse_start_y_real > 0))
            {
                mouse_active = true;

                int x = get_xcor(e.X);
                int y = get_ycor(e.Y);

                if (x > vt_width)
                    x = vt_width;


                if (y > vt_height)
                    y = vt_height;

                mouse_stop_x = x;
                mouse_stop_y = y;

                // The selection stays inactive until the pointer moves at least 4 pixels on one
                // axis. For example, a press at (100,50) and a move to (102,53) gives differences
                // of 2 and 3, so the selection stays off.
                if (my_diff(mouse_start_x_real, e.X) < 4)
                    if (my_diff(mouse_start_y_real, e.Y) < 4)
                        mouse_active = false;

                rewrite_small();
            }

            if (show_license_ok_flag)
            {
                show_license_ok_flag = false;

                MessageBox.Show(ok_license, "Kestrel tn3270", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            update_toolbar_status();

            if (show_license_bad_flag)
            {
                show_license_bad_flag = false;


                MessageBox.Show(bad_license, "Kestrel tn3270", MessageBoxButtons.OK, MessageBoxIcon.Question);

            }


            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.xvt.record_mode)
            {
                return;
            }


            int x = get_xcor(e.X);
            int y = get_ycor(e.Y);


            // A release on the same cell as the press, with no active selection, counts as a
            // click. It moves the 3270 cursor to that cell.
            if ((x == mouse_start_x) && (mouse_active == false) &&
                (y == mouse_start_y))
            {
                mouse_active = false;


                // The cursor is a linear offset. For example, with WIDTH3270 80, offset 165 gives
                // row 2 and column 5, which become (6,3) once made 1-based. This position is saved
                // so OnMouseDoubleClick can restore it.
                int y2 = this.xvt.cursor / this.xvt.WIDTH3270;
                int x2 = this.xvt.cursor - y2 * this.xvt.WIDTH3270;

                x2++;
                y2++;
                husk_x = x2;
                husk_y = y2;

                this.xvt.new_cursor(x, y);


            }
            base.OnMouseUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // ignore_next, set elsewhere, swallows exactly one character.
            if (ignore_next)
            {
                ignore_next = false;
                return;
            }


            char key = (char)e.KeyChar;
            // Control characters below space are not typed. A printable character is converted by
            // xvt.StrToByteArray, and only its first byte is sent as a keystroke.
            if (key >= (char)(' '))
            {
                byte[] data = this.xvt.StrToByteArray("" + key);
                if (data.Length > 0)
                {


                    this.xvt.keypress_3270_simpel(data[0], false, false);
                }
            }
            e.Handled = true;
            update_statusline();
            base.OnKeyPress(e);
        }



        private void status_xwait_Click(object sender, EventArgs e)
        {
            // HELP is pressed only while the status field shows exactly "X - HELP".
            if (status_xwait.Text.CompareTo("X - HELP") == 0)
            {
                do_toolbar_key("HELP");
            }
        }

        private void status_insert_Click(object sender, EventArgs e)
        {
            do_toolbar_key("INSERT");
            update_statusline();
        }



        protected override void OnKeyUp(KeyEventArgs e)
        {

            bool ctrl_key = e.Control;
            bool shift_key = e.Shift;




            // Once a left-Ctrl press has been flagged, its release presses the key_array entry at
            // index 79. Any output is sent only when keypress_3270 reports true. Handling then
            // goes on through the checks below.
            if (flag_left_ctrl_down)
            {
                flag_left_ctrl_down = false;
                int aid = 79;
                if (this.xvt.keypress_3270(key_array[aid]))
                {
                    byte[] s8 = this.xvt.read();
                    if (s8 != null)
                    {
                        if (s8.Length > 0)
                            send_to_net(s8, s8.Length);
                    }
                }

                update_statusline();

            }


            // Print Screen is acted on at key release. It presses the key_array entry at index 68
            // and returns before the modifier labels are cleared.
            if (e.KeyCode == Keys.Snapshot)
            {
                int aid = 68;
                if (this.xvt.keypress_3270(key_array[aid]))
                {
                    byte[] s8 = this.xvt.read();
                    check_attn_sysreq();
                    if (s8 != null)
                    {
                        if (s8.Length > 0)
                            send_to_net(s8, s8.Length);
                    }
                }
                update_statusline();
                return;
            }



            // When a modifier is no longer held, its status label is blanked with spaces of a
            // fixed width.
            if (ctrl_key == false)
            {
                status_ctrl.Text = "    ";
            }
            if (shift_key == false)
            {
                status_shift.Text = "     ";
            }


            base.OnKeyUp(e);
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The raw event is kept in ehusk and the Alt state in global_alt. Both are left for
            // code outside this handler, while OnKeyDown2 receives the key code with the Ctrl and
            // Shift flags.
            ehusk = e;

            bool ctrl_key = e.Control;
            bool shift_key = e.Shift;
            global_alt = (e.Modifiers & Keys.Alt) == Keys.Alt;



            OnKeyDown2(e.KeyCode, ctrl_key, shift_key);

                // Every key press is followed by a redraw and a status line update, whatever
                // OnKeyDown2 did.
                rewrite_small();
            update_statusline();
        }
    } // End of main class
} // End of namespace
