/*
 * Copies the values saved in Settings.Default from the previous run into the form's properties,
 * its session slots, its key map and its toolbar array, so the form starts from the last saved
 * state. The saved window position is checked against the connected screens, and a fixed default
 * replaces it when it is off every screen. The license key and name come first from the key_new
 * and company_new settings. A HKEY_LOCAL_MACHINE registry subkey is read only while no key is set.
 * Non-empty company and key settings override both at the end. Sessions, KeyMap and toolbar_ary
 * must be allocated beforehand with at least 20, 95 and 40 slots, because every index up to those
 * bounds is written.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Net.Sockets;
using System.Net.Security;
using System.Drawing;
using System.Security.Authentication;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Resources;
using tn3270.Properties;
namespace Terminal {
	public partial class TerminalForm : Form {
		// Load previous configuration options.
		void load_configuration(
		) {
			// <Execution options>
			//   Load the settings saved in the previous execution.

			// Load setting values.

			// General
			IsCursorVisible = Settings.Default.show_fields;
			// Settings.Default returns the value last saved, or the default declared for that
			// setting when nothing has been saved yet. Each line here copies one such value across
			// as it stands, with no range or format check in this method.
			CodePage = Settings.Default.param_encoding;

			// Main window position
			Location = Settings.Default.MainFormLocation;
			// Location and Size are applied before the screen check so the check tests the
			// restored position. A position left over from a monitor that is no longer attached is
			// caught there.
			Size = Settings.Default.MainFormSize;

			// Check that Location is within the screen range.
			bool location_ok = false;
			// Only the top-left corner is tested, because Screen.Bounds.Contains(Point) is true
			// when that point lies inside a screen's rectangle. A window whose corner is on a
			// screen but whose body hangs past the edge still passes. The loop keeps going after a
			// match, which does not change the result. Example: with one 1920x1080 screen at
			// (0,0), a saved Location of (1950, 40) matches no screen and triggers the reset
			// below, while (1900, 40) passes.
			foreach(Screen scr in Screen.AllScreens) {
				if(scr.Bounds.Contains(Location)) {
					location_ok = true;
				}
			}
			// Set a default position if Location is outside the screen
			if(location_ok != true) {
				// Both Location and Size are reset, so a window found off-screen also loses its
				// saved size and comes back at (100, 100) with a size of 800x600.
				Location = new Point(100, 100);
				Size = new System.Drawing.Size(800, 600);
			}

			// WindowState is restored after the bounds, so a saved Maximized or Minimized state is
			// applied on top of whichever position and size survived the check above.
			WindowState = Settings.Default.MainFormWindowState;

			// Parameters
			AutoConnect = Settings.Default.param_bell;
			// The property on the left and the setting key on the right are paired only by these
			// lines. To change which setting feeds which property, edit the line here.
			ForceRedraw = Settings.Default.param_blink_cursor;
			CursorRow = Settings.Default.param_cursor_type;
			ShowMenuBar = Settings.Default.param_wheel;
			CtrlShortcuts = Settings.Default.param_use_c_and_v;

			// Color
			BackgroundColor = Settings.Default.color_bg;

			// File-Transfer
			HostName = Settings.Default.indfile_dataset;
			// The file-transfer group copies six settings into six properties. Only TerminalType
			// gets a fallback, below.
			AutoWrap = Settings.Default.indfile_textmode;
			IsInputLocked = Settings.Default.indfile_append;
			LocalEcho = Settings.Default.indfile_crlf;
			DeviceName = Settings.Default.indfile_IBM;
			TerminalType = Settings.Default.indfile_filepath;
			// The fallback applies only when the saved value is a zero-length string. Any
			// non-empty saved value is kept as it is, and nothing here checks that the path
			// exists.
			if(TerminalType.Length == 0) {
				// The fallback path is the user's Personal (My Documents) folder with the string
				// from AppStrings.Messages.bV() appended directly, with no separator added by this
				// line.
				TerminalType = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + AppStrings.Messages.bV();
			}

			// Crosshair Cursor
			CrosshairEnabled = Settings.Default.crosshair;

			// Delete key action
			IsLogging = Settings.Default.delswap;

			// Mouse double click
			CodePageIndex = Settings.Default.mouse_doubleclick;

			// Hotspot
			IsRecording = Settings.Default.hotspots;

			// European Separator
			IsEncrypted = Settings.Default.eu_separator;

			// Type ahead
			IsAutoScroll = Settings.Default.typeahead;

			// Log file name
			DefaultTitle = Settings.Default.logfilename;

			// Log trafic option
			LogEnabled = Settings.Default.logtraffic;

			// Color setting
			AlertColor = Settings.Default.color_select;
			// Each colour setting goes to exactly one property. None is validated here, so every
			// Color value reaches the form as it was stored.
			SelectionColor = Settings.Default.color_blue;
			WarningColor = Settings.Default.color_red;
			IndicatorColor = Settings.Default.color_green;
			UnderlineColor = Settings.Default.color_turquoise;
			HighlightColor = Settings.Default.color_white;
			CursorColor = Settings.Default.color_yellow;
			BlinkColor = Settings.Default.color_pink;
			DimColor = Settings.Default.color_field;

			// Numeric code
			ShowCursor = Settings.Default.numericcheck;

			// Shift + Arrow Key
			IsInsertMode = Settings.Default.shift_arrow_mode;

			// Fixed width font
			IsAutoLoginEnabled = Settings.Default.param_fixed_width;

			// Set cursor at input cursor point when connecting
			DebugOutput = Settings.Default.param_text_to_cursor;

			// Cursor color
			OkColor = Settings.Default.color_cursor;

			// Macro edit window number
			GdiCharset = Settings.Default.scriptno;

			// Printing margins
			HeaderOffsetY = Settings.Default.p_top_margin;
			// The margin values and the landscape and print-dialog flags are copied unchanged. No
			// sign or range check is made on the margins at this point.
			HeaderOffsetX = Settings.Default.p_left_margin;
			IsUnderlined = Settings.Default.p_landscape;
			ShowPrintDialog = Settings.Default.p_showprintdialog;

			// Assignment of PrintScrn key:
			DefaultLayout = Settings.Default.keyevent;

			// Printer name
			SelectedPrinter = Settings.Default.p_printername;

			// <License>
			// Registered company name
			LicenseName = Settings.Default.company_new;
			// Registration key
			LicenseKey = Settings.Default.key_new;

			// Load from HKEY_LOCAL_MACHINE
			if(LicenseKey == null || LicenseKey.Length == 0) {
				// The registry lookup runs only when the user settings gave no key, meaning
				// LicenseKey is null or zero-length after reading key_new. All errors inside are
				// swallowed. A denied read of HKEY_LOCAL_MACHINE or an unexpected value leaves
				// LicenseKey and LicenseName as the settings set them.
				try {
					string subkeyValue = AppStrings.Messages.Df();
					// The path is opened under HKEY_LOCAL_MACHINE, so this lookup reads a
					// machine-wide location shared by every user account. OpenSubKey with one
					// argument opens the key read-only and returns null when the subkey does not
					// exist.
					RegistryKey subkey = Registry.LocalMachine.OpenSubKey(subkeyValue);
					// A null subkey means nothing is registered, and the block is skipped
					// silently. Inside the opened key, each value read is cast to string. A value
					// stored with another registry type makes the cast throw, and the catch below
					// absorbs that.
					if(subkey != null) {
						// Registration key
						string localValue1 = (string)subkey.GetValue(AppStrings.Messages.Dg());
						// A registry key is accepted only if it has at least two characters and
						// its first character is '0'. Examples: "0AB12" is taken. "0" is too
						// short, and "1AB12" has the wrong first character. A missing value reads
						// as null and is also rejected. In all these rejected cases LicenseKey
						// keeps its earlier value.
						if(localValue1 != null && localValue1.Length > 1 && localValue1[0] == '0') {
							// The accepted registry string becomes LicenseKey unchanged, leading
							// '0' included.
							LicenseKey = localValue1;
							// Registered company name
							string localValue2 = (string)subkey.GetValue(AppStrings.Messages.DG());
							// The name is read only after a key has been accepted, so within this
							// block a registry name is taken only together with a registry key. A
							// null name leaves the LicenseName that came from company_new.
							if(localValue2 != null) {
								LicenseName = localValue2;
							}
						}
						// Releases the registry handle after the key and name have been read or
						// rejected.
						subkey.Close();
					}
				} catch {
					// Ignore errors.
				}
			}

			// Toolbar
			param_toolStrip1 = Settings.Default.param_toolStrip1;

			// Status bar
			param_statusStrip1 = Settings.Default.param_statusStrip1;

			// Font
			NormalFont = Settings.Default.font_screen;
			// The screen and print fonts are assigned as the Font objects stored in settings. No
			// fallback font is applied here if either one is missing.
			BoldFont = Settings.Default.font_print;

			// Code page
			CodePage2 = Settings.Default.codepage;

			// Clipboard
			EnableBlink = Settings.Default.paste_csv;
			// The clipboard group copies two flags independently. Neither assignment depends on
			// the other's value.
			IsStatusBarVisible = Settings.Default.proxy_crlf;

			// Print title
			PrintFooter = Settings.Default.printheader;

			// Load connection settings

			Sessions[0].UseSsl = Settings.Default.connect1_ssl;
			// Session slots are numbered from 1 in the setting names and from 0 in Sessions, so
			// connectN_* always lands in Sessions[N-1]. For example, connect20_ssl sets
			// Sessions[19]. Twenty slots are loaded, so a Sessions array shorter than 20 throws
			// IndexOutOfRangeException at the first missing index.
			Sessions[1].UseSsl = Settings.Default.connect2_ssl;
			Sessions[2].UseSsl = Settings.Default.connect3_ssl;
			Sessions[3].UseSsl = Settings.Default.connect4_ssl;
			Sessions[4].UseSsl = Settings.Default.connect5_ssl;
			Sessions[5].UseSsl = Settings.Default.connect6_ssl;
			Sessions[6].UseSsl = Settings.Default.connect7_ssl;
			Sessions[7].UseSsl = Settings.Default.connect8_ssl;
			Sessions[8].UseSsl = Settings.Default.connect9_ssl;
			Sessions[9].UseSsl = Settings.Default.connect10_ssl;
			Sessions[10].UseSsl = Settings.Default.connect11_ssl;
			Sessions[11].UseSsl = Settings.Default.connect12_ssl;
			Sessions[12].UseSsl = Settings.Default.connect13_ssl;
			Sessions[13].UseSsl = Settings.Default.connect14_ssl;
			Sessions[14].UseSsl = Settings.Default.connect15_ssl;
			Sessions[15].UseSsl = Settings.Default.connect16_ssl;
			Sessions[16].UseSsl = Settings.Default.connect17_ssl;
			Sessions[17].UseSsl = Settings.Default.connect18_ssl;
			Sessions[18].UseSsl = Settings.Default.connect19_ssl;
			Sessions[19].UseSsl = Settings.Default.connect20_ssl;

			// Certificate values use the same slot mapping, with certificate_N feeding
			// Sessions[N-1]. They are copied as stored and are not opened, loaded or checked
			// against any certificate store in this method.
			Sessions[0].Certificate = Settings.Default.certificate_1;
			Sessions[1].Certificate = Settings.Default.certificate_2;
			Sessions[2].Certificate = Settings.Default.certificate_3;
			Sessions[3].Certificate = Settings.Default.certificate_4;
			Sessions[4].Certificate = Settings.Default.certificate_5;
			Sessions[5].Certificate = Settings.Default.certificate_6;
			Sessions[6].Certificate = Settings.Default.certificate_7;
			Sessions[7].Certificate = Settings.Default.certificate_8;
			Sessions[8].Certificate = Settings.Default.certificate_9;
			Sessions[9].Certificate = Settings.Default.certificate_10;
			Sessions[10].Certificate = Settings.Default.certificate_11;
			Sessions[11].Certificate = Settings.Default.certificate_12;
			Sessions[12].Certificate = Settings.Default.certificate_13;
			Sessions[13].Certificate = Settings.Default.certificate_14;
			Sessions[14].Certificate = Settings.Default.certificate_15;
			Sessions[15].Certificate = Settings.Default.certificate_16;
			Sessions[16].Certificate = Settings.Default.certificate_17;
			Sessions[17].Certificate = Settings.Default.certificate_18;
			Sessions[18].Certificate = Settings.Default.certificate_19;
			Sessions[19].Certificate = Settings.Default.certificate_20;

			// Each slot's TN3270E flag is set separately from its SSL flag. This method enforces
			// no rule about which combinations of the two are allowed.
			Sessions[0].UseTn3270e = Settings.Default.connect1_tn3270e;
			Sessions[1].UseTn3270e = Settings.Default.connect2_tn3270e;
			Sessions[2].UseTn3270e = Settings.Default.connect3_tn3270e;
			Sessions[3].UseTn3270e = Settings.Default.connect4_tn3270e;
			Sessions[4].UseTn3270e = Settings.Default.connect5_tn3270e;
			Sessions[5].UseTn3270e = Settings.Default.connect6_tn3270e;
			Sessions[6].UseTn3270e = Settings.Default.connect7_tn3270e;
			Sessions[7].UseTn3270e = Settings.Default.connect8_tn3270e;
			Sessions[8].UseTn3270e = Settings.Default.connect9_tn3270e;
			Sessions[9].UseTn3270e = Settings.Default.connect10_tn3270e;
			Sessions[10].UseTn3270e = Settings.Default.connect11_tn3270e;
			Sessions[11].UseTn3270e = Settings.Default.connect12_tn3270e;
			Sessions[12].UseTn3270e = Settings.Default.connect13_tn3270e;
			Sessions[13].UseTn3270e = Settings.Default.connect14_tn3270e;
			Sessions[14].UseTn3270e = Settings.Default.connect15_tn3270e;
			Sessions[15].UseTn3270e = Settings.Default.connect16_tn3270e;
			Sessions[16].UseTn3270e = Settings.Default.connect17_tn3270e;
			Sessions[17].UseTn3270e = Settings.Default.connect18_tn3270e;
			Sessions[18].UseTn3270e = Settings.Default.connect19_tn3270e;
			Sessions[19].UseTn3270e = Settings.Default.connect20_tn3270e;

			// LU names are copied as stored, including empty strings. This method does not check
			// their length or characters.
			Sessions[0].LuName = Settings.Default.connect1_luname;
			Sessions[1].LuName = Settings.Default.connect2_luname;
			Sessions[2].LuName = Settings.Default.connect3_luname;
			Sessions[3].LuName = Settings.Default.connect4_luname;
			Sessions[4].LuName = Settings.Default.connect5_luname;
			Sessions[5].LuName = Settings.Default.connect6_luname;
			Sessions[6].LuName = Settings.Default.connect7_luname;
			Sessions[7].LuName = Settings.Default.connect8_luname;
			Sessions[8].LuName = Settings.Default.connect9_luname;
			Sessions[9].LuName = Settings.Default.connect10_luname;
			Sessions[10].LuName = Settings.Default.connect11_luname;
			Sessions[11].LuName = Settings.Default.connect12_luname;
			Sessions[12].LuName = Settings.Default.connect13_luname;
			Sessions[13].LuName = Settings.Default.connect14_luname;
			Sessions[14].LuName = Settings.Default.connect15_luname;
			Sessions[15].LuName = Settings.Default.connect16_luname;
			Sessions[16].LuName = Settings.Default.connect17_luname;
			Sessions[17].LuName = Settings.Default.connect18_luname;
			Sessions[18].LuName = Settings.Default.connect19_luname;
			Sessions[19].LuName = Settings.Default.connect20_luname;

			// The remaining per-slot fields are loaded slot by slot rather than field by field.
			// Each line writes a distinct field of a distinct slot, so the order of these lines
			// does not affect the result. InUse and UseAsDefaultHost are independent flags, so
			// nothing here stops several slots from having UseAsDefaultHost set or from being
			// marked as not in use.
			Sessions[0].InUse = Settings.Default.connect1_inuse;
			Sessions[0].Name = Settings.Default.connect1_name;
			Sessions[0].Address = Settings.Default.connect1_ip;
			Sessions[0].Port = Settings.Default.connect1_port;
			Sessions[0].ExitOnSession = Settings.Default.connect1_exit_on_session;
			Sessions[0].ConfirmExit = Settings.Default.connect1_confirm_exit;
			Sessions[0].SendKeepAlive = Settings.Default.connect1_send_keep_alive;
			Sessions[0].UseAsDefaultHost = Settings.Default.connect1_use_as_default_host;
			Sessions[0].AutoLogin = Settings.Default.connect1_autologin;
			Sessions[0].AutoUser = Settings.Default.connect1_autouser;
			Sessions[0].AutoPassword = Settings.Default.connect1_autopassword;
			Sessions[0].TermType = Settings.Default.connect1_termtype;

			// Slots 2 through 20 repeat the same twelve assignments. Adding a session field means
			// adding one line to each of the twenty blocks and a matching setting for each slot
			// number.
			Sessions[1].InUse = Settings.Default.connect2_inuse;
			Sessions[1].Name = Settings.Default.connect2_name;
			Sessions[1].Address = Settings.Default.connect2_ip;
			Sessions[1].Port = Settings.Default.connect2_port;
			Sessions[1].ExitOnSession = Settings.Default.connect2_exit_on_session;
			Sessions[1].ConfirmExit = Settings.Default.connect2_confirm_exit;
			Sessions[1].SendKeepAlive = Settings.Default.connect2_send_keep_alive;
			Sessions[1].UseAsDefaultHost = Settings.Default.connect2_use_as_default_host;
			Sessions[1].AutoLogin = Settings.Default.connect2_autologin;
			Sessions[1].AutoUser = Settings.Default.connect2_autouser;
			Sessions[1].AutoPassword = Settings.Default.connect2_autopassword;
			Sessions[1].TermType = Settings.Default.connect2_termtype;

			Sessions[2].InUse = Settings.Default.connect3_inuse;
			Sessions[2].Name = Settings.Default.connect3_name;
			Sessions[2].Address = Settings.Default.connect3_ip;
			Sessions[2].Port = Settings.Default.connect3_port;
			Sessions[2].ExitOnSession = Settings.Default.connect3_exit_on_session;
			Sessions[2].ConfirmExit = Settings.Default.connect3_confirm_exit;
			Sessions[2].SendKeepAlive = Settings.Default.connect3_send_keep_alive;
			Sessions[2].UseAsDefaultHost = Settings.Default.connect3_use_as_default_host;
			Sessions[2].AutoLogin = Settings.Default.connect3_autologin;
			Sessions[2].AutoUser = Settings.Default.connect3_autouser;
			Sessions[2].AutoPassword = Settings.Default.connect3_autopassword;
			Sessions[2].TermType = Settings.Default.connect3_termtype;

			Sessions[3].InUse = Settings.Default.connect4_inuse;
			Sessions[3].Name = Settings.Default.connect4_name;
			Sessions[3].Address = Settings.Default.connect4_ip;
			Sessions[3].Port = Settings.Default.connect4_port;
			Sessions[3].ExitOnSession = Settings.Default.connect4_exit_on_session;
			Sessions[3].ConfirmExit = Settings.Default.connect4_confirm_exit;
			Sessions[3].SendKeepAlive = Settings.Default.connect4_send_keep_alive;
			Sessions[3].UseAsDefaultHost = Settings.Default.connect4_use_as_default_host;
			Sessions[3].AutoLogin = Settings.Default.connect4_autologin;
			Sessions[3].AutoUser = Settings.Default.connect4_autouser;
			Sessions[3].AutoPassword = Settings.Default.connect4_autopassword;
			Sessions[3].TermType = Settings.Default.connect4_termtype;

			Sessions[4].InUse = Settings.Default.connect5_inuse;
			Sessions[4].Name = Settings.Default.connect5_name;
			Sessions[4].Address = Settings.Default.connect5_ip;
			Sessions[4].Port = Settings.Default.connect5_port;
			Sessions[4].ExitOnSession = Settings.Default.connect5_exit_on_session;
			Sessions[4].ConfirmExit = Settings.Default.connect5_confirm_exit;
			Sessions[4].SendKeepAlive = Settings.Default.connect5_send_keep_alive;
			Sessions[4].UseAsDefaultHost = Settings.Default.connect5_use_as_default_host;
			Sessions[4].AutoLogin = Settings.Default.connect5_autologin;
			Sessions[4].AutoUser = Settings.Default.connect5_autouser;
			Sessions[4].AutoPassword = Settings.Default.connect5_autopassword;
			Sessions[4].TermType = Settings.Default.connect5_termtype;

			Sessions[5].InUse = Settings.Default.connect6_inuse;
			Sessions[5].Name = Settings.Default.connect6_name;
			Sessions[5].Address = Settings.Default.connect6_ip;
			Sessions[5].Port = Settings.Default.connect6_port;
			Sessions[5].ExitOnSession = Settings.Default.connect6_exit_on_session;
			Sessions[5].ConfirmExit = Settings.Default.connect6_confirm_exit;
			Sessions[5].SendKeepAlive = Settings.Default.connect6_send_keep_alive;
			Sessions[5].UseAsDefaultHost = Settings.Default.connect6_use_as_default_host;
			Sessions[5].AutoLogin = Settings.Default.connect6_autologin;
			Sessions[5].AutoUser = Settings.Default.connect6_autouser;
			Sessions[5].AutoPassword = Settings.Default.connect6_autopassword;
			Sessions[5].TermType = Settings.Default.connect6_termtype;

			Sessions[6].InUse = Settings.Default.connect7_inuse;
			Sessions[6].Name = Settings.Default.connect7_name;
			Sessions[6].Address = Settings.Default.connect7_ip;
			Sessions[6].Port = Settings.Default.connect7_port;
			Sessions[6].ExitOnSession = Settings.Default.connect7_exit_on_session;
			Sessions[6].ConfirmExit = Settings.Default.connect7_confirm_exit;
			Sessions[6].SendKeepAlive = Settings.Default.connect7_send_keep_alive;
			Sessions[6].UseAsDefaultHost = Settings.Default.connect7_use_as_default_host;
			Sessions[6].AutoLogin = Settings.Default.connect7_autologin;
			Sessions[6].AutoUser = Settings.Default.connect7_autouser;
			Sessions[6].AutoPassword = Settings.Default.connect7_autopassword;
			Sessions[6].TermType = Settings.Default.connect7_termtype;

			Sessions[7].InUse = Settings.Default.connect8_inuse;
			Sessions[7].Name = Settings.Default.connect8_name;
			Sessions[7].Address = Settings.Default.connect8_ip;
			Sessions[7].Port = Settings.Default.connect8_port;
			Sessions[7].ExitOnSession = Settings.Default.connect8_exit_on_session;
			Sessions[7].ConfirmExit = Settings.Default.connect8_confirm_exit;
			Sessions[7].SendKeepAlive = Settings.Default.connect8_send_keep_alive;
			Sessions[7].UseAsDefaultHost = Settings.Default.connect8_use_as_default_host;
			Sessions[7].AutoLogin = Settings.Default.connect8_autologin;
			Sessions[7].AutoUser = Settings.Default.connect8_autouser;
			Sessions[7].AutoPassword = Settings.Default.connect8_autopassword;
			Sessions[7].TermType = Settings.Default.connect8_termtype;

			Sessions[8].InUse = Settings.Default.connect9_inuse;
			Sessions[8].Name = Settings.Default.connect9_name;
			Sessions[8].Address = Settings.Default.connect9_ip;
			Sessions[8].Port = Settings.Default.connect9_port;
			Sessions[8].ExitOnSession = Settings.Default.connect9_exit_on_session;
			Sessions[8].ConfirmExit = Settings.Default.connect9_confirm_exit;
			Sessions[8].SendKeepAlive = Settings.Default.connect9_send_keep_alive;
			Sessions[8].UseAsDefaultHost = Settings.Default.connect9_use_as_default_host;
			Sessions[8].AutoLogin = Settings.Default.connect9_autologin;
			Sessions[8].AutoUser = Settings.Default.connect9_autouser;
			Sessions[8].AutoPassword = Settings.Default.connect9_autopassword;
			Sessions[8].TermType = Settings.Default.connect9_termtype;

			Sessions[9].InUse = Settings.Default.connect10_inuse;
			Sessions[9].Name = Settings.Default.connect10_name;
			Sessions[9].Address = Settings.Default.connect10_ip;
			Sessions[9].Port = Settings.Default.connect10_port;
			Sessions[9].ExitOnSession = Settings.Default.connect10_exit_on_session;
			Sessions[9].ConfirmExit = Settings.Default.connect10_confirm_exit;
			Sessions[9].SendKeepAlive = Settings.Default.connect10_send_keep_alive;
			Sessions[9].UseAsDefaultHost = Settings.Default.connect10_use_as_default_host;
			Sessions[9].AutoLogin = Settings.Default.connect10_autologin;
			Sessions[9].AutoUser = Settings.Default.connect10_autouser;
			Sessions[9].AutoPassword = Settings.Default.connect10_autopassword;
			Sessions[9].TermType = Settings.Default.connect10_termtype;

			Sessions[10].InUse = Settings.Default.connect11_inuse;
			Sessions[10].Name = Settings.Default.connect11_name;
			Sessions[10].Address = Settings.Default.connect11_ip;
			Sessions[10].Port = Settings.Default.connect11_port;
			Sessions[10].ExitOnSession = Settings.Default.connect11_exit_on_session;
			Sessions[10].ConfirmExit = Settings.Default.connect11_confirm_exit;
			Sessions[10].SendKeepAlive = Settings.Default.connect11_send_keep_alive;
			Sessions[10].UseAsDefaultHost = Settings.Default.connect11_use_as_default_host;
			Sessions[10].AutoLogin = Settings.Default.connect11_autologin;
			Sessions[10].AutoUser = Settings.Default.connect11_autouser;
			Sessions[10].AutoPassword = Settings.Default.connect11_autopassword;
			Sessions[10].TermType = Settings.Default.connect11_termtype;

			Sessions[11].InUse = Settings.Default.connect12_inuse;
			Sessions[11].Name = Settings.Default.connect12_name;
			Sessions[11].Address = Settings.Default.connect12_ip;
			Sessions[11].Port = Settings.Default.connect12_port;
			Sessions[11].ExitOnSession = Settings.Default.connect12_exit_on_session;
			Sessions[11].ConfirmExit = Settings.Default.connect12_confirm_exit;
			Sessions[11].SendKeepAlive = Settings.Default.connect12_send_keep_alive;
			Sessions[11].UseAsDefaultHost = Settings.Default.connect12_use_as_default_host;
			Sessions[11].AutoLogin = Settings.Default.connect12_autologin;
			Sessions[11].AutoUser = Settings.Default.connect12_autouser;
			Sessions[11].AutoPassword = Settings.Default.connect12_autopassword;
			Sessions[11].TermType = Settings.Default.connect12_termtype;

			Sessions[12].InUse = Settings.Default.connect13_inuse;
			Sessions[12].Name = Settings.Default.connect13_name;
			Sessions[12].Address = Settings.Default.connect13_ip;
			Sessions[12].Port = Settings.Default.connect13_port;
			Sessions[12].ExitOnSession = Settings.Default.connect13_exit_on_session;
			Sessions[12].ConfirmExit = Settings.Default.connect13_confirm_exit;
			Sessions[12].SendKeepAlive = Settings.Default.connect13_send_keep_alive;
			Sessions[12].UseAsDefaultHost = Settings.Default.connect13_use_as_default_host;
			Sessions[12].AutoLogin = Settings.Default.connect13_autologin;
			Sessions[12].AutoUser = Settings.Default.connect13_autouser;
			Sessions[12].AutoPassword = Settings.Default.connect13_autopassword;
			Sessions[12].TermType = Settings.Default.connect13_termtype;

			Sessions[13].InUse = Settings.Default.connect14_inuse;
			Sessions[13].Name = Settings.Default.connect14_name;
			Sessions[13].Address = Settings.Default.connect14_ip;
			Sessions[13].Port = Settings.Default.connect14_port;
			Sessions[13].ExitOnSession = Settings.Default.connect14_exit_on_session;
			Sessions[13].ConfirmExit = Settings.Default.connect14_confirm_exit;
			Sessions[13].SendKeepAlive = Settings.Default.connect14_send_keep_alive;
			Sessions[13].UseAsDefaultHost = Settings.Default.connect14_use_as_default_host;
			Sessions[13].AutoLogin = Settings.Default.connect14_autologin;
			Sessions[13].AutoUser = Settings.Default.connect14_autouser;
			Sessions[13].AutoPassword = Settings.Default.connect14_autopassword;
			Sessions[13].TermType = Settings.Default.connect14_termtype;

			Sessions[14].InUse = Settings.Default.connect15_inuse;
			Sessions[14].Name = Settings.Default.connect15_name;
			Sessions[14].Address = Settings.Default.connect15_ip;
			Sessions[14].Port = Settings.Default.connect15_port;
			Sessions[14].ExitOnSession = Settings.Default.connect15_exit_on_session;
			Sessions[14].ConfirmExit = Settings.Default.connect15_confirm_exit;
			Sessions[14].SendKeepAlive = Settings.Default.connect15_send_keep_alive;
			Sessions[14].UseAsDefaultHost = Settings.Default.connect15_use_as_default_host;
			Sessions[14].AutoLogin = Settings.Default.connect15_autologin;
			Sessions[14].AutoUser = Settings.Default.connect15_autouser;
			Sessions[14].AutoPassword = Settings.Default.connect15_autopassword;
			Sessions[14].TermType = Settings.Default.connect15_termtype;

			Sessions[15].InUse = Settings.Default.connect16_inuse;
			Sessions[15].Name = Settings.Default.connect16_name;
			Sessions[15].Address = Settings.Default.connect16_ip;
			Sessions[15].Port = Settings.Default.connect16_port;
			Sessions[15].ExitOnSession = Settings.Default.connect16_exit_on_session;
			Sessions[15].ConfirmExit = Settings.Default.connect16_confirm_exit;
			Sessions[15].SendKeepAlive = Settings.Default.connect16_send_keep_alive;
			Sessions[15].UseAsDefaultHost = Settings.Default.connect16_use_as_default_host;
			Sessions[15].AutoLogin = Settings.Default.connect16_autologin;
			Sessions[15].AutoUser = Settings.Default.connect16_autouser;
			Sessions[15].AutoPassword = Settings.Default.connect16_autopassword;
			Sessions[15].TermType = Settings.Default.connect16_termtype;

			Sessions[16].InUse = Settings.Default.connect17_inuse;
			Sessions[16].Name = Settings.Default.connect17_name;
			Sessions[16].Address = Settings.Default.connect17_ip;
			Sessions[16].Port = Settings.Default.connect17_port;
			Sessions[16].ExitOnSession = Settings.Default.connect17_exit_on_session;
			Sessions[16].ConfirmExit = Settings.Default.connect17_confirm_exit;
			Sessions[16].SendKeepAlive = Settings.Default.connect17_send_keep_alive;
			Sessions[16].UseAsDefaultHost = Settings.Default.connect17_use_as_default_host;
			Sessions[16].AutoLogin = Settings.Default.connect17_autologin;
			Sessions[16].AutoUser = Settings.Default.connect17_autouser;
			Sessions[16].AutoPassword = Settings.Default.connect17_autopassword;
			Sessions[16].TermType = Settings.Default.connect17_termtype;

			Sessions[17].InUse = Settings.Default.connect18_inuse;
			Sessions[17].Name = Settings.Default.connect18_name;
			Sessions[17].Address = Settings.Default.connect18_ip;
			Sessions[17].Port = Settings.Default.connect18_port;
			Sessions[17].ExitOnSession = Settings.Default.connect18_exit_on_session;
			Sessions[17].ConfirmExit = Settings.Default.connect18_confirm_exit;
			Sessions[17].SendKeepAlive = Settings.Default.connect18_send_keep_alive;
			Sessions[17].UseAsDefaultHost = Settings.Default.connect18_use_as_default_host;
			Sessions[17].AutoLogin = Settings.Default.connect18_autologin;
			Sessions[17].AutoUser = Settings.Default.connect18_autouser;
			Sessions[17].AutoPassword = Settings.Default.connect18_autopassword;
			Sessions[17].TermType = Settings.Default.connect18_termtype;

			Sessions[18].InUse = Settings.Default.connect19_inuse;
			Sessions[18].Name = Settings.Default.connect19_name;
			Sessions[18].Address = Settings.Default.connect19_ip;
			Sessions[18].Port = Settings.Default.connect19_port;
			Sessions[18].ExitOnSession = Settings.Default.connect19_exit_on_session;
			Sessions[18].ConfirmExit = Settings.Default.connect19_confirm_exit;
			Sessions[18].SendKeepAlive = Settings.Default.connect19_send_keep_alive;
			Sessions[18].UseAsDefaultHost = Settings.Default.connect19_use_as_default_host;
			Sessions[18].AutoLogin = Settings.Default.connect19_autologin;
			Sessions[18].AutoUser = Settings.Default.connect19_autouser;
			Sessions[18].AutoPassword = Settings.Default.connect19_autopassword;
			Sessions[18].TermType = Settings.Default.connect19_termtype;

			// This is the last slot, Sessions[19], filled from connect20_*. A twenty-first slot
			// would need both new setting keys and a Sessions array of at least 21 entries.
			Sessions[19].InUse = Settings.Default.connect20_inuse;
			Sessions[19].Name = Settings.Default.connect20_name;
			Sessions[19].Address = Settings.Default.connect20_ip;
			Sessions[19].Port = Settings.Default.connect20_port;
			Sessions[19].ExitOnSession = Settings.Default.connect20_exit_on_session;
			Sessions[19].ConfirmExit = Settings.Default.connect20_confirm_exit;
			Sessions[19].SendKeepAlive = Settings.Default.connect20_send_keep_alive;
			Sessions[19].UseAsDefaultHost = Settings.Default.connect20_use_as_default_host;
			Sessions[19].AutoLogin = Settings.Default.connect20_autologin;
			Sessions[19].AutoUser = Settings.Default.connect20_autouser;
			Sessions[19].AutoPassword = Settings.Default.connect20_autopassword;
			Sessions[19].TermType = Settings.Default.connect20_termtype;

			// Key assignment
			KeyMap[0] = Settings.Default.key_up;
			// KeyMap is written by explicit index, so the index, not the order of the lines,
			// decides which slot each setting fills. Indexes 0 through 94 are each written exactly
			// once in this block, which is why KeyMap needs at least 95 entries.
			KeyMap[1] = Settings.Default.key_down;
			// key_left goes to index 3 and key_right to index 2, so the slot numbers for these two
			// do not follow the order of the lines. Any code that reads KeyMap has to use the same
			// numbering.
			KeyMap[3] = Settings.Default.key_left;
			KeyMap[2] = Settings.Default.key_right;
			KeyMap[4] = Settings.Default.key_f1;
			KeyMap[5] = Settings.Default.key_f2;
			KeyMap[6] = Settings.Default.key_f3;
			KeyMap[7] = Settings.Default.key_f4;
			KeyMap[8] = Settings.Default.key_f5;
			KeyMap[9] = Settings.Default.key_f6;
			KeyMap[10] = Settings.Default.key_f7;
			KeyMap[11] = Settings.Default.key_f8;
			KeyMap[12] = Settings.Default.key_f9;
			KeyMap[13] = Settings.Default.key_f10;
			KeyMap[14] = Settings.Default.key_f11;
			KeyMap[15] = Settings.Default.key_f12;
			KeyMap[16] = Settings.Default.key_f13;
			KeyMap[17] = Settings.Default.key_f14;
			KeyMap[18] = Settings.Default.key_f15;
			KeyMap[19] = Settings.Default.key_f16;
			KeyMap[20] = Settings.Default.key_f17;
			KeyMap[21] = Settings.Default.key_f18;
			KeyMap[22] = Settings.Default.key_f19;
			KeyMap[23] = Settings.Default.key_f20;
			KeyMap[24] = Settings.Default.key_sf1;
			KeyMap[25] = Settings.Default.key_sf2;
			KeyMap[26] = Settings.Default.key_sf3;
			KeyMap[27] = Settings.Default.key_sf4;
			KeyMap[28] = Settings.Default.key_sf5;
			KeyMap[29] = Settings.Default.key_sf6;
			KeyMap[30] = Settings.Default.key_sf7;
			KeyMap[31] = Settings.Default.key_sf8;
			KeyMap[32] = Settings.Default.key_sf9;
			KeyMap[33] = Settings.Default.key_sf10;
			KeyMap[34] = Settings.Default.key_sf11;
			KeyMap[35] = Settings.Default.key_sf12;
			KeyMap[36] = Settings.Default.key_cf1;
			KeyMap[37] = Settings.Default.key_cf2;
			KeyMap[38] = Settings.Default.key_cf3;
			KeyMap[39] = Settings.Default.key_cf4;
			KeyMap[40] = Settings.Default.key_cf5;
			KeyMap[41] = Settings.Default.key_cf6;
			KeyMap[42] = Settings.Default.key_cf7;
			KeyMap[43] = Settings.Default.key_cf8;
			KeyMap[44] = Settings.Default.key_cf9;
			KeyMap[45] = Settings.Default.key_cf10;
			KeyMap[46] = Settings.Default.key_cf11;
			KeyMap[47] = Settings.Default.key_cf12;
			KeyMap[48] = Settings.Default.key_scf1;
			KeyMap[49] = Settings.Default.key_scf2;
			KeyMap[50] = Settings.Default.key_scf3;
			KeyMap[51] = Settings.Default.key_scf4;
			KeyMap[52] = Settings.Default.key_scf5;
			KeyMap[53] = Settings.Default.key_scf6;
			KeyMap[54] = Settings.Default.key_scf7;
			KeyMap[55] = Settings.Default.key_scf8;
			KeyMap[56] = Settings.Default.key_scf9;
			KeyMap[57] = Settings.Default.key_scf10;
			KeyMap[58] = Settings.Default.key_scf11;
			KeyMap[59] = Settings.Default.key_scf12;
			KeyMap[60] = Settings.Default.key_home;
			KeyMap[61] = Settings.Default.key_end;
			KeyMap[62] = Settings.Default.key_pgup;
			KeyMap[63] = Settings.Default.key_pgdn;
			KeyMap[64] = Settings.Default.key_insert;
			KeyMap[65] = Settings.Default.key_delete;
			KeyMap[66] = Settings.Default.key_backspace;
			KeyMap[67] = Settings.Default.key_scroll;
			KeyMap[68] = Settings.Default.key_print;
			KeyMap[69] = Settings.Default.key_pause;
			KeyMap[70] = Settings.Default.key_keypad_enter;
			KeyMap[71] = Settings.Default.key_keypad_plus;
			KeyMap[72] = Settings.Default.key_keypad_minus;
			KeyMap[73] = Settings.Default.key_tab;
			KeyMap[74] = Settings.Default.key_shift_tab;
			KeyMap[75] = Settings.Default.key_return;
			KeyMap[76] = Settings.Default.key_ESC;
			KeyMap[77] = Settings.Default.key_shift_ESC;
			KeyMap[78] = Settings.Default.key_shift_return;
			// key_shift_enter is stored at index 84 although its line sits between indexes 78 and
			// 79. Slots 79 to 83 follow, and the run continues from 85 to 94 after them.
			KeyMap[84] = Settings.Default.key_shift_enter;
			KeyMap[79] = Settings.Default.key_left_ctrl;
			KeyMap[80] = Settings.Default.key_right_ctrl;
			KeyMap[81] = Settings.Default.key_ctrl_return;
			KeyMap[82] = Settings.Default.key_ctrl_enter;
			KeyMap[83] = Settings.Default.key_ctrl_p;
			KeyMap[85] = Settings.Default.key_ctrl_up;
			KeyMap[86] = Settings.Default.key_ctrl_down;
			KeyMap[87] = Settings.Default.key_ctrl_left;
			KeyMap[88] = Settings.Default.key_ctrl_right;
			KeyMap[89] = Settings.Default.key_keypad_mul;
			KeyMap[90] = Settings.Default.key_keypad_div;
			KeyMap[91] = Settings.Default.key_shift_up;
			KeyMap[92] = Settings.Default.key_shift_down;
			KeyMap[93] = Settings.Default.key_shift_left;
			KeyMap[94] = Settings.Default.key_shift_right;

			ShowCursor = Settings.Default.numericcheck;

			// Toolbar
			toolbar_ary[0] = Settings.Default.toolstrip0;
			// toolbar_ary receives 40 entries, with toolstripN going to index N from toolstrip0
			// through toolstrip39. The array must be at least that long.
			toolbar_ary[1] = Settings.Default.toolstrip1;
			toolbar_ary[2] = Settings.Default.toolstrip2;
			toolbar_ary[3] = Settings.Default.toolstrip3;
			toolbar_ary[4] = Settings.Default.toolstrip4;
			toolbar_ary[5] = Settings.Default.toolstrip5;
			toolbar_ary[6] = Settings.Default.toolstrip6;
			toolbar_ary[7] = Settings.Default.toolstrip7;
			toolbar_ary[8] = Settings.Default.toolstrip8;
			toolbar_ary[9] = Settings.Default.toolstrip9;
			toolbar_ary[10] = Settings.Default.toolstrip10;
			toolbar_ary[11] = Settings.Default.toolstrip11;
			toolbar_ary[12] = Settings.Default.toolstrip12;
			toolbar_ary[13] = Settings.Default.toolstrip13;
			toolbar_ary[14] = Settings.Default.toolstrip14;
			toolbar_ary[15] = Settings.Default.toolstrip15;
			toolbar_ary[16] = Settings.Default.toolstrip16;
			toolbar_ary[17] = Settings.Default.toolstrip17;
			toolbar_ary[18] = Settings.Default.toolstrip18;
			toolbar_ary[19] = Settings.Default.toolstrip19;
			toolbar_ary[20] = Settings.Default.toolstrip20;
			toolbar_ary[21] = Settings.Default.toolstrip21;
			toolbar_ary[22] = Settings.Default.toolstrip22;
			toolbar_ary[23] = Settings.Default.toolstrip23;
			toolbar_ary[24] = Settings.Default.toolstrip24;
			toolbar_ary[25] = Settings.Default.toolstrip25;
			toolbar_ary[26] = Settings.Default.toolstrip26;
			toolbar_ary[27] = Settings.Default.toolstrip27;
			toolbar_ary[28] = Settings.Default.toolstrip28;
			toolbar_ary[29] = Settings.Default.toolstrip29;
			toolbar_ary[30] = Settings.Default.toolstrip30;
			toolbar_ary[31] = Settings.Default.toolstrip31;
			toolbar_ary[32] = Settings.Default.toolstrip32;
			toolbar_ary[33] = Settings.Default.toolstrip33;
			toolbar_ary[34] = Settings.Default.toolstrip34;
			toolbar_ary[35] = Settings.Default.toolstrip35;
			toolbar_ary[36] = Settings.Default.toolstrip36;
			toolbar_ary[37] = Settings.Default.toolstrip37;
			toolbar_ary[38] = Settings.Default.toolstrip38;
			toolbar_ary[39] = Settings.Default.toolstrip39;

			// This final override comes after the key_new/company_new values and after the
			// registry fallback, so a non-empty company or key setting always wins over both. The
			// two checks are independent. For example, with company empty and key set, LicenseKey
			// comes from key while LicenseName keeps the value from company_new or the registry.
			if(Settings.Default.company != null && Settings.Default.company.Length > 0) {
				LicenseName = Settings.Default.company;
			}
			// A null or empty key setting leaves LicenseKey as it was loaded above. It can still
			// be null or empty here if every earlier source was empty too.
			if(Settings.Default.key != null && Settings.Default.key.Length > 0) {
				LicenseKey = Settings.Default.key;
			}
		}
	}
}
