/*
 * Handles the terminal form's clipboard and input events: selecting, copying, cutting and pasting
 * screen text as plain text and CSV, copying a window image, following URL and PF/PA hotspots
 * under the mouse, and translating keystrokes into emulator commands. Mouse handlers keep a
 * selection rectangle in the mouse_start and mouse_stop fields, and the copy and cut code
 * normalise it and read it cell by cell through GetVramCell. Pasted and typed text is encoded by
 * the emulator and fed in as key presses. Whatever the emulator then produces is taken with
 * TakeResponse and sent with SendEscaped, mostly after check_attn_sysreq. Key presses go through
 * OnKeyDown2, which picks an index into KeyMap and runs that command.
 */
namespace Terminal
{
using System;
using System.Drawing;
using System.Media;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using tn3270.Properties;

public partial class TerminalForm : Form {

	/// <summary>
	/// Selects the whole screen by setting the rectangle to rows 1..Rows and columns 1..Columns,
	/// which shows that selection coordinates are 1-based. It is also reached from Ctrl+A in
	/// OnKeyDown2.
	/// </summary>
	void selectAllToolStripMenuItem_Click(object sender, EventArgs e) 
	{
		mouse_active = true;

		mouse_stop_y = Rows;
		mouse_start_y = 1;
		mouse_stop_x = Columns;
		mouse_start_x = 1;
		UpdateDirtyRegions();
	}

