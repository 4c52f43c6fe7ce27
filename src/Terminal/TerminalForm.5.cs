/*
 * Builds the terminal window, handles printing, and tracks which screen cells need repainting. The
 * constructor opens the per-user config and applies command-line file overrides before
 * load_configuration runs. It then picks a code page, loads the key map into the Emulator, binds
 * handler delegates, starts a one-second timer and may auto-connect a session. Each vram cell is a
 * ulong: its low byte is the character code and its higher bits are set by the cursor, selection
 * and hotspot code. make_cursor and load_mouse_area flag changed cells in vram_rewrite_flag and
 * changed rows in d_status, and UpdateDirtyRegions turns those flags into Invalidate calls.
 * Printing goes OnPrintClick, then printDocument.Print, then BeginPrint, QueryPageSettings and
 * PrintPage, and PrintPage draws vram row by row.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Configuration;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;

namespace Terminal
{
	public partial class TerminalForm : Form
		{
			public string HostName = AppStrings.Messages.W();
			public string TerminalType = AppStrings.Messages.W();
			public string DeviceName = AppStrings.Messages.W();
			public bool AutoWrap = true;
			public bool LocalEcho = true;
			public string LastHostInput = AppStrings.Messages.W();
			public string PrintFooter = AppStrings.Messages.W();
			public bool EnableBlink = true;
			public bool ShowCursor = true;
			/// <summary>
			/// Starts at 1; the code page actually used for the key map is the CodePage2 string
			/// below.
			/// </summary>
			public byte CodePageIndex = 1;
			/// <summary>
			/// Starts with the same value the default case of load_default_codepage assigns; that
			/// method is only called when load_configuration leaves this null or empty.
			/// </summary>
			public string CodePage2 = AppStrings.Messages.EB();

			public HelpProvider HelpLookup = new HelpProvider();
			public int EntryCount = 20;
			private string lictype = AppStrings.Messages.W();
			public bool ConfirmExit = true;

			private int print_number = 1;
			/// <summary>
			/// There are 20 slots, and every loop over sessions in this file stops at index 20;
			/// do_auto_connect takes over the last slot, index 19.
			/// </summary>
			public Session[] Sessions = new Session[20];
			private string[] toolbar_ary = new string[40];
			public string SaveFilePath = AppStrings.Messages.W();
			public bool AutoConnect = true;
			public string LicenseName = AppStrings.Messages.W();
			public string LicenseKey = AppStrings.Messages.W();
			public string DefaultLayout = AppStrings.Messages.Eb();
			public bool ForceRedraw = true;
			public bool ShowMenuBar = true;
			public bool CtrlShortcuts = true;
			public int Columns = 80;
			public int Rows = 24;
			private bool param_toolStrip1 = true;
			private bool param_statusStrip1 = true;
			private string myluname = AppStrings.Messages.W();
			public Color BackgroundColor = Color.White;
			public Color ForegroundColor = Color.Black;
			public Color ErrorColor = Color.Red;
			public Color AlertColor = Color.Red;
			public Color OkColor = Color.Green;
			public Color SelectionColor = Color.Blue;
			public Color IndicatorColor = Color.Green;
			public Color WarningColor = Color.Red;
			public Color CursorColor = Color.Yellow;
			public Color HighlightColor = Color.White;
			public Color UnderlineColor = Color.Turquoise;
			public Color BlinkColor = Color.Pink;
			public Color DimColor = Color.Gray;
			private bool blink_mode = true;
			private bool my_in_focus = true;
			public bool LogEnabled = true;
			public string DefaultTitle = AppStrings.Messages.W();
			/// <summary>
			/// Passed to the print Font as its GDI character set after a cast to byte, so only the
			/// low 8 bits are kept.
			/// </summary>
			public int GdiCharset = 1;
			/// <summary>
			/// PrintPage multiplies this by the printer DPI, so the value is in inches; 1.0 at 600
			/// dpi moves the first line down 600 pixels.
			/// </summary>
			public float HeaderOffsetY = 1.0f;
			public float HeaderOffsetX = 1.0f;
			public bool ShowPrintDialog = true;
			public string SelectedPrinter = AppStrings.Messages.W();
			/// <summary>
			/// One dirty flag per screen row, indexed from 1 like vram rows; UpdateDirtyRegions
			/// skips any row whose flag is false.
			/// </summary>
			private bool[] d_status = new bool[44];
			/// <summary>
			/// Rows and columns are 1-based in every loop here, so Rows can go up to 43 and Columns
			/// up to 132. The low byte holds the character; bit 25 marks the cursor cell, bit 26
			/// the selection and bit 27 a hotspot run.
			/// </summary>
			private ulong[,] vram = new ulong[44, 133]; // row, column

			private ulong[] CachedCells = new ulong[133];
			/// <summary>
			/// Per-cell repaint marker: 1 means invalidate this cell. load_mouse_area also sets 8
			/// for a short time to tell old selection cells from new ones.
			/// </summary>
			private byte[,] vram_rewrite_flag = new byte[44, 133];
			public string[] FunctionKeyLabels = new string[] {
			AppStrings.Messages.EC(),
			AppStrings.Messages.Ec(),
			AppStrings.Messages.ED(),
			AppStrings.Messages.Ed(),
			AppStrings.Messages.EE(),
			AppStrings.Messages.Ee(),
			AppStrings.Messages.EF(),
			AppStrings.Messages.Ef(),
			AppStrings.Messages.EG(),
			AppStrings.Messages.Eg(),
			AppStrings.Messages.EH(),
			AppStrings.Messages.Eh(),
			AppStrings.Messages.EI(),
			AppStrings.Messages.Ei(),
			AppStrings.Messages.EJ(),
			AppStrings.Messages.Ej(),
			AppStrings.Messages.EK(),
			AppStrings.Messages.Ek(),
			AppStrings.Messages.EL(),
			AppStrings.Messages.El(),
			AppStrings.Messages.EM(),
			AppStrings.Messages.Em(),
			AppStrings.Messages.EN(),
			AppStrings.Messages.En(),
			AppStrings.Messages.EO(),
			AppStrings.Messages.Eo(),
			AppStrings.Messages.EP(),
			AppStrings.Messages.Ep(),
			AppStrings.Messages.EQ(),
			AppStrings.Messages.Eq(),
			AppStrings.Messages.ER(),
			AppStrings.Messages.Er(),
			AppStrings.Messages.ES(),
			AppStrings.Messages.Es(),
			AppStrings.Messages.ET(),
			AppStrings.Messages.Et(),
			AppStrings.Messages.EU(),
			AppStrings.Messages.Eu(),
			AppStrings.Messages.EV(),
			AppStrings.Messages.Ev(),
			AppStrings.Messages.EW(),
			AppStrings.Messages.Ew(),
			AppStrings.Messages.EX(),
			AppStrings.Messages.Ex(),
			AppStrings.Messages.EY(),
			AppStrings.Messages.Ey(),
			AppStrings.Messages.EZ(),
			AppStrings.Messages.Ez(),
			AppStrings.Messages.eA(),
			AppStrings.Messages.ea(),
			AppStrings.Messages.eB(),
			AppStrings.Messages.eb(),
			AppStrings.Messages.eC(),
			AppStrings.Messages.ec(),
			AppStrings.Messages.eD(),
			AppStrings.Messages.ed(),
			AppStrings.Messages.eE(),
			AppStrings.Messages.ee(),
			AppStrings.Messages.eF(),
			AppStrings.Messages.ef(),
			AppStrings.Messages.eG(),
			AppStrings.Messages.eg(),
			AppStrings.Messages.eH(),
			AppStrings.Messages.eh()
			};

			public string[] SecondaryKeyLabels = new string[] {
			AppStrings.Messages.eI(),
			AppStrings.Messages.ei(),
			AppStrings.Messages.eJ(),
			AppStrings.Messages.ej(),
			AppStrings.Messages.eK(),
			AppStrings.Messages.ek(),
			AppStrings.Messages.eL(),
			AppStrings.Messages.el(),
			AppStrings.Messages.eM(),
			AppStrings.Messages.em(),
			AppStrings.Messages.eN(),
			AppStrings.Messages.en(),
			AppStrings.Messages.eO(),
			AppStrings.Messages.eo(),
			AppStrings.Messages.eP(),
			AppStrings.Messages.ep(),
			AppStrings.Messages.eQ(),
			AppStrings.Messages.eq(),
			AppStrings.Messages.eR(),
			AppStrings.Messages.er(),
			AppStrings.Messages.eS(),
			AppStrings.Messages.es(),
			AppStrings.Messages.eT(),
			AppStrings.Messages.et(),
			AppStrings.Messages.eU(),
			AppStrings.Messages.eu(),
			AppStrings.Messages.eV(),
			AppStrings.Messages.ev(),
			AppStrings.Messages.eW(),
			AppStrings.Messages.ew(),
			AppStrings.Messages.eX(),
			AppStrings.Messages.ex(),
			AppStrings.Messages.eY(),
			AppStrings.Messages.ey(),
			AppStrings.Messages.eZ(),
			AppStrings.Messages.ez(),
			AppStrings.Messages.FA(),
			AppStrings.Messages.Fa(),
			AppStrings.Messages.FB(),
			AppStrings.Messages.Fb(),
			AppStrings.Messages.FC(),
			AppStrings.Messages.Fc(),
			AppStrings.Messages.FD(),
			AppStrings.Messages.Fd(),
			AppStrings.Messages.FE(),
			AppStrings.Messages.Fe(),
			AppStrings.Messages.FF(),
			AppStrings.Messages.Ff(),
			AppStrings.Messages.FG(),
			AppStrings.Messages.Fg(),
			AppStrings.Messages.FH(),
			AppStrings.Messages.Fh(),
			AppStrings.Messages.FI(),
			AppStrings.Messages.Fi(),
			AppStrings.Messages.FJ(),
			AppStrings.Messages.Fj(),
			AppStrings.Messages.FK(),
			AppStrings.Messages.Fk(),
			AppStrings.Messages.FL(),
			AppStrings.Messages.Fl(),
			AppStrings.Messages.FM(),
			AppStrings.Messages.Fm(),
			AppStrings.Messages.FN(),
			AppStrings.Messages.Fn(),
			AppStrings.Messages.FO(),
			AppStrings.Messages.Fo(),
			AppStrings.Messages.FP(),
			AppStrings.Messages.Fp(),
			AppStrings.Messages.FQ(),
			AppStrings.Messages.Fq(),
			AppStrings.Messages.FR(),
			AppStrings.Messages.Fr(),
			AppStrings.Messages.FS(),
			AppStrings.Messages.Fs(),
			AppStrings.Messages.FT(),
			AppStrings.Messages.Ft(),
			AppStrings.Messages.Eb(),
			AppStrings.Messages.FU(),
			AppStrings.Messages.Fu(),
			AppStrings.Messages.FV(),
			AppStrings.Messages.Fv(),
			AppStrings.Messages.FW(),
			AppStrings.Messages.Fw(),
			AppStrings.Messages.FX(),
			AppStrings.Messages.Fx(),
			AppStrings.Messages.FY(),
			AppStrings.Messages.Fy(),
			AppStrings.Messages.FZ(),
			AppStrings.Messages.Fz(),
			AppStrings.Messages.fA(),
			AppStrings.Messages.fa(),
			AppStrings.Messages.fB(),
			AppStrings.Messages.fb(),
			AppStrings.Messages.fC(),
			AppStrings.Messages.fc()
			};

			public string[] KeyMap = new string[95];

			public TerminalForm()
			{
				InitializeComponent();
				string helpFilePath;
				string dllpath;
				int ipos;

				try
				{
					// Per-user roaming and local config; the FilePath of this object is the target
					// of the command-line copies below.
					config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
				}
				catch (ConfigurationErrorsException e)
				{
					// The exception names the unreadable config file. If the user says yes, the
					// file is deleted so settings can reload from defaults. If the user says no,
					// the process is killed at once and no further setup runs.
					string filename = e.Filename;
					if (MessageBox.Show(String.Format(AppStrings.Messages.fD(), AppStrings.Messages.fd()),
						Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						System.IO.File.Delete(filename);
						tn3270.Properties.Settings.Default.Reload();
					}
					else
					{
						System.Diagnostics.Process.GetCurrentProcess().Kill();
					}
				}
				// Must run before any command_string_* or command_flag_* field is read further
				// down.
				do_command_parameters();
				/* get the help file to be in same directory as application  */
				dllpath = System.Reflection.Assembly.GetExecutingAssembly().Location;
				// The help file is looked for in the folder that holds the executing assembly.
				ipos = dllpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				if (ipos == 0) /* where is it ? */
				{
					helpFilePath = AppStrings.Messages.fE();
				}
				else
				{
					helpFilePath = dllpath.Remove(ipos) + AppStrings.Messages.fe();
				}
				HelpLookup.HelpNamespace = helpFilePath;
				try
				{
					// ApplicationSettingsBase.Upgrade pulls values from an earlier install's
					// settings. The flag is then cleared and saved so this happens only once.
					if (tn3270.Properties.Settings.Default.UpgradeRequired)
					{
						tn3270.Properties.Settings.Default.Upgrade();
						tn3270.Properties.Settings.Default.Reload();
						tn3270.Properties.Settings.Default.UpgradeRequired = false;
						tn3270.Properties.Settings.Default.Save();
					}
				}
				catch (Exception)
				{
					// On any failure the form asks to exit, closes and returns, so the connection,
					// emulator, timer and handlers below are never created.
					MessageBox.Show(AppStrings.Messages.fF() + config.FilePath);
					ExitRequested = true;
					this.Close();
					return;
				}
				// Each of the three options below copies a user-named file over the config file,
				// overwriting it, and then reloads settings. They run in the order Y, X, Z, so a
				// later copy replaces an earlier one.
				if (command_string_Y != null)
				{
					try
					{
						System.IO.File.Copy(command_string_Y, this.config.FilePath, true);
					}
					catch (Exception e)
					{
						MessageBox.Show(AppStrings.Messages.ff() + e.Message,
							AppStrings.Messages.DF(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}

					tn3270.Properties.Settings.Default.Reload();
				}
				if (command_string_X != null)
				{
					try
					{
						System.IO.File.Copy(command_string_X, config.FilePath, true);
					}
					catch (Exception e)
					{
						MessageBox.Show(AppStrings.Messages.fG() + e.Message,
							AppStrings.Messages.DF(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					tn3270.Properties.Settings.Default.Reload();
				}
				if (command_string_Z != null)
				{
					try
					{
						System.IO.File.Copy(command_string_Z, config.FilePath, true);
					}
					catch (Exception e)
					{
						ExitRequested = true;
						MessageBox.Show(AppStrings.Messages.fg() + e.Message,
							AppStrings.Messages.DF(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					// Z always asks for exit, whether its copy worked or not.
					this.ExitRequested = true;
					tn3270.Properties.Settings.Default.Reload();
				}
				// Runs after the copies so that any copied file is what gets loaded.
				load_configuration();
				/* if codepage is not set, let one be generated here */
				if (CodePage2 == null || CodePage2.Length == 0)
				{
					load_default_codepage();
				}
				do_toolbar();

				// register handlers for keyboard up/down/left/right event
				msgFliter = new KeyMessageFilter(this);
				// The filter sees keyboard messages before the controls do; it is given this form
				// so it can act on it.
				Application.AddMessageFilter(msgFliter);
				//    hide status strip 

				if (!param_statusStrip1) statusStrip1.Visible = false;
				if (!param_toolStrip1) toolStrip1.Visible = false;
				if (command_flag_T) toolStrip1.Visible = false;
				if (command_flag_M) menuStrip1.Visible = false;
				// Both objects must exist before ClearScreenBuffer and LoadKeyMapFile, which calls
				// into Emulator.
				this.Connection = new SocketConnection(this);
				this.Emulator = new Emulator(this);
				ClearScreenBuffer();
				/* if flag is true, then redo the license */
				this.check_license_flag = false;
				this.show_license_bad_flag = false;
				this.show_license_ok_flag = false;
				// form Help file
				System.IO.Directory.GetCurrentDirectory();
				// Each delegate field is bound to the handler named on its right-hand side; the
				// field names do not match those handlers, so go by the right-hand side.
				DataCallback = new CompletedHandler(CloseSession);
				RefreshCheck = new ErrorHandler(ShowMessage);
				InverseCallback = new WriteChunkHandler(LogTraffic);
				ResizeCallback = new WriteBufferHandler(ProcessIncoming);
				PaintCallback = new ResetHandler(ResetConnectTimer);
				InvalidateCallback = new MessageHandler(SendText);
				FlagCallback = new DataHandler(SendBytes);
				statusBarToolStripMenuItem.Click += new EventHandler(Onstatusbartoggle);
				ok_license = AppStrings.Messages.fH();

				bad_license = AppStrings.Messages.fh();
				// With this style the whole client area repaints on every resize.
				SetStyle(ControlStyles.ResizeRedraw, true);
				this._timer = new System.Windows.Forms.Timer();
				this._timer.Tick += new EventHandler(OnTimer);
				_timer.Interval = 1000;
				_timer.Start();
				toolStrip1.Invalidate();
				UpdateMenuState();
				// Must follow load_default_codepage, because the key map file path ends with
				// CodePage2.
				LoadKeyMapFile();
				// This option turns off the menu items for license, options, layout,
				// configuration, shortcuts, traffic log and macros.
				if (command_flag_S)
				{
					licenseToolStripMenuItem.Enabled = false;
					optionsToolStripMenuItem.Enabled = false;
					customizeToolStripMenuItem.Enabled = false;
					keyboardLayoutToolStripMenuItem.Enabled = false;
					configurationToolStripMenuItem.Enabled = false;
					saveShortcutToolStripMenuItem.Enabled = false;
					logTrafficToolStripMenuItem.Enabled = false;
					macroToolStripMenuItem.Enabled = false;
				}
				// Auto-connect order: a session name (C) wins over a host (H), and each returns
				// early so the default-host scan below is skipped.
				if (command_string_C != null)
				{
					do_auto_connect_with_session_name();
					return;
				}
				if (command_string_H != null)
				{
					do_auto_connect();
					return;
				}
				// Connect is called for each in-use, named session marked as default host, with
				// CurrentSessionIndex set to that slot first. If several match, Connect runs for
				// each of them in turn.
				for (int ci = 0; ci < 20; ci++)
				{
					if (Sessions[ci].InUse && Sessions[ci].Name.Length > 0 && Sessions[ci].UseAsDefaultHost)
					{
						CurrentSessionIndex = ci;
						Connect(true);
					}
				}
				return;
			}

			private void load_default_codepage()
			{
				// Reads bits 16–23 of the input language handle. Values not listed fall through to
				// the default code page.
				switch (((int)Application.CurrentInputLanguage.Handle & 0x00ff0000) >> 16)
				{
					case 11:
					case 29:
						CodePage2 = AppStrings.Messages.fI();
						break;
					case 6: /* Denmark */
					case 20: /* Norway */
						CodePage2 = AppStrings.Messages.fi();
						break;
					case 16:
						CodePage2 = AppStrings.Messages.fJ();
						break;
					case 7: /* Germany */
						CodePage2 = AppStrings.Messages.fj();
						break;
					case 12: /* France */
						CodePage2 = AppStrings.Messages.fK();
						break;
					case 10: /* Spain */
						CodePage2 = AppStrings.Messages.fk();
						break;
					case 8: /* Greece */
						CodePage2 = AppStrings.Messages.fL();
						break;
					case 31:
						CodePage2 = AppStrings.Messages.fl();
						break;
					case 15:
						CodePage2 = AppStrings.Messages.fM();
						break;
					default: /* "Default to usa keyboard codepage " */
						CodePage2 = AppStrings.Messages.EB();
						break;
				}
			}

			public void LoadKeyMapFile()
			{
				string drv;
				// The key map is read from a file whose path is the assembly folder, a fixed
				// string and CodePage2.
				string fp = System.Reflection.Assembly.GetExecutingAssembly().Location;
				int ipos = fp.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				if (ipos == 0) /* where is it ? */
				{
					drv = AppStrings.Messages.fm() + CodePage2;
				}
				else
				{
					drv = fp.Remove(ipos) + AppStrings.Messages.fN() + CodePage2;
				}

				try
				{
					// The old translations are cleared before the file is opened. If reading fails
					// partway, only the lines read so far stay loaded.
					Emulator.ResetTranslation();
					using (System.IO.StreamReader sr = new System.IO.StreamReader(drv))
					{
						string line;
						while ((line = sr.ReadLine()) != null)
						{
							/* add line to a dictionary */
							if (line != null && line.Length > 1 && line[0] != '#')
							{
								int i;
								string code = AppStrings.Messages.W();
								string code2 = AppStrings.Messages.W();
								i = 0;
								while (i < line.Length && line[i] != ' ')
								{
									code += line[i];
									i++;
								}
								// Skips exactly one separator character. So "A1 C1 rest" gives
								// code "A1" and code2 "C1", and "rest" is ignored. With two spaces
								// between the tokens, code2 ends up empty and the line is dropped.
								i++;
								if (i < line.Length)
								{
									while (i < line.Length && line[i] != ' ')
									{
										code2 += line[i];
										i++;
									}
									if (code.Length > 0 && code2.Length > 0)
									{
										Emulator.SetTranslation(code, code2);
									}
								}
							}
						} /* while */
					}
				}
				catch (Exception)
				{
					// Any read error, including a missing file, only shows a warning naming the
					// path; startup goes on.
					MessageBox.Show(AppStrings.Messages.fn() + drv,
						AppStrings.Messages.fO(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}


			private void do_auto_connect_with_session_name()
			{
				if (command_string_C == null || command_string_C.Length < 1)
				{
					return;
				}
				CurrentSessionIndex = 0;
				// The index is checked against 20 before Sessions is read. CompareTo must return
				// 0, so only an exact name matches.
				while (CurrentSessionIndex < 20 && command_string_C.CompareTo(Sessions[CurrentSessionIndex].Name) != 0)
				{
					CurrentSessionIndex++;
				}
				// No session has that name: the index is put back to 0 and nothing connects.
				if (CurrentSessionIndex == 20)
				{
					MessageBox.Show(AppStrings.Messages.fo() + command_string_C,
						AppStrings.Messages.cA(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					CurrentSessionIndex = 0;
					return;
				}
				Connect(true);
			}

			private void do_auto_connect()
			{
				// The host from the command line overwrites slot 19 whatever it held before, and
				// the session is set to exit when it ends, without asking to confirm.
				CurrentSessionIndex = 19;
				Sessions[CurrentSessionIndex].InUse = true;
				Sessions[CurrentSessionIndex].Name = command_string_H;
				if (command_flag_SSL)
				{
					Sessions[CurrentSessionIndex].UseSsl = true;
				}
				else
				{
					Sessions[CurrentSessionIndex].UseSsl = false;
				}
				Sessions[CurrentSessionIndex].UseTn3270e = false;
				Sessions[CurrentSessionIndex].ExitOnSession = true;
				Sessions[CurrentSessionIndex].ConfirmExit = false;
				Sessions[CurrentSessionIndex].Address = command_string_H;
				if (command_string_P != null)
				{
					// Without a port option, 23 is used, the standard Telnet port.
					Sessions[CurrentSessionIndex].Port = ParseInt(command_string_P);
				}
				else
				{
					Sessions[CurrentSessionIndex].Port = 23;
				}
				Connect(true);
			}


			private void printDocument_EndPrint(object sender, PrintEventArgs e)
			{

			}

			private void printDocument_BeginPrint(object sender, PrintEventArgs e)
			{
				// GetRealMarginBounds reads this flag: preview pages use MarginBounds as given,
				// while real printer pages are shifted by the hard margins.
				preview = (e.PrintAction == PrintAction.PrintToPreview);
			}

			private void printPreviewDialogButton_Click(object sender, EventArgs e)
			{
				this.preview = true;
				this.printPreviewDialog.Document = this.printDocument;
				this.printPreviewDialog.ShowDialog();
			}

			/// <summary>
			/// Left empty so the background is not erased before painting, which would show as
			/// flicker; the paint code covers the whole area.
			/// </summary>
			protected override void OnPaintBackground(PaintEventArgs pe)
			{
			}

			//  Page setup handling
			//
			/// <summary>
			/// Select printing options.
			/// </summary>
			private void pageSetupButton_Click(System.Object sender, System.EventArgs e)
			{
				this.pageSetupDialog.Document = this.printDocument;
				this.pageSetupDialog.AllowMargins = false;
				this.pageSetupDialog.AllowPaper = false;
				// This form keeps the landscape choice in IsUnderlined; the dialog starts from it
				// and writes it back only on OK.
				this.pageSetupDialog.PageSettings.Landscape = this.IsUnderlined;
				if (SelectedPrinter != null && SelectedPrinter.Length > 0)
				{
					this.pageSetupDialog.PrinterSettings.PrinterName = SelectedPrinter;
				}
				if (this.pageSetupDialog.ShowDialog() == DialogResult.OK)
				{
					this.IsUnderlined = pageSetupDialog.PageSettings.Landscape;
					this.SelectedPrinter = pageSetupDialog.PrinterSettings.PrinterName;
				}
			}

			private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
			{
				/* re-enter license information */
				LicenseDialog a = new LicenseDialog(this);
				a.textBox1.Text = this.LicenseName;
				a.textBox2.Text = this.LicenseKey;
				if (a.ShowDialog() == DialogResult.OK)
				{
					this.LicenseName = a.textBox1.Text.Trim();
					this.LicenseKey = a.textBox2.Text.Trim();
					this.check_license_flag = true; /* cause check on next screen refresh */
				}
			}

			/// <summary>
			/// Returns false when the name has fewer than 2 characters or the key fewer than 6. The
			/// name is encoded through the Emulator, so the current code page affects the bytes.
			/// </summary>
			private bool check_license()
			{
				int i;
				uint thissum = 0;

				if (this.LicenseName == null || this.LicenseName.Length < 2) return false;
				byte[] b1 = Emulator.EncodeText(this.LicenseName);
				if (this.LicenseKey == null || this.LicenseKey.Length < 6) return false;
				for (i = 0; i < b1.Length; i++)
				{
					if (b1[i] >= 'A' && b1[i] <= 'Z')
					{
						// Adds 32 to bytes in 'A'..'Z', turning ASCII upper case into lower case.
						b1[i] += 32;
					}
				}
				for (i = 0; i < b1.Length; i++)
				{
					// Only bytes at or above 'A' count toward the sum, and each adds its value
					// plus 140.
					if (b1[i] >= 'A')
					{
						thissum += (uint)b1[i] + 140;
					}
				}
				// The sum is multiplied by the key's first character code, then by its own low
				// byte, and only the low 16 bits are kept (0–65535). Any result below 100 becomes
				// 2728.
				thissum *= this.LicenseKey[0];
				thissum = (thissum * (thissum & 0xff)) & 0xffff;
				if (thissum < 100)
				{
					thissum = 2728;
				}
				// The key is valid when it starts with its first character followed by the sum in
				// decimal. On success lictype holds that first character; on failure it is
				// emptied.
				String st = this.LicenseKey[0].ToString() + thissum.ToString();
				if (this.LicenseKey.StartsWith(st))
				{
					this.lictype = LicenseKey.Substring(0, 1);
					return true;
				}
				lictype = AppStrings.Messages.W();
				return false;
			}

			/// <summary>
			/// Print.  Gets printer name and selection method from the print dialog,
			/// uses name for printing.
			/// </summary>
			public void OnPrintClick(System.Object sender, System.EventArgs e)
			{
				// print_busy is only set on the dialog path. It blocks a second click while the
				// dialog is open or Print is running.
				if (print_busy) return;
				PrintController pc = new StandardPrintController();
				this.printDocument.PrintController = pc;
				// The page range is fixed to page 1, since PrintPage always draws one page and
				// sets HasMorePages to false.
				this.printDocument.PrinterSettings.FromPage = 1;
				this.printDocument.PrinterSettings.ToPage = 1;
				this.printDocument.PrinterSettings.MinimumPage = 1;
				this.printDocument.PrinterSettings.MaximumPage = 1;
				this.printDocument.DefaultPageSettings.Landscape = this.IsUnderlined;
				if (SelectedPrinter != null && SelectedPrinter.Length > 0)
				{
					this.printDocument.DefaultPageSettings.PrinterSettings.PrinterName = SelectedPrinter;
					this.printDialog.PrinterSettings.PrinterName = SelectedPrinter;
				}
				this.printDialog.PrinterSettings.DefaultPageSettings.Landscape = this.IsUnderlined;
				this.printDialog.AllowSomePages = false;
				this.printDialog.Document = this.printDocument;
				this.printDialog.UseEXDialog = true;
				if (this.ShowPrintDialog)
				{
					print_busy = true;
					try
					{
						if (this.printDialog.ShowDialog() == DialogResult.OK)
						{
							/* do print here.  it will call print page below */
							this.IsUnderlined = printDialog.PrinterSettings.DefaultPageSettings.Landscape;
							this.SelectedPrinter = printDialog.PrinterSettings.PrinterName;
							// Each job is named with a fixed prefix and a counter that goes up
							// after every print, so jobs 1, 2, 3 and so on are told apart.
							printDocument.DocumentName = AppStrings.Messages.fP() + print_number.ToString();
							print_number++;
							printDocument.Print();
						}
					}
					finally
					{
						print_busy = false;
					}
				}
				else
				{
					printDocument.DocumentName = AppStrings.Messages.fP() + print_number.ToString();
					print_number++;
					printDocument.Print();
				}
			}

			//  our printer page routine is hidden in this section
			//
			private void printDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
			{
				e.PageSettings.Landscape = this.IsUnderlined;
			}

			private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
			{
				Graphics g = e.Graphics;
				g.PageUnit = GraphicsUnit.Pixel;
				e.HasMorePages = false;

				float dpi = g.DpiY;
				// Turns the screen font's point size into printer pixels as points × dpi / 72; for
				// example 10 pt at 600 dpi gives about 83.3 px.
				float controlPointSize =
					this.BoldFont.SizeInPoints * dpi / 72;

				FontStyle style = FontStyle.Regular;
				if (this.BoldFont.Bold)
					style |= FontStyle.Bold;
				if (this.BoldFont.Italic)
					style |= FontStyle.Italic;

				using (Font printFont = new Font(
					this.BoldFont.Name, controlPointSize, style,
					GraphicsUnit.Pixel, (byte)this.GdiCharset))
				{
					// Margins come back in hundredths of an inch and are then moved into page
					// coordinates for this Graphics.
					RectangleF marginBounds = GetRealMarginBounds(e, preview);
					marginBounds = TranslateBounds(g,
						Rectangle.Truncate(marginBounds));
					// Mono's print graphics draw in points whatever resolution they report; its
					// preview draws in pixels.
					if (!printDocument.PrintController.IsPreview && Environment.OSVersion.Platform != PlatformID.Win32NT)
						g.ScaleTransform(72f / g.DpiX, 72f / g.DpiY);
					Point tsp = this.MeasureCharSize(printFont, g);
					int height = tsp.Y;
					int charwidth = tsp.X;
					// Drawing starts at the margin plus the header offsets, which are in inches,
					// converted with the vertical DPI.
					int xPos = (int)(marginBounds.X + (dpi * HeaderOffsetX));
					int yPos = (int)(marginBounds.Y + (dpi * HeaderOffsetY));
					if (PrintFooter.Length > 0)
					{
						string rs = PrintFooter;
						// The placeholder string is replaced by the long date and long time, each
						// wrapped in a separator string. The header then takes two line heights
						// before row 1.
						if (rs.Contains(AppStrings.Messages.fp()))
						{
							rs = rs.Replace(AppStrings.Messages.fp(),
								AppStrings.Messages.Bn() + System.DateTime.Now.ToLongDateString()
								+ AppStrings.Messages.Bn() + System.DateTime.Now.ToLongTimeString() + AppStrings.Messages.Bn());
						}
						e.Graphics.DrawString(rs,
							printFont, System.Drawing.Brushes.Black, xPos, yPos);
						yPos += (height * 2);
					}
					int linestart = 1;
					for (int row = 1; row <= this.Rows; row++)
					{
						int irow = row;
						// 200-entry scratch arrays indexed from 1 by column, which is larger than
						// any column vram can hold.
						byte[] rowstr = new byte[200];
						ulong[] attstr = new ulong[200];
						for (int col = 1; col <= this.Columns; col++)
						{
							// Only the low byte of a cell is the character; the full value is kept
							// for the attribute test below.
							rowstr[col] = (byte)(vram[irow, col] & 0xff);
							attstr[col] = vram[irow, col];
						}
						int col2 = 1;
						int colstep = 0;
						while (col2 <= this.Columns)
						{
							colstep = 1;
							if (rowstr[col2] == ' ')
							{
								colstep = 1; // nothing to do
							}
							else
							{
								// With linestart at 1 and colstep at 1, this decodes the single
								// byte at index col2. For column 3 it is drawn at xPos + 2 ×
								// charwidth.
								string tstr = Emulator.DecodeText(rowstr, linestart + col2 - 1, colstep);
								e.Graphics.DrawString(tstr,
									printFont, System.Drawing.Brushes.Black, xPos + (col2 - 1) * charwidth,
									yPos + (row - 1) * height);
							}
							// A cell with bit 19 (524288) set gets a fixed string drawn over the
							// same character position, even when the cell is a space.
							if ((attstr[col2] & 524288) == 524288)
							{
								e.Graphics.DrawString(AppStrings.Messages.fQ(),
									printFont, System.Drawing.Brushes.Black, xPos + (col2 - 1) * charwidth,
									yPos + (row - 1) * height);
							}
							col2 += colstep;
						}
					}
				}
			}

			/// <summary>
			/// Turns the visible clip size into device pixels and then into hundredths of an inch
			/// as pixels × 100 / dpi; for example 4800 px at 600 dpi gives 800.
			/// </summary>
			private static Rectangle GetRealPageBounds(PrintPageEventArgs e, bool preview)
			{
				if (preview) return e.PageBounds;
				RectangleF res = e.Graphics.VisibleClipBounds;
				PointF[] points = new PointF[] { new PointF(res.Size.Width, res.Size.Height) };
				e.Graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, points);
				float currentdpix = e.Graphics.DpiX;
				float currentdpiy = e.Graphics.DpiY;
				return new Rectangle(0, 0,
					(int)(points[0].X * 100 / currentdpix),
					(int)(points[0].Y * 100 / currentdpiy));

			}

			/// <summary>
			/// Works the other way from GetRealPageBounds: hundredths of an inch become device
			/// pixels (× dpi / 100) and then page coordinates. The second point carries width and
			/// height.
			/// </summary>
			private static RectangleF TranslateBounds(Graphics g, Rectangle bounds)
			{
				float currentdpix = g.DpiX;
				float currentdpiy = g.DpiY;
				PointF[] points = new PointF[2];
				points[0] = new PointF(bounds.X * currentdpix / 100, bounds.Y * currentdpiy / 100);
				points[1] = new PointF(bounds.Width * currentdpix / 100, bounds.Height * currentdpiy / 100);
				g.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				return new RectangleF(points[0].X, points[0].Y, points[1].X, points[1].Y);
			}

			private static Rectangle GetRealMarginBounds(PrintPageEventArgs e, bool preview)
			{
				// Printer graphics put their origin at the printable-area corner, so the margin
				// rectangle is shifted back by the hard margins scaled by 100 / dpi.
				if (preview) return e.MarginBounds;
				float marginX = e.PageSettings.HardMarginX;
				float marginY = e.PageSettings.HardMarginY;
				Rectangle res = e.MarginBounds;
				float currentdpix = e.Graphics.DpiX;
				float currentdpiy = e.Graphics.DpiY;
				res.Offset((int)(-marginX * 100 / currentdpix),
					(int)(-marginY * 100 / currentdpiy));
				return res;
			}

			///////////
			public void SetDisplayInverse(bool invert)
			{
				display_inverse = invert;
				this.InvalidateScreen();
			}

			private float GetPixelsFromPoints(float points, float dpi)
			{
				// For example 12 pt at 96 dpi gives 16 pixels.
				return dpi * points / 72.0f;
			}

			///////////
			protected void ClearCursorCell()
			{
				unchecked
				{
					// Clears the cursor bit on the last cursor cell and marks its row dirty; the
					// cell's own rewrite flag is left as it is.
					vram[this.last_cursor_y, this.last_cursor_x] &= (ulong)~((ulong)((ulong)1 << 25));
					d_status[this.last_cursor_y] = true;
				}
			}

			public void ResizeTerminal(int newrows, int newcols)
			{
				this.Columns = newcols;
				this.Rows = newrows;
				// The buffer is cleared for the new size, the selection is turned off and the
				// whole window is repainted.
				this.ClearScreenBuffer();
				mouse_active = false;
				IsMouseTracking = true;
				this.InvalidateScreen();
			}

			/// <summary>
			/// Marks every cell of the contiguous hotspot run around x for repaint. It scans left
			/// from x while bit 27 is set, then right while it is set and up to column Columns.
			/// </summary>
			private void rewrite_hotspot(int y, int x)
			{
				int x1;
				int x2;

				x1 = x;
				x2 = x;
				// For example, with bit 27 set on columns 5–8 and x = 6, the left scan flags 6 and
				// 5 and stops at 4, and the right scan flags 6, 7 and 8 and stops at 9.
				while (x1 >= 0)
				{
					if ((vram[y, x1] & (ulong)((ulong)1 << 27)) == (ulong)((ulong)1 << 27))
					{
						vram_rewrite_flag[y, x1] = 1;
						x1--;
					}
					else
					{
						break;
					}
				}
				while (x2 >= 0 && x2 <= this.Columns)
				{
					if ((vram[y, x2] & (ulong)((ulong)1 << 27)) == (ulong)((ulong)1 << 27))
					{
						vram_rewrite_flag[y, x2] = 1;
						x2++;
					}
					else
					{
						break;
					}
				}
			}


			private bool make_cursor()
			{

				int ry;
				int rx;
				// CursorAddress is a 0-based linear offset, turned into a 1-based row and column.
				// For example, 85 with 80 columns gives row 2, column 6.
				ry = this.Emulator.CursorAddress / this.Emulator.ScreenColumns;
				rx = this.Emulator.CursorAddress - ry * this.Emulator.ScreenColumns;
				rx++;
				ry++;
				bool du = false;
				// When this flag is off, nothing is drawn for the cursor and the method returns
				// false before the selection is updated.
				if (!this.ApplicationKeypadMode)
				{
					return false;   /* control for on/off cursor */
				}
				// The selection is refreshed on every call, before the cursor check, so its cell
				// flags join the same repaint pass.
				load_mouse_area();
				// Cursor moved, or a redraw was forced: both rows are marked dirty, and so are any
				// hotspot runs under the old or new position.
				if (ry != this.last_cursor_y || rx != this.last_cursor_x || this.ForceRedraw == true)
				{
					du = true;
					d_status[ry] = true;
					d_status[this.last_cursor_y] = true;
					if ((vram[this.last_cursor_y,
						this.last_cursor_x] & (ulong)((ulong)1 << 27)) == (ulong)((ulong)1 << 27))
					{
						rewrite_hotspot(this.last_cursor_y, this.last_cursor_x);
					}
					if ((vram[ry, rx] & (ulong)((ulong)1 << 27)) == (ulong)((ulong)1 << 27))
					{
						rewrite_hotspot(ry, rx);
					}
					vram_rewrite_flag[ry, rx] = 1;
					vram_rewrite_flag[this.last_cursor_y, this.last_cursor_x] = 1;
					unchecked
					{
						vram[this.last_cursor_y, this.last_cursor_x] &= (ulong)~((ulong)((ulong)1 << 25));
					}
					// The new cell only gets the cursor bit while the window has focus; the old
					// cell always loses it.
					if (this.has_focus)
					{
						unchecked
						{
							vram[ry, rx] |= (ulong)((ulong)1 << 25);
						}
					}
					if (this.CrosshairEnabled)
					{
						///////////////////////////
						//
						//  there are three sets of rectangles, the vertical lines,
						//  the new cursor rectangles, and the old cursor rectangles.
						//
						//  area of rectangles calculated in this way.
						//
						///////////////////////////
						int delta_y = 0;

						if (toolStrip1.Visible == true)
						{
							delta_y += toolStrip1.Size.Height;
						}
						if (menuStrip1.Visible == true)
						{
							delta_y += menuStrip1.Size.Height;
						}
						// The crosshair is 1-pixel lines through the cursor: vertical lines at the
						// new and old columns and horizontal lines at the new and old rows. They
						// are placed below the tool and menu strips and shifted up by
						// extra_height.
						Rectangle rvl = new Rectangle(
							(rx - 1) * this.charwidth
							, delta_y
							, 1
							, this.Rows * this.charheight
							);
						this.Invalidate(rvl);
						Rectangle rvl2 = new Rectangle(
							(this.last_cursor_x - 1) * this.charwidth
							, delta_y
							, 1
							, this.Rows * this.charheight
							);
						this.Invalidate(rvl2);


						Rectangle rvl3 = new Rectangle(
							1
							, delta_y + ((ry) * this.charheight) - extra_height
							, this.Columns * this.charwidth
							, 1
							);
						this.Invalidate(rvl3);
						Rectangle rvl4 = new Rectangle(
							1
							, delta_y + ((this.last_cursor_y) * this.charheight) - extra_height
							, this.Columns * this.charwidth
							, 1
							);
						this.Invalidate(rvl4);
					}
					this.last_cursor_y = ry;
					this.last_cursor_x = rx;
				}
				else
				{
					unchecked
					{
						// Cursor did not move: the bit is set again on the same cell whether or
						// not the window has focus, and nothing is invalidated.
						vram[ry, rx] |= (ulong)((ulong)1 << 25);
					}
				}
				// True only when the cursor moved or a redraw was forced, which tells
				// UpdateDirtyRegions that something was invalidated.
				return du;
			}

			public void InvalidateScreen()
			{
				this.Invalidate();
			}

			private void load_mouse_area()
			{
				int x, y;
				if (!mouse_active)
				{
					// last_mus_x1 and last_mus_x2 both at 0 means there is no earlier selection.
					// Otherwise its rectangle loses bit 26 and is flagged, and then the bounds are
					// reset to 0.
					if (this.last_mus_x1 != 0 || this.last_mus_x2 != 0)
					{
						for (y = this.last_mus_y1; y <= this.last_mus_y2; y++)
						{
							for (x = this.last_mus_x1; x <= this.last_mus_x2; x++)
							{

								d_status[y] = true;
								vram_rewrite_flag[y, x] = 1;
								unchecked
								{
									vram[y, x] &= (ulong)~((ulong)((ulong)1 << 26)); /* 0x04000000 */
								}
							}
						}
						this.last_mus_x1 = 0;
						this.last_mus_y1 = 0;
						this.last_mus_x2 = 0;
						this.last_mus_y2 = 0;
					}
					return;
				}
				if (this.last_mus_x1 != 0 || this.last_mus_x2 != 0)
				{
					/* mark cells so they no get refreshed */
					for (y = this.last_mus_y1; y <= last_mus_y2; y++)
					{
						for (x = this.last_mus_x1; x <= this.last_mus_x2; x++)
						{
							// Old selection cells are tagged 8 for now, so the pass below can tell
							// which of them stay selected.
							vram_rewrite_flag[y, x] = 8;
						}
					}
				}
				int start_x, stop_x, start_y, stop_y;
				// Rows are ordered, and across several rows the columns are taken as min and max,
				// so the selection is a block of rows × columns. On a single row only the two
				// columns are ordered.
				if (this.mouse_start_y > mouse_stop_y)
				{
					start_y = this.mouse_stop_y;
					stop_y = this.mouse_start_y;
					start_x = Math.Min(this.mouse_start_x, this.mouse_stop_x);
					stop_x = Math.Max(this.mouse_start_x, this.mouse_stop_x);
				}
				else
				{
					if (this.mouse_start_y < mouse_stop_y)
					{
						start_y = this.mouse_start_y;
						stop_y = this.mouse_stop_y;
						start_x = Math.Min(this.mouse_start_x, this.mouse_stop_x);
						stop_x = Math.Max(this.mouse_start_x, this.mouse_stop_x);
					}
					else
					{
						start_y = stop_y = this.mouse_start_y;
						if (this.mouse_start_x > this.mouse_stop_x)
						{
							start_x = this.mouse_stop_x;
							stop_x = this.mouse_start_x;
						}
						else
						{
							start_x = this.mouse_start_x;
							stop_x = this.mouse_stop_x;
						}
					}
				}
				// Negative positions are clamped to 0; values above Rows or Columns are not
				// checked here.
				if (start_x < 0)
				{
					start_x = 0;
				}
				if (stop_x < 0)
				{
					stop_x = 0;
				}
				if (stop_y < 0)
				{
					stop_y = 0;
				}
				if (start_y < 0)
				{
					start_y = 0;
				}

				for (y = start_y; y <= stop_y; y++)
				{
					for (x = start_x; x <= stop_x; x++)
					{
						// A cell already in the old selection stays selected: its tag is cleared
						// without flagging a repaint. Other cells gain bit 26 and are flagged.
						if (vram_rewrite_flag[y, x] == 8)
						{
							vram_rewrite_flag[y, x] = 0; /* leave this unchanged */
						}
						else
						{
							d_status[y] = true;
							vram_rewrite_flag[y, x] = 1;
							unchecked
							{
								vram[y, x] |= (ulong)((ulong)1 << 26); /* 0x04000000 */
							}
						}
					}
				}
				if (this.last_mus_x1 != 0 || this.last_mus_x2 != 0)
				{
					/* mark cells that need resetting */
					for (y = this.last_mus_y1; y <= last_mus_y2; y++)
					{
						for (x = this.last_mus_x1; x <= this.last_mus_x2; x++)
						{
							// Cells still tagged 8 have left the selection. For example, going
							// from columns 2–5 to 4–7 on one row clears 2 and 3, adds 6 and 7, and
							// leaves 4 and 5 alone.
							if (vram_rewrite_flag[y, x] == 8)
							{
								d_status[y] = true;
								vram_rewrite_flag[y, x] = 1;
								unchecked
								{
									vram[y, x] &= (ulong)~((ulong)((ulong)1 << 26)); /* 0x04000000 */
								}
							}
						}
					}
				}
				// The new rectangle is saved so the next call can work out the difference from it.
				this.last_mus_x1 = start_x;
				this.last_mus_x2 = stop_x;
				this.last_mus_y1 = start_y;
				this.last_mus_y2 = stop_y;
			}

			/* refresh screen
			*
			* this only updates what has changed.
			* This was designed to work specifically on main thread.
			*
			*/
			public bool UpdateDirtyRegions()
			{
				bool rfsh = false;
				int y, tchg, z;
				int delta_y = 0;
				// Cell rectangles are pushed down by the heights of the visible tool and menu
				// strips.
				if (toolStrip1.Visible == true)
				{
					delta_y += toolStrip1.Size.Height;
				}
				if (menuStrip1.Visible == true)
				{
					delta_y += menuStrip1.Size.Height;
				}
				// The cursor and selection flags are set first, so the row scan below sees them.
				rfsh = make_cursor();
				for (int row = 1; row <= this.Rows; row++)
				{
					if (d_status[row] == false)
					{
						continue;
					}
					tchg = 0;
					int loopref = 1;
					// Counting stops at 50 flagged cells; a row with that many is invalidated as
					// one strip instead of cell by cell.
					while (loopref <= this.Columns && tchg < 50)
					{
						if (vram_rewrite_flag[row, loopref++] > 0)
						{
							tchg++;
						}
					}
					if (tchg >= 50)
					{
						// For example, row 3 with charheight 16 and a 49-pixel strip offset starts
						// at y = 49 + 32 = 81.
						Rectangle rvl = new Rectangle(
							(0)
							, delta_y + ((row - 1) * this.charheight)
							, (this.Columns) * this.charwidth
							, this.charheight
							);
						this.Invalidate(rvl);
						rfsh = true;
					}
					else
					{
						for (z = 1; z <= this.Columns; z++)
						{
							if (vram_rewrite_flag[row, z] > 0)
							{
								Rectangle rvl = new Rectangle(
									(z - 1) * this.charwidth
									, delta_y + ((row - 1) * this.charheight)
									, this.charwidth
									, this.charheight
									);
								this.Invalidate(rvl);
								rfsh = true;
							}
						}
					}
				}
				// True if the cursor moved or any cell was invalidated. The d_status and rewrite
				// flags are not cleared here.
				return rfsh;
			}
		}
	}
