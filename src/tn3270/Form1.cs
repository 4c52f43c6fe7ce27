/*
 * Holds the main terminal window's state and its close handling: constants, connection and display
 * flags, command-line parameters, font, print, mouse-selection and cursor-position fields, and the
 * menu, status and toolbar controls. When the window closes, MainForm_FormClosing may first ask
 * the user to confirm. It asks only if there is a live connection and the current session's entry
 * requests exit confirmation, and a No answer cancels the close and changes nothing. Otherwise it
 * disconnects the tcp object if one exists and saves the configuration. When a /Y path was given,
 * it then copies the configuration file there, and a failed copy is reported without stopping the
 * close.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using tn3270.tcp;
using tn3270.xvt;

namespace tn3270
{

    public partial class Form1 : Form
    {
        const bool DEBUG = false;
        const int KEEP_ALIVE_INTERVAL = 10;
        /// <summary>
        /// Public so that code outside this form can use the same session limit.
        /// </summary>
        public const int MAX_SESSIONS = 20;
        const int MAX_TOOLBAR_ITEMS = 40;

        const int VRAM_MAX_Y = 32;
        const int MAXWIDTH = 80;

        public const int LASTKEY = 94;   // this must not be changed, index into connect_ary[]

        // Import for direct API call to GDI (Graphics) as opposed to Managed Direct X
        [DllImport("gdi32", EntryPoint = "SetTextCharacterExtra")]
        public static extern int SetTextCharacterExtraA(int hDC, int nCharExtra);

        private bool has_focus;
        private bool just_got_focus;
        private bool flag_left_ctrl_down;

        public bool myabortflag;
        public bool param_show_unprotected;
        public int param_encoding;
        private long connect_start_tick;
        private bool screen_capture_flag;
        public int jancc;
        public bool param_eu_paste;
        public bool param_hotspots;
        public bool crosshair;
        public bool delswap;
        public bool tn3270e_flag;
        public bool sysreq_nvt_mode_flag;
        public bool nvt_mode_flag;
        public bool param_fixed_width;
        private bool beepon;
        private bool auto_flag_done;
        public bool global_paste_mode;
        /// <summary>
        /// When true, MainForm_FormClosing skips the confirmation prompt entirely and goes straight
        /// to disconnecting and saving, even while a session is connected.
        /// </summary>
        public bool force_close_exit;
        private int connect_time_counter;
        private int keep_alive_counter;
        public bool force_close_flag;

        // params used with command line (from shortcut):

        bool command_flag_R = false;     // Reset settings back to defaults
        bool command_flag_S = false;     // Exit after connection has ended
        bool command_flag_M = false;     // Simple mode (Session window only, no commands)	
        bool command_flag_T = false;     // Terminal server (remove most menu options)

        string command_string_H = null;  // hostname
        string command_string_N = null;  // nickname
        bool command_flag_SSL = false;   // SSL security mode
        string command_string_P = null;	 // Password
        string command_string_C = null;  // Configuration option
        string command_string_X = null;  // Export configuration
        string command_string_Z = null;  // Import configuration
        string command_string_Y = null;  // Save configuration on exit to file

        /// <summary>
        /// Its FilePath is the source file that MainForm_FormClosing copies to the /Y destination
        /// after the configuration has been saved.
        /// </summary>
        System.Configuration.Configuration config;
        /////////// end of config param

        public bool eor_state;
        private bool preview;
        public bool lost_session_message_shown;
        /// <summary>
        /// Index into connect_ary for the session this window shows; MainForm_FormClosing reads
        /// that entry's inuse and confirm_exit flags to decide whether to ask before closing.
        /// </summary>
        public int my_session;
        private bool check_license_flag;
        private bool show_license_bad_flag;
        private bool show_license_ok_flag;
        public int param_cursor_type;
        public int send_count;

        /// <summary>
        /// This is System.Windows.Forms.Timer, since that is the only Timer among the imported
        /// namespaces, so its Tick event runs on the UI thread and may touch controls directly.
        /// </summary>
        private Timer _timer;
        public bool recalc_flag;
        private bool ignore_next;
        private int last_cursor_y;
        /// <summary>
        /// May be null, so MainForm_FormClosing checks it before calling has_connection or
        /// disconnect.
        /// </summary>
        public tn3270tcp mytcp;
        public tn3270xvt xvt;

        private MyMessageFilter msgFliter;

        public int mylparam;

        private string ok_license;
        private string bad_license;

        // size of window
        private int window_width;
        private int window_height;

        // font parameters
        private int charwidth;
        private int charheight; // with space below
        public bool param_typeahead;
        public bool param_proxy_crlf;
        public bool param_shift_arrow_select;
        private int chardescent; // space below char
        private int extra_height;
        private int extra_width;

        public Font font_screen;
        public Font font_print;

        public bool p_landscape;
        public int font_size;

        public show_message m_show_message;
        public logrwloga m_logdata;
        public terminal_data m_terminal_data;
        public tcp_fail m_tcpfail;
        public do_disconnect m_disconnect;
        public vtwrite m_vtwrite;
        public vtwrite_ansi m_vtwrite_ansi;

        private bool display_inverse;

        private int mouse_start_x;
        private int mouse_start_y;
        private int mouse_stop_x;
        private int mouse_stop_y;
        private bool mouse_active;

        private int last_mus_x1;
        private int last_mus_y1;
        private int last_mus_x2;
        private int last_mus_y2;

        private int last_cursor_x;

        private int scroll_index;
        private bool print_busy;

        private int cross_last_cursor_x;
        private int cross_last_cursor_y;

        private int mouse_start_x_real;
        private int mouse_start_y_real;

        // saved keydown event for Form1_KeyPress
        private int husk_x;
        private int husk_y;
        private KeyEventArgs ehusk;
        private bool global_alt;

        private IContainer components;
        private MenuStrip menuStrip1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel status_xcor;
        public ToolStripStatusLabel status_menutext;
        private ToolStripStatusLabel status_ctrl;
        private ToolStripStatusLabel status_online;
        private ToolStripStatusLabel status_lastkey;
        public ToolStripStatusLabel status_xwait;
        private ToolStripStatusLabel status_insert;
        private ToolStripStatusLabel status_shift;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem pagesetupToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitToolStripMenuItem1;
        private ToolStripMenuItem mailToolStripMenuItem1;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem statusBarToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem customizeToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem toolBarToolStripMenuItem;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton f1ToolStripButton;
        private ToolStripButton f2ToolStripButton;
        private ToolStripButton f3ToolStripButton;
        private ToolStripButton f4ToolStripButton;
        private ToolStripButton f5ToolStripButton;
        private ToolStripButton f6ToolStripButton;
        private ToolStripButton f7ToolStripButton;
        private ToolStripButton f8ToolStripButton;
        private ToolStripButton f9ToolStripButton;
        private ToolStripButton f10ToolStripButton;
        private ToolStripButton f11ToolStripButton;
        private ToolStripButton f12ToolStripButton;
        private ToolStripButton f13ToolStripButton;
        private ToolStripButton f14ToolStripButton;
        private ToolStripButton f15ToolStripButton;
        private ToolStripButton f16ToolStripButton;
        private ToolStripButton f17ToolStripButton;
        private ToolStripButton f18ToolStripButton;
        private ToolStripButton f19ToolStripButton;
        private ToolStripButton f20ToolStripButton;
        private ToolStripButton f21ToolStripButton;
        private ToolStripButton f22ToolStripButton;
        private ToolStripButton f23ToolStripButton;
        private ToolStripButton f24ToolStripButton;
        private ToolStripButton dupToolStripButton;
        private ToolStripButton eofToolStripButton;
        private ToolStripButton erasefieldToolStripButton;
        private ToolStripButton pa1ToolStripButton;
        private ToolStripButton pa2ToolStripButton;
        private ToolStripButton pa3ToolStripButton;
        private ToolStripButton fmToolStripButton;
        private ToolStripButton clearToolStripButton;
        private ToolStripButton eraseToolStripButton;
        private ToolStripButton attnToolStripButton;
        private ToolStripButton sysreqToolStripButton;
        private ToolStripButton hexToolStripButton;
        private ToolStripButton connectToolStripButton;
        private ToolStripButton disconnectToolStripButton;
        private ToolStripButton printToolStripButton;
        private ToolStripButton cameraToolStripButton;
        private ToolStripButton macrorunToolStripButton;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton helpToolStripButton;
        private tn3270.toolstrip.CustomizeToolStrip customizeToolStrip1;
        private ToolStripMenuItem newSessionToolStripMenuItem;
        private ToolStripMenuItem newSessionToolStripMenuItem1;
        private ToolStripMenuItem disconnectToolStripMenuItem;
        private ToolStripMenuItem appendToolStripMenuItem;
        private ToolStripMenuItem keyboardLayoutToolStripMenuItem;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private PageSetupDialog pageSetupDialog;
        private PrintDialog printDialog;
        private PrintDocument printDocument;
        private PrintPreviewDialog printPreviewDialog;
        private ToolStripMenuItem licenseToolStripMenuItem;
        private ToolStripMenuItem configurationToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripMenuItem saveShortcutToolStripMenuItem;
        private ToolStripMenuItem detailsToolStripMenuItem;
        private ToolStripMenuItem logTrafficToolStripMenuItem;
        private ToolStripMenuItem pasteInExcelCSVFormatToolStripMenuItem;
        private ToolStripMenuItem macroToolStripMenuItem;
        private ToolStripMenuItem startrecordMacroToolStripMenuItem;
        private ToolStripMenuItem editMacroToolStripMenuItem;
        private ToolStripMenuItem playMacroToolStripMenuItem;
        private ToolStripMenuItem stopRecordingToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem showKeyboardMappingToolStripMenuItem;
        private ToolStripStatusLabel status_luname;

        /// <summary>
        /// Runs whenever the form is about to close, whether the user or code started it. The steps
        /// go in a fixed order: confirm, disconnect, save, copy. Nothing is disconnected or saved
        /// if the user declines, and the /Y copy is taken only after save_config has run.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ask before closing an active session
            if (!force_close_exit && mytcp != null && mytcp.has_connection()
                && connect_ary[my_session].inuse && connect_ary[my_session].confirm_exit)
            {
                // Reached only when force_close_exit is false, mytcp exists and reports a
                // connection, and the current session's entry is in use with confirm_exit set. The
                // && chain short-circuits, so has_connection is never called on a null mytcp. For
                // example, with confirm_exit false the window closes without asking even while
                // connected.
                DialogResult answer = MessageBox.Show(
                    "There is an active session with the IBM Mainframe.\nDo you really want to close the program ?",
                    "Are you sure", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.No)
                {
                    // Setting Cancel keeps the window open. Returning here leaves the connection
                    // up and the configuration unsaved, so the session continues exactly as
                    // before.
                    e.Cancel = true;
                    return;
                }
            }

            // Disconnecting happens on every close that gets this far, connected or not, as long
            // as the tcp object exists.
            if (mytcp != null)
                mytcp.disconnect();

            // Runs on every close that was not cancelled, even when no session was ever connected.
            save_config();

            // Set only when a /Y destination was supplied; otherwise no copy is made and closing
            // ends after the save.
            if (command_string_Y != null)
            {
                try
                {
                    // The true argument overwrites any existing file at the destination instead of
                    // throwing.
                    File.Copy(config.FilePath, command_string_Y, true);
                }
                catch (Exception ex)
                {
                    // A failed copy is only reported. e.Cancel stays unset, so the window still
                    // closes after the user dismisses the message.
                    MessageBox.Show("Saving configuration with parameter /Y failed: " + ex.Message,
                        "Kestrel TN3270", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

    }
}
