/*
 * Shows a preferences dialog that copies a TerminalForm's settings into its controls and, on
 * Apply, copies them back. The constructor builds the controls, turns on balloon tool tips, then
 * calls initit, which fills the encoding, language and font lists and sets each control from a
 * form property. Onapply reverses each of those pairs, reloads the key map when the language
 * string changes, closes the dialog and invalidates the form's screen. The encoding_id table links
 * list positions to code pages, and both directions depend on load_encoding_names having filled it
 * first. Help comes from a control's tool tip text on F1, or from a topic chosen by the selected
 * tab.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Messages = AppStrings.Messages;

namespace Terminal
{
	/// <summary>
	/// Summary description for general_preferences.
	/// </summary>
	public class SettingsDialog : Form
	{
		/// <summary>
		/// Container created in InitializeComponent that owns the tool tip; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Source and target of every setting. It also supplies the GDI charset for new fonts, the
        /// help namespace, the emulator used in the font test, and the size parser.
        /// </summary>
        private TerminalForm m_form;
        #region components Designer

        private Button cancel;
        private Button Apply;
        private ListBox encodings_names;
        private TabPage tabPage6;
        private TabPage tabPage5;
        private Label label4;
        private TabPage tabPage3;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private CheckBox checkBox_bold;
        private Label label1;
        private ListBox font_list_names;
        private TabControl tabControl1;
        private ColorButton colorButton_bg;
        private ColorButton colorButton_cursor;
        private Label labelopenweb;
        private Label label5;
        private Label label8;
        private Label label12;
        private ListBox p_font_list_names;
        private TextBox p_top_margin;
        private TextBox p_left_margin;
        private CheckBox p_checkBox_italic;
        private CheckBox p_checkBox_bold;
        private Label label13;
        private ListBox p_listBox_sizes;
        private Label label15;
        private Label label14;
        private CheckBox checkBox_bell;
        private CheckBox checkBox_mouse_wheel;
        private RadioButton radioButton_full;
        private CheckBox checkBox_cursor_blink;
        private RadioButton radioButton_line;
        private RadioButton radioButton_half;
        private CheckBox checkBox_dialog;
        private Button button_help;
        private ColorButton colorButton_blue;
        private ColorButton colorButton_red;
        private Label label2;
        private ColorButton colorButton_select;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label7;
        private Label label6;
        private ColorButton colorButton_pink;
        private ColorButton colorButton_yellow;
        private ColorButton colorButton_white;
        private ColorButton colorButton_turquoise;
        private ColorButton colorButton_green;
        private Label label27;
        private Label label28;
        private Label label26;
        private Label label25;
        private ListBox listBox_language;
        private CheckBox checkBox_swap_del;
        private RadioButton radioButton_cross;
        private RadioButton radioButton_normal;
        private CheckBox checkBox_hotspots;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private RadioButton radioButton_select;
        private RadioButton radioButton_ENTER;
        private RadioButton radioButton_ignore;
        private CheckBox checkBox_eu_separator;
        private CheckBox checkBox_paste_csv;
        private CheckBox checkBox_shift;
        private CheckBox checkBox_typeahead;
        private CheckBox checkBox_proxy_crlf;
        private Label label3;
        private TextBox textBox_preview;
        private Label label11;
        private GroupBox groupBox5;
        private TextBox textBox1;
        private TextBox textBox_preview_printer;
        private Label label9;
        private Label label16;
        private Label label10;
        private ToolTip toolTip;
        private ListBox listBox_encoding;
        private Label label17;
        private CheckBox checkBox_default_encoding;
        private CheckBox checkBox_unprotected;
        private ColorButton colorButton_unprotected;
        private CheckBox checkBox_numeric;
        private Label label18;
        private CheckBox checkBox_fixed;
        private TextBox textBox_page_header;
        private Label label19;
        private CheckBox checkBox_text_to_cursor_position;
        #endregion
		
		/// <summary>
		/// InitializeComponent must run before the tool tip properties are set, because it creates
		/// toolTip. initit runs last because it needs both m_form and the built controls.
		/// </summary>
		public SettingsDialog(TerminalForm f)
		{
            m_form = f;
			InitializeComponent();

            // turning on sugguestion window tool tips
            toolTip.IsBalloon = true;
            toolTip.ToolTipTitle = Messages.lK();
            toolTip.ToolTipIcon = ToolTipIcon.Info;

            initit();
		}

        /// <summary>
        /// Runs only on a user click. Setting Checked in initit raises no Click, so when the dialog
        /// opens the color button keeps its designer Enabled state.
        /// </summary>
        private void checkBox_unprotected_Click(object sender, EventArgs e)
        {
            if (checkBox_unprotected.Checked)
            {
                colorButton_unprotected.Enabled = true;
            }
            else
            {
                colorButton_unprotected.Enabled = false;
            }
        }

        /// <summary>
        /// F1 handler. It converts the screen mouse position to client coordinates, finds the
        /// deepest control under it, and shows that control's tool tip text as a popup. Handled is
        /// set only when a popup is shown.
        /// </summary>
        private void shortcutdialog_HelpRequested(object sender, HelpEventArgs e)
        {
            // Get the mouse position
            Point pt = this.PointToClient(e.MousePos);

            // Get the control located at that position, we take advantage of the fact
            // that hidden controls are not hit-testable
            Control child = FindChildAtPoint(this, pt);
            if (child == null)
            {
                return;
            }

            // Test to see if the control has any help to offer up...
            string helpText = toolTip.GetToolTip(child);
            // GetToolTip returns an empty string for a control with no tool tip, so controls
            // without one show nothing.
            if (helpText.Length == 0)
            {
                return;
            }
            Help.ShowPopup(this, helpText, e.MousePos);
            e.Handled = true;
        }

        /// <summary>
        /// Walks down the control tree. pt is in the parent's client coordinates and is shifted by
        /// each child's Location. For example, (300,50) in the dialog becomes (300,50) in
        /// tabControl1 at (0,0), then (296,28) in a tab page at (4,22). The method returns the
        /// parent once no child is hit.
        /// </summary>
        private Control FindChildAtPoint(Control parent, Point pt)
        {
            Control child = parent.GetChildAtPoint(pt);
            if (child == null)
                return parent;

            Point ptChild = new Point(pt.X - child.Location.X, pt.Y - child.Location.Y);
            return FindChildAtPoint(child, ptChild);
        }

        /// <summary>
        /// The index follows the order in which the designer adds the tabs: 0 Font, 1 Colors, 2
        /// Locale, 3 Printing, 4 Settings. Any other index shows no help.
        /// </summary>
        private void button_help_Click(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    Help.ShowHelp(this, m_form.HelpLookup.HelpNamespace, Messages.lk());
                    break;
                case 1:
                    Help.ShowHelp(this, m_form.HelpLookup.HelpNamespace, Messages.lL());
                    break;
                case 2:
                    Help.ShowHelp(this, m_form.HelpLookup.HelpNamespace, Messages.ll());
                    break;
                case 3:
                    Help.ShowHelp(this, m_form.HelpLookup.HelpNamespace, Messages.lM());
                    break;
                case 4:
                    Help.ShowHelp(this, m_form.HelpLookup.HelpNamespace, Messages.lm());
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the screen preview font at 18 pixels from the selected family and the bold box.
        /// It does nothing while no family is selected. It runs on list and bold clicks and once at
        /// the end of initit.
        /// </summary>
        private void update_preview(object sender, EventArgs e)
        {
            if (font_list_names.SelectedIndex != -1)
            {
                FontStyle tf = FontStyle.Regular;
                if (checkBox_bold.Checked)
                    tf |= FontStyle.Bold;
                string f = (string)font_list_names.Items[font_list_names.SelectedIndex];
                textBox_preview.Font = new Font(f, 18, tf, GraphicsUnit.Pixel, (byte)m_form.GdiCharset);
            }
        }

        /// <summary>
        /// Needs both a printer family and a size. The size text goes through m_form.ParseInt, and
        /// a result of 0 or less leaves the preview font unchanged.
        /// </summary>
        private void update_preview_printer(object sender, EventArgs e)
        {
            if (p_font_list_names.SelectedIndex != -1 && p_listBox_sizes.SelectedIndex != -1)
            {
                FontStyle tf = FontStyle.Regular;
                if (p_checkBox_bold.Checked)
                    tf |= FontStyle.Bold;
                if (p_checkBox_italic.Checked)
                    tf |= FontStyle.Italic;
                string f = (string)p_font_list_names.Items[p_font_list_names.SelectedIndex];
                string szf = (string)p_listBox_sizes.Items[p_listBox_sizes.SelectedIndex];
                int psz = m_form.ParseInt(szf);
                if (psz > 0)
                    textBox_preview_printer.Font = new Font(f, psz, tf, GraphicsUnit.Pixel, (byte)m_form.GdiCharset);
            }
        }

        /// <summary>
        /// Absolute difference, for example mydiff(3, 5) and mydiff(5, 3) both give 2.
        /// </summary>
        private float mydiff(float a, float b)
        {
            if (a > b)
                return a - b;
            else
                return b - a;
        }

        /// <summary>
        /// encoding_id[i] holds the Windows code page of listBox_encoding item i. Slots past the
        /// last loaded encoding stay 0, so a nonzero CodePage never matches them.
        /// </summary>
        int[] encoding_id = new int[400];

        /// <summary>
        /// Zeroes the table, then keeps only encodings that are single-byte and flagged for both
        /// browser and mail/news display. Each kept encoding adds one list line and one table entry
        /// at the same position, so the two stay index-aligned.
        /// </summary>
        private void load_encoding_names()
        {

            for (int i = 0; i < 400; i++)
            {
                encoding_id[i] = 0;
            }

            // Encoding.Default is used only to mark the matching list line, through its BodyName.
            Encoding e = Encoding.Default;
            int pos = 0;

            foreach (EncodingInfo ei in Encoding.GetEncodings())
            {
                Encoding x = ei.GetEncoding();

                if (x.IsSingleByte)
                {
                    if (x.IsBrowserDisplay && x.IsMailNewsDisplay)
                    {
                        // ss starts as one suffix string and is replaced by another when this
                        // encoding's BodyName equals the default encoding's.
                        string ss = Messages.W();
                        if (x.BodyName.Equals(e.BodyName))
                        {
                            ss = Messages.lN();
                        }
                        // The list line joins the code page number, the encoding name and the
                        // display name with a separator string, then adds the suffix.
                        listBox_encoding.Items.Add(x.WindowsCodePage.ToString() + Messages.ln() + ei.Name + Messages.ln() + x.EncodingName + ss);
                        encoding_id[pos++] = x.WindowsCodePage;
                    }
                }
            }
        }

        /// <summary>
        /// While the default box is checked, the list is disabled and Onapply stores CodePage 0.
        /// </summary>
        private void checkBox_default_encoding_Click(object sender, EventArgs e)
        {
            if (checkBox_default_encoding.Checked)
            {
                listBox_encoding.Enabled = false;
            }
            else
            {
                listBox_encoding.Enabled = true;
            }
        }

		/// <summary>
		/// Copies each m_form setting into its control, fills the encoding, language, screen-font
		/// and printer-font lists, and selects current values. Control names often differ from the
		/// property they hold, so each pairing here must match the reverse assignment in Onapply.
		/// </summary>
		private void initit()
		{
			// init form
            textBox_page_header.Text = m_form.PrintFooter;
            // Pairs such as checkBox_unprotected with IsCursorVisible are matched by position, not
            // by name. Onapply writes the same pairs back.
            checkBox_unprotected.Checked = m_form.IsCursorVisible;
            checkBox_numeric.Checked = m_form.ShowCursor;
            checkBox_typeahead.Checked = m_form.IsAutoScroll;
            checkBox_shift.Checked = m_form.IsInsertMode;
            checkBox_proxy_crlf.Checked = m_form.IsStatusBarVisible;
            checkBox_fixed.Checked = m_form.IsAutoLoginEnabled;
            // Must run before the CodePage lookup below, which reads encoding_id.
            load_encoding_names();
            checkBox_text_to_cursor_position.Checked = m_form.DebugOutput;
            // CodePage 0 stands for the default encoding. It matches Onapply, which stores 0 when
            // the default box is checked or nothing is selected.
            if (m_form.CodePage == 0)
            {
                checkBox_default_encoding.Checked = true;
                listBox_encoding.Enabled = false;
            }
            else
            {
                // Linear search of the table. If CodePage is 1252 and it was the third kept
                // encoding, pos stops at 2 and item 2 is selected. If no entry matches, pos
                // reaches 400 and the list keeps no selection.
                int pos = 0;
                while (pos < 400)
                {
                    if (m_form.CodePage == encoding_id[pos])
                        break;
                    pos++;
                }
                if (pos < 400)
                {
                    listBox_encoding.SelectedIndex = pos;
                }
            }

            checkBox_paste_csv.Checked = m_form.EnableBlink;
            checkBox_eu_separator.Checked = m_form.IsEncrypted;
            // Exactly one of the two radio buttons is checked, so the pair always has a selection.
            if (m_form.CrosshairEnabled)
            {
                radioButton_cross.Checked = true;
            }
            else
            {
                radioButton_normal.Checked = true;
            }
            checkBox_swap_del.Checked = m_form.IsLogging;
            // A value outside 0 to 2 checks none of the three buttons. Onapply then leaves
            // CodePageIndex unchanged, because none of its three tests fire.
            switch (m_form.CodePageIndex)
            {
                case 0:
                    radioButton_ignore.Checked = true;
                    break;
                case 1:
                    radioButton_ENTER.Checked = true;
                    break;
                case 2:
                    radioButton_select.Checked = true;
                    break;
            }
            checkBox_hotspots.Checked = m_form.IsRecording;

            // These 17 entries are positional. Index k here must match case k in the switch below
            // and in Onapply's switch.
            listBox_language.Items.Add(Messages.lO());
            listBox_language.Items.Add(Messages.lo());
            listBox_language.Items.Add(Messages.lP());
            listBox_language.Items.Add(Messages.lp());
            listBox_language.Items.Add(Messages.lQ());
            listBox_language.Items.Add(Messages.lq());
            listBox_language.Items.Add(Messages.lR());
            listBox_language.Items.Add(Messages.lr());
            listBox_language.Items.Add(Messages.lS());
            listBox_language.Items.Add(Messages.ls());
            listBox_language.Items.Add(Messages.lT());
            listBox_language.Items.Add(Messages.lt());
            listBox_language.Items.Add(Messages.lU());
            listBox_language.Items.Add(Messages.lu());
            listBox_language.Items.Add(Messages.lV());
            listBox_language.Items.Add(Messages.lv());
            listBox_language.Items.Add(Messages.lW());

            // Each when guard compares the stored string with one table value in order, and the
            // first match sets the index.
            var vs = m_form.CodePage2;
            switch (vs)
            {
                case var s when vs == Messages.EB():
                    {
                        listBox_language.SelectedIndex = 0;
                        break;
                    }
                case var s when vs == Messages.fJ():
                    {
                        listBox_language.SelectedIndex = 1;
                        break;
                    }
                case var s when vs == Messages.fj():
                    {
                        listBox_language.SelectedIndex = 2;
                        break;
                    }
                case var s when vs == Messages.fk():
                    {
                        listBox_language.SelectedIndex = 3;
                        break;
                    }
                case var s when vs == Messages.fK():
                    {
                        listBox_language.SelectedIndex = 4;
                        break;
                    }
                case var s when vs == Messages.CQ():
                    {
                        listBox_language.SelectedIndex = 5;
                        break;
                    }
                case var s when vs == Messages.fI():
                    {
                        listBox_language.SelectedIndex = 6;
                        break;
                    }
                case var s when vs == Messages.fi():
                    {
                        listBox_language.SelectedIndex = 7;
                        break;
                    }
                case var s when vs == Messages.fM():
                    {
                        listBox_language.SelectedIndex = 8;
                        break;
                    }
                case var s when vs == Messages.ly():
                    {
                        listBox_language.SelectedIndex = 9;
                        break;
                    }
                case var s when vs == Messages.lw():
                    {
                        listBox_language.SelectedIndex = 10;
                        break;
                    }
                case var s when vs == Messages.fL():
                    {
                        listBox_language.SelectedIndex = 11;
                        break;
                    }
                case var s when vs == Messages.fl():
                    {
                        listBox_language.SelectedIndex = 12;
                        break;
                    }
                case var s when vs == Messages.lx():
                    {
                        listBox_language.SelectedIndex = 13;
                        break;
                    }
                case var s when vs == Messages.lX():
                    {
                        listBox_language.SelectedIndex = 14;
                        break;
                    }
                case var s when vs == Messages.lY():
                    {
                        listBox_language.SelectedIndex = 15;
                        break;
                    }
                case var s when vs == Messages.lZ():
                    {
                        listBox_language.SelectedIndex = 16;
                        break;
                    }
                // An unrecognized string selects index 0. On Apply, Onapply writes the index-0
                // value, the string differs from the old one, and so the key map is reloaded.
                default:
                    {
                        listBox_language.SelectedIndex = 0;
                        break;
                    }
            }

            // Used only for measuring in the loop below and disposed after it.
            Graphics graph = this.CreateGraphics();
			// check the available fonts on the system
			// that is appropriate to use

            // determine monospace
            foreach (FontFamily text in FontFamily.Families)
            {
                // A family is listed only if it has a Regular style, its name does not start with
                // the excluded prefix, two reference strings measure equally wide, and every byte
                // passes the per-character width checks.
                if (text.IsStyleAvailable(FontStyle.Regular))
                {
                    if (!text.Name.StartsWith(Messages.lz()))
                    {
                        // An 8-point test font, because this Font constructor uses points.
                        Font testfont = new Font(text, 8);
                        SizeF t1width = graph.MeasureString(Messages.MA(), testfont);
                        SizeF t2width = graph.MeasureString(Messages.Ma(), testfont);
                        // A cheap first monospace test. Families that fail it skip the byte loop
                        // but still reach Dispose below.
                        if (t1width.Width == t2width.Width)
                        {
                            byte[] onebyte = new byte[1];
                            bool correct = true;
                            Size sz;
                            sz = new Size();
                            TextFormatFlags tff = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
                            // Every byte value 0 to 255 is passed through m_form.Emulator.ToAscii and
                            // then through DecodeText, and each resulting string must
                            // render at exactly the width of the reference string. Because of the
                            // "&& correct" in the loop test, the loop stops at the first mismatch.
                            Size compsz = TextRenderer.MeasureText(graph, Messages.Kx(), testfont, sz, tff);
                            string vb = Messages.W();
                            for (int j = 0; j < 256 && correct; j++)
                            {
                                // Each byte is mapped by the emulator and then decoded, so the
                                // test measures the characters the terminal would actually draw.
                                byte b = m_form.Emulator.ToAscii((byte)j);
                                onebyte[0] = b;
                                string st = m_form.Emulator.DecodeText(onebyte, 0, 1);
                                vb += st;
                                if (TextRenderer.MeasureText(graph, st, testfont, sz, tff).Width != compsz.Width)
                                {
                                    correct = false;
                                }
                            }
                            // The concatenated string must also measure exactly one reference
                            // width per char, which catches spacing that shows up only between
                            // characters. For example, with a 7 px reference and 256 one-char
                            // strings, the total must be 1792 px.
                            // The reference glyph closes the string, since Mono does not measure
                            // trailing blanks.
                            vb += Messages.Kx();
                            Size comporig = TextRenderer.MeasureText(graph, vb, testfont, sz, tff);
                            if (comporig.Width != compsz.Width * vb.Length)
                            {
                                correct = false;
                            }
                            // Both lists receive the same candidate family, so screen and printer
                            // fonts share one set.
                            if (correct)
                            {
                                font_list_names.Items.Add(text.Name);
                                p_font_list_names.Items.Add(text.Name);
                            }
                        }
                        testfont.Dispose();
                    }
                }

            }

            graph.Dispose();

			// FindStringExact returns -1 when the current font's family is not in the list.
			font_list_names.SelectedIndex = font_list_names.FindStringExact(m_form.NormalFont.Name);
			p_font_list_names.SelectedIndex = font_list_names.FindStringExact(m_form.BoldFont.Name);
				
			// Falls back to a fixed family name from the string table. If that name is also
			// missing, the selection stays at -1.
			if (font_list_names.SelectedIndex == -1)
			{
				font_list_names.SelectedIndex = font_list_names.FindStringExact(Messages.aP());
			}
			if (p_font_list_names.SelectedIndex == -1)
			{
				p_font_list_names.SelectedIndex = p_font_list_names.FindStringExact(Messages.aP());
			}

			// load printer fonts
			if (p_font_list_names.SelectedIndex != -1)
			{
				load_p_font_sizes((string)p_font_list_names.Items[p_font_list_names.SelectedIndex]);
			}
			// ""+Size gives text such as "12" for 12f, which matches the list entry "12". With no
			// match the selection becomes -1.
			p_listBox_sizes.SelectedIndex = p_listBox_sizes.FindStringExact("" + m_form.BoldFont.Size);

			if (m_form.ShowPrintDialog)
			{
				checkBox_dialog.Checked = true;
			}
			else
			{
				checkBox_dialog.Checked = false;
			}

			if (m_form.NormalFont.Bold)
			{
				checkBox_bold.Checked = true;
			}
			else
			{
				checkBox_bold.Checked = false;
			}
			if (m_form.BoldFont.Bold)
			{
				p_checkBox_bold.Checked = true;
			}
			else
			{
				p_checkBox_bold.Checked = false;
			}
			if (m_form.BoldFont.Italic)
			{
				p_checkBox_italic.Checked = true;
			}
			else
			{
				p_checkBox_italic.Checked = false;
			}
			// Onapply parses these with the number format of the culture named by Messages.MB().
			// Commas are turned into dots here, as textBox_num_KeyPress does for typed commas, so
			// "2,5" becomes "2.5".
			p_top_margin.Text = "" + m_form.HeaderOffsetY;
			p_left_margin.Text = "" + m_form.HeaderOffsetX;
            p_top_margin.Text = p_top_margin.Text.Replace(',', '.');
			p_left_margin.Text = p_left_margin.Text.Replace(',', '.');

			// assign colors
			colorButton_red.B = m_form.WarningColor;
			colorButton_blue.B = m_form.SelectionColor;
			colorButton_green.B = m_form.IndicatorColor;
			colorButton_turquoise.B = m_form.UnderlineColor;
			colorButton_white.B = m_form.HighlightColor;
			colorButton_yellow.B = m_form.CursorColor;
			colorButton_pink.B = m_form.BlinkColor;
			colorButton_select.B = m_form.AlertColor;
            colorButton_unprotected.B = m_form.DimColor;
			colorButton_bg.B = m_form.BackgroundColor;
			colorButton_cursor.B = m_form.OkColor;

			checkBox_bell.Checked = m_form.AutoConnect;
			checkBox_cursor_blink.Checked = m_form.ForceRedraw;
			checkBox_mouse_wheel.Checked = m_form.ShowMenuBar;
			// A value outside 0 to 2 checks none of the three buttons, and Onapply then leaves
			// CursorRow unchanged.
			switch (m_form.CursorRow)
			{
				case 0:
					radioButton_full.Checked = true;
					break;
				case 1:
					radioButton_half.Checked = true;
					break;
				case 2:
					radioButton_line.Checked = true;
					break;
			}
			// Refreshes only the screen-font preview. The printer preview updates on its own
			// clicks.
			update_preview(null, null);
		}

		/// <summary>
		/// Tries pixel sizes 2 to 79 with the style of the current BoldFont, not the check boxes.
		/// It appends a size only when the font keeps the requested size and MeasureCharSize gives
		/// a cell different from the last kept size. If sizes 11 and 12 both measure (7,14), only
		/// 11 is listed. Sizes that throw are skipped. The method appends, so callers must clear
		/// the list first.
		/// </summary>
		private void load_p_font_sizes(string fname)
		{
			int Fsize;
			Graphics t_graphics = this.CreateGraphics();
			FontStyle tf = FontStyle.Regular;
			if (m_form.BoldFont.Bold)
				tf |= FontStyle.Bold;
			if (m_form.BoldFont.Italic)
				tf |= FontStyle.Italic;
			Point last_pt = new Point(0, 0);
			for (Fsize = 2; Fsize < 80; Fsize++)
			{
				try
				{
					using (Font t_font = new Font(fname, Fsize, tf, GraphicsUnit.Pixel, (byte)m_form.GdiCharset))
					{
						// The (int) cast truncates the actual size, so sizes the font system
						// adjusted are dropped.
						if (t_font != null && (int)t_font.Size == Fsize)
						{
							Point cpt = m_form.MeasureCharSize(t_font, t_graphics);
							if (!cpt.Equals(last_pt))
							{
								last_pt = cpt;
								p_listBox_sizes.Items.Add("" + Fsize);
							}
						}
					} // using t_font
				}
				catch (Exception)
				{
				//try next size
				}
			}
			t_graphics.Dispose();
		}

		/// <summary>
		/// Rebuilds the size list for the newly clicked family and reselects the previous size by
		/// its text, or -1 if that size is absent. This handler is subscribed before
		/// update_preview_printer, so it runs first.
		/// </summary>
		private void pfont_Click(object sender, EventArgs e)
		{
			if (p_font_list_names.SelectedIndex == -1)
				return;
			if (p_font_list_names.SelectedIndex == -1)
				return;
			string f = (string)p_font_list_names.Items[p_font_list_names.SelectedIndex];
			// Read before Clear, which would discard the selection.
			string sout = p_listBox_sizes.SelectedIndex == -1 ? "" : (string)p_listBox_sizes.Items[p_listBox_sizes.SelectedIndex];
			// load printer fonts
			p_listBox_sizes.Items.Clear();
			load_p_font_sizes(f);
			p_listBox_sizes.SelectedIndex = p_listBox_sizes.FindStringExact(sout);
		}

		/// <summary>
		/// Writes the controls back into m_form in the reverse order of initit, then closes the
		/// dialog. If no screen font is selected, only the settings before the font block are
		/// written, but the dialog still closes.
		/// </summary>
		private void Onapply(Object sender, EventArgs args)
		{
			if (checkBox_default_encoding.Checked)
			{
				m_form.CodePage = 0;
			}
			else
			{
				// -1 (no selection) falls to the else branch and stores 0, the default encoding.
				int id = listBox_encoding.SelectedIndex;
				if (id >= 0 && id < 400)
				{
					m_form.CodePage = encoding_id[id];
				}
				else
				{
					m_form.CodePage = 0;
				}
			}

			m_form.DebugOutput = checkBox_text_to_cursor_position.Checked;
			m_form.IsCursorVisible = checkBox_unprotected.Checked; 
			m_form.ShowCursor = checkBox_numeric.Checked; 
			m_form.IsAutoLoginEnabled = checkBox_fixed.Checked; 
			m_form.IsStatusBarVisible = checkBox_proxy_crlf.Checked;
			m_form.IsAutoScroll = checkBox_typeahead.Checked;
			m_form.IsInsertMode = checkBox_shift.Checked;
			m_form.EnableBlink = checkBox_paste_csv.Checked;
			m_form.IsEncrypted = checkBox_eu_separator.Checked;
			// Old value kept so a language change can be detected after the switch.
			string strname = m_form.CodePage2;
			// default covers both index 0 and -1 (no selection).
			switch (listBox_language.SelectedIndex)
			{
				default:
					m_form.CodePage2 = Messages.EB();
					break;
				case 1:
					m_form.CodePage2 = Messages.fJ();
					break;
				case 2:
					m_form.CodePage2 = Messages.fj();
					break;
				case 3:
					m_form.CodePage2 = Messages.fk();
					break;
				case 4:
					m_form.CodePage2 = Messages.fK();
					break;
				case 5:
					m_form.CodePage2 = Messages.CQ();
					break;
				case 6:
					m_form.CodePage2 = Messages.fI();
					break;
				case 7:
					m_form.CodePage2 = Messages.fi();
					break;
				case 8:
					m_form.CodePage2 = Messages.fM();
					break;
				case 9:
					m_form.CodePage2 = Messages.ly();
					break;
				case 10:
					m_form.CodePage2 = Messages.lw();
					break;
				case 11:
					m_form.CodePage2 = Messages.fL();
					break;
				case 12:
					m_form.CodePage2 = Messages.fl();
					break;
				case 13:
					m_form.CodePage2 = Messages.lx();
					break;
				case 14:
					m_form.CodePage2 = Messages.lX();
					break;
				case 15:
					m_form.CodePage2 = Messages.lY();
					break;
				case 16:
					m_form.CodePage2 = Messages.lZ();
					break;
			}
			// The key map file is reloaded only when the language string actually changed.
			if (strname.CompareTo(m_form.CodePage2) != 0)
				m_form.LoadKeyMapFile();

			m_form.InvalidateScreen();

            m_form.PrintFooter = textBox_page_header.Text;
			if (font_list_names.SelectedIndex != -1)
			{
				FontStyle tf = FontStyle.Regular;
				if (checkBox_bold.Checked)
					tf |= FontStyle.Bold;
				if (font_list_names.SelectedIndex == -1)
					return;
				string f = (string) font_list_names.Items[font_list_names.SelectedIndex];
				// The stored screen font is always 10 pixels, while the preview uses 18. Only the
				// family and bold are carried over.
				m_form.NormalFont = new Font(f, 10, tf, GraphicsUnit.Pixel, (byte)m_form.GdiCharset);
				tf = FontStyle.Regular;
				m_form.ShowPrintDialog = checkBox_dialog.Checked;

				if (p_checkBox_bold.Checked)
					tf |= FontStyle.Bold;
				if (p_checkBox_italic.Checked)
					tf |= FontStyle.Italic;

				// With no printer font or size selected, Onapply returns here. The dialog stays
				// open, and the settings below are left as they were.
				if (p_font_list_names.SelectedIndex == -1 || p_listBox_sizes.SelectedIndex == -1)
					return;
				f = (string)p_font_list_names.Items[p_font_list_names.SelectedIndex];

				string szf =
					(string)
					p_listBox_sizes.Items[p_listBox_sizes.SelectedIndex];
				// The size comes from the list text through m_form.ParseInt, the same parser the
				// printer preview uses.
				int psz = m_form.ParseInt(szf);
				m_form.BoldFont = new Font(f, psz, tf, GraphicsUnit.Pixel, (byte)m_form.GdiCharset);

				m_form.CrosshairEnabled = radioButton_cross.Checked;

				m_form.IsLogging = checkBox_swap_del.Checked;
				// Three independent tests. If none of the buttons is checked, CodePageIndex keeps
				// its old value.
				if (radioButton_ignore.Checked)
				{
					m_form.CodePageIndex = 0;
				}
				if (radioButton_ENTER.Checked)
				{
					m_form.CodePageIndex = 1;
				}
				if (radioButton_select.Checked)
				{
					m_form.CodePageIndex = 2;
				}
				m_form.IsRecording = checkBox_hotspots.Checked;
				// assign colors
				m_form.WarningColor = colorButton_red.B;
				m_form.SelectionColor = colorButton_blue.B;
				m_form.IndicatorColor = colorButton_green.B;
				m_form.UnderlineColor = colorButton_turquoise.B;
				m_form.HighlightColor = colorButton_white.B;
				m_form.CursorColor = colorButton_yellow.B;
				m_form.BlinkColor = colorButton_pink.B;
				m_form.AlertColor = colorButton_select.B;
                m_form.DimColor = colorButton_unprotected.B;
				m_form.BackgroundColor = colorButton_bg.B;
				m_form.OkColor = colorButton_cursor.B;
				// Margins use this fixed culture's number format rather than the current
				// culture's. Text that fails to parse, including empty text, stores 0.
				System.Globalization.NumberFormatInfo decimalFormat = new System.Globalization.CultureInfo(Messages.MB()).NumberFormat;
				try
				{
					m_form.HeaderOffsetY = (float) decimal.Parse(p_top_margin.Text, decimalFormat);
				}
				catch (Exception)
				{
					m_form.HeaderOffsetY = 0f;
				}
				try
				{
					m_form.HeaderOffsetX = (float) decimal.Parse(p_left_margin.Text, decimalFormat);
				}
				catch (Exception)
				{
					m_form.HeaderOffsetX = 0f;
				}
					
				m_form.AutoConnect = checkBox_bell.Checked;
				m_form.ForceRedraw = checkBox_cursor_blink.Checked;
				m_form.ShowMenuBar = checkBox_mouse_wheel.Checked;
				if (radioButton_full.Checked)
				{
					m_form.CursorRow = 0;
				}
				if (radioButton_half.Checked)
				{
					m_form.CursorRow = 1;
				}
				if (radioButton_line.Checked)
				{
					m_form.CursorRow = 2;
				}
			}
			// Exceptions from Close are ignored. Mouse tracking is turned on and the screen
			// invalidated whether or not the close succeeded.
			try
			{
				Close();
			}
			catch (Exception)
			{
			}
			m_form.IsMouseTracking = true;
            m_form.InvalidateScreen();
        }

        /// <summary>
        /// Set by KeyDown and read by the following KeyPress for the same keystroke, so it relies
        /// on WinForms raising KeyDown first.
        /// </summary>
        private bool nonNumberEntered;
        private void textBox_num_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Determine whether the keystroke is a number from the top of the keyboard.
            nonNumberEntered = false;
            // Keys whose values are in this exclusion list always pass. Any other key passes only
            // if it is a top-row digit, a keypad digit or Backspace.
            if (e.KeyValue != 46 && e.KeyValue != 44 && e.KeyValue != 110 && e.KeyValue != 190 && e.KeyValue != 188)
            {
                if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
                {
                    // Determine whether the keystroke is a number from the keypad.
                    if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                    {
                        // Determine whether the keystroke is a backspace.
                        if (e.KeyCode != Keys.Back)
                        {
                            // A non-numerical keystroke was pressed.
                            // Set the flag to true and evaluate in KeyPress event.
                            nonNumberEntered = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The comma is rewritten to a dot before the flag check, so an allowed comma is entered as
        /// '.'.
        /// </summary>
        private void textBox_num_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Convert , to .
            if (e.KeyChar == ',')
                e.KeyChar = '.';
            // Check for the flag being set in the KeyDown event.
            if (nonNumberEntered == true)
            {
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
            }
        }

		/// <summary>
		/// Closes without writing anything back to m_form.
		/// </summary>
		private void OnCancel(Object sender, EventArgs args)
		{
			Close();
		}

        /// <summary>
        /// Opens the picker just below the clicked button's lower-left corner, converted to screen
        /// coordinates. Only an OK result copies the chosen color into the button. The picker is
        /// disposed afterward in every case.
        /// </summary>
        private void colorButton_Click(object sender, EventArgs e)
        {
            ColorButton b = (ColorButton)sender;
            Point pt = new Point(b.Left, b.Top + b.Height);
            pt = this.PointToScreen(pt);
            ColorPickerDialog moo = new ColorPickerDialog(pt.X, pt.Y);
            moo.ShowDialog();
            if (moo.DialogResult == DialogResult.OK)
            {
                Color t = moo.uo();
                b.B = t;
            }
            this.Invalidate();
            moo.Dispose();
        }

        /// <summary>
        /// Wired by the designer but does nothing, so a change here takes effect only through
        /// Apply.
        /// </summary>
        private void radioButton_full_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired by the designer but does nothing, so a change here takes effect only through
        /// Apply.
        /// </summary>
        private void checkBox_mouse_wheel_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Managed components such as the tool tip are released only when disposing is true. The
        /// base call always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
			this.cancel = new System.Windows.Forms.Button();
			this.Apply = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.checkBox_typeahead = new System.Windows.Forms.CheckBox();
			this.checkBox_proxy_crlf = new System.Windows.Forms.CheckBox();
			this.checkBox_shift = new System.Windows.Forms.CheckBox();
			this.checkBox_paste_csv = new System.Windows.Forms.CheckBox();
			this.checkBox_eu_separator = new System.Windows.Forms.CheckBox();
			this.radioButton_normal = new System.Windows.Forms.RadioButton();
			this.radioButton_cross = new System.Windows.Forms.RadioButton();
			this.radioButton_full = new System.Windows.Forms.RadioButton();
			this.radioButton_half = new System.Windows.Forms.RadioButton();
			this.radioButton_line = new System.Windows.Forms.RadioButton();
			this.radioButton_select = new System.Windows.Forms.RadioButton();
			this.radioButton_ENTER = new System.Windows.Forms.RadioButton();
			this.radioButton_ignore = new System.Windows.Forms.RadioButton();
			this.checkBox_cursor_blink = new System.Windows.Forms.CheckBox();
			this.checkBox_hotspots = new System.Windows.Forms.CheckBox();
			this.checkBox_swap_del = new System.Windows.Forms.CheckBox();
			this.checkBox_mouse_wheel = new System.Windows.Forms.CheckBox();
			this.checkBox_bell = new System.Windows.Forms.CheckBox();
			this.checkBox_numeric = new System.Windows.Forms.CheckBox();
			this.encodings_names = new System.Windows.Forms.ListBox();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.textBox_page_header = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox_preview_printer = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.checkBox_dialog = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.p_top_margin = new System.Windows.Forms.TextBox();
			this.p_left_margin = new System.Windows.Forms.TextBox();
			this.p_checkBox_italic = new System.Windows.Forms.CheckBox();
			this.p_checkBox_bold = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.p_listBox_sizes = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.p_font_list_names = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.checkBox_default_encoding = new System.Windows.Forms.CheckBox();
			this.listBox_encoding = new System.Windows.Forms.ListBox();
			this.label17 = new System.Windows.Forms.Label();
			this.listBox_language = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label18 = new System.Windows.Forms.Label();
			this.checkBox_unprotected = new System.Windows.Forms.CheckBox();
			this.colorButton_unprotected = new ColorButton();
			this.label16 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.colorButton_pink = new ColorButton();
			this.colorButton_yellow = new ColorButton();
			this.colorButton_white = new ColorButton();
			this.colorButton_turquoise = new ColorButton();
			this.colorButton_green = new ColorButton();
			this.colorButton_blue = new ColorButton();
			this.colorButton_red = new ColorButton();
			this.label2 = new System.Windows.Forms.Label();
			this.colorButton_select = new ColorButton();
			this.labelopenweb = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.colorButton_bg = new ColorButton();
			this.colorButton_cursor = new ColorButton();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.checkBox_fixed = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_preview = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox_bold = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.font_list_names = new System.Windows.Forms.ListBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.button_help = new System.Windows.Forms.Button();
			this.checkBox_text_to_cursor_position = new System.Windows.Forms.CheckBox();
			this.tabPage6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(286, 298);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 26;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;
			this.cancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// Apply
			// 
			this.Apply.Location = new System.Drawing.Point(462, 298);
			this.Apply.Name = "Apply";
			this.Apply.Size = new System.Drawing.Size(75, 23);
			this.Apply.TabIndex = 28;
			this.Apply.Text = "Apply";
			this.Apply.UseVisualStyleBackColor = true;
			this.Apply.Click += new System.EventHandler(this.Onapply);
			// 
			// checkBox_typeahead
			// 
			this.checkBox_typeahead.AutoSize = true;
			this.checkBox_typeahead.Location = new System.Drawing.Point(21, 154);
			this.checkBox_typeahead.Name = "checkBox_typeahead";
			this.checkBox_typeahead.Size = new System.Drawing.Size(83, 17);
			this.checkBox_typeahead.TabIndex = 7;
			this.checkBox_typeahead.Text = "Typeahead";
			this.toolTip.SetToolTip(this.checkBox_typeahead, "Toggles on / off support for \"Type ahead\".");
			this.checkBox_typeahead.UseVisualStyleBackColor = true;
			// 
			// checkBox_proxy_crlf
			// 
			this.checkBox_proxy_crlf.AutoSize = true;
			this.checkBox_proxy_crlf.Location = new System.Drawing.Point(21, 200);
			this.checkBox_proxy_crlf.Name = "checkBox_proxy_crlf";
			this.checkBox_proxy_crlf.Size = new System.Drawing.Size(261, 17);
			this.checkBox_proxy_crlf.TabIndex = 9;
			this.checkBox_proxy_crlf.Text = "Suppress extra carriage return/linefeeds on printing";
			this.toolTip.SetToolTip(this.checkBox_proxy_crlf, "Should only be required for older DEC VT200 AS/400 emulation devices which should" +
        " therefore not bother the rest.");
			this.checkBox_proxy_crlf.UseVisualStyleBackColor = true;
			// 
			// checkBox_shift
			// 
			this.checkBox_shift.AutoSize = true;
			this.checkBox_shift.Location = new System.Drawing.Point(21, 131);
			this.checkBox_shift.Name = "checkBox_shift";
			this.checkBox_shift.Size = new System.Drawing.Size(210, 17);
			this.checkBox_shift.TabIndex = 6;
			this.checkBox_shift.Text = "Single character uppercase shift ";
			this.toolTip.SetToolTip(this.checkBox_shift, "If set, the shift state is for the character entered, not the whole keyboard.");
			this.checkBox_shift.UseVisualStyleBackColor = true;
			// 
			// checkBox_paste
			// 
			this.checkBox_paste_csv.AutoSize = true;
			this.checkBox_paste_csv.Location = new System.Drawing.Point(21, 83);
			this.checkBox_paste_csv.Name = "checkBox_paste_csv";
			this.checkBox_paste_csv.Size = new System.Drawing.Size(190, 17);
			this.checkBox_paste_csv.TabIndex = 4;
			this.checkBox_paste_csv.Text = "Paste stops at comma and tab";
			this.toolTip.SetToolTip(this.checkBox_paste_csv, "Use this if your spreadsheet provides paste of columns or comma \nseperated value " +
        "(csv).");
			this.checkBox_paste_csv.UseVisualStyleBackColor = true;
			// 
			// checkBox_eu_separator
			// 
			this.checkBox_eu_separator.AutoSize = true;
			this.checkBox_eu_separator.Location = new System.Drawing.Point(21, 106);
			this.checkBox_eu_separator.Name = "checkBox_eu_separator";
			this.checkBox_eu_separator.Size = new System.Drawing.Size(220, 17);
			this.checkBox_eu_separator.TabIndex = 5;
			this.checkBox_eu_separator.Text = "Semicolon is EU field separator in paste";
			this.toolTip.SetToolTip(this.checkBox_eu_separator, "Use this if tabs and commas are interchanged.");
			this.checkBox_eu_separator.UseVisualStyleBackColor = true;
			// 
			// radioButton_normal
			// 
			this.radioButton_normal.AutoSize = true;
			this.radioButton_normal.Location = new System.Drawing.Point(65, 13);
			this.radioButton_normal.Name = "radioButton_normal";
			this.radioButton_normal.Size = new System.Drawing.Size(56, 17);
			this.radioButton_normal.TabIndex = 12;
			this.radioButton_normal.TabStop = true;
			this.radioButton_normal.Text = "Normal";
			this.toolTip.SetToolTip(this.radioButton_normal, "Movement is restricted to a line.");
			this.radioButton_normal.UseVisualStyleBackColor = true;
			// 
			// radioButton_cross
			// 
			this.radioButton_cross.AutoSize = true;
			this.radioButton_cross.Location = new System.Drawing.Point(147, 13);
			this.radioButton_cross.Name = "radioButton_cross";
			this.radioButton_cross.Size = new System.Drawing.Size(67, 17);
			this.radioButton_cross.TabIndex = 13;
			this.radioButton_cross.TabStop = true;
			this.radioButton_cross.Text = "Cross";
			this.toolTip.SetToolTip(this.radioButton_cross, "Movement is restricted to a horizontal or vertical line.");
			this.radioButton_cross.UseVisualStyleBackColor = true;
			// 
			// radioButton_full
			// 
			this.radioButton_full.AutoSize = true;
			this.radioButton_full.Location = new System.Drawing.Point(27, 12);
			this.radioButton_full.Name = "radioButton_full";
			this.radioButton_full.Size = new System.Drawing.Size(38, 17);
			this.radioButton_full.TabIndex = 15;
			this.radioButton_full.TabStop = true;
			this.radioButton_full.Text = "tall";
			this.toolTip.SetToolTip(this.radioButton_full, "Cursor occupies the whole character space.");
			this.radioButton_full.UseVisualStyleBackColor = true;
			this.radioButton_full.CheckedChanged += new System.EventHandler(this.radioButton_full_CheckedChanged);
			// 
			// radioButton_half
			// 
			this.radioButton_half.AutoSize = true;
			this.radioButton_half.Location = new System.Drawing.Point(89, 12);
			this.radioButton_half.Name = "radioButton_half";
			this.radioButton_half.Size = new System.Drawing.Size(42, 17);
			this.radioButton_half.TabIndex = 16;
			this.radioButton_half.TabStop = true;
			this.radioButton_half.Text = "half";
			this.toolTip.SetToolTip(this.radioButton_half, "Cursor occupies the whole character space.");
			this.radioButton_half.UseVisualStyleBackColor = true;
			// 
			// radioButton_line
			// 
			this.radioButton_line.AutoSize = true;
			this.radioButton_line.Location = new System.Drawing.Point(147, 12);
			this.radioButton_line.Name = "radioButton_line";
			this.radioButton_line.Size = new System.Drawing.Size(41, 17);
			this.radioButton_line.TabIndex = 17;
			this.radioButton_line.TabStop = true;
			this.radioButton_line.Text = "line";
			this.toolTip.SetToolTip(this.radioButton_line, "Cursor occupies the whole character space.");
			this.radioButton_line.UseVisualStyleBackColor = true;
			// 
			// radioButton_select
			// 
			this.radioButton_select.AutoSize = true;
			this.radioButton_select.Location = new System.Drawing.Point(137, 20);
			this.radioButton_select.Name = "radioButton_select";
			this.radioButton_select.Size = new System.Drawing.Size(79, 17);
			this.radioButton_select.TabIndex = 21;
			this.radioButton_select.TabStop = true;
			this.radioButton_select.Text = "Select text";
			this.toolTip.SetToolTip(this.radioButton_select, "Allows to \"Cut\" text in block style selection.");
			this.radioButton_select.UseVisualStyleBackColor = true;
			// 
			// radioButton_ENTER
			// 
			this.radioButton_ENTER.AutoSize = true;
			this.radioButton_ENTER.Location = new System.Drawing.Point(68, 20);
			this.radioButton_ENTER.Name = "radioButton_ENTER";
			this.radioButton_ENTER.Size = new System.Drawing.Size(50, 17);
			this.radioButton_ENTER.TabIndex = 20;
			this.radioButton_ENTER.TabStop = true;
			this.radioButton_ENTER.Text = "Enter";
			this.toolTip.SetToolTip(this.radioButton_ENTER, "Press \"Enter\" and the mouse hits the screen buffer.");
			this.radioButton_ENTER.UseVisualStyleBackColor = true;
			// 
			// radioButton_ignore
			// 
			this.radioButton_ignore.AutoSize = true;
			this.radioButton_ignore.Location = new System.Drawing.Point(7, 20);
			this.radioButton_ignore.Name = "radioButton_ignore";
			this.radioButton_ignore.Size = new System.Drawing.Size(54, 17);
			this.radioButton_ignore.TabIndex = 19;
			this.radioButton_ignore.TabStop = true;
			this.radioButton_ignore.Text = "Ignore";
			this.toolTip.SetToolTip(this.radioButton_ignore, "As it says.");
			this.radioButton_ignore.UseVisualStyleBackColor = true;
			// 
			// checkBox_cursor_blink
			// 
			this.checkBox_cursor_blink.AutoSize = true;
			this.checkBox_cursor_blink.Location = new System.Drawing.Point(18, 168);
			this.checkBox_cursor_blink.Name = "checkBox_cursor_blink";
			this.checkBox_cursor_blink.Size = new System.Drawing.Size(181, 17);
			this.checkBox_cursor_blink.TabIndex = 22;
			this.checkBox_cursor_blink.Text = "Cursor is blinking, type block ";
			this.toolTip.SetToolTip(this.checkBox_cursor_blink, "As it says.");
			this.checkBox_cursor_blink.UseVisualStyleBackColor = true;
			// 
			// checkBox_hotspots
			// 
			this.checkBox_hotspots.AutoSize = true;
			this.checkBox_hotspots.Location = new System.Drawing.Point(21, 223);
			this.checkBox_hotspots.Name = "checkBox_hotspots";
			this.checkBox_hotspots.Size = new System.Drawing.Size(102, 17);
			this.checkBox_hotspots.TabIndex = 10;
			this.checkBox_hotspots.Text = "Clickable links";
			this.toolTip.SetToolTip(this.checkBox_hotspots, "Allows to hit start transaction or Alt-Ctrl \"Enter\" on an non erronous recognize" +
        "d host name.");
			this.checkBox_hotspots.UseVisualStyleBackColor = true;
			// 
			// checkBox_swap_del
			// 
			this.checkBox_swap_del.AutoSize = true;
			this.checkBox_swap_del.Location = new System.Drawing.Point(21, 37);
			this.checkBox_swap_del.Name = "checkBox_swap_del";
			this.checkBox_swap_del.Size = new System.Drawing.Size(157, 17);
			this.checkBox_swap_del.TabIndex = 2;
			this.checkBox_swap_del.Text = "Delete column with Block";
			this.toolTip.SetToolTip(this.checkBox_swap_del, "If set, Alt-Ret or function combinations operate locally removing whole columns f" +
        "rom the target.");
			this.checkBox_swap_del.UseVisualStyleBackColor = true;
			// 
			// checkBox_mouse_wheel
			// 
			this.checkBox_mouse_wheel.AutoSize = true;
			this.checkBox_mouse_wheel.Location = new System.Drawing.Point(21, 60);
			this.checkBox_mouse_wheel.Name = "checkBox_mouse_wheel";
			this.checkBox_mouse_wheel.Size = new System.Drawing.Size(193, 17);
			this.checkBox_mouse_wheel.TabIndex = 3;
			this.checkBox_mouse_wheel.Text = "Mouse Wheel Scroll screen page";
			this.toolTip.SetToolTip(this.checkBox_mouse_wheel, "Wheel operation applies commands to mx5250 and 122x24 IBM 5250 devices.");
			this.checkBox_mouse_wheel.UseVisualStyleBackColor = true;
			this.checkBox_mouse_wheel.CheckedChanged += new System.EventHandler(this.checkBox_mouse_wheel_CheckedChanged);
			// 
			// checkBox_bell
			// 
			this.checkBox_bell.AutoSize = true;
			this.checkBox_bell.Location = new System.Drawing.Point(21, 14);
			this.checkBox_bell.Name = "checkBox_bell";
			this.checkBox_bell.Size = new System.Drawing.Size(83, 17);
			this.checkBox_bell.TabIndex = 1;
			this.checkBox_bell.Text = "Bell sound";
			this.toolTip.SetToolTip(this.checkBox_bell, "Toggles on and off sound interruption two times when errors occur.");
			this.checkBox_bell.UseVisualStyleBackColor = true;
			// 
			// checkBox_numeric
			// 
			this.checkBox_numeric.AutoSize = true;
			this.checkBox_numeric.Location = new System.Drawing.Point(21, 177);
			this.checkBox_numeric.Name = "checkBox_numeric";
			this.checkBox_numeric.Size = new System.Drawing.Size(215, 17);
			this.checkBox_numeric.TabIndex = 8;
			this.checkBox_numeric.Text = "Non Wordwrap Numeric Character Set";
			this.toolTip.SetToolTip(this.checkBox_numeric, "Makes the 5250 emulated device jump twice when you type out of alphabetic localiz" +
        "ation fields.");
			this.checkBox_numeric.UseVisualStyleBackColor = true;
			// 
			// encodings_names
			// 
			this.encodings_names.Location = new System.Drawing.Point(0, 0);
			this.encodings_names.Name = "encodings_names";
			this.encodings_names.Size = new System.Drawing.Size(120, 95);
			this.encodings_names.TabIndex = 0;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.checkBox_numeric);
			this.tabPage6.Controls.Add(this.checkBox_proxy_crlf);
			this.tabPage6.Controls.Add(this.checkBox_typeahead);
			this.tabPage6.Controls.Add(this.checkBox_shift);
			this.tabPage6.Controls.Add(this.checkBox_paste_csv);
			this.tabPage6.Controls.Add(this.checkBox_eu_separator);
			this.tabPage6.Controls.Add(this.groupBox1);
			this.tabPage6.Controls.Add(this.checkBox_hotspots);
			this.tabPage6.Controls.Add(this.checkBox_swap_del);
			this.tabPage6.Controls.Add(this.checkBox_mouse_wheel);
			this.tabPage6.Controls.Add(this.checkBox_bell);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(529, 256);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "Settings";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.checkBox_cursor_blink);
			this.groupBox1.Location = new System.Drawing.Point(264, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(262, 191);
			this.groupBox1.TabIndex = 27;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Mouse";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.radioButton_normal);
			this.groupBox3.Controls.Add(this.radioButton_cross);
			this.groupBox3.Location = new System.Drawing.Point(18, 15);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(220, 36);
			this.groupBox3.TabIndex = 11;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Cursor";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButton_full);
			this.groupBox2.Controls.Add(this.radioButton_half);
			this.groupBox2.Controls.Add(this.radioButton_line);
			this.groupBox2.Location = new System.Drawing.Point(18, 57);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(220, 38);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Mouse Pointer";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.checkBox_text_to_cursor_position);
			this.groupBox4.Controls.Add(this.radioButton_select);
			this.groupBox4.Controls.Add(this.radioButton_ENTER);
			this.groupBox4.Controls.Add(this.radioButton_ignore);
			this.groupBox4.Location = new System.Drawing.Point(18, 101);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(226, 61);
			this.groupBox4.TabIndex = 18;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Use Mouse";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.textBox_page_header);
			this.tabPage5.Controls.Add(this.label19);
			this.tabPage5.Controls.Add(this.textBox_preview_printer);
			this.tabPage5.Controls.Add(this.label9);
			this.tabPage5.Controls.Add(this.checkBox_dialog);
			this.tabPage5.Controls.Add(this.label15);
			this.tabPage5.Controls.Add(this.label14);
			this.tabPage5.Controls.Add(this.p_top_margin);
			this.tabPage5.Controls.Add(this.p_left_margin);
			this.tabPage5.Controls.Add(this.p_checkBox_italic);
			this.tabPage5.Controls.Add(this.p_checkBox_bold);
			this.tabPage5.Controls.Add(this.label13);
			this.tabPage5.Controls.Add(this.p_listBox_sizes);
			this.tabPage5.Controls.Add(this.label12);
			this.tabPage5.Controls.Add(this.p_font_list_names);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(529, 256);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Printing";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// textBox_page_header
			// 
			this.textBox_page_header.Location = new System.Drawing.Point(32, 222);
			this.textBox_page_header.Name = "textBox_page_header";
			this.textBox_page_header.Size = new System.Drawing.Size(436, 20);
			this.textBox_page_header.TabIndex = 14;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(29, 197);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(171, 13);
			this.label19.TabIndex = 13;
			this.label19.Text = "Page Header (Printerminal only)";
			// 
			// textBox_preview_printer
			// 
			this.textBox_preview_printer.Location = new System.Drawing.Point(83, 164);
			this.textBox_preview_printer.Name = "textBox_preview_printer";
			this.textBox_preview_printer.Size = new System.Drawing.Size(278, 20);
			this.textBox_preview_printer.TabIndex = 12;
			this.textBox_preview_printer.Text = "AaBbYyZz 1234567890";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(29, 164);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 13);
			this.label9.TabIndex = 11;
			this.label9.Text = "Preview";
			// 
			// checkBox_dialog
			// 
			this.checkBox_dialog.AutoSize = true;
			this.checkBox_dialog.Location = new System.Drawing.Point(262, 127);
			this.checkBox_dialog.Name = "checkBox_dialog";
			this.checkBox_dialog.Size = new System.Drawing.Size(234, 17);
			this.checkBox_dialog.TabIndex = 4;
			this.checkBox_dialog.Text = "Always show printer dialog on new session.";
			this.checkBox_dialog.UseVisualStyleBackColor = true;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(328, 99);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(103, 13);
			this.label15.TabIndex = 10;
			this.label15.Text = "Top Margin (Pixel):";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(328, 55);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(102, 13);
			this.label14.TabIndex = 9;
			this.label14.Text = "Left Margin (Pixel):";
			// 
			// p_top_margin
			// 
			this.p_top_margin.Location = new System.Drawing.Point(458, 96);
			this.p_top_margin.Name = "p_top_margin";
			this.p_top_margin.Size = new System.Drawing.Size(47, 20);
			this.p_top_margin.TabIndex = 6;
			this.p_top_margin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_num_KeyDown);
			this.p_top_margin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_num_KeyPress);
			// 
			// p_left_margin
			// 
			this.p_left_margin.Location = new System.Drawing.Point(458, 48);
			this.p_left_margin.Name = "p_left_margin";
			this.p_left_margin.Size = new System.Drawing.Size(47, 20);
			this.p_left_margin.TabIndex = 5;
			this.p_left_margin.Text = "0";
			this.p_left_margin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_num_KeyDown);
			this.p_left_margin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_num_KeyPress);
			// 
			// p_checkBox_italic
			// 
			this.p_checkBox_italic.AutoSize = true;
			this.p_checkBox_italic.Location = new System.Drawing.Point(262, 73);
			this.p_checkBox_italic.Name = "p_checkBox_italic";
			this.p_checkBox_italic.Size = new System.Drawing.Size(48, 17);
			this.p_checkBox_italic.TabIndex = 3;
			this.p_checkBox_italic.Text = "Italic";
			this.p_checkBox_italic.UseVisualStyleBackColor = true;
			this.p_checkBox_italic.Click += new System.EventHandler(this.update_preview_printer);
			// 
			// p_checkBox_bold
			// 
			this.p_checkBox_bold.AutoSize = true;
			this.p_checkBox_bold.Location = new System.Drawing.Point(262, 50);
			this.p_checkBox_bold.Name = "p_checkBox_bold";
			this.p_checkBox_bold.Size = new System.Drawing.Size(47, 17);
			this.p_checkBox_bold.TabIndex = 2;
			this.p_checkBox_bold.Text = "Bold";
			this.p_checkBox_bold.UseVisualStyleBackColor = true;
			this.p_checkBox_bold.Click += new System.EventHandler(this.update_preview_printer);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(179, 23);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(30, 13);
			this.label13.TabIndex = 3;
			this.label13.Text = "Size";
			// 
			// p_listBox_sizes
			// 
			this.p_listBox_sizes.FormattingEnabled = true;
			this.p_listBox_sizes.Location = new System.Drawing.Point(179, 50);
			this.p_listBox_sizes.Name = "p_listBox_sizes";
			this.p_listBox_sizes.Size = new System.Drawing.Size(60, 95);
			this.p_listBox_sizes.TabIndex = 1;
			this.p_listBox_sizes.Click += new System.EventHandler(this.update_preview_printer);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(25, 23);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(52, 13);
			this.label12.TabIndex = 1;
			this.label12.Text = "Font name";
			// 
			// p_font_list_names
			// 
			this.p_font_list_names.FormattingEnabled = true;
			this.p_font_list_names.Location = new System.Drawing.Point(28, 50);
			this.p_font_list_names.Name = "p_font_list_names";
			this.p_font_list_names.Size = new System.Drawing.Size(120, 95);
			this.p_font_list_names.TabIndex = 0;
			this.p_font_list_names.Click += new System.EventHandler(this.pfont_Click);
			this.p_font_list_names.Click += new System.EventHandler(this.update_preview_printer);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.checkBox_default_encoding);
			this.tabPage3.Controls.Add(this.listBox_encoding);
			this.tabPage3.Controls.Add(this.label17);
			this.tabPage3.Controls.Add(this.listBox_language);
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(529, 256);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Locale";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// checkBox_default_encoding
			// 
			this.checkBox_default_encoding.AutoSize = true;
			this.checkBox_default_encoding.Location = new System.Drawing.Point(32, 138);
			this.checkBox_default_encoding.Name = "checkBox_default_encoding";
			this.checkBox_default_encoding.Size = new System.Drawing.Size(268, 17);
			this.checkBox_default_encoding.TabIndex = 4;
			this.checkBox_default_encoding.Text = "Use default (Windows ISO 8859-1 (CP1252 Latin-1))";
			this.checkBox_default_encoding.UseVisualStyleBackColor = true;
			this.checkBox_default_encoding.Click += new System.EventHandler(this.checkBox_default_encoding_Click);
			// 
			// listBox_encoding
			// 
			this.listBox_encoding.FormattingEnabled = true;
			this.listBox_encoding.Location = new System.Drawing.Point(93, 161);
			this.listBox_encoding.Name = "listBox_encoding";
			this.listBox_encoding.Size = new System.Drawing.Size(419, 82);
			this.listBox_encoding.TabIndex = 3;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(29, 161);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(55, 13);
			this.label17.TabIndex = 2;
			this.label17.Text = "Encoding";
			// 
			// listBox_language
			// 
			this.listBox_language.FormattingEnabled = true;
			this.listBox_language.Location = new System.Drawing.Point(93, 37);
			this.listBox_language.Name = "listBox_language";
			this.listBox_language.Size = new System.Drawing.Size(314, 95);
			this.listBox_language.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(29, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(188, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Keyboard Language (Localization)";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.label18);
			this.tabPage2.Controls.Add(this.checkBox_unprotected);
			this.tabPage2.Controls.Add(this.colorButton_unprotected);
			this.tabPage2.Controls.Add(this.label16);
			this.tabPage2.Controls.Add(this.label10);
			this.tabPage2.Controls.Add(this.label26);
			this.tabPage2.Controls.Add(this.label28);
			this.tabPage2.Controls.Add(this.label25);
			this.tabPage2.Controls.Add(this.label27);
			this.tabPage2.Controls.Add(this.label24);
			this.tabPage2.Controls.Add(this.label23);
			this.tabPage2.Controls.Add(this.label22);
			this.tabPage2.Controls.Add(this.label21);
			this.tabPage2.Controls.Add(this.label20);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Controls.Add(this.colorButton_pink);
			this.tabPage2.Controls.Add(this.colorButton_yellow);
			this.tabPage2.Controls.Add(this.colorButton_white);
			this.tabPage2.Controls.Add(this.colorButton_turquoise);
			this.tabPage2.Controls.Add(this.colorButton_green);
			this.tabPage2.Controls.Add(this.colorButton_blue);
			this.tabPage2.Controls.Add(this.colorButton_red);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.colorButton_select);
			this.tabPage2.Controls.Add(this.labelopenweb);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.colorButton_bg);
			this.tabPage2.Controls.Add(this.colorButton_cursor);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(529, 256);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Colors";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(22, 240);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(201, 13);
			this.label18.TabIndex = 30;
			this.label18.Text = "Click for DarkSlategray color background";
			// 
			// checkBox_unprotected
			// 
			this.checkBox_unprotected.AutoSize = true;
			this.checkBox_unprotected.Location = new System.Drawing.Point(25, 196);
			this.checkBox_unprotected.Name = "checkBox_unprotected";
			this.checkBox_unprotected.Size = new System.Drawing.Size(210, 17);
			this.checkBox_unprotected.TabIndex = 29;
			this.checkBox_unprotected.Text = "Open fields have different background";
			this.checkBox_unprotected.UseVisualStyleBackColor = true;
			this.checkBox_unprotected.Click += new System.EventHandler(this.checkBox_unprotected_Click);
			// 
			// colorButton_unprotected
			// 
			this.colorButton_unprotected.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_unprotected.Location = new System.Drawing.Point(130, 216);
			this.colorButton_unprotected.Name = "colorButton_unprotected";
			this.colorButton_unprotected.Size = new System.Drawing.Size(100, 21);
			this.colorButton_unprotected.TabIndex = 27;
			this.colorButton_unprotected.UseVisualStyleBackColor = true;
			this.colorButton_unprotected.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(188, 170);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(19, 13);
			this.label16.TabIndex = 26;
			this.label16.Text = "---";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label10.Location = new System.Drawing.Point(148, 170);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(34, 13);
			this.label10.TabIndex = 25;
			this.label10.Text = "Detail";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(22, 170);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(120, 13);
			this.label26.TabIndex = 24;
			this.label26.Text = "Bold or Underline color:";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(22, 153);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(228, 13);
			this.label28.TabIndex = 23;
			this.label28.Text = "Display or Input fields attributes follow DBCS:";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(22, 117);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(274, 13);
			this.label25.TabIndex = 23;
			this.label25.Text = "Blink, host display, column separator 132 BLINK marker:";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(22, 134);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(294, 13);
			this.label27.TabIndex = 22;
			this.label27.Text = "Reverse image, nondisplay, diagnostic, error, host highlight:";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(334, 187);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(31, 13);
			this.label24.TabIndex = 19;
			this.label24.Text = "Pink:";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(332, 157);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(41, 13);
			this.label23.TabIndex = 18;
			this.label23.Text = "Yellow:";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(334, 130);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(38, 13);
			this.label22.TabIndex = 17;
			this.label22.Text = "White:";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(333, 99);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(57, 13);
			this.label21.TabIndex = 16;
			this.label21.Text = "Turquoise:";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(333, 72);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(39, 13);
			this.label20.TabIndex = 15;
			this.label20.Text = "Green:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(332, 41);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(31, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "Blue:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(333, 10);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(30, 13);
			this.label6.TabIndex = 13;
			this.label6.Text = "Red:";
			// 
			// colorButton_pink
			// 
			this.colorButton_pink.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_pink.Location = new System.Drawing.Point(405, 183);
			this.colorButton_pink.Name = "colorButton_pink";
			this.colorButton_pink.Size = new System.Drawing.Size(100, 21);
			this.colorButton_pink.TabIndex = 12;
			this.colorButton_pink.UseVisualStyleBackColor = true;
			this.colorButton_pink.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// colorButton_yellow
			// 
			this.colorButton_yellow.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_yellow.Location = new System.Drawing.Point(405, 153);
			this.colorButton_yellow.Name = "colorButton_yellow";
			this.colorButton_yellow.Size = new System.Drawing.Size(100, 21);
			this.colorButton_yellow.TabIndex = 11;
			this.colorButton_yellow.UseVisualStyleBackColor = true;
			this.colorButton_yellow.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// colorButton_white
			// 
			this.colorButton_white.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_white.Location = new System.Drawing.Point(405, 126);
			this.colorButton_white.Name = "colorButton_white";
			this.colorButton_white.Size = new System.Drawing.Size(100, 21);
			this.colorButton_white.TabIndex = 10;
			this.colorButton_white.UseVisualStyleBackColor = true;
			this.colorButton_white.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// colorButton_turquoise
			// 
			this.colorButton_turquoise.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_turquoise.Location = new System.Drawing.Point(405, 95);
			this.colorButton_turquoise.Name = "colorButton_turquoise";
			this.colorButton_turquoise.Size = new System.Drawing.Size(100, 21);
			this.colorButton_turquoise.TabIndex = 9;
			this.colorButton_turquoise.UseVisualStyleBackColor = true;
			this.colorButton_turquoise.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// colorButton_green
			// 
			this.colorButton_green.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_green.Location = new System.Drawing.Point(405, 68);
			this.colorButton_green.Name = "colorButton_green";
			this.colorButton_green.Size = new System.Drawing.Size(100, 21);
			this.colorButton_green.TabIndex = 8;
			this.colorButton_green.UseVisualStyleBackColor = true;
			this.colorButton_green.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// colorButton_blue
			// 
			this.colorButton_blue.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_blue.Location = new System.Drawing.Point(405, 37);
			this.colorButton_blue.Name = "colorButton_blue";
			this.colorButton_blue.Size = new System.Drawing.Size(100, 21);
			this.colorButton_blue.TabIndex = 7;
			this.colorButton_blue.UseVisualStyleBackColor = true;
			this.colorButton_blue.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// colorButton_red
			// 
			this.colorButton_red.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_red.Location = new System.Drawing.Point(405, 6);
			this.colorButton_red.Name = "colorButton_red";
			this.colorButton_red.Size = new System.Drawing.Size(100, 21);
			this.colorButton_red.TabIndex = 6;
			this.colorButton_red.UseVisualStyleBackColor = true;
			this.colorButton_red.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(22, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Mouse";
			// 
			// colorButton_select
			// 
			this.colorButton_select.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_select.Location = new System.Drawing.Point(130, 80);
			this.colorButton_select.Name = "colorButton_select";
			this.colorButton_select.Size = new System.Drawing.Size(100, 21);
			this.colorButton_select.TabIndex = 4;
			this.colorButton_select.UseVisualStyleBackColor = true;
			this.colorButton_select.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// labelopenweb
			// 
			this.labelopenweb.AutoSize = true;
			this.labelopenweb.Location = new System.Drawing.Point(22, 53);
			this.labelopenweb.Name = "labelopenweb";
			this.labelopenweb.Size = new System.Drawing.Size(66, 13);
			this.labelopenweb.TabIndex = 3;
			this.labelopenweb.Text = "Open fields";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(22, 25);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(94, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Screen background";
			// 
			// colorButton_bg
			// 
			this.colorButton_bg.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_bg.Location = new System.Drawing.Point(130, 25);
			this.colorButton_bg.Name = "colorButton_bg";
			this.colorButton_bg.Size = new System.Drawing.Size(100, 21);
			this.colorButton_bg.TabIndex = 1;
			this.colorButton_bg.UseVisualStyleBackColor = true;
			this.colorButton_bg.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// colorButton_cursor
			// 
			this.colorButton_cursor.B = System.Drawing.SystemColors.ControlDark;
			this.colorButton_cursor.Location = new System.Drawing.Point(130, 53);
			this.colorButton_cursor.Name = "colorButton_cursor";
			this.colorButton_cursor.Size = new System.Drawing.Size(100, 21);
			this.colorButton_cursor.TabIndex = 2;
			this.colorButton_cursor.UseVisualStyleBackColor = true;
			this.colorButton_cursor.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.checkBox_fixed);
			this.tabPage1.Controls.Add(this.groupBox5);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.textBox_preview);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.checkBox_bold);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.font_list_names);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(529, 256);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Font";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// checkBox_fixed
			// 
			this.checkBox_fixed.AutoSize = true;
			this.checkBox_fixed.Location = new System.Drawing.Point(220, 98);
			this.checkBox_fixed.Name = "checkBox_fixed";
			this.checkBox_fixed.Size = new System.Drawing.Size(79, 17);
			this.checkBox_fixed.TabIndex = 11;
			this.checkBox_fixed.Text = "Only fixed";
			this.checkBox_fixed.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.textBox1);
			this.groupBox5.Location = new System.Drawing.Point(313, 59);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(200, 100);
			this.groupBox5.TabIndex = 10;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Select your font properties:";
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(13, 24);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(174, 65);
			this.textBox1.TabIndex = 11;
			this.textBox1.Text = "The rounded multilayer  is displayed as emulated image and should- not exceed bou" +
    "nds on your computer even with larger sizes.";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(358, 98);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(0, 13);
			this.label11.TabIndex = 7;
			// 
			// textBox_preview
			// 
			this.textBox_preview.Location = new System.Drawing.Point(25, 205);
			this.textBox_preview.Name = "textBox_preview";
			this.textBox_preview.Size = new System.Drawing.Size(265, 20);
			this.textBox_preview.TabIndex = 4;
			this.textBox_preview.Text = "AaBbYyZz 1234567890";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 179);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Preview";
			// 
			// checkBox_bold
			// 
			this.checkBox_bold.AutoSize = true;
			this.checkBox_bold.Location = new System.Drawing.Point(220, 59);
			this.checkBox_bold.Name = "checkBox_bold";
			this.checkBox_bold.Size = new System.Drawing.Size(47, 17);
			this.checkBox_bold.TabIndex = 2;
			this.checkBox_bold.Text = "Bold";
			this.checkBox_bold.UseVisualStyleBackColor = true;
			this.checkBox_bold.Click += new System.EventHandler(this.update_preview);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.label1.Location = new System.Drawing.Point(22, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// font_list_names
			// 
			this.font_list_names.Location = new System.Drawing.Point(25, 59);
			this.font_list_names.Name = "font_list_names";
			this.font_list_names.Size = new System.Drawing.Size(180, 108);
			this.font_list_names.TabIndex = 0;
			this.font_list_names.Click += new System.EventHandler(this.update_preview);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(537, 282);
			this.tabControl1.TabIndex = 0;
			// 
			// button_help
			// 
			this.button_help.Location = new System.Drawing.Point(375, 298);
			this.button_help.Name = "button_help";
			this.button_help.Size = new System.Drawing.Size(75, 23);
			this.button_help.TabIndex = 27;
			this.button_help.Text = "Help";
			this.button_help.UseVisualStyleBackColor = true;
			this.button_help.Click += new System.EventHandler(this.button_help_Click);
			// 
			// checkBox_text_to_cursor_position
			// 
			this.checkBox_text_to_cursor_position.AutoSize = true;
			this.checkBox_text_to_cursor_position.Location = new System.Drawing.Point(7, 38);
			this.checkBox_text_to_cursor_position.Name = "checkBox_text_to_cursor_position";
			this.checkBox_text_to_cursor_position.Size = new System.Drawing.Size(154, 17);
			this.checkBox_text_to_cursor_position.TabIndex = 22;
			this.checkBox_text_to_cursor_position.Text = "Select at cursor position";
			this.checkBox_text_to_cursor_position.UseVisualStyleBackColor = true;
			// 
			// SettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(561, 345);
			this.Controls.Add(this.button_help);
			this.Controls.Add(this.Apply);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.tabControl1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "P";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preferences";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.shortcutdialog_HelpRequested);
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
	}
}