	/// <summary>
	/// Shows a message only when my_paste_csv returns false, for example when the clipboard holds
	/// no CSV data or a recording is running.
	/// </summary>
	void pasteInExcelCSVFormatToolStripMenuItem_Click(object sender, EventArgs e)
	{
		if (!my_paste_csv()) 
		{
			MessageBox.Show(AppStrings.Messages.CsvPasteFailed(), AppStrings.Messages.AppTitle(), 
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}

	/// <summary>
	/// Types CSV clipboard data into the screen and returns true once the data has been fed in,
	/// even if no character was typed. Returns false without touching the screen while recording,
	/// when there is no CSV format, when it is empty or when reading the clipboard throws.
	/// </summary>
	bool my_paste_csv()
	{
		int ptr;
		byte[] data;


		if (Emulator.Recording)
		{
			return false;
		}

		string data_in = null;
		try
		{
			IDataObject iData = Clipboard.GetDataObject();
			if (iData.GetDataPresent(DataFormats.CommaSeparatedValue))
			{
				// The CSV format arrives as a byte stream, so it is decoded with the session's
				// CodePage encoding rather than read as a string.
				System.Text.Encoding ebk2 = System.Text.Encoding.GetEncoding(CodePage);
				StreamReader sr = new StreamReader((Stream)iData.GetData(DataFormats.CommaSeparatedValue),ebk2);
				data_in = sr.ReadToEnd();
				sr.Close();
				if (data_in == null || data_in.Length == 0)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		catch (Exception)
		{
			return false;
		}
		if (data_in == null)
		{
			return false;
		}
		IsToolbarVisible = true; // set cursor select & insert mode
		// ptr is where the current pasted line began. Each line break returns the cursor here
		// before running the newline command.
		ptr = Emulator.GetCursorAddress(); // save power on cursor
		IsToolbarVisible = true; // set cursor select mode
		if (data_in.Length > 0)
		{
			byte[] ebk = Emulator.EncodeText(data_in);
			// Double quotes toggle quote_mode and are never typed. A separator inside quotes is
			// typed as an ordinary character. Example: a,"b,c" types a, runs the field advance
			// command, then types b,c.
			int quote_mode = 0;
			for (int q = 0; q < ebk.Length; q++)
			{
				if (ebk[q] == '"')
				{
					if (quote_mode != 0)
					{
						quote_mode = 0;
					}
					else
					{
						quote_mode++;
					}
				}
				else if (ebk[q] == ',' && quote_mode == 0 && IsEncrypted == false || IsEncrypted == true && quote_mode == 0 && ebk[q] == ';')
				{
					Emulator.ExecuteCommand(AppStrings.Messages.FieldAdvanceCommand());
				}
				else if (ebk[q] != 13 && ebk[q] != KEEP_ALIVE_INTERVAL)
				{
					Emulator.KeyPress(ebk[q], false, false);
				}
				else if (ebk[q] == KEEP_ALIVE_INTERVAL)
				{
					// Resetting to ptr first makes every newline start from the column where
					// pasting began, not from wherever the typed text left the cursor.
					Emulator.SetCursorAddress(ptr);
					Emulator.ExecuteCommand(AppStrings.Messages.NewlineCommand());
					ptr = Emulator.GetCursorAddress();
				}
			}
		}
		// All key presses above only change emulator state. Any data they produced is collected
		// once here and sent as a whole.
		data = Emulator.TakeResponse();
		check_attn_sysreq();
		if (data != null && data.Length != 0)
		{
			SendEscaped(data,data.Length);
		}
		UpdateStatusBar();
		IsToolbarVisible = false; // stop cursor select & insert mode
		return true;
	}

	/// <summary>
	/// Pastes clipboard text as key presses. Keyboard and double-click callers pass null for e, and
	/// with EnableBlink set they try the CSV format first and stop there if my_paste_csv succeeds.
	/// </summary>
	void pasteToolStripButton_Click(object sender, EventArgs e)
	{
		int ptr;
		byte[] data;

		if (Emulator.Recording)
		{
			SystemSounds.Asterisk.Play();
			return;
		}
		// Any visible selection is cleared before typing starts.
		mouse_active = false;
		UpdateDirtyRegions();
		string data_in;
		if (e == null && EnableBlink)
		{
			if (my_paste_csv())
			{
				return;
			}
		}
		try
		{
			data_in = (string)Clipboard.GetData(DataFormats.Text);
		}
		catch (Exception)
		{
			return;
		}
		if (data_in == null)
		{
			return;
		}
		ptr = Emulator.GetCursorAddress(); // save power on cursor
		// Clearing InputStateFlags also clears the 0x01000000 bit that OnKeyDown2 tests to choose
		// between KeyMap entries 79 and 80.
		InputStateFlags = 0;
		IsToolbarVisible = false; // set cursor select mode
		if (data_in.Length > 0)
		{
			byte[] ebk = Emulator.EncodeText(data_in);
			// Same line handling as my_paste_csv: 13 is skipped, and the KEEP_ALIVE_INTERVAL byte
			// returns to ptr and runs the newline command. Quotes and separators are typed as they
			// are.
			for (int i = 0; i < ebk.Length; i++)
			{
				if (ebk[i] != 13 && ebk[i] != KEEP_ALIVE_INTERVAL)
				{
					Emulator.KeyPress(ebk[i], false, false);
				}
				else if (ebk[i] == KEEP_ALIVE_INTERVAL)
				{
					Emulator.SetCursorAddress(ptr);
					Emulator.ExecuteCommand(AppStrings.Messages.NewlineCommand());
					ptr = Emulator.GetCursorAddress();
				}
			}
		}
		data = Emulator.TakeResponse();
		check_attn_sysreq();
		if (data != null && data.Length != 0)
		{
			SendEscaped(data,data.Length);
		}
		UpdateStatusBar();
	}

	/// <summary>
	/// Appends the selection to whatever text and CSV data the clipboard already holds, instead of
	/// replacing it.
	/// </summary>
	void appendToolStripMenuItem_Click(object sender, EventArgs e)
	{
		do_copy_clipboard(true);
	}

	/// <summary>
	/// Copies the selection, then overwrites every cell of the selected rectangle with a space.
	/// Nothing happens without an active selection.
	/// </summary>
	void cutToolStripButton_Click(object sender, EventArgs e)
	{
		int d;
		int i, x;
		int y, z;

		if (mouse_active == false)
		{
			return;
		}
		// The selection is normalised so that the loops run from top to bottom and from left to
		// right: rows and columns are each ordered on their own, so the loops span the rectangle
		// between the two points. Example: start (5,3), stop (2,10) gives rows 3..10, columns 2..5.
		if (mouse_start_y > mouse_stop_y)
		{
			i = mouse_stop_y;
			y = mouse_start_y;
			d = Math.Min(mouse_start_x, mouse_stop_x);
			x = Math.Max(mouse_start_x, mouse_stop_x);
		}
		else if (mouse_start_y < mouse_stop_y)
		{
			i = mouse_start_y;
			y = mouse_stop_y;
			d = Math.Min(mouse_start_x, mouse_stop_x);
			x = Math.Max(mouse_start_x, mouse_stop_x);
		}
		else
		{
			i = y = mouse_start_y;
			if (mouse_start_x > mouse_stop_x)
			{
				d = mouse_stop_x;
				x = mouse_start_x;
			}
			else
			{
				d = mouse_start_x;
				x = mouse_stop_x;
			}
		}
		do_copy_clipboard(false);
		// A copy that failed leaves the selection, and nothing is blanked.
		if (mouse_active)
		{
			return;
		}
		// Insert mode is turned off so that each space replaces the cell under the cursor instead
		// of shifting the field's contents.
		Emulator.InsertMode = false;
		for (z = i; z <= y; z++)
		{
			for (int w = d; w <= x; w++)
			{
				// SetCursorRowCol is called with the column first and the row second, as
				// everywhere in this file.
				Emulator.SetCursorRowCol(w, z);
				Emulator.KeyPress((byte)' ', false, false);
			}
		}
		// Clears any input inhibit or protected-field state that typing over protected cells may
		// have left behind.
		Emulator.InputInhibited = false;
		Emulator.ProtectedAttempt = false;
	}

	void copyToolStripButton_Click(object sender, EventArgs e)
	{
		do_copy_clipboard(false);
	}

	/// <summary>
	/// Builds both a plain-text and a CSV version of the selected rectangle and puts them on the
	/// clipboard together. When append_mode is true, the new rows follow whatever is already there
	/// in each format. mouse_active is cleared only after the clipboard was set, and
	/// cutToolStripButton_Click relies on that.
	/// </summary>
	void do_copy_clipboard(bool append_mode)
	{
		// local
		int end_ix;
		int start_ix;
		int start_iy;
		int end_iy;
		string data;

		data = AppStrings.Messages.Empty();
		if (mouse_active == false)
		{
			return;
		}
		// Rows and columns are each ordered on their own, so a drag in any direction selects the
		// rectangle between the two points.
		if (mouse_start_y > mouse_stop_y)
		{
			start_iy = mouse_stop_y;
			end_iy = mouse_start_y;
			start_ix = Math.Min(mouse_start_x, mouse_stop_x);
			end_ix = Math.Max(mouse_start_x, mouse_stop_x);
		}
		else if (mouse_start_y < mouse_stop_y)
		{
			start_iy = mouse_start_y;
			end_iy = mouse_stop_y;
			start_ix = Math.Min(mouse_start_x, mouse_stop_x);
			end_ix = Math.Max(mouse_start_x, mouse_stop_x);
		}
		else
		{
			start_iy = end_iy = mouse_start_y;
			if (mouse_start_x > mouse_stop_x)
			{
				start_ix = mouse_stop_x;
				end_ix = mouse_start_x;
			}
			else
			{
				start_ix = mouse_start_x;
				end_ix = mouse_stop_x;
			}
		}
		if (append_mode)
		{
			try
			{
				data = (string)Clipboard.GetData(DataFormats.Text);
			}
			catch (Exception)
			{
			}
		}
		// Clipboard.GetData returns null when there is no text format. Append then copies only
		// the selection, as to an empty clipboard.
		if (data == null)
		{
			data = AppStrings.Messages.Empty();
		}

		// ebs is a two-byte scratch buffer. Line breaks are the pair 13 and KEEP_ALIVE_INTERVAL
		// decoded together, and screen cells are decoded one byte at a time.
		byte[] ebs = new byte[2];
		if (append_mode == true && data.Length > 0)
		{
			ebs[0] = 13;
			ebs[1] = KEEP_ALIVE_INTERVAL;
			// The separating line break is added only when existing text is being extended, so
			// appending to an empty clipboard yields just the selection.
			data += Emulator.DecodeText(ebs, 0, 2);
		}
		for (int j1 = start_iy; j1 <= end_iy; j1++)
		{
			for (int k = start_ix; k <= end_ix; k++)
			{
				ulong nibble;
				nibble = GetVramCell(j1, k);
				// Only the low byte of a cell is a character. The higher bits hold other cell
				// state and are dropped.
				ebs[0] = (byte)(nibble & 0xFF);
				data += Emulator.DecodeText(ebs, 0, 1);
			}
			// Rows are joined by line breaks, with none after the last row.
			if (j1 < end_iy)
			{
				ebs[0] = 13;
				ebs[1] = KEEP_ALIVE_INTERVAL;
				data += Emulator.DecodeText(ebs, 0, 2);
			}
		}

		DataObject iData = new DataObject();
		iData.SetData(DataFormats.Text, true, data);
		var data_csv = AppStrings.Messages.Empty();
		if (append_mode == true)
		{
			try
			{
				IDataObject iData_old = Clipboard.GetDataObject();
				if (iData_old.GetDataPresent(DataFormats.CommaSeparatedValue))
				{
					System.Text.Encoding ebk2 = System.Text.Encoding.GetEncoding(CodePage);
					StreamReader sr = new StreamReader((Stream)iData_old.GetData(DataFormats.CommaSeparatedValue),ebk2);
					data_csv = sr.ReadToEnd();
					sr.Close();
				}
			}
			catch (Exception)
			{
				// If the old CSV data cannot be read, the copy is abandoned entirely. The
				// clipboard stays unchanged and the selection stays active.
				return;
			}
			// As for the text, a line break only follows CSV data already there.
			if (data_csv.Length > 0)
			{
				ebs[0] = KEEP_ALIVE_INTERVAL	/* '\n' */;
				data_csv += Emulator.DecodeText(ebs, 0, 1);
			}
		}
		// Despite its name, csv_quote holds the field separator, which is a semicolon when
		// IsEncrypted is set and a comma otherwise. my_paste_csv splits on the same choice.
		string csv_quote;
		if (IsEncrypted)
		{
			csv_quote = AppStrings.Messages.CsvSeparatorSemicolon();
		}
		else
		{
			csv_quote = AppStrings.Messages.CsvSeparatorComma();
		}
		// Each run of non-space cells in a row becomes one quoted field, and spaces between runs
		// are dropped. Quote characters (34) on screen are skipped. Example: a row AB  C gives
		// "AB" then the separator then "C", and an all-space row gives an empty line.
		for (int j1 = start_iy; j1 <= end_iy; j1++)
		{
			bool escapetest = true;
			bool firststuff = false;
			for (int k = start_ix; k <= end_ix; k++)
			{
				ulong nibble;
				nibble = GetVramCell(j1, k);
				ebs[0] = (byte)(nibble & 0xFF);
				bool escplastmatch = false;
				if (escplastmatch == false && ebs[0] == 32)
				{
					if (escapetest == false)
					{
						// A space closes an open field. firststuff then records that the row
						// already has a field, so the next field gets a separator in front of it.
						firststuff = true;
						escapetest = true;
						data_csv = data_csv + AppStrings.Messages.CsvQuote();
					}
				}
				else if (ebs[0] != 34)
				{
					if (escapetest == true)
					{
						escapetest = false;
						if (firststuff)
						{
							data_csv = data_csv + csv_quote;
						}
						data_csv = data_csv + AppStrings.Messages.CsvQuote();
						data_csv = data_csv + Emulator.DecodeText(ebs, 0, 1);
					}
					else
					{
						data_csv = data_csv + Emulator.DecodeText(ebs, 0, 1);
					}
				}
			}
			// Closes a field that ran to the right edge of the selection.
			if (escapetest == false)
			{
				data_csv = data_csv + AppStrings.Messages.CsvQuote();
			}
			if (j1 < end_iy)
			{
				ebs[0] = KEEP_ALIVE_INTERVAL;
				data_csv = data_csv + Emulator.DecodeText(ebs, 0, 1);
			}
		}
		if (data_csv != null && data_csv.Length > 0)
		{
			// The CSV text is stored as a MemoryStream of CodePage bytes, matching how both paste
			// and append read this format back.
			System.IO.MemoryStream data_stream = new System.IO.MemoryStream(Encoding.GetEncoding(CodePage).GetBytes(data_csv));
			iData.SetData(DataFormats.CommaSeparatedValue, true, data_stream);
		}
		try
		{
			// Passing true asks Windows to keep the data on the clipboard after the application
			// exits.
			Clipboard.SetDataObject(iData, true);
		}
		catch (Exception)
		{
			// The selection stays, so a cut sees that nothing was copied.
			return;
		}
		mouse_active = false;
		UpdateMenuState();
		UpdateDirtyRegions();
	}

	/// <summary>
	/// Only sets screen_capture_flag and invalidates the screen. No image is captured in this
	/// handler itself.
	/// </summary>
	void copy_screen_to_clipboard_as_img(Object sender, EventArgs e)
	{
		screen_capture_flag = true;
		InvalidateScreen();
	}

	/// <summary>
	/// Captures the window through ScreenCapturer and puts the image on the clipboard as a bitmap.
	/// Capture and clipboard failures are swallowed. If capturing fails, an empty data object is
	/// still placed on the clipboard.
	/// </summary>
	void copy_screen_to_clipboard_as_img_from_paint()
	{
		DataObject iData = new DataObject();

		try
		{
			ScreenCapturer SC = new ScreenCapturer();
			Image tempImage = SC.MyDesktopCapture(Handle);
			if(tempImage!=null)
			{
				iData.SetData(DataFormats.Bitmap, true, tempImage);
			}
		}
		catch (Exception)
		{
		}
		try
		{
			Clipboard.SetDataObject(iData, true);
		}
		catch (Exception)
		{
		}
		// The click sound plays only when AutoConnect is set, whether or not the capture
		// succeeded.
		if (AutoConnect)
		{
			System.Media.SoundPlayer player = new System.Media.SoundPlayer(Resources.click);
			player.Play();
		}
	}

	/// <summary>
	/// Opens t only if it parses as an absolute http or https URI. Anything else, including other
	/// schemes, just shows the launch-failed message with the text.
	/// </summary>
	void runexplorer(string t)
	{
		Uri link;
		if (!Uri.TryCreate(t, UriKind.Absolute, out link) ||
			(link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps))
		{
			MessageBox.Show(AppStrings.Messages.LaunchFailedPrefix() + t);
			return;
		}
		try
		{
			System.Diagnostics.Process.Start(link.AbsoluteUri);
		}
		catch (Exception e)
		{
			MessageBox.Show(AppStrings.Messages.LaunchFailedPrefix() + e);
		}
	}

	/// <summary>
	/// Sends the PF key given by number through do_toolbar_key. Example: fkey 12 sends PfKeyPrefix
	/// followed by "12".
	/// </summary>
	void run_hotkey(int fkey)
	{
			do_toolbar_key(AppStrings.Messages.PfKeyPrefix()+fkey.ToString());
			UpdateStatusBar();
	}

	/// <summary>
	/// Sets bit 0x10000000 on the contiguous run of 0x8000000 cells around column x in row y,
	/// scanning left and then right. It sets vram_rewrite_flag for each cell it marks and d_status
	/// for the row. The left scan never looks at column 0.
	/// </summary>
	void mark_hotspot_down(int y, int x)
	{
		int a;
		
		for (a = x; a > 0 && (vram[y,a] & 0x8000000) == 0x8000000; a--)
		{
			vram[y,a] |= 0x10000000;
			vram_rewrite_flag[y, a] = 1;
		}
		for (a = x; a < Columns && (vram[y,a] & 0x8000000) == 0x8000000; a++)
		{
			vram[y,a] |= 0x10000000;
			vram_rewrite_flag[y, a] = 1;
		}
		d_status[y] = true;
	}

	/// <summary>
	/// A left click does one of three things: it follows a URL or PF/PA label under the pointer, it
	/// clears the selection on the first click after focus, or it records a drag start. A right
	/// click opens the context menu. Any click while the status reads as connecting cancels the
	/// connection first.
	/// </summary>
	protected override void OnMouseDown(MouseEventArgs e)
	{
		int mx, my;
		int i;
		ulong ax;
		byte byte_d;

		mx = get_xcor(e.X);
		my = get_ycor(e.Y);
		if (Emulator.Recording)
		{
			SystemSounds.Asterisk.Play();
			return;
		}
		if (StatusConnection.Text.StartsWith(AppStrings.Messages.ConnectingStatusPrefix()))
		{
			connect_time_counter = 0;
			StatusConnection.Text = AppStrings.Messages.Empty();
			if(Connection!=null)
			{
				Connection.Disconnect();
			}
			MessageBox.Show(AppStrings.Messages.ConnectCancelled(), AppStrings.Messages.AppTitle(), 
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		// The context menu opens for a right click while the selection fields stay as they are.
		if (e.Button == MouseButtons.Right)
		{
			menu_context();
		}
		else if (just_got_focus)
		{
			just_got_focus = false;
			mouse_active = false;
			// The first click after focus is only absorbed, and the cleared start fields stop
			// OnMouseMove from starting a drag.
			mouse_start_x_real = 0;
			mouse_start_y_real = 0;
			mouse_start_x = 0;
			mouse_start_y = 0;
			mouse_stop_x = 0;
			mouse_stop_y = 0;
		}
		else
		{
			// The pointer can map beyond the grid near the window edge. The position is clamped to
			// the last row and column.
			if (mx > Columns) mx = Columns;
			if (my > Rows) my = Rows;
			ax = GetVramCell(my, mx);
			if ((ax & 0x8000000) == 0x8000000)
			{
				// Walks left to the start of the run of 0x8000000 cells, then collects the run's
				// characters to decide whether it is a URL.
				for (i = mx; i > 0 && (GetVramCell(my, i) & 0x8000000) == 0x8000000; i--);
				i++;

				byte[] TMPA = new byte[200];
				int TMPA_count = 0;
				while (i < Columns && (GetVramCell(my, i) & 0x8000000) == 0x8000000)
				{
					TMPA[TMPA_count] = (byte)(GetVramCell(my, i) & 0xFF);
					i++;
					TMPA_count++;
				}
				string TMPurl = Emulator.DecodeText(TMPA, 0, TMPA_count);
				if (TMPurl.StartsWith(AppStrings.Messages.UrlPrefix(), true, null))
				{
					runexplorer(TMPurl);
					mouse_active = false;
					mouse_start_x_real = 0;
					mouse_start_y_real = 0;
					mouse_start_x = 0;
					mouse_start_y = 0;
					mouse_stop_x = 0;
					mouse_stop_y = 0;
					return;
				}
				else if (TMPurl.StartsWith(AppStrings.Messages.WwwPrefix(), true, null))
				{
					// Text starting with the www prefix gets a scheme prepended so that
					// runexplorer's http/https check can accept it.
					runexplorer(AppStrings.Messages.UrlSchemePrefix() + TMPurl);
					mouse_active = false;
					mouse_start_x_real = 0;
					mouse_start_y_real = 0;
					mouse_start_x = 0;
					mouse_start_y = 0;
					mouse_stop_x = 0;
					mouse_stop_y = 0;
					return;
				}

				// Looks for 'F' at the clicked cell or up to two cells to its left, so clicking
				// any character of PFn or PFnn finds the label. Example: clicking '2' in PF12
				// steps left twice to 'F'.
				if ((byte)(ax & 0xFF) != 'F')
				{
					mx--;
					ax = GetVramCell(my, mx);
					if ((byte)(ax & 0xFF) != 'F')
					{
						mx--;
						ax = GetVramCell(my, mx);
						if ((byte)(ax & 0xFF) != 'F')
						{
							mx += 2;
							ax = GetVramCell(my, mx);
							// A 'P' not followed by 'A' means the click landed on the P of PFn, so
							// mx moves onto its 'F'. Otherwise the code looks for the P of a PA
							// label at the clicked cell or up to two cells left.
							if ((sbyte)(ax & 0xFF) == 'P' && (sbyte)(GetVramCell(my, mx + 1) & 0xFF) != 'A')
							{
								mx++;
							}
							else
							{
								ax = GetVramCell(my, mx);
								if ((byte)(ax & 0xFF) != 'P')
								{
									mx--;
									ax = GetVramCell(my, mx);
									if ((byte)(ax & 0xFF) != 'P')
									{
										mx--;
										ax = GetVramCell(my, mx);
										if ((byte)(ax & 0xFF) != 'P')
										{
											return;
										}
									}
								}
								// The PA number is the single cell two to the right of 'P'.
								// Example: clicking '2' in PA2 walks back to 'P' and sends
								// PaKeyPrefix followed by 2.
								ax = GetVramCell(my, mx + 2);
								ax &= 0xFF;
								mark_hotspot_down(my, mx);
								do_toolbar_key(AppStrings.Messages.PaKeyPrefix()+(ax - (ulong)'0').ToString());
								UpdateStatusBar();
								return;
							}
						}
					}
				}
				// The PF number is one or two digits after 'F'. Example: PF12 gives byte_f = 1 *
				// 10 + 2 = 12, and PF3 followed by a space gives 3.
				byte_d = (byte)(GetVramCell(my, mx + 1) & 0xFF);
				byte byte_e = (byte)GetVramCell(my, mx + 2);
				int byte_f = 0;
				if (byte_d >= '0' && byte_d <= '9')
				{
					byte_f = byte_d - '0';
				}
				if (byte_e >= '0' && byte_e <= '9')
				{
					byte_f = byte_e - '0' + byte_f * 10;
				}
				mark_hotspot_down(my, mx);
				UpdateDirtyRegions();
				mouse_active = false;
				mouse_start_x_real = 0;
				mouse_start_y_real = 0;
				mouse_start_x = 0;
				mouse_start_y = 0;
				mouse_stop_x = 0;
				mouse_stop_y = 0;
				// The selection is reset before the key is sent, so a hotspot click never leaves a
				// drag in progress.
				run_hotkey(byte_f);
			}
			else
			{
				mouse_active = false;
				// The pixel position is kept apart from the cell so that OnMouseMove can tell a
				// real drag from a small jitter.
				mouse_start_x_real = e.X;
				mouse_start_y_real = e.Y;
				mouse_start_x = mx;
				mouse_start_y = my;
				mouse_stop_x = mx;
				mouse_stop_y = my;
			}
		}
		base.OnMouseDown(e);
	}

	/// <summary>
	/// Acts only while connected. The word under the pointer is found as the run of cells above
	/// space, and then it is copied and pasted or selected, depending on DebugOutput and
	/// CodePageIndex. husk_x and husk_y hold the cursor position that the preceding click saved in
	/// OnMouseUp.
	/// </summary>
	protected override void OnMouseDoubleClick(MouseEventArgs mevent)
	{
		bool my_value = false;
		if (Emulator.Recording)
		{
			SystemSounds.Asterisk.Play();
			return;
		}
		if(Connection!=null)
		{
			if(Connection.IsConnected())
			{
				my_value = true;
			}
		}
		if(my_value)
		{
			int mx;
			int my;
			int i;
			mx = get_xcor(mevent.X);
			my = get_ycor(mevent.Y);

			if (DebugOutput)
			{
			Console.WriteLine(AppStrings.Messages.DebugCursorPrefix()+husk_x+AppStrings.Messages.DebugSeparator()+husk_y);
			// Finds the word's bounds, with the left scan stopping at column 1. Example: with
			// HELLO in columns 3..7 and spaces around it, a double click on column 5 gives a
			// selection of 3..7.
			for (i = mx; i > 1 && (GetVramCell(my, i) & 0xFF) > ' '; i--);
			if((GetVramCell(my, i) & 0xFF) <= 32)
				i++;
			mouse_start_x = i;
			mouse_start_y = my;
			for (i = mx; i < Columns-1 && (GetVramCell(my, i) & 0xFF) > ' '; i++);
			Console.WriteLine(AppStrings.Messages.DebugWordEndPrefix()+(GetVramCell(my,i) & 0xFF) +AppStrings.Messages.DebugIndexText()+i);
			// Up to two trailing characters that are spaces, '.' (46) or ':' (58) are trimmed from
			// the word's end.
			if((GetVramCell(my,i) & 0xFF) <= 32 || (GetVramCell(my,i) & 0xFF) == 46 || (GetVramCell(my,i) & 0xFF) == 58)
			{
				Console.WriteLine(AppStrings.Messages.DebugTrimFirst()+i);
				i--;
			}
			if((GetVramCell(my,i) & 0xFF) <= 32 || (GetVramCell(my,i) & 0xFF) == 46 || (GetVramCell(my,i) & 0xFF) == 58)
			{ 
				Console.WriteLine(AppStrings.Messages.DebugTrimSecond()+i);
				i--;
			}
			mouse_stop_x = i;
			mouse_stop_y = my;
			Console.WriteLine(AppStrings.Messages.DebugSelectionPrefix()+mouse_start_x+AppStrings.Messages.DebugSeparator()+mouse_stop_x+AppStrings.Messages.DebugRowsText()+mouse_start_y+AppStrings.Messages.DebugSeparator()+mouse_stop_y);
			if (mouse_start_x > mouse_stop_x)
				return;
			mouse_active = true;
			do_copy_clipboard(false);
			// The cursor returns to where it was before the click moved it, so the pasted word
			// lands there. A saved position of zero means no click was recorded.
			if(husk_x!=0 && husk_y!=0)
			{
				Emulator.SetCursorRowCol(husk_x,husk_y);
			}
			// Passing null for e lets the paste try the CSV format first when EnableBlink is set.
			pasteToolStripButton_Click(null,null);
			UpdateDirtyRegions();
			if(CodePageIndex==1) 
			{
				do_toolbar_key(AppStrings.Messages.EnterCommand());
			}
			}
			else
			{

				// With CodePageIndex 2, the word is only selected and the cursor restored. With
				// CodePageIndex 1, the cursor moves to the clicked cell and Enter is sent.
				if(CodePageIndex==2) // we add the word to these vars
				{
			
			for (i = mx; i > 1 && (GetVramCell(my, i) & 0xFF) > ' '; i--);
			if((GetVramCell(my, i) & 0xFF) <= 32)
				i++;
			mouse_start_x = i;
			mouse_start_y = my;
			for (i = mx; i < Columns-1 && (GetVramCell(my, i) & 0xFF) > ' '; i++);
			if((GetVramCell(my,i) & 0xFF) <= 32)
				i--;
			mouse_stop_x = i;
			mouse_stop_y = my;
			mouse_active = true;
			Emulator.SetCursorRowCol(husk_x,husk_y);
			UpdateDirtyRegions();
			}
			else
			{
				if(CodePageIndex==1) // send an enter at the end
				{
					Emulator.SetCursorRowCol(mx,my);
					do_toolbar_key(AppStrings.Messages.EnterCommand());
				}
			}
		}
		}


		base.OnMouseDoubleClick(mevent);

	}

	/// <summary>
	/// Returns the absolute difference of a and b.
	/// </summary>
	int my_diff(int a, int b)
	{
		if (a > b)
		{
			return a - b;
		}
		return b - a;
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		if (Emulator.Recording)
		{
			return;
		}
		// The license check runs once, on the first mouse move after check_license_flag is set.
		// Its result message is shown further down, after the drag has been handled.
		if (check_license_flag)
		{
			check_license_flag = false;
			if (check_license())
			{
				// don't show right away, send first
				show_license_ok_flag = true;
			}
			else
			{
				show_license_bad_flag = true;
			}
		}
		if (e.Button == MouseButtons.Left)
		{
			// A drag needs a recorded start pixel above zero. The selection becomes active only
			// once the pointer has moved at least 4 pixels on either axis. Example: a press at
			// (100,50) and a move to (102,53) stays inactive.
			if (mouse_start_x_real > 0 && mouse_start_y_real > 0)
			{
				mouse_active = true;
				int x = get_xcor(e.X);
				int y = get_ycor(e.Y);
				if (x > Columns) x = Columns;
				if (y > Rows) y = Rows;
				mouse_stop_x = x;
				mouse_stop_y = y;
				if (my_diff(mouse_start_x_real, e.X) < 4 && my_diff(mouse_start_y_real, e.Y) < 4)
				{
					mouse_active = false;
				}
				UpdateDirtyRegions();
			}
		}
		if (show_license_ok_flag)
		{
			show_license_ok_flag = false;
			MessageBox.Show(ok_license, AppStrings.Messages.AppTitle(), 
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		UpdateMenuState();
		if (show_license_bad_flag)
		{
			show_license_bad_flag = false;
			MessageBox.Show(bad_license, AppStrings.Messages.AppTitle(), 
				MessageBoxButtons.OK, MessageBoxIcon.Question);
		}
		base.OnMouseMove(e);
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		if (Emulator.Recording)
		{
			return;
		}
		int t2x = get_xcor(e.X);
		int t2y = get_ycor(e.Y);
		// A click that did not start a selection saves the current cursor as 1-based column and
		// row, then moves the cursor to the clicked cell. Example: address 85 on an 80-column
		// screen gives row 2, column 6.
		if (t2x == mouse_start_x && mouse_active == false && t2y == mouse_start_y)
		{
			mouse_active = false;
			int j = Emulator.CursorAddress / Emulator.ScreenColumns;
			int k = Emulator.CursorAddress - j * Emulator.ScreenColumns;
			k++;
			j++;
			husk_x = k;
			husk_y = j;
			Emulator.SetCursorRowCol(t2x, t2y);
		}
		base.OnMouseUp(e);
	}

	/// <summary>
	/// Types printable characters (code 32 and above) as a single encoded byte each. Control
	/// characters are marked handled without being typed.
	/// </summary>
	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		byte[] data;
		// OnKeyDown2 sets ignore_next for numpad + - * / and Return, so the character that follows
		// those keys is not typed a second time.
		if (ignore_next)
		{
			ignore_next = false;
			return;
		}
		char char_data = e.KeyChar;
		if (char_data >= 32)
		{
			string TMP_in_string = char_data.ToString();
			if (TMP_in_string == null)
			{
				TMP_in_string = AppStrings.Messages.Empty();
			}
			data = Emulator.EncodeText(TMP_in_string);
			if (data.Length != 0)
			{
				Emulator.KeyPress(data[0], false, false);
			}
		}
		e.Handled = true;
		UpdateStatusBar();

		base.OnKeyPress(e);

	}

	void status_xwait_Click(Object sender, EventArgs e)
	{
		if (StatusMode.Text.CompareTo(AppStrings.Messages.XWaitStatusText()) == 0)
		{
			do_toolbar_key(AppStrings.Messages.ResetCommand());
		}
	}

	void status_insert_Click(Object sender, EventArgs e)
	{
		do_toolbar_key(AppStrings.Messages.InsertCommand());
		UpdateStatusBar();
	}

	/// <summary>
	/// When flag_left_ctrl_down is still set, the KeyMap[79] command runs on this key release. Any
	/// key combination that used Ctrl for something else cleared the flag earlier.
	/// </summary>
	protected override void OnKeyUp(KeyEventArgs e)
	{
		bool is_ctrl;
		bool is_shift;
		byte[] data;
		is_ctrl = e.Control;
		is_shift = e.Shift;
		if (flag_left_ctrl_down)
		{
			flag_left_ctrl_down = false;
			if (Emulator.ExecuteCommand(KeyMap[79]))
			{
				data = Emulator.TakeResponse();
				if (data != null && data.Length != 0)
				{
					SendEscaped(data,data.Length);
				}
			}
			UpdateStatusBar();
		}
		if (e.KeyCode == Keys.Snapshot)
		{
			// Print Screen is handled here, on release, through KeyMap[68]. In that case the Ctrl
			// and Shift indicators are not reset and base.OnKeyUp is not called.
			int i = 68;
			if (Emulator.ExecuteCommand(KeyMap[i]))
			{
				data = Emulator.TakeResponse();
				check_attn_sysreq();
				if (data != null && data.Length != 0)
				{
					SendEscaped(data,data.Length);
				}
			}
			UpdateStatusBar();
		}
		else
		{
			if (!is_ctrl)
			{
				status_ctrl.Text = AppStrings.Messages.CtrlReleasedText();
			}
			if (!is_shift)
			{
				status_shift.Text = AppStrings.Messages.ShiftReleasedText();
			}

			base.OnKeyUp(e);

		}
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		bool is_ctrl;
		bool is_shift;
		lastKeyEventArgs = e;
		is_ctrl = e.Control;
		is_shift = e.Shift;
		// Alt is stored in global_alt for OnKeyDown2. Ctrl+Alt cancels a pending lone Ctrl.
		global_alt = (e.Modifiers & Keys.Alt) == Keys.Alt;
		if (global_alt == true && is_ctrl == true)
		{
			flag_left_ctrl_down = false;
		}
		OnKeyDown2(e.KeyCode, is_ctrl, is_shift);
		UpdateDirtyRegions();
		UpdateStatusBar();
	}

	/// <summary>
	/// Maps a key and its modifiers to a KeyMap index in key_name, where -1 means nothing to run.
	/// It then runs that command and sends any response. Ctrl clipboard shortcuts and direct Return
	/// output bypass KeyMap and return early. cur_test is the 0x01000000 bit of InputStateFlags,
	/// and it switches some keys to other entries.
	/// </summary>
	void OnKeyDown2(Keys KeyCode, bool is_ctrl, bool is_shift)
	{
		byte[] data;
		int cur_test = InputStateFlags & 0x01000000;
		int key_pos = (int)KeyCode;
		int key_name = -1;
		// With EnterUsesReset or IsTraceEnabled set, Return (13) sends a snapshot built by the
		// emulator unescaped and nothing else happens, so even the modifier indicators are not
		// updated.
		if (EnterUsesReset && key_pos == 13)
		{
			Emulator.BuildSnapshot();
			data = Emulator.TakeResponse();
			if (data != null && data.Length != 0)
			{
				SendRaw(data);
			}
			return;
		}
		if (IsTraceEnabled && key_pos == 13)
		{
			Emulator.BuildSnapshot();
			data = Emulator.TakeResponse();
			if (data != null && data.Length != 0)
			{
				SendRaw(data);
			}
			return;
		}
		if (is_ctrl == true)
		{
			status_ctrl.Text = AppStrings.Messages.CtrlPressedText();
		}
		if (is_shift == true)
		{
			status_shift.Text = AppStrings.Messages.ShiftPressedText();
		}
		// Ctrl itself (17) while the cur_test bit is set runs KeyMap[80] at once. Without that
		// bit, a held Ctrl gives 79, which later only arms flag_left_ctrl_down.
		if (cur_test == 0x01000000 && is_ctrl == true && key_pos == 17)
		{
			key_name = 80;
		}
		else
		{
			if (is_ctrl && global_alt == false)
			{
				if (cur_test == 0)
				{
					key_name = 79;
				}
				else
				{
					key_name = 80;
				}
			}
			// The Ctrl shortcuts (C, A, V, X, N and key value 1284) act only when CtrlShortcuts is
			// set and Alt is up, and they clear the pending Ctrl. Ctrl+P instead becomes
			// KeyMap[83].
			if (global_alt == false && CtrlShortcuts == true && is_ctrl == true && (key_pos == 67 || key_pos == 1284))
			{
				flag_left_ctrl_down = false;
				copyToolStripButton_Click(null, null);
				return;
			}
			else if (global_alt == false && CtrlShortcuts == true && is_ctrl == true && key_pos == 65)
			{
				flag_left_ctrl_down = false;
				selectAllToolStripMenuItem_Click(null, null);
				return;
			}
			else if (global_alt == false && CtrlShortcuts == true && is_ctrl == true && key_pos == 86)
			{
				flag_left_ctrl_down = false;
				pasteToolStripButton_Click(null, null);
				return;
			}
			else if (global_alt == false && CtrlShortcuts == true && is_ctrl == true && key_pos == 88)
			{
				flag_left_ctrl_down = false;
				cutToolStripButton_Click(null, null);
				return;
			}
			else if (global_alt == false && CtrlShortcuts == true && is_ctrl == true && key_pos == 80)
			{
				flag_left_ctrl_down = false;
				key_name = 83;
			}
			else if (global_alt == false && CtrlShortcuts == true && is_ctrl == true && key_pos == 78)
			{
				flag_left_ctrl_down = false;
				appendToolStripMenuItem_Click(null, null);
				return;
			}
			// Pa1 is treated as F10 so that it goes through the function-key arithmetic below.
			if (KeyCode == Keys.Pa1)
			{
				KeyCode = Keys.F10;
				key_pos = (int)KeyCode;
			}
			switch (KeyCode)
			{
				case Keys.F1:
				case Keys.F2:
				case Keys.F3:
				case Keys.F4:
				case Keys.F5:
				case Keys.F6:
				case Keys.F7:
				case Keys.F8:
				case Keys.F9:
				case Keys.F10:
				case Keys.F11:
				case Keys.F12:
				case Keys.F13:
				case Keys.F14:
				case Keys.F15:
				case Keys.F16:
				case Keys.F17:
				case Keys.F18:
				case Keys.F19:
				case Keys.F20:
				case Keys.F21:
				case Keys.F22:
				case Keys.F23:
				case Keys.F24:
					// Keys.F1 is 112, so each F-key maps into one block of indices per modifier:
					// plain from 4, Shift from 24, Ctrl from 36, Ctrl+Shift from 48. Example: F3
					// gives 6, 26, 38 or 50, and Pa1 as F10 gives 13.
					if (is_ctrl == true)
					{
						flag_left_ctrl_down = false;
						if (is_shift == true)
						{
							key_name = key_pos - 112 + 48;
						}
						else
						{
							key_name = key_pos - 112 + 36;
						}
					}
					else
					{
						if (is_shift == true)
						{
							key_name = key_pos - 112 + 24;
						}
						else
						{
							key_name = key_pos - 112 + 4;
						}
					}
					break;
				case Keys.Back:
					key_name = 66;
					break;
				case Keys.Escape:
					if (is_shift == true)
					{
						key_name = 77;
					}
					else
					{
						key_name = 76;
					}
					break;
				case Keys.Insert:
					key_name = 64;
					break;
				case Keys.Delete:
					key_name = 65;
					break;
				// Each arrow key has three indices: one with Shift, one with Ctrl (which also
				// cancels the pending Ctrl), and one plain (0 to 3).
				case Keys.Up:
					if (is_shift == true)
					{
						key_name = 91;
					}
					else if (is_ctrl == true)
					{
						flag_left_ctrl_down = false;
						key_name = 85;
					}
					else
					{
						key_name = 0;
					}
					break;
				case Keys.Down:
					if (is_shift == true)
					{
						key_name = 92;
					}
					else if (is_ctrl == true)
					{
						flag_left_ctrl_down = false;
						key_name = 86;
					}
					else
					{
						key_name = 1;
					}
					break;
				case Keys.Right:
					if (is_shift == true)
					{
						key_name = 94;
					}
					else if (is_ctrl == true)
					{
						flag_left_ctrl_down = false;
						key_name = 88;
					}
					else
					{
						key_name = 2;
					}
					break;
				case Keys.Left:
					if (is_shift == true)
					{
						key_name = 93;
					}
					else if (is_ctrl == true)
					{
						flag_left_ctrl_down = false;
						key_name = 87;
					}
					else
					{
						key_name = 3;
					}
					break;
				case Keys.Pause:
					key_name = 69;
					break;
				case Keys.Snapshot:
				case Keys.Print:
					key_name = 68;
					break;
				case Keys.Scroll:
					key_name = 67;
					break;
				case Keys.Home:
					key_name = 60;
					break;
				case Keys.End:
					key_name = 61;
					break;
				case Keys.Prior:
					key_name = 62;
					break;
				case Keys.Next:
					key_name = 63;
					break;
				case Keys.Add:
					ignore_next = true;
					key_name = 71;
					break;
				case Keys.Subtract:
					ignore_next = true;
					key_name = 72;
					break;
				case Keys.Multiply:
					ignore_next = true;
					key_name = 89;
					break;
				case Keys.Divide:
					ignore_next = true;
					key_name = 90;
					break;
				case Keys.Tab:
					if (is_shift == true)
					{
						key_name = 74;
					}
					else
					{
						key_name = 73; // tab
					}
					break;
				case Keys.Return:
					ignore_next = true;

					// Without ApplicationKeypadMode, Return sends a line ending straight to the
					// host and returns. It sends 13 with KEEP_ALIVE_INTERVAL when
					// IsStatusBarVisible is set, and 10 alone otherwise.
					if (ApplicationKeypadMode == false)
					{
						if (IsStatusBarVisible == true)
						{
							byte[] ba = new byte[2];
							ba[0] = 13;
							ba[1] = KEEP_ALIVE_INTERVAL;
							SendEscaped(ba,2);
						}
						else
						{
							byte[] ba = new byte[1];
							ba[0] = 10;
							SendEscaped(ba,1);
						}
						return;
					}
					// In keypad mode, Return picks its index from the cur_test bit and the
					// modifiers: 82, 84 or 70 with the bit set, and 81, 78 or 75 without it.
					if (cur_test != 0)
					{
						if (is_ctrl == true)
						{
							flag_left_ctrl_down = false;
							key_name = 82;
						}
						else if (is_shift == true)
						{
							key_name = 84;
						}
						else
						{
							key_name = 70;
						}
					}
					else if (is_ctrl == true)
					{
						flag_left_ctrl_down = false;
						key_name = 81;
					}
					else if (is_shift == true)
					{
						key_name = 78;
					}
					else
					{
						key_name = 75;
					}
					break;
				default:
					break;
			}
		}
		if (key_name != -1)
		{
			// Index 79 is not run here. It only arms flag_left_ctrl_down, and OnKeyUp runs it on
			// release. This happens for any Ctrl key that no branch above chose an index for.
			if (key_name == 79)
			{
				flag_left_ctrl_down = true;
			}
			else if (Emulator.ExecuteCommand(KeyMap[key_name]))
			{
				data = Emulator.TakeResponse();
				check_attn_sysreq();
				if (data != null && data.Length != 0)
				{
					SendEscaped(data,data.Length);
				}
			}
		}
	}

	/// <summary>
	/// Reports Tab, Return, Escape and the arrow keys as input keys, so they reach OnKeyDown
	/// instead of being taken by Windows Forms for focus navigation.
	/// </summary>
	protected override bool IsInputKey(Keys keyData)
	{
		switch (keyData)
		{
			case Keys.Tab:
			case Keys.Return:
			case Keys.Escape:
			case Keys.Left:
			case Keys.Up:
			case Keys.Right:
			case Keys.Down:
				return true;
			default:
				return base.IsInputKey(keyData);
		}
	}
}
}
