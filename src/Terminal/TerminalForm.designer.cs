using System;
using System.Drawing;

namespace Terminal
{
    public partial class TerminalForm : System.Windows.Forms.Form
    {
        private void calc_fontsize(System.Drawing.Graphics g )
        {
            System.Drawing.Font myfont;
            int x, ycor;

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.BackgroundColor);
            g.FillRectangle(brush, ClientRectangle);


            System.Drawing.Point punkt;
            System.Drawing.Graphics graphics = this.CreateGraphics();
            x = ClientRectangle.Width;
            ycor = ClientRectangle.Height;
            int my_total_height = 0;

            if (this.statusStrip1.Visible) { my_total_height = my_total_height + statusStrip1.Size.Height; }
            if (this.toolStrip1.Visible) { my_total_height = my_total_height + toolStrip1.Size.Height; }
            if (this.menuStrip1.Visible) { my_total_height = my_total_height + menuStrip1.Size.Height; }

            ycor = ycor - my_total_height;

            System.Drawing.FontStyle fontstil;
            fontstil = System.Drawing.FontStyle.Regular;
            if (NormalFont.Bold == true) { fontstil = fontstil | System.Drawing.FontStyle.Bold; }
            if (NormalFont.Italic == true) { fontstil = fontstil | System.Drawing.FontStyle.Italic; }

            ToolbarRows = 1;
            bool found_font = true;
            while (found_font == true)
            {
                using (myfont = new System.Drawing.Font(NormalFont.Name, ToolbarRows, fontstil, System.Drawing.GraphicsUnit.Pixel, (byte)GdiCharset))
                {


                    punkt = MeasureCharSize(myfont, graphics);
                    charheight = punkt.Y;
                    charwidth = punkt.X;

                    if (charheight * Rows >= ycor || charwidth * Columns >= x)
                    {
                        found_font = false;
                        break;
                    }

                    ToolbarRows++;
                }
            }
            if (ToolbarRows > 0)
            {
                ToolbarRows--;
            }

            if (ToolbarRows <= 0)
            {
                ToolbarRows = 1;
            }

            using (myfont = new System.Drawing.Font(NormalFont.Name, ToolbarRows, fontstil, System.Drawing.GraphicsUnit.Pixel, (byte)GdiCharset))
            {
                punkt = MeasureCharSize(myfont, graphics);
                charheight = punkt.Y;
                charwidth = punkt.X;

                int new_x = x - charwidth * Columns;
                int new_ycor = ycor - charheight * Rows;
                if (new_ycor <= 0) extra_height = 0; else extra_height = new_ycor / Rows;
                if (new_x <= 0) extra_width = 0; else extra_width = new_x / Columns;

                if (IsAutoLoginEnabled) extra_width = 0;

                if (!is_real_fixed_width(myfont, graphics))
                {
                    extra_width = 0;
                }

                charwidth = charwidth + extra_width;
                charheight = charheight + extra_height;

                chardescent = 1 + extra_height;

            }
            graphics.Dispose();
        }

        public System.Drawing.Point MeasureCharSize(System.Drawing.Font myfont, System.Drawing.Graphics graphics)
        {
            System.Windows.Forms.TextFormatFlags my_flag;
            System.Drawing.Size txtSize;
            my_flag = System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding;
            txtSize = System.Windows.Forms.TextRenderer.MeasureText(graphics, AppStrings.Messages.fq(), myfont, new System.Drawing.Size(), my_flag);
            return new System.Drawing.Point(txtSize.Width / KEEP_ALIVE_INTERVAL, txtSize.Height + 1);
        }

