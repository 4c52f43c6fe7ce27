/*
 * Handles closing of the terminal form and wraps a gdi32 spacing call behind a platform check. On
 * close, the user may be asked to confirm. When the close goes ahead, the connection is closed,
 * the configuration is saved, and the saved configuration file may be copied to a second path.
 * That copy depends on the `config` and `command_string_Y` fields declared above, together with
 * `Connection`, `Sessions` and `CurrentSessionIndex`. The many other fields hold form state and
 * controls that the shown code does not read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.IO;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Resources;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Terminal
{
  public partial class TerminalForm : System.Windows.Forms.Form
  {
    public bool IsInputLocked;
    public bool DebugOutput;
    private bool has_focus;
    private bool just_got_focus;
    /// <summary>
    /// As a `const` set to false, any `if (DEBUG)` test is decided when the code is compiled rather
    /// than when it runs.
    /// </summary>
    private const bool DEBUG = false;
    private bool flag_left_ctrl_down;
    public bool AttnPending;
    public bool IsCursorVisible;
    public int CodePage;
    private long connect_start_tick;
    private bool screen_capture_flag;
    public int RetryCount;
    public bool IsEncrypted;
    public bool IsRecording;
    public bool CrosshairEnabled;
    public bool IsLogging;
    public bool IsKeyboardLocked;
    public bool EnterUsesReset;
    public bool IsTraceEnabled;
    public bool IsAutoLoginEnabled;
    private bool beepon;
    private bool auto_flag_done;
    private bool auto_flag_ignore_error;
    public bool IsToolbarVisible;
    /// <summary>
    /// When true, the closing handler skips the confirmation check completely and goes straight to
    /// shutdown and saving.
    /// </summary>
    public bool ExitRequested2;
    private int connect_time_counter;
    private int keep_alive_counter;
    private const int KEEP_ALIVE_INTERVAL = 10;
    public bool ExitRequested;
    private bool command_flag_R;
    private bool command_flag_S;
    private bool command_flag_M;
    private bool command_flag_T;
    private string command_string_H;
    private string command_string_N;
    private bool command_flag_SSL;
    private string command_string_P;
    /// <summary>
    /// Held next to the other `command_string_` fields, but the shown code reads only
    /// `command_string_Y`.
    /// </summary>
    private string command_string_C;
    private string command_string_X;
    private string command_string_Z;
    /// <summary>
    /// Destination path for a copy of the configuration file, made each time the form closes. Null
    /// means no copy is made, and any existing file at this path is overwritten.
    /// </summary>
    private string command_string_Y;
    /// <summary>
    /// Its `FilePath` is the source of the copy made on close. If this is null at that point, the
    /// resulting exception is caught and reported like a failed copy.
    /// </summary>
    private Configuration config;
    /// <summary>
    /// Public `const` values are compiled into every caller, so other assemblies that use this
    /// value must be rebuilt when it changes.
    /// </summary>
    public const int ToolbarSpacing = 20;
    public bool ApplicationKeypadMode;
    private bool preview;
    private const int MAX_TOOLBAR_ITEMS = 40;
    public bool AutoRefresh;
    /// <summary>
    /// Used as an index into `Sessions` while closing. It must be a valid index there whenever a
    /// live connection exists, or the closing check throws.
    /// </summary>
    public int CurrentSessionIndex;
    private bool check_license_flag;
    private bool show_license_bad_flag;
    private bool show_license_ok_flag;
    public int CursorRow;
    public int CursorColumn;
    private System.Windows.Forms.Timer _timer;
    public bool IsMouseTracking;
    private bool ignore_next;
    private int last_cursor_y;
    /// <summary>
    /// May be null. The closing handler checks for null before calling `IsConnected` or
    /// `CloseConnection`.
    /// </summary>
    public SocketConnection Connection;
    public Emulator Emulator;
    private KeyMessageFilter msgFliter;
    public int InputStateFlags;
    private string ok_license;
    private string bad_license;
    private int window_width;
    private int window_height;
    private int charwidth;
    private int charheight;
    public bool IsAutoScroll;
    public bool IsStatusBarVisible;
    public bool IsInsertMode;
    private int chardescent;
    private int extra_height;
    private int extra_width;
    public Font NormalFont;
    public Font BoldFont;
    public bool IsUnderlined;
    public int ToolbarRows;
    /// <summary>
    /// These public delegate fields stay null until some other code assigns a handler to them.
    /// </summary>
    public ErrorHandler RefreshCheck;
    public WriteChunkHandler InverseCallback;
    public WriteBufferHandler ResizeCallback;
    public ResetHandler PaintCallback;
    public CompletedHandler DataCallback;
    public MessageHandler InvalidateCallback;
    public DataHandler FlagCallback;
    private bool display_inverse;
    private const int VRAM_MAX_Y = 43;
    private const int MAXWIDTH = 132;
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
    /// <summary>
    /// A public `const`, so callers compiled against it keep the old value until they are rebuilt.
    /// </summary>
    public const int ScrollLimit = 94;
    private bool print_busy;
    private int cross_last_cursor_x;
    private int cross_last_cursor_y;
    private int mouse_start_x_real;
    private int mouse_start_y_real;
    private int husk_x;
    private int husk_y;
    private KeyEventArgs lastKeyEventArgs;
    private bool global_alt;
    private SendChannel Mysend;
    private ReceiveChannel Myrec;
    private IContainer components;
    private MenuStrip menuStrip1;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel status_xcor;
    public ToolStripStatusLabel StatusConnection;
    private ToolStripStatusLabel status_ctrl;
    private ToolStripStatusLabel status_online;
    private ToolStripStatusLabel status_lastkey;
    public ToolStripStatusLabel StatusMode;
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
    private ToolbarCustomizer customizeToolStrip1;
    private ToolStripMenuItem newSessionToolStripMenuItem;
    private ToolStripMenuItem newSessionToolStripMenuItem1;
    private ToolStripMenuItem disconnectToolStripMenuItem;
    private ToolStripMenuItem appendToolStripMenuItem;
    private ToolStripMenuItem keyboardLayoutToolStripMenuItem;
    private ToolStripMenuItem printPreviewToolStripMenuItem;
    private System.Windows.Forms.PageSetupDialog pageSetupDialog;
    private System.Windows.Forms.PrintDialog printDialog;
    private System.Drawing.Printing.PrintDocument printDocument;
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
    private ToolStripMenuItem transferToolStripMenuItem;
    private ToolStripMenuItem sendFileToServerToolStripMenuItem;
    private ToolStripMenuItem receiveFileFromServerToolStripMenuItem;

    /// <summary>
    /// Runs when the form is about to close. The user is asked to confirm only when the close was
    /// not already forced, a connection object exists, that connection reports it is connected, and
    /// the current session's InUse and ConfirmExit flags are both set. If any of these fails, the form closes
    /// with no prompt.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The `&&` chain stops at the first false test, so the message box only appears when every
      // earlier condition holds. For example, if the connection is up but `ConfirmExit` is false,
      // no prompt is shown and closing goes ahead. Only a "No" answer counts as a refusal.
      if (!this.ExitRequested2 && this.Connection != null && (this.Connection.IsConnected() && this.Sessions[this.CurrentSessionIndex].InUse && (this.Sessions[this.CurrentSessionIndex].ConfirmExit && System.Windows.Forms.MessageBox.Show(AppStrings.Messages.Dd(), AppStrings.Messages.DE(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)))
      {
        // Cancelling keeps the form open and leaves everything as it was: the connection stays up
        // and nothing is saved.
        e.Cancel = true;
      }
      else
      {
        // Runs on every close that was not cancelled, including a forced close or one where the
        // user answered "Yes".
        if (this.Connection != null)
          this.Connection.CloseConnection();
        // Saving happens whether or not a connection ever existed, and it is finished before the
        // file copy below reads `config.FilePath`.
        this.save_config();
        // When there is no destination path, the handler ends here, after the save.
        if (this.command_string_Y == null)
          return;
        try
        {
          // The third argument, true, lets the copy replace an existing file. Any failure here,
          // such as a missing source, a bad path or a denied write, falls into the catch below.
          System.IO.File.Copy(this.config.FilePath, this.command_string_Y, true);
        }
        catch (System.Exception ex)
        {
          // The exception text is appended to the message. Because `e.Cancel` is never set on this
          // path, the form still closes after the user dismisses the error.
          System.Windows.Forms.MessageBox.Show(AppStrings.Messages.De() + ex.Message, AppStrings.Messages.DF(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }
      }
    }

    /// <summary>
    /// Imports the gdi32 SetTextCharacterExtra function, which sets the extra spacing GDI adds
    /// between characters on a device context. Its first argument is the device context handle.
    /// </summary>
    [DllImport("gdi32", EntryPoint = "SetTextCharacterExtra")]
    private static extern int GdiSetTextCharacterExtra(IntPtr p0, int p1);

    /// <summary>
    /// Calls gdi32's SetTextCharacterExtra on Windows. Elsewhere gdi32 has no such function, so
    /// no extra spacing is set and 0 is returned.
    /// </summary>
    public static int SetTextCharacterExtra(IntPtr p0, int p1)
    {
      // `PlatformID.Win32NT` is the value reported on Windows. On other platforms the guard
      // returns before the P/Invoke is reached, so the native call, which would fail to resolve
      // there, is never attempted.
      if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        return 0;
      // The gdi32 return value is passed back unchanged, so callers get the same result they would
      // get from calling the native function directly.
      return GdiSetTextCharacterExtra(p0, p1);
    }
  }
}
