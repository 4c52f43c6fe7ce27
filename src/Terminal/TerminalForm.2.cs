/*
 * Copies the terminal form's window, display, print, session and key state into the generated
 * application settings object, then writes it out. save_config runs one fixed sequence: window
 * bounds and state, then form-wide options held in members, then an optional license write to the
 * registry, then twenty session slots field by field, then the key assignments held in KeyMap.
 * Every assignment changes Properties.Settings.Default in memory only, until the Save call at the
 * end, and that call is skipped when command_flag_S is true. The registry write takes effect at
 * once, and its failures are swallowed so the rest of the save still runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;
using Properties = tn3270.Properties;

namespace Terminal {
	public partial class TerminalForm : Form {
        /// <summary>
        /// Has no arguments or return value. Its inputs are the form's members and its output is
        /// the state of Properties.Settings.Default, plus possibly a registry key. Only the
        /// registry section is inside a try, so an exception from any other getter or indexer
        /// leaves the method before Save and the configuration file keeps its old contents. An
        /// index past the end of Sessions or KeyMap is one such exception. Keep the Save step last:
        /// any setting assigned after it would stay in memory only.
        /// </summary>
        private void save_config() {
           // In the Normal state the form's own Location and Size are the rectangle on screen, so
           // they are stored as they are, in pixels.
           if (this.WindowState == FormWindowState.Normal) {
               Properties.Settings.Default.MainFormLocation = this.Location;
               Properties.Settings.Default.MainFormSize = this.Size;
           }
           else {
               // When maximized or minimized, Location and Size describe that state; a maximized
               // window reports roughly the whole screen. RestoreBounds keeps the normal-state
               // rectangle the window would return to, say 800 by 600 at (100, 100), and that
               // rectangle is stored instead.
               Properties.Settings.Default.MainFormLocation = this.RestoreBounds.Location;
               // Location and Size both come from RestoreBounds, so the stored rectangle never
               // mixes a maximized size with a normal-state position.
               Properties.Settings.Default.MainFormSize = this.RestoreBounds.Size;
           }

           // The company and key settings receive whatever AppStrings.Messages.EmptySetting
           // returns. The live license name and key go to company_new and key_new a few lines
           // below, so after a save this older pair never holds LicenseName or LicenseKey.
           Properties.Settings.Default.company = AppStrings.Messages.EmptySetting();
           Properties.Settings.Default.key = AppStrings.Messages.EmptySetting();
           
           // From here on, each setting takes the member on the right of its assignment, even
           // where the two names point at different things: show_fields takes IsCursorVisible and
           // printheader takes PrintFooter. When changing either side, go by these exact pairs and
           // not by the names.
           Properties.Settings.Default.show_fields = IsCursorVisible;
           Properties.Settings.Default.printheader = PrintFooter;
           // The state is stored as it is, Minimized included, as a value separate from the
           // normal-state bounds stored above.
           Properties.Settings.Default.MainFormWindowState = this.WindowState;
           // LicenseName and LicenseKey are copied into settings unconditionally, null and empty
           // values included; only the registry copy further down depends on their content.
           Properties.Settings.Default.company_new = LicenseName;
           // The stored key does not depend on the first-character test applied to LicenseKey
           // below.
           Properties.Settings.Default.key_new = LicenseKey;
           Properties.Settings.Default.keyevent = DefaultLayout;
           Properties.Settings.Default.param_bell = AutoConnect;
           Properties.Settings.Default.param_blink_cursor = ForceRedraw;
           Properties.Settings.Default.param_cursor_type = CursorRow;
           Properties.Settings.Default.param_wheel = ShowMenuBar;
           Properties.Settings.Default.param_use_c_and_v = CtrlShortcuts;
           // Ten members fill the color_* settings one to one, for example BackgroundColor into
           // color_bg and WarningColor into color_red; one more, color_cursor, is set further down
           // from OkColor. The pairing, not the color word in a setting's name, decides which
           // member that setting holds.
           Properties.Settings.Default.color_bg = BackgroundColor;
           Properties.Settings.Default.color_select = AlertColor;
           Properties.Settings.Default.color_blue = SelectionColor;
           Properties.Settings.Default.color_green = IndicatorColor;
           Properties.Settings.Default.color_turquoise = UnderlineColor;
           Properties.Settings.Default.color_white = HighlightColor;
           Properties.Settings.Default.color_yellow = CursorColor;
           Properties.Settings.Default.color_pink = BlinkColor;
           Properties.Settings.Default.color_field = DimColor;
           Properties.Settings.Default.color_red = WarningColor;
           Properties.Settings.Default.numericcheck = ShowCursor;
           // Three code-page members end up in three different settings: CodePage in
           // param_encoding, CodePageIndex in mouse_doubleclick, and CodePage2 in codepage inside
           // the first session block below.
           Properties.Settings.Default.param_encoding = CodePage;
           Properties.Settings.Default.param_fixed_width = IsAutoLoginEnabled;
           // HostName, TerminalType and DeviceName are form-wide members stored in the indfile_*
           // settings. They are separate from the per-session Address and TermType saved in the
           // twenty slot blocks.
           Properties.Settings.Default.indfile_dataset = HostName;
           Properties.Settings.Default.indfile_filepath = TerminalType;
           Properties.Settings.Default.indfile_IBM = DeviceName;
           Properties.Settings.Default.indfile_textmode = AutoWrap;
           Properties.Settings.Default.indfile_append = IsInputLocked;
           Properties.Settings.Default.indfile_crlf = LocalEcho;
           Properties.Settings.Default.param_text_to_cursor = DebugOutput;
           Properties.Settings.Default.crosshair = CrosshairEnabled;
           Properties.Settings.Default.delswap = IsLogging;
           Properties.Settings.Default.mouse_doubleclick = CodePageIndex;
           Properties.Settings.Default.hotspots = IsRecording;
           Properties.Settings.Default.eu_separator = IsEncrypted;
           Properties.Settings.Default.typeahead = IsAutoScroll;
           Properties.Settings.Default.logfilename = DefaultTitle;
           Properties.Settings.Default.logtraffic = LogEnabled;
           Properties.Settings.Default.numericcheck = ShowCursor;
           Properties.Settings.Default.shift_arrow_mode = IsInsertMode;
           Properties.Settings.Default.color_cursor = OkColor;
           // GdiCharset goes to scriptno. The header offsets fill the two margin settings:
           // HeaderOffsetY goes to p_top_margin and HeaderOffsetX to p_left_margin.
           Properties.Settings.Default.scriptno = GdiCharset;
           Properties.Settings.Default.p_top_margin = HeaderOffsetY;
           Properties.Settings.Default.p_left_margin = HeaderOffsetX;
           // The p_* print settings take IsUnderlined, ShowPrintDialog and SelectedPrinter in that
           // order; only the last two share a name stem with their setting.
           Properties.Settings.Default.p_landscape = IsUnderlined;
           Properties.Settings.Default.p_showprintdialog = ShowPrintDialog;
           Properties.Settings.Default.p_printername = SelectedPrinter;
           // These two members have the same names as their settings and are copied across
           // unchanged.
           Properties.Settings.Default.param_toolStrip1 = param_toolStrip1;
           Properties.Settings.Default.param_statusStrip1 = param_statusStrip1;
           // NormalFont is stored as font_screen and BoldFont as font_print.
           Properties.Settings.Default.font_screen = NormalFont;
           Properties.Settings.Default.font_print = BoldFont;
           // EnableBlink into paste_csv is the last form-wide option; everything after this reads
           // LicenseName, LicenseKey, Sessions or KeyMap.
           Properties.Settings.Default.paste_csv = EnableBlink;

           // The && chain runs left to right and stops at the first false test. Each null check
           // comes before its Length, and LicenseKey.Length > 0 comes before LicenseKey[0], so the
           // index never runs on a null or empty key. Example: name "X" with key "0ABC" passes and
           // is written to the registry. Key "1ABC", an empty key or an empty name skips the whole
           // registry block.
           if (LicenseName != null && LicenseName.Length > 0 && LicenseKey != null && LicenseKey.Length > 0 && LicenseKey[0] == '0') {
              // Every registry call that can throw sits inside this try, so a refused or failed
              // write never stops the session and key settings below from being stored.
              try {
                  // The subkey path comes from AppStrings and is relative to HKEY_LOCAL_MACHINE,
                  // so the values are written for the whole machine rather than per user.
                  String company = AppStrings.Messages.LicenseRegistryPath();
                  // CreateSubKey opens the subkey for writing if it already exists and creates it
                  // if it does not.
                  RegistryKey key = Registry.LocalMachine.CreateSubKey(company);
                  // A null result skips the writes instead of calling SetValue on a missing key.
                  if (key != null) {
                     // Both value names come from AppStrings. A string passed as object is stored
                     // as a registry string value, and an existing value with the same name is
                     // replaced.
                     key.SetValue(AppStrings.Messages.LicenseCompanyValue(),(object) LicenseName);
                     // The key value is written second; if the name write throws, control goes
                     // straight to the catch and the key value is not written.
                     key.SetValue(AppStrings.Messages.LicenseKeyValue(),(object) LicenseKey);
                     // Flush commits the two values to the registry store before Close releases
                     // the key handle.
                     key.Flush();
                     key.Close();
                  }
              }
              catch {
                  // Assume this is due to lack of admin rights, silently ignore the error.
              }
           }

           // SSL flags for the twenty slots. Setting numbers start at one and Sessions indexes
           // start at zero, so slot N reads Sessions[N - 1]; connect5_ssl takes
           // Sessions[4].UseSsl. Indexes 0 to 19 are read, so Sessions needs at least twenty
           // entries.
           Properties.Settings.Default.connect1_ssl = Sessions[0].UseSsl;
           Properties.Settings.Default.connect2_ssl = Sessions[1].UseSsl;
           Properties.Settings.Default.connect3_ssl = Sessions[2].UseSsl;
           Properties.Settings.Default.connect4_ssl = Sessions[3].UseSsl;
           Properties.Settings.Default.connect5_ssl = Sessions[4].UseSsl;
           Properties.Settings.Default.connect6_ssl = Sessions[5].UseSsl;
           Properties.Settings.Default.connect7_ssl = Sessions[6].UseSsl;
           Properties.Settings.Default.connect8_ssl = Sessions[7].UseSsl;
           Properties.Settings.Default.connect9_ssl = Sessions[8].UseSsl;
           Properties.Settings.Default.connect10_ssl = Sessions[9].UseSsl;
           Properties.Settings.Default.connect11_ssl = Sessions[10].UseSsl;
           Properties.Settings.Default.connect12_ssl = Sessions[11].UseSsl;
           Properties.Settings.Default.connect13_ssl = Sessions[12].UseSsl;
           Properties.Settings.Default.connect14_ssl = Sessions[13].UseSsl;
           Properties.Settings.Default.connect15_ssl = Sessions[14].UseSsl;
           Properties.Settings.Default.connect16_ssl = Sessions[15].UseSsl;
           Properties.Settings.Default.connect17_ssl = Sessions[16].UseSsl;
           Properties.Settings.Default.connect18_ssl = Sessions[17].UseSsl;
           Properties.Settings.Default.connect19_ssl = Sessions[18].UseSsl;
           Properties.Settings.Default.connect20_ssl = Sessions[19].UseSsl;

           // Certificates use the same offset, so certificate_20 takes Sessions[19].Certificate.
           // These setting names put the slot number last instead of after connect.
           Properties.Settings.Default.certificate_1 = Sessions[0].Certificate;
           Properties.Settings.Default.certificate_2 = Sessions[1].Certificate;
           Properties.Settings.Default.certificate_3 = Sessions[2].Certificate;
           Properties.Settings.Default.certificate_4 = Sessions[3].Certificate;
           Properties.Settings.Default.certificate_5 = Sessions[4].Certificate;
           Properties.Settings.Default.certificate_6 = Sessions[5].Certificate;
           Properties.Settings.Default.certificate_7 = Sessions[6].Certificate;
           Properties.Settings.Default.certificate_8 = Sessions[7].Certificate;
           Properties.Settings.Default.certificate_9 = Sessions[8].Certificate;
           Properties.Settings.Default.certificate_10 = Sessions[9].Certificate;
           Properties.Settings.Default.certificate_11 = Sessions[10].Certificate;
           Properties.Settings.Default.certificate_12 = Sessions[11].Certificate;
           Properties.Settings.Default.certificate_13 = Sessions[12].Certificate;
           Properties.Settings.Default.certificate_14 = Sessions[13].Certificate;
           Properties.Settings.Default.certificate_15 = Sessions[14].Certificate;
           Properties.Settings.Default.certificate_16 = Sessions[15].Certificate;
           Properties.Settings.Default.certificate_17 = Sessions[16].Certificate;
           Properties.Settings.Default.certificate_18 = Sessions[17].Certificate;
           Properties.Settings.Default.certificate_19 = Sessions[18].Certificate;
           Properties.Settings.Default.certificate_20 = Sessions[19].Certificate;

           // TN3270E flags for the same twenty slots with the same offset, so connect12_tn3270e
           // takes Sessions[11].UseTn3270e.
           Properties.Settings.Default.connect1_tn3270e = Sessions[0].UseTn3270e;
           Properties.Settings.Default.connect2_tn3270e = Sessions[1].UseTn3270e;
           Properties.Settings.Default.connect3_tn3270e = Sessions[2].UseTn3270e;
           Properties.Settings.Default.connect4_tn3270e = Sessions[3].UseTn3270e;
           Properties.Settings.Default.connect5_tn3270e = Sessions[4].UseTn3270e;
           Properties.Settings.Default.connect6_tn3270e = Sessions[5].UseTn3270e;
           Properties.Settings.Default.connect7_tn3270e = Sessions[6].UseTn3270e;
           Properties.Settings.Default.connect8_tn3270e = Sessions[7].UseTn3270e;
           Properties.Settings.Default.connect9_tn3270e = Sessions[8].UseTn3270e;
           Properties.Settings.Default.connect10_tn3270e = Sessions[9].UseTn3270e;
           Properties.Settings.Default.connect11_tn3270e = Sessions[10].UseTn3270e;
           Properties.Settings.Default.connect12_tn3270e = Sessions[11].UseTn3270e;
           Properties.Settings.Default.connect13_tn3270e = Sessions[12].UseTn3270e;
           Properties.Settings.Default.connect14_tn3270e = Sessions[13].UseTn3270e;
           Properties.Settings.Default.connect15_tn3270e = Sessions[14].UseTn3270e;
           Properties.Settings.Default.connect16_tn3270e = Sessions[15].UseTn3270e;
           Properties.Settings.Default.connect17_tn3270e = Sessions[16].UseTn3270e;
           Properties.Settings.Default.connect18_tn3270e = Sessions[17].UseTn3270e;
           Properties.Settings.Default.connect19_tn3270e = Sessions[18].UseTn3270e;
           Properties.Settings.Default.connect20_tn3270e = Sessions[19].UseTn3270e;

           // LU names per slot, again with Sessions[N - 1] going into connectN_luname.
           Properties.Settings.Default.connect1_luname = Sessions[0].LuName;
           Properties.Settings.Default.connect2_luname = Sessions[1].LuName;
           Properties.Settings.Default.connect3_luname = Sessions[2].LuName;
           Properties.Settings.Default.connect4_luname = Sessions[3].LuName;
           Properties.Settings.Default.connect5_luname = Sessions[4].LuName;
           Properties.Settings.Default.connect6_luname = Sessions[5].LuName;
           Properties.Settings.Default.connect7_luname = Sessions[6].LuName;
           Properties.Settings.Default.connect8_luname = Sessions[7].LuName;
           Properties.Settings.Default.connect9_luname = Sessions[8].LuName;
           Properties.Settings.Default.connect10_luname = Sessions[9].LuName;
           Properties.Settings.Default.connect11_luname = Sessions[10].LuName;
           Properties.Settings.Default.connect12_luname = Sessions[11].LuName;
           Properties.Settings.Default.connect13_luname = Sessions[12].LuName;
           Properties.Settings.Default.connect14_luname = Sessions[13].LuName;
           Properties.Settings.Default.connect15_luname = Sessions[14].LuName;
           Properties.Settings.Default.connect16_luname = Sessions[15].LuName;
           Properties.Settings.Default.connect17_luname = Sessions[16].LuName;
           Properties.Settings.Default.connect18_luname = Sessions[17].LuName;
           Properties.Settings.Default.connect19_luname = Sessions[18].LuName;
           Properties.Settings.Default.connect20_luname = Sessions[19].LuName;

           // From here each slot gets a block of twelve fields, inuse through termtype, one block
           // per Sessions entry from index 0 up to index 19. A new per-session field has to be
           // added to all twenty blocks to be saved for every slot.
           Properties.Settings.Default.connect1_inuse = Sessions[0].InUse;
           Properties.Settings.Default.connect1_name = Sessions[0].Name;
           Properties.Settings.Default.connect1_ip = Sessions[0].Address;
           Properties.Settings.Default.connect1_port = Sessions[0].Port;
           // The exit, confirm, keep-alive and default-host flags come in the same order in every
           // slot block, so the twenty blocks can be compared line for line when one is edited.
           Properties.Settings.Default.connect1_exit_on_session = Sessions[0].ExitOnSession;
           Properties.Settings.Default.connect1_confirm_exit = Sessions[0].ConfirmExit;
           Properties.Settings.Default.connect1_send_keep_alive = Sessions[0].SendKeepAlive;
           Properties.Settings.Default.connect1_use_as_default_host = Sessions[0].UseAsDefaultHost;
           // The auto-login flag, user and password are copied into settings like every other
           // field and are written by the same Save as the rest.
           Properties.Settings.Default.connect1_autologin = Sessions[0].AutoLogin;
           Properties.Settings.Default.connect1_autouser = Sessions[0].AutoUser;
           Properties.Settings.Default.connect1_autopassword = Sessions[0].AutoPassword;
           // TermType ends each slot block; the form-wide TerminalType stored earlier in
           // indfile_filepath is a different member.
           Properties.Settings.Default.connect1_termtype = Sessions[0].TermType;
           // codepage and proxy_crlf sit inside the first slot block but take nothing from
           // Sessions[0]: they hold the form-wide CodePage2 and IsStatusBarVisible.
           Properties.Settings.Default.codepage = CodePage2;
           Properties.Settings.Default.proxy_crlf = IsStatusBarVisible;

           // The slot 2 block has the same shape as slot 1 without the two form-wide lines, with
           // connect2_* taken from Sessions[1].
           Properties.Settings.Default.connect2_inuse = Sessions[1].InUse;
           Properties.Settings.Default.connect2_name = Sessions[1].Name;
           Properties.Settings.Default.connect2_ip = Sessions[1].Address;
           Properties.Settings.Default.connect2_port = Sessions[1].Port;
           Properties.Settings.Default.connect2_exit_on_session = Sessions[1].ExitOnSession;
           Properties.Settings.Default.connect2_confirm_exit = Sessions[1].ConfirmExit;
           Properties.Settings.Default.connect2_send_keep_alive = Sessions[1].SendKeepAlive;
           Properties.Settings.Default.connect2_use_as_default_host = Sessions[1].UseAsDefaultHost;
           Properties.Settings.Default.connect2_autologin = Sessions[1].AutoLogin;
           Properties.Settings.Default.connect2_autouser = Sessions[1].AutoUser;
           Properties.Settings.Default.connect2_autopassword = Sessions[1].AutoPassword;
           Properties.Settings.Default.connect2_termtype = Sessions[1].TermType;

           Properties.Settings.Default.connect3_inuse = Sessions[2].InUse;
           Properties.Settings.Default.connect3_name = Sessions[2].Name;
           Properties.Settings.Default.connect3_ip = Sessions[2].Address;
           Properties.Settings.Default.connect3_port = Sessions[2].Port;
           Properties.Settings.Default.connect3_exit_on_session = Sessions[2].ExitOnSession;
           Properties.Settings.Default.connect3_confirm_exit = Sessions[2].ConfirmExit;
           Properties.Settings.Default.connect3_send_keep_alive = Sessions[2].SendKeepAlive;
           Properties.Settings.Default.connect3_use_as_default_host = Sessions[2].UseAsDefaultHost;
           Properties.Settings.Default.connect3_autologin = Sessions[2].AutoLogin;
           Properties.Settings.Default.connect3_autouser = Sessions[2].AutoUser;
           Properties.Settings.Default.connect3_autopassword = Sessions[2].AutoPassword;
           Properties.Settings.Default.connect3_termtype = Sessions[2].TermType;

           Properties.Settings.Default.connect4_inuse = Sessions[3].InUse;
           Properties.Settings.Default.connect4_name = Sessions[3].Name;
           Properties.Settings.Default.connect4_ip = Sessions[3].Address;
           Properties.Settings.Default.connect4_port = Sessions[3].Port;
           Properties.Settings.Default.connect4_exit_on_session = Sessions[3].ExitOnSession;
           Properties.Settings.Default.connect4_confirm_exit = Sessions[3].ConfirmExit;
           Properties.Settings.Default.connect4_send_keep_alive = Sessions[3].SendKeepAlive;
           Properties.Settings.Default.connect4_use_as_default_host = Sessions[3].UseAsDefaultHost;
           Properties.Settings.Default.connect4_autologin = Sessions[3].AutoLogin;
           Properties.Settings.Default.connect4_autouser = Sessions[3].AutoUser;
           Properties.Settings.Default.connect4_autopassword = Sessions[3].AutoPassword;
           Properties.Settings.Default.connect4_termtype = Sessions[3].TermType;

           Properties.Settings.Default.connect5_inuse = Sessions[4].InUse;
           Properties.Settings.Default.connect5_name = Sessions[4].Name;
           Properties.Settings.Default.connect5_ip = Sessions[4].Address;
           Properties.Settings.Default.connect5_port = Sessions[4].Port;
           Properties.Settings.Default.connect5_exit_on_session = Sessions[4].ExitOnSession;
           Properties.Settings.Default.connect5_confirm_exit = Sessions[4].ConfirmExit;
           Properties.Settings.Default.connect5_send_keep_alive = Sessions[4].SendKeepAlive;
           Properties.Settings.Default.connect5_use_as_default_host = Sessions[4].UseAsDefaultHost;
           Properties.Settings.Default.connect5_autologin = Sessions[4].AutoLogin;
           Properties.Settings.Default.connect5_autouser = Sessions[4].AutoUser;
           Properties.Settings.Default.connect5_autopassword = Sessions[4].AutoPassword;
           Properties.Settings.Default.connect5_termtype = Sessions[4].TermType;

           Properties.Settings.Default.connect6_inuse = Sessions[5].InUse;
           Properties.Settings.Default.connect6_name = Sessions[5].Name;
           Properties.Settings.Default.connect6_ip = Sessions[5].Address;
           Properties.Settings.Default.connect6_port = Sessions[5].Port;
           Properties.Settings.Default.connect6_exit_on_session = Sessions[5].ExitOnSession;
           Properties.Settings.Default.connect6_confirm_exit = Sessions[5].ConfirmExit;
           Properties.Settings.Default.connect6_send_keep_alive = Sessions[5].SendKeepAlive;
           Properties.Settings.Default.connect6_use_as_default_host = Sessions[5].UseAsDefaultHost;
           Properties.Settings.Default.connect6_autologin = Sessions[5].AutoLogin;
           Properties.Settings.Default.connect6_autouser = Sessions[5].AutoUser;
           Properties.Settings.Default.connect6_autopassword = Sessions[5].AutoPassword;
           Properties.Settings.Default.connect6_termtype = Sessions[5].TermType;

           Properties.Settings.Default.connect7_inuse = Sessions[6].InUse;
           Properties.Settings.Default.connect7_name = Sessions[6].Name;
           Properties.Settings.Default.connect7_ip = Sessions[6].Address;
           Properties.Settings.Default.connect7_port = Sessions[6].Port;
           Properties.Settings.Default.connect7_exit_on_session = Sessions[6].ExitOnSession;
           Properties.Settings.Default.connect7_confirm_exit = Sessions[6].ConfirmExit;
           Properties.Settings.Default.connect7_send_keep_alive = Sessions[6].SendKeepAlive;
           Properties.Settings.Default.connect7_use_as_default_host = Sessions[6].UseAsDefaultHost;
           Properties.Settings.Default.connect7_autologin = Sessions[6].AutoLogin;
           Properties.Settings.Default.connect7_autouser = Sessions[6].AutoUser;
           Properties.Settings.Default.connect7_autopassword = Sessions[6].AutoPassword;
           Properties.Settings.Default.connect7_termtype = Sessions[6].TermType;

           Properties.Settings.Default.connect8_inuse = Sessions[7].InUse;
           Properties.Settings.Default.connect8_name = Sessions[7].Name;
           Properties.Settings.Default.connect8_ip = Sessions[7].Address;
           Properties.Settings.Default.connect8_port = Sessions[7].Port;
           Properties.Settings.Default.connect8_exit_on_session = Sessions[7].ExitOnSession;
           Properties.Settings.Default.connect8_confirm_exit = Sessions[7].ConfirmExit;
           Properties.Settings.Default.connect8_send_keep_alive = Sessions[7].SendKeepAlive;
           Properties.Settings.Default.connect8_use_as_default_host = Sessions[7].UseAsDefaultHost;
           Properties.Settings.Default.connect8_autologin = Sessions[7].AutoLogin;
           Properties.Settings.Default.connect8_autouser = Sessions[7].AutoUser;
           Properties.Settings.Default.connect8_autopassword = Sessions[7].AutoPassword;
           Properties.Settings.Default.connect8_termtype = Sessions[7].TermType;

           Properties.Settings.Default.connect9_inuse = Sessions[8].InUse;
           Properties.Settings.Default.connect9_name = Sessions[8].Name;
           Properties.Settings.Default.connect9_ip = Sessions[8].Address;
           Properties.Settings.Default.connect9_port = Sessions[8].Port;
           Properties.Settings.Default.connect9_exit_on_session = Sessions[8].ExitOnSession;
           Properties.Settings.Default.connect9_confirm_exit = Sessions[8].ConfirmExit;
           Properties.Settings.Default.connect9_send_keep_alive = Sessions[8].SendKeepAlive;
           Properties.Settings.Default.connect9_use_as_default_host = Sessions[8].UseAsDefaultHost;
           Properties.Settings.Default.connect9_autologin = Sessions[8].AutoLogin;
           Properties.Settings.Default.connect9_autouser = Sessions[8].AutoUser;
           Properties.Settings.Default.connect9_autopassword = Sessions[8].AutoPassword;
           Properties.Settings.Default.connect9_termtype = Sessions[8].TermType;

           // Slot 10 is the first two-digit setting name; the offset of one still holds, so
           // connect10_* takes Sessions[9].
           Properties.Settings.Default.connect10_inuse = Sessions[9].InUse;
           Properties.Settings.Default.connect10_name = Sessions[9].Name;
           Properties.Settings.Default.connect10_ip = Sessions[9].Address;
           Properties.Settings.Default.connect10_port = Sessions[9].Port;
           Properties.Settings.Default.connect10_exit_on_session = Sessions[9].ExitOnSession;
           Properties.Settings.Default.connect10_confirm_exit = Sessions[9].ConfirmExit;
           Properties.Settings.Default.connect10_send_keep_alive = Sessions[9].SendKeepAlive;
           Properties.Settings.Default.connect10_use_as_default_host = Sessions[9].UseAsDefaultHost;
           Properties.Settings.Default.connect10_autologin = Sessions[9].AutoLogin;
           Properties.Settings.Default.connect10_autouser = Sessions[9].AutoUser;
           Properties.Settings.Default.connect10_autopassword = Sessions[9].AutoPassword;
           Properties.Settings.Default.connect10_termtype = Sessions[9].TermType;

           Properties.Settings.Default.connect11_inuse = Sessions[10].InUse;
           Properties.Settings.Default.connect11_name = Sessions[10].Name;
           Properties.Settings.Default.connect11_ip = Sessions[10].Address;
           Properties.Settings.Default.connect11_port = Sessions[10].Port;
           Properties.Settings.Default.connect11_exit_on_session = Sessions[10].ExitOnSession;
           Properties.Settings.Default.connect11_confirm_exit = Sessions[10].ConfirmExit;
           Properties.Settings.Default.connect11_send_keep_alive = Sessions[10].SendKeepAlive;
           Properties.Settings.Default.connect11_use_as_default_host = Sessions[10].UseAsDefaultHost;
           Properties.Settings.Default.connect11_autologin = Sessions[10].AutoLogin;
           Properties.Settings.Default.connect11_autouser = Sessions[10].AutoUser;
           Properties.Settings.Default.connect11_autopassword = Sessions[10].AutoPassword;
           Properties.Settings.Default.connect11_termtype = Sessions[10].TermType;

           Properties.Settings.Default.connect12_inuse = Sessions[11].InUse;
           Properties.Settings.Default.connect12_name = Sessions[11].Name;
           Properties.Settings.Default.connect12_ip = Sessions[11].Address;
           Properties.Settings.Default.connect12_port = Sessions[11].Port;
           Properties.Settings.Default.connect12_exit_on_session = Sessions[11].ExitOnSession;
           Properties.Settings.Default.connect12_confirm_exit = Sessions[11].ConfirmExit;
           Properties.Settings.Default.connect12_send_keep_alive = Sessions[11].SendKeepAlive;
           Properties.Settings.Default.connect12_use_as_default_host = Sessions[11].UseAsDefaultHost;
           Properties.Settings.Default.connect12_autologin = Sessions[11].AutoLogin;
           Properties.Settings.Default.connect12_autouser = Sessions[11].AutoUser;
           Properties.Settings.Default.connect12_autopassword = Sessions[11].AutoPassword;
           Properties.Settings.Default.connect12_termtype = Sessions[11].TermType;

           Properties.Settings.Default.connect13_inuse = Sessions[12].InUse;
           Properties.Settings.Default.connect13_name = Sessions[12].Name;
           Properties.Settings.Default.connect13_ip = Sessions[12].Address;
           Properties.Settings.Default.connect13_port = Sessions[12].Port;
           Properties.Settings.Default.connect13_exit_on_session = Sessions[12].ExitOnSession;
           Properties.Settings.Default.connect13_confirm_exit = Sessions[12].ConfirmExit;
           Properties.Settings.Default.connect13_send_keep_alive = Sessions[12].SendKeepAlive;
           Properties.Settings.Default.connect13_use_as_default_host = Sessions[12].UseAsDefaultHost;
           Properties.Settings.Default.connect13_autologin = Sessions[12].AutoLogin;
           Properties.Settings.Default.connect13_autouser = Sessions[12].AutoUser;
           Properties.Settings.Default.connect13_autopassword = Sessions[12].AutoPassword;
           Properties.Settings.Default.connect13_termtype = Sessions[12].TermType;

           Properties.Settings.Default.connect14_inuse = Sessions[13].InUse;
           Properties.Settings.Default.connect14_name = Sessions[13].Name;
           Properties.Settings.Default.connect14_ip = Sessions[13].Address;
           Properties.Settings.Default.connect14_port = Sessions[13].Port;
           Properties.Settings.Default.connect14_exit_on_session = Sessions[13].ExitOnSession;
           Properties.Settings.Default.connect14_confirm_exit = Sessions[13].ConfirmExit;
           Properties.Settings.Default.connect14_send_keep_alive = Sessions[13].SendKeepAlive;
           Properties.Settings.Default.connect14_use_as_default_host = Sessions[13].UseAsDefaultHost;
           Properties.Settings.Default.connect14_autologin = Sessions[13].AutoLogin;
           Properties.Settings.Default.connect14_autouser = Sessions[13].AutoUser;
           Properties.Settings.Default.connect14_autopassword = Sessions[13].AutoPassword;
           Properties.Settings.Default.connect14_termtype = Sessions[13].TermType;

           Properties.Settings.Default.connect15_inuse = Sessions[14].InUse;
           Properties.Settings.Default.connect15_name = Sessions[14].Name;
           Properties.Settings.Default.connect15_ip = Sessions[14].Address;
           Properties.Settings.Default.connect15_port = Sessions[14].Port;
           Properties.Settings.Default.connect15_exit_on_session = Sessions[14].ExitOnSession;
           Properties.Settings.Default.connect15_confirm_exit = Sessions[14].ConfirmExit;
           Properties.Settings.Default.connect15_send_keep_alive = Sessions[14].SendKeepAlive;
           Properties.Settings.Default.connect15_use_as_default_host = Sessions[14].UseAsDefaultHost;
           Properties.Settings.Default.connect15_autologin = Sessions[14].AutoLogin;
           Properties.Settings.Default.connect15_autouser = Sessions[14].AutoUser;
           Properties.Settings.Default.connect15_autopassword = Sessions[14].AutoPassword;
           Properties.Settings.Default.connect15_termtype = Sessions[14].TermType;

           Properties.Settings.Default.connect16_inuse = Sessions[15].InUse;
           Properties.Settings.Default.connect16_name = Sessions[15].Name;
           Properties.Settings.Default.connect16_ip = Sessions[15].Address;
           Properties.Settings.Default.connect16_port = Sessions[15].Port;
           Properties.Settings.Default.connect16_exit_on_session = Sessions[15].ExitOnSession;
           Properties.Settings.Default.connect16_confirm_exit = Sessions[15].ConfirmExit;
           Properties.Settings.Default.connect16_send_keep_alive = Sessions[15].SendKeepAlive;
           Properties.Settings.Default.connect16_use_as_default_host = Sessions[15].UseAsDefaultHost;
           Properties.Settings.Default.connect16_autologin = Sessions[15].AutoLogin;
           Properties.Settings.Default.connect16_autouser = Sessions[15].AutoUser;
           Properties.Settings.Default.connect16_autopassword = Sessions[15].AutoPassword;
           Properties.Settings.Default.connect16_termtype = Sessions[15].TermType;

           Properties.Settings.Default.connect17_inuse = Sessions[16].InUse;
           Properties.Settings.Default.connect17_name = Sessions[16].Name;
           Properties.Settings.Default.connect17_ip = Sessions[16].Address;
           Properties.Settings.Default.connect17_port = Sessions[16].Port;
           Properties.Settings.Default.connect17_exit_on_session = Sessions[16].ExitOnSession;
           Properties.Settings.Default.connect17_confirm_exit = Sessions[16].ConfirmExit;
           Properties.Settings.Default.connect17_send_keep_alive = Sessions[16].SendKeepAlive;
           Properties.Settings.Default.connect17_use_as_default_host = Sessions[16].UseAsDefaultHost;
           Properties.Settings.Default.connect17_autologin = Sessions[16].AutoLogin;
           Properties.Settings.Default.connect17_autouser = Sessions[16].AutoUser;
           Properties.Settings.Default.connect17_autopassword = Sessions[16].AutoPassword;
           Properties.Settings.Default.connect17_termtype = Sessions[16].TermType;

           Properties.Settings.Default.connect18_inuse = Sessions[17].InUse;
           Properties.Settings.Default.connect18_name = Sessions[17].Name;
           Properties.Settings.Default.connect18_ip = Sessions[17].Address;
           Properties.Settings.Default.connect18_port = Sessions[17].Port;
           Properties.Settings.Default.connect18_exit_on_session = Sessions[17].ExitOnSession;
           Properties.Settings.Default.connect18_confirm_exit = Sessions[17].ConfirmExit;
           Properties.Settings.Default.connect18_send_keep_alive = Sessions[17].SendKeepAlive;
           Properties.Settings.Default.connect18_use_as_default_host = Sessions[17].UseAsDefaultHost;
           Properties.Settings.Default.connect18_autologin = Sessions[17].AutoLogin;
           Properties.Settings.Default.connect18_autouser = Sessions[17].AutoUser;
           Properties.Settings.Default.connect18_autopassword = Sessions[17].AutoPassword;
           Properties.Settings.Default.connect18_termtype = Sessions[17].TermType;

           Properties.Settings.Default.connect19_inuse = Sessions[18].InUse;
           Properties.Settings.Default.connect19_name = Sessions[18].Name;
           Properties.Settings.Default.connect19_ip = Sessions[18].Address;
           Properties.Settings.Default.connect19_port = Sessions[18].Port;
           Properties.Settings.Default.connect19_exit_on_session = Sessions[18].ExitOnSession;
           Properties.Settings.Default.connect19_confirm_exit = Sessions[18].ConfirmExit;
           Properties.Settings.Default.connect19_send_keep_alive = Sessions[18].SendKeepAlive;
           Properties.Settings.Default.connect19_use_as_default_host = Sessions[18].UseAsDefaultHost;
           Properties.Settings.Default.connect19_autologin = Sessions[18].AutoLogin;
           Properties.Settings.Default.connect19_autouser = Sessions[18].AutoUser;
           Properties.Settings.Default.connect19_autopassword = Sessions[18].AutoPassword;
           Properties.Settings.Default.connect19_termtype = Sessions[18].TermType;

           // The slot 20 block reads Sessions[19], the highest session index this method uses.
           Properties.Settings.Default.connect20_inuse = Sessions[19].InUse;
           Properties.Settings.Default.connect20_name = Sessions[19].Name;
           Properties.Settings.Default.connect20_ip = Sessions[19].Address;
           Properties.Settings.Default.connect20_port = Sessions[19].Port;
           Properties.Settings.Default.connect20_exit_on_session = Sessions[19].ExitOnSession;
           Properties.Settings.Default.connect20_confirm_exit = Sessions[19].ConfirmExit;
           Properties.Settings.Default.connect20_send_keep_alive = Sessions[19].SendKeepAlive;
           Properties.Settings.Default.connect20_use_as_default_host = Sessions[19].UseAsDefaultHost;
           Properties.Settings.Default.connect20_autologin = Sessions[19].AutoLogin;
           Properties.Settings.Default.connect20_autouser = Sessions[19].AutoUser;
           Properties.Settings.Default.connect20_autopassword = Sessions[19].AutoPassword;
           Properties.Settings.Default.connect20_termtype = Sessions[19].TermType;

           // Key assignments copy KeyMap entries into key_* settings. Indexes 0 to 94 are each
           // read exactly once, so KeyMap needs at least 95 entries. They are not read in text
           // order: key_left takes KeyMap[3], key_right takes KeyMap[2], and key_shift_enter takes
           // KeyMap[84].
           Properties.Settings.Default.key_up = KeyMap[0];
           Properties.Settings.Default.key_down = KeyMap[1];
           Properties.Settings.Default.key_left = KeyMap[3];
           Properties.Settings.Default.key_right = KeyMap[2];
           // key_f1 to key_f20 follow key_fN = KeyMap[N + 3], so key_f1 reads index 4 and key_f20
           // reads index 23.
           Properties.Settings.Default.key_f1 = KeyMap[4];
           Properties.Settings.Default.key_f2 = KeyMap[5];
           Properties.Settings.Default.key_f3 = KeyMap[6];
           Properties.Settings.Default.key_f4 = KeyMap[7];
           Properties.Settings.Default.key_f5 = KeyMap[8];
           Properties.Settings.Default.key_f6 = KeyMap[9];
           Properties.Settings.Default.key_f7 = KeyMap[10];
           Properties.Settings.Default.key_f8 = KeyMap[11];
           Properties.Settings.Default.key_f9 = KeyMap[12];
           Properties.Settings.Default.key_f10 = KeyMap[13];
           Properties.Settings.Default.key_f11 = KeyMap[14];
           Properties.Settings.Default.key_f12 = KeyMap[15];
           Properties.Settings.Default.key_f13 = KeyMap[16];
           Properties.Settings.Default.key_f14 = KeyMap[17];
           Properties.Settings.Default.key_f15 = KeyMap[18];
           Properties.Settings.Default.key_f16 = KeyMap[19];
           Properties.Settings.Default.key_f17 = KeyMap[20];
           Properties.Settings.Default.key_f18 = KeyMap[21];
           Properties.Settings.Default.key_f19 = KeyMap[22];
           Properties.Settings.Default.key_f20 = KeyMap[23];
           // key_sf1 to key_sf12 follow key_sfN = KeyMap[N + 23], so key_sf1 reads 24 and key_sf12
           // reads 35.
           Properties.Settings.Default.key_sf1 = KeyMap[24];
           Properties.Settings.Default.key_sf2 = KeyMap[25];
           Properties.Settings.Default.key_sf3 = KeyMap[26];
           Properties.Settings.Default.key_sf4 = KeyMap[27];
           Properties.Settings.Default.key_sf5 = KeyMap[28];
           Properties.Settings.Default.key_sf6 = KeyMap[29];
           Properties.Settings.Default.key_sf7 = KeyMap[30];
           Properties.Settings.Default.key_sf8 = KeyMap[31];
           Properties.Settings.Default.key_sf9 = KeyMap[32];
           Properties.Settings.Default.key_sf10 = KeyMap[33];
           Properties.Settings.Default.key_sf11 = KeyMap[34];
           Properties.Settings.Default.key_sf12 = KeyMap[35];
           // key_cf1 to key_cf12 follow key_cfN = KeyMap[N + 35], reading indexes 36 up to 47.
           Properties.Settings.Default.key_cf1 = KeyMap[36];
           Properties.Settings.Default.key_cf2 = KeyMap[37];
           Properties.Settings.Default.key_cf3 = KeyMap[38];
           Properties.Settings.Default.key_cf4 = KeyMap[39];
           Properties.Settings.Default.key_cf5 = KeyMap[40];
           Properties.Settings.Default.key_cf6 = KeyMap[41];
           Properties.Settings.Default.key_cf7 = KeyMap[42];
           Properties.Settings.Default.key_cf8 = KeyMap[43];
           Properties.Settings.Default.key_cf9 = KeyMap[44];
           Properties.Settings.Default.key_cf10 = KeyMap[45];
           Properties.Settings.Default.key_cf11 = KeyMap[46];
           Properties.Settings.Default.key_cf12 = KeyMap[47];
           // key_scf1 to key_scf12 follow key_scfN = KeyMap[N + 47], reading indexes 48 up to 59,
           // where the numbered function-key range ends.
           Properties.Settings.Default.key_scf1 = KeyMap[48];
           Properties.Settings.Default.key_scf2 = KeyMap[49];
           Properties.Settings.Default.key_scf3 = KeyMap[50];
           Properties.Settings.Default.key_scf4 = KeyMap[51];
           Properties.Settings.Default.key_scf5 = KeyMap[52];
           Properties.Settings.Default.key_scf6 = KeyMap[53];
           Properties.Settings.Default.key_scf7 = KeyMap[54];
           Properties.Settings.Default.key_scf8 = KeyMap[55];
           Properties.Settings.Default.key_scf9 = KeyMap[56];
           Properties.Settings.Default.key_scf10 = KeyMap[57];
           Properties.Settings.Default.key_scf11 = KeyMap[58];
           Properties.Settings.Default.key_scf12 = KeyMap[59];
           // From key_home onward each setting takes the next index in text order, from 60 for
           // key_home through 78 for key_shift_return.
           Properties.Settings.Default.key_home = KeyMap[60];
           Properties.Settings.Default.key_end = KeyMap[61];
           Properties.Settings.Default.key_pgup = KeyMap[62];
           Properties.Settings.Default.key_pgdn = KeyMap[63];
           Properties.Settings.Default.key_insert = KeyMap[64];
           Properties.Settings.Default.key_delete = KeyMap[65];
           Properties.Settings.Default.key_backspace = KeyMap[66];
           Properties.Settings.Default.key_scroll = KeyMap[67];
           Properties.Settings.Default.key_print = KeyMap[68];
           Properties.Settings.Default.key_pause = KeyMap[69];
           Properties.Settings.Default.key_keypad_enter = KeyMap[70];
           Properties.Settings.Default.key_keypad_plus = KeyMap[71];
           Properties.Settings.Default.key_keypad_minus = KeyMap[72];
           Properties.Settings.Default.key_tab = KeyMap[73];
           Properties.Settings.Default.key_shift_tab = KeyMap[74];
           Properties.Settings.Default.key_return = KeyMap[75];
           Properties.Settings.Default.key_ESC = KeyMap[76];
           Properties.Settings.Default.key_shift_ESC = KeyMap[77];
           Properties.Settings.Default.key_shift_return = KeyMap[78];
           // key_shift_enter breaks the order and reads index 84. The run from key_left_ctrl
           // resumes at 79 and reaches 83 at key_ctrl_p, then key_ctrl_up takes 85, so index 84 is
           // read only here.
           Properties.Settings.Default.key_shift_enter = KeyMap[84];
           Properties.Settings.Default.key_left_ctrl = KeyMap[79];
           Properties.Settings.Default.key_right_ctrl = KeyMap[80];
           Properties.Settings.Default.key_ctrl_return = KeyMap[81];
           Properties.Settings.Default.key_ctrl_enter = KeyMap[82];
           Properties.Settings.Default.key_ctrl_p = KeyMap[83];
           // key_ctrl_up through key_ctrl_right read 85 to 88, and the two keypad settings after
           // them read 89 and 90.
           Properties.Settings.Default.key_ctrl_up = KeyMap[85];
           Properties.Settings.Default.key_ctrl_down = KeyMap[86];
           Properties.Settings.Default.key_ctrl_left = KeyMap[87];
           Properties.Settings.Default.key_ctrl_right = KeyMap[88];
           Properties.Settings.Default.key_keypad_mul = KeyMap[89];
           Properties.Settings.Default.key_keypad_div = KeyMap[90];
           // The four key_shift_ arrow settings read 91 to 94; 94 is the highest KeyMap index this
           // method reads.
           Properties.Settings.Default.key_shift_up = KeyMap[91];
           Properties.Settings.Default.key_shift_down = KeyMap[92];
           Properties.Settings.Default.key_shift_left = KeyMap[93];
           Properties.Settings.Default.key_shift_right = KeyMap[94];

           // do_save_toolbar runs before the Save check, whether or not command_flag_S is set, so
           // any values it puts in Properties.Settings.Default are written by the same Save below.
           do_save_toolbar();
           // When command_flag_S is true, nothing assigned in this method reaches the
           // configuration file and the values stay only in memory for this process. The registry
           // write above has already happened either way.
           if (!command_flag_S) {
              // Save writes the current values of the user-scoped settings to the user's
              // configuration file in one step.
              Properties.Settings.Default.Save();
           }
        }
    }
}