        private bool is_real_fixed_width(System.Drawing.Font myfont, System.Drawing.Graphics graphics)
        {

            int start_x = 5;
            int MAX_LENGTH = MAX_TOOLBAR_ITEMS;
            byte[] tegn = new byte[255];
            for (int cnt = 0; cnt < MAX_LENGTH; cnt++)
            {
                tegn[cnt] = (byte)(cnt + 192);
            }

            System.Windows.Forms.TextFormatFlags my_flag = System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding;
            System.Drawing.Rectangle myrect = new System.Drawing.Rectangle(0, 0, 2000, 100);
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(2000, 100, graphics);

            using (System.Drawing.Graphics grp = System.Drawing.Graphics.FromImage(bmp))
            {
                IntPtr hdc = grp.GetHdc();
                SetTextCharacterExtra((int)hdc, start_x);
                grp.ReleaseHdc(hdc);
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                grp.FillRectangle(brush, myrect);
                string text = this.Emulator.bytes_to_string(tegn, 0, MAX_TOOLBAR_ITEMS);
                System.Drawing.Point location = new System.Drawing.Point(charwidth + start_x, charheight);
                System.Windows.Forms.TextRenderer.DrawText(grp, text, myfont, location, System.Drawing.Color.Red, my_flag);

            }

            byte[] image_one = GetBitmapBytes(bmp);


            System.Drawing.Bitmap bmp2 = new System.Drawing.Bitmap(2000, 100, graphics);
            using (System.Drawing.Graphics grp2 = System.Drawing.Graphics.FromImage(bmp2))
            {
                IntPtr hdc2 = grp2.GetHdc();
                SetTextCharacterExtra((int)hdc2, 0);
                grp2.ReleaseHdc(hdc2);
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                grp2.FillRectangle(brush, myrect);
                for (int cnt = 0; cnt < MAX_LENGTH; cnt++)
                {
                    string text = this.Emulator.bytes_to_string(tegn, cnt, 1);
                    System.Drawing.Point location = new System.Drawing.Point((charwidth + start_x) * (cnt + 1), charheight);
                    System.Windows.Forms.TextRenderer.DrawText(grp2, text, myfont, location, System.Drawing.Color.Red, my_flag);
                }
            }

            byte[] image_two = GetBitmapBytes(bmp2);

            for (int i = 0; i < image_two.Length && i < image_one.Length; i++)
            {
                if (image_one[i] != image_two[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static byte[] GetBitmapBytes(System.Drawing.Bitmap bmp)
        {
            System.Drawing.Imaging.BitmapData bmpdata = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp.PixelFormat);
            int numbytes = bmpdata.Stride * bmp.Height;
            byte[] bytedata = new byte[numbytes];

            System.Runtime.InteropServices.Marshal.Copy(bmpdata.Scan0, bytedata, 0, numbytes);
            bmp.UnlockBits(bmpdata);

            return bytedata;

        }

        private void do_a_line(System.Drawing.Graphics g, System.Drawing.Color co, int x1, int y1, int x2, int y2)
        {
            System.Drawing.Pen mypen = new System.Drawing.Pen(co, 1);
            g.DrawLine(mypen, x1, y1, x2, y2);
        }

        private void do_a_line2(System.Drawing.Graphics g, System.Drawing.Color co, int x1, int y1, int x2, int y2)
        {
            System.Drawing.Pen mypen = new System.Drawing.Pen(co, 2);
            g.DrawLine(mypen, x1, y1, x2, y2);
        }

        private void xcor_paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private System.Drawing.Color find_color(ulong tegn)
        {
            System.Drawing.Color mycolor = System.Drawing.Color.PeachPuff;
            ulong last = tegn & 7340032;
            switch (last)
            {
                case 2097152:
                    mycolor = WarningColor;
                    break;

                case 1048576:
                    mycolor = SelectionColor;
                    break;

                case 3145728:
                    mycolor = BlinkColor;
                    break;

                case 4194304:
                    mycolor = IndicatorColor;
                    break;

                case 5242880:
                    mycolor = UnderlineColor;
                    break;

                case 6291456:
                    mycolor = CursorColor;
                    break;

                case 7340032:
                    mycolor = HighlightColor;
                    break;

            }
            return mycolor;
        }

        private void Form1_Deactivate(object sender, System.EventArgs e)
        {
            this.has_focus = false;

            this.InvalidateScreen();
        }

        private void Form1_Activate(object sender, System.EventArgs e)
        {
            has_focus = true;
            this.just_got_focus = true; 
            this.InvalidateScreen();
        }

        private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            int n_cursor_ycor = Emulator.current_row / Emulator.cols;
            int n_cursor_xcor = Emulator.current_row - (n_cursor_ycor * Emulator.cols);
            n_cursor_xcor = n_cursor_xcor + 1;
            n_cursor_ycor = n_cursor_ycor + 1;

            bool is_connected = false;

            if (ExitRequested)
            {
                Close();
                return;
            }


            try
            {
                int my_extra_height = 0;
                if (toolStrip1.Visible) my_extra_height = my_extra_height + toolStrip1.Size.Height;
                if (menuStrip1.Visible) my_extra_height = my_extra_height + menuStrip1.Size.Height;

                System.Drawing.Rectangle r = e.ClipRectangle;
                System.Drawing.Graphics g = e.Graphics;

                bool paint_last_regions = false;

                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
                e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
                System.Windows.Forms.TextFormatFlags flags = System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding;
                if (charheight > 0 && charwidth > 0)
                {
                    int x;
                    int y;
                    int x2, x2max;
                    int y2;
                    int row;

                    if (e.ClipRectangle.Location.Y < my_extra_height) y = 1; else y = (e.ClipRectangle.Location.Y - my_extra_height) / charheight + 1;

                    y2 = (e.ClipRectangle.Location.Y - my_extra_height + e.ClipRectangle.Height) / charheight + 1;
                    x = e.ClipRectangle.Location.X / charwidth + 1;
                    x2max = (e.ClipRectangle.Location.X + e.ClipRectangle.Width) / charwidth + 1;
                    if (x2max > Columns)
                    {
                        x2max = Columns;
                        paint_last_regions = true;
                    }
                    if (y2 > Rows)
                    {
                        y2 = Rows;
                        paint_last_regions = true;
                    }

                    for (row = y; row <= y2; row++)
                    {
                        d_status[row] = true;
                        for (x2 = x; x2 <= x2max; x2++)
                        {
                            vram_rewrite_flag[row, x2] = 1;
                        }
                    }

                    if (paint_last_regions)
                    {
                        System.Drawing.SolidBrush mypen = new System.Drawing.SolidBrush(this.BackgroundColor);
                        e.Graphics.FillRectangle(mypen, r);
                        for (int xrow = 1; xrow < Rows; xrow++)
                        {
                            d_status[xrow] = true;
                            for (int xcol = 1; xcol < Columns; xcol++)
                            {
                                vram_rewrite_flag[xrow, xcol] = 1;
                            }
                        }
                    }

                }

                if ((this.IsMouseTracking == true) || (this.ClientRectangle.Width != window_width) || (this.ClientRectangle.Height != window_height))
                {
                    if (IsMouseTracking == true)
                    {
                        System.Drawing.SolidBrush mypen = new System.Drawing.SolidBrush(this.BackgroundColor);
                        e.Graphics.FillRectangle(mypen, r);
                    }

                    window_width = this.ClientRectangle.Width;
                    window_height = this.ClientRectangle.Height;
                    IsMouseTracking = false;
                    calc_fontsize(g);
                    paint_last_regions = true;
                }


                if (Connection != null && Connection.connected())
                {
                    is_connected = true;
                    if (status_online.Text.CompareTo(AppStrings.Messages.fR()) == 0) StatusConnection.Text = AppStrings.Messages.W();
                    connect_time_counter = 0;

                    if (Emulator.command_flag_M)
                    {
                        this.status_online.ForeColor = System.Drawing.Color.Green;
                        this.status_online.Text = AppStrings.Messages.fr();
                    }
                    else
                    {
                        this.status_online.ForeColor = System.Drawing.Color.Black;
                        if (this.IsKeyboardLocked && this.myluname != null)
                        {
                            this.status_luname.Text = this.myluname;
                        }
                        else
                        {
                            this.status_luname.Text = AppStrings.Messages.W();
                        }
                        if (Sessions[CurrentSessionIndex].is_ansi)
                        {
                            this.status_online.Text = AppStrings.Messages.fS() + this.LastHostInput;
                        }
                        else
                        {
                            this.status_online.Text = AppStrings.Messages.fs();
                        }

                    }
                    this.status_xcor.Text = n_cursor_ycor.ToString() + AppStrings.Messages.fT() + n_cursor_xcor.ToString();
                }
                else
                {
                    this.status_online.ForeColor = System.Drawing.Color.Red;
                    this.status_online.Text = AppStrings.Messages.fR();
                    this.status_lastkey.Text = AppStrings.Messages.W();
                    this.StatusMode.Text = AppStrings.Messages.W();
                    this.status_xcor.Text = AppStrings.Messages.W();
                }


                if (CrosshairEnabled && (is_connected == true))
                {
                    if (n_cursor_xcor != cross_last_cursor_x)    // compare last x position to current column
                    {
                        do_a_line(g, BackgroundColor, (cross_last_cursor_x - 1) * charwidth, my_extra_height, (cross_last_cursor_x - 1) * charwidth, my_extra_height + Rows * charheight);
                        cross_last_cursor_x = n_cursor_xcor; // set new last position
                    }
                    if (n_cursor_ycor != cross_last_cursor_y)   //compare last y position to previous row
                    {
                        do_a_line(g, BackgroundColor, 1, my_extra_height + (cross_last_cursor_y * charheight) - extra_height, Columns * charwidth - 1, my_extra_height + (cross_last_cursor_y * charheight) - extra_height);
                        cross_last_cursor_y = n_cursor_ycor;
                    }
                }



                int dx = 0;
                int dy = 0;

                IntPtr hdc = g.GetHdc();
                SetTextCharacterExtra((int)hdc, this.extra_width);
                g.ReleaseHdc(hdc);

                FontStyle fontstil;
                fontstil = FontStyle.Regular;
                if (NormalFont.Bold == true) fontstil = fontstil | FontStyle.Bold;
                if (NormalFont.Italic == true) fontstil = fontstil | FontStyle.Italic;

                using (Font myfont = new Font(NormalFont.Name, ToolbarRows, fontstil, System.Drawing.GraphicsUnit.Pixel, (byte)GdiCharset))
                {
                    int maxpos = 0;
                    for (dy = 1; dy <= Rows; dy++)
                    {
                        if (paint_last_regions || d_status[dy])
                        {
                            d_status[dy] = false;
                            maxpos = Columns;
                            byte[] abe = new byte[200];
                            for (dx = 1; dx <= maxpos; dx++)
                            {
                                abe[dx] = (byte)(vram[dy, dx] & 255);
                            }

                            int start = 1;
                            int teller = 0;
                            int val;
                            while (start <= maxpos)
                            {
                                if (paint_last_regions || (vram_rewrite_flag[dy, start] != 0))
                                {
                                    vram_rewrite_flag[dy, start] = 0;
                                    teller = 1;
                                    ulong the_color = vram[dy, start] & 0xffffff00;

                                    for (val = start + 1; ((val <= maxpos)) && ((vram_rewrite_flag[dy, val] > 0)) && (abe[val] != '_') && (the_color == (vram[dy, val] & 0xffffff00)); val++)
                                    {
                                        teller++;
                                        vram_rewrite_flag[dy, val] = 0;
                                    }

                                    System.Drawing.Color letterbg = BackgroundColor;
                                    System.Drawing.Color letterfg = find_color(the_color);

                                    if ((the_color & 0x4000000) == 0x4000000)
                                    {
                                        letterbg = AlertColor;
                                    }
                                    else
                                    {
                                        if ((the_color & 0x40000) == 0x40000)        /* reverse video */
                                        {
                                            if (((the_color & 0x20000) != 0x20000) || (blink_mode == true))
                                            {
                                                System.Drawing.Color temp = letterfg;
                                                letterfg = letterbg;
                                                letterbg = temp;
                                            }
                                        }
                                        if (IsCursorVisible == true)
                                        {
                                            if (((the_color & 0x2000) == 0) && ((the_color & 0x10000) == 0x10000))
                                            {
                                                letterbg = DimColor;
                                            }
                                        }
                                    }
                                    if (((the_color & 0x20000) == 0x20000) && (blink_mode == true) && ((the_color & 0x40000) != 0x40000))
                                    {
                                        letterfg = letterbg;
                                    }


                                    System.Drawing.Rectangle rec1 = new System.Drawing.Rectangle((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight, teller * charwidth, charheight);

                                    g.FillRectangle(new System.Drawing.SolidBrush(letterbg), rec1);


                                    if ((IsRecording == true) && ((the_color & 0x8000000) == 0x8000000))
                                    {
                                        System.Drawing.Rectangle rec2 = new System.Drawing.Rectangle((start - 1) * charwidth, 1 + my_extra_height + (dy - 1) * charheight, teller * charwidth, charheight - 2);

                                        int tmp_height = charheight - 2 - this.chardescent;
                                        if (tmp_height < 2) tmp_height = 2;
                                        System.Drawing.Rectangle rec3 = new System.Drawing.Rectangle((start - 1) * charwidth, 1 + my_extra_height + (dy - 1) * charheight, teller * charwidth, tmp_height);

                                        g.FillRectangle(new System.Drawing.SolidBrush(letterbg), rec2);
                                        letterfg = System.Drawing.Color.Black;
                                        if ((the_color & 0x10000000) == 0x10000000) letterbg = System.Drawing.SystemColors.ControlDark; else letterbg = System.Drawing.SystemColors.ButtonFace;
                                        g.FillRectangle(new System.Drawing.SolidBrush(letterbg), rec3);
                                    }


                                    if (((the_color & 0x2000000) == 0x2000000) && (has_focus == true))
                                    {
                                        if ((!blink_mode) || (this.ForceRedraw == false))
                                        {
                                            System.Drawing.SolidBrush cursor_brush = new System.Drawing.SolidBrush(OkColor);

                                            switch (CursorRow)
                                            {
                                                case 0:
                                                    {
                                                        System.Drawing.Rectangle rec4 = new System.Drawing.Rectangle((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight, charwidth, charheight - this.chardescent);
                                                        g.FillRectangle(cursor_brush, rec4);
                                                        break;
                                                    }
                                                case 1:
                                                    {
                                                        int hei = (charheight - this.chardescent) / 2;
                                                        System.Drawing.Rectangle rec5 = new System.Drawing.Rectangle((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight + hei, charwidth, hei);
                                                        g.FillRectangle(cursor_brush, rec5);
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        do_a_line(g, OkColor, (start - 1) * charwidth, my_extra_height + dy * charheight - this.chardescent, (start + 1) * charwidth, my_extra_height + dy * charheight - this.chardescent);
                                                        break;
                                                    }
                                            }


                                        }
                                    }


                                    string string1 = this.Emulator.bytes_to_string(abe, start, teller);
                                    System.Drawing.Point location = new System.Drawing.Point((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight);


                                    System.Windows.Forms.TextRenderer.DrawText(g, string1, myfont, location, letterfg
                                        ,
                                        flags);

                                    if ((the_color & 0x80000) == 0x80000)
                                    {
                                        if (((the_color & 0x2000000) != 0x2000000) || (CursorRow != 2))
                                        {
                                            if ((the_color & 0x40000) == 0x40000)         /* reverse */
                                            {
                                                do_a_line(g, letterfg, (start - 1) * charwidth, my_extra_height + dy * charheight - this.chardescent, (start - 1 + teller) * charwidth, my_extra_height + dy * charheight - this.chardescent);
                                            }
                                            else
                                            {
                                                do_a_line(g, letterfg, (start - 1) * charwidth, my_extra_height + dy * charheight - this.chardescent, (start - 1 + teller) * charwidth, my_extra_height + dy * charheight - this.chardescent);
                                            }
                                        }
                                    }

                                    if ((IsRecording == true) && ((the_color & 0x8000000) == 0x8000000))
                                    {
                                        do_a_line2(g, System.Drawing.SystemColors.ButtonHighlight, (start - 1) * charwidth, 1 + my_extra_height + (dy - 1) * charheight, (start - 1 + teller) * charwidth - 1, 1 + my_extra_height + (dy - 1) * charheight);
                                        do_a_line2(g, System.Drawing.SystemColors.ButtonShadow, (start - 1) * charwidth, my_extra_height - 1 + dy * charheight - extra_height, (start - 1 + teller) * charwidth - 1, my_extra_height - 1 + dy * charheight - extra_height);
                                        if (teller > 1)
                                        {
                                            do_a_line2(g, System.Drawing.SystemColors.ButtonHighlight, (start - 1) * charwidth + 1, 1 + my_extra_height + (dy - 1) * charheight, (start - 1) * charwidth + 1, my_extra_height - 1 + dy * charheight - extra_height);
                                            do_a_line(g, System.Drawing.SystemColors.ButtonShadow, (teller + start - 1) * charwidth - 1, 1 + my_extra_height + (dy - 1) * charheight, (teller + start - 1) * charwidth - 1, my_extra_height - 2 + dy * charheight - extra_height);
                                        }
                                    }


                                    if (CrosshairEnabled && is_connected)
                                    {
                                        do_a_line(g, OkColor, (n_cursor_xcor - 1) * charwidth, my_extra_height, (n_cursor_xcor - 1) * charwidth, my_extra_height + Rows * charheight);
                                        do_a_line(g, OkColor, 1, my_extra_height + (n_cursor_ycor * charheight) - extra_height, Columns * charwidth - 1, my_extra_height + (n_cursor_ycor * charheight) - extra_height);
                                    }

                                    start = start + teller;
                                }
                                else
                                {
                                    start++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }

            if (screen_capture_flag == true)
            {

                screen_capture_flag = false;
                copy_screen_to_clipboard_as_img_from_paint();
            }
        }

        public int CountConnectedSessions()
        {
            int mycount = 0;

            for (int cnt = 0; cnt < 20; cnt++)
            {
                if (this.Sessions[cnt].in_use)
                {
                    mycount++;
                }
            }

            return mycount;
        }




        private void macroToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            bool is_connected = false;
            string tpath;
            if (Connection != null && Connection.connected())
            {
                is_connected = true;
            }

            playMacroToolStripMenuItem.DropDownItems.Clear();
            editMacroToolStripMenuItem.DropDownItems.Clear();
            tpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + AppStrings.Messages.ft();

            if (System.IO.Directory.Exists(tpath) == true)
            {
                foreach (string mystring in System.IO.Directory.GetFiles(tpath, AppStrings.Messages.fU()))
                {
                    System.Windows.Forms.ToolStripMenuItem me = new System.Windows.Forms.ToolStripMenuItem();
                    me.MouseLeave += (menu_MouseLeave);
                    me.Name = mystring;
                    me.Size = new System.Drawing.Size(155, 22);
                    me.Text = get_macro_title(mystring);
                    if (me.Text != null)
                    {
                        me.Click += (e_macro_name_Click);
                        me.MouseHover += (macro_name_hover);
                        editMacroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { me });
                    }
                }
            }

            if (is_connected)
            {
                int macro_count = antal_macro_files();

                if (Emulator.command_flag_M)
                {
                    stopRecordingToolStripMenuItem.Enabled = true;
                    playMacroToolStripMenuItem.Enabled = false;
                    editMacroToolStripMenuItem.Enabled = false;
                    startrecordMacroToolStripMenuItem.Enabled = false;
                }
                else
                {
                    if (Emulator.command_flag_M)
                    {
                        startrecordMacroToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        startrecordMacroToolStripMenuItem.Enabled = true;
                    }
                    stopRecordingToolStripMenuItem.Enabled = false;
                    if (macro_count == 0)
                    {
                        playMacroToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        playMacroToolStripMenuItem.Enabled = true;
                    }
                    editMacroToolStripMenuItem.Enabled = true;
                }

                if ((macro_count > 0) && (System.IO.Directory.Exists(tpath) == true))
                {
                    foreach (string mystring in System.IO.Directory.GetFiles(tpath, AppStrings.Messages.fU()))
                    {
                        System.Windows.Forms.ToolStripMenuItem me = new System.Windows.Forms.ToolStripMenuItem();
                        me.MouseLeave += (menu_MouseLeave);
                        me.Name = mystring;
                        me.Size = new System.Drawing.Size(155, 22);
                        me.Text = get_macro_title(mystring);
                        if (me.Text != null)
                        {
                            me.Click += (macro_name_Click);
                            me.MouseHover += (macro_name_hover);
                            playMacroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { me });
                        }
                    }
                }

            }
            else
            {
                stopRecordingToolStripMenuItem.Enabled = false;
                playMacroToolStripMenuItem.Enabled = false;
                editMacroToolStripMenuItem.Enabled = true;
                startrecordMacroToolStripMenuItem.Enabled = false;

            }
        }




        private void fileToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            if (command_flag_R && command_string_H != null)
            {

                connectToolStripMenuItem.DropDownItems.Clear();
                connectToolStripMenuItem.Click -= (menu_new_edit_Click);
                connectToolStripMenuItem.Click -= (connect_name_Click);
                connectToolStripMenuItem.Click += (connect_name_Click);

                return;
            }
            int l = this.CountConnectedSessions();
            if (l == 0)
            {
                this.connectToolStripMenuItem.DropDownItems.Clear();
                this.connectToolStripMenuItem.DropDownItems.Clear();
                this.connectToolStripMenuItem.Click -= new System.EventHandler(this.menu_new_edit_Click);
                this.connectToolStripMenuItem.Click += new System.EventHandler(this.menu_new_edit_Click);


            }
            else if (l == 1)
            {
                this.connectToolStripMenuItem.DropDownItems.Clear();

                this.connectToolStripMenuItem.Click -= new System.EventHandler(this.menu_new_edit_Click);
                this.connectToolStripMenuItem.Click -= new System.EventHandler(this.connect_name_Click);
                this.connectToolStripMenuItem.Click += new System.EventHandler(connect_name_Click);

            }
            else if (l > 1)
            {

                System.Windows.Forms.ToolStripItem item;
                this.connectToolStripMenuItem.DropDownItems.Clear();
                for (int l1 = 0; l1 < 20; l1++)
                {
                    if (this.Sessions[l1].in_use && this.Sessions[l1].hostname_and_port.Length > 0)
                    {
                        item = new System.Windows.Forms.ToolStripMenuItem();
                        item.Name = this.Sessions[l1].hostname_and_port;
                        item.Size = new System.Drawing.Size(155, 22);
                        item.Text = this.Sessions[l1].hostname_and_port;
                        item.Click += new System.EventHandler(this.connect_name_Click);
                        connectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { item });
                    }
                }
            }


        }

        private void connect_name_Click(object sender, EventArgs e)
        {
            string text = (sender as System.Windows.Forms.ToolStripMenuItem).Text;
            bool is_New = text.StartsWith(AppStrings.Messages.fu());
            for (int keep_alive_counter = 0; keep_alive_counter < 20; keep_alive_counter++)
            {
                if (Sessions[keep_alive_counter].in_use)
                {
                    if (is_New || text.CompareTo(Sessions[keep_alive_counter].hostname_and_port) == 0)
                    {
                        CurrentSessionIndex = keep_alive_counter;
                        Connect(false);
                        return;
                    }
                }
            }
            System.Windows.Forms.MessageBox.Show(AppStrings.Messages.fV());
        }

        public void UpdateMenuState()
        {
            bool is_connected = false;
            this.statusBarToolStripMenuItem.Checked = this.statusStrip1.Visible;
            this.toolBarToolStripMenuItem.Checked = this.toolStrip1.Visible;

            if (Connection != null && Connection.connected())
            {
                is_connected = true;
            }
            if (is_connected)
            {


                if (sendFileToServerToolStripMenuItem.Enabled == false)
                {
                    sendFileToServerToolStripMenuItem.Enabled = true;
                }
                if (receiveFileFromServerToolStripMenuItem.Enabled == false)
                {
                    receiveFileFromServerToolStripMenuItem.Enabled = true;
                }
                if (selectAllToolStripMenuItem.Enabled == false)
                {
                    selectAllToolStripMenuItem.Enabled = true;
                }
                if (disconnectToolStripMenuItem.Enabled == false)
                {
                    disconnectToolStripMenuItem.Enabled = true;
                }
                if (connectToolStripMenuItem.Enabled == true)
                {
                    connectToolStripMenuItem.Enabled = false;
                }

                if (disconnectToolStripButton.Enabled == false)
                {
                    disconnectToolStripButton.Enabled = true;
                }
                if (connectToolStripButton.Enabled == true)
                {
                    connectToolStripButton.Enabled = false;
                }

                if (!macrorunToolStripButton.Enabled)
                {
                    macrorunToolStripButton.Enabled = true;
                }

            }
            else
            {
                if (sendFileToServerToolStripMenuItem.Enabled == true)
                {
                    sendFileToServerToolStripMenuItem.Enabled = false;
                }
                if (receiveFileFromServerToolStripMenuItem.Enabled == true)
                {
                    receiveFileFromServerToolStripMenuItem.Enabled = false;
                }
                if (macrorunToolStripButton.Enabled)
                {
                    macrorunToolStripButton.Enabled = false;
                }

                if (selectAllToolStripMenuItem.Enabled == true)
                {
                    selectAllToolStripMenuItem.Enabled = false;
                }
                if (disconnectToolStripMenuItem.Enabled == true)
                {
                    disconnectToolStripMenuItem.Enabled = false;
                }
                if (connectToolStripMenuItem.Enabled == false)
                {
                    connectToolStripMenuItem.Enabled = true;
                }
                if (disconnectToolStripButton.Enabled == true)
                {
                    disconnectToolStripButton.Enabled = false;
                }
                if (connectToolStripButton.Enabled == false)
                {
                    connectToolStripButton.Enabled = true;
                }


            }

            try
            {

                System.Windows.Forms.IDataObject clipboardData = System.Windows.Forms.Clipboard.GetDataObject(); 


                if (is_connected && clipboardData.GetDataPresent(System.Windows.Forms.DataFormats.CommaSeparatedValue))
                {
                    if (!pasteInExcelCSVFormatToolStripMenuItem.Enabled) pasteInExcelCSVFormatToolStripMenuItem.Enabled = true;
                }
                else
                {
                    if (pasteInExcelCSVFormatToolStripMenuItem.Enabled) pasteInExcelCSVFormatToolStripMenuItem.Enabled = false;
                }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }


            try
            {

                if ((is_connected) && (Emulator.command_flag_M == false) && (System.Windows.Forms.Clipboard.ContainsText() == true))
                {
                    if (pasteToolStripMenuItem.Enabled == false)
                    {
                        pasteToolStripMenuItem.Enabled = true;
                    }
                    if (pasteToolStripButton.Enabled == false)
                    {
                        pasteToolStripButton.Enabled = true;
                    }
                }
                else
                {
                    if (pasteToolStripMenuItem.Enabled == true)
                    {
                        pasteToolStripMenuItem.Enabled = false;
                    }
                    if (pasteToolStripButton.Enabled == true)
                    {
                        pasteToolStripButton.Enabled = false;
                    }

                }

                if ((is_connected) && (mouse_active))
                {
                    if (this.appendToolStripMenuItem.Enabled == false)
                    {
                        this.appendToolStripMenuItem.Enabled = true;
                    }
                    if (copyToolStripMenuItem.Enabled == false)
                    {
                        copyToolStripMenuItem.Enabled = true;
                    }
                    if (cutToolStripMenuItem.Enabled == false)
                    {
                        cutToolStripMenuItem.Enabled = true;
                    }
                    if (copyToolStripButton.Enabled == false)
                    {
                        copyToolStripButton.Enabled = true;
                    }
                }
                else
                {
                    if (appendToolStripMenuItem.Enabled == true)
                    {
                        appendToolStripMenuItem.Enabled = false;
                    }
                    if (copyToolStripMenuItem.Enabled == true)
                    {
                        copyToolStripMenuItem.Enabled = false;
                    }
                    if (cutToolStripMenuItem.Enabled == true)
                    {
                        cutToolStripMenuItem.Enabled = false;
                    }

                    if (copyToolStripButton.Enabled == true)
                    {
                        copyToolStripButton.Enabled = false;
                    }
                }



            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
        }

        private void OnTimer(object sender, System.EventArgs args)
        {
            just_got_focus = false;
            if (connect_time_counter > 0)
            {
                int dd;
                connect_time_counter++;
                StatusConnection.Text = AppStrings.Messages.fv();
                for (dd = 0; (dd < 24) && (dd < connect_time_counter); dd++)
                {
                    StatusConnection.Text = StatusConnection.Text + AppStrings.Messages.Cv();
                }
            }
            blink_mode = !blink_mode;



            if (UpdateDirtyRows())
            {
                UpdateDirtyRegions();
            }

            UpdateMenuState();

            keep_alive_counter++;
            if (keep_alive_counter > KEEP_ALIVE_INTERVAL)
            {
                keep_alive_counter = 0;
                if (CurrentSessionIndex < 20)
                {
                    if (Sessions[CurrentSessionIndex].keepalive)
                    {
                        if ((Connection != null && Connection.connected()))
                        {
                            Connection.telnet.send_keep_alive();
                        }
                    }
                }
            }
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            if (Connection != null && Connection.connected())
            {
                int my_int = e.Delta;
                if (this.ShowMenuBar)
                {
                    if (my_int < 0)
                    {
                        do_toolbar_key(AppStrings.Messages.ea()); //scrolldown
                    }
                    else
                    {
                        do_toolbar_key(AppStrings.Messages.eB()); //scrollup
                    }
                }

            }
            base.OnMouseWheel(e);
        }

        private int get_xcor(int x)
        {
            return x / charwidth + 1;
        }

        private int get_ycor(int y)
        {

            if (toolStrip1.Visible) y=y - toolStrip1.Size.Height;
            if (menuStrip1.Visible) y = y - menuStrip1.Size.Height;
            return y / charheight + 1;
           
        }


        public void HandleMouseSelection(int start_x, int start_y, int to_x, int to_y)
        {
            start_x++;
            start_y++;
            to_x++;
            to_y++;

            if (!mouse_active)
            {
                mouse_active = true;
                mouse_start_x = start_x;
                mouse_start_y = start_y;
                mouse_stop_x = to_x;
                mouse_stop_y = to_y;

                UpdateDirtyRegions();
            }
            else
            {

                if (to_x > Columns) to_x = Columns;
                if (to_y > Rows) to_y = Rows;
                mouse_stop_x = to_x;
                mouse_stop_y = to_y;
                UpdateDirtyRegions();
            }

        }
    }
}
