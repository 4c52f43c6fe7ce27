/*
 * Declares two nested Form1 types: a value type grouping the settings for one host connection, and
 * a byte-backed enumeration naming key identifiers.
 */
using System;
using System.Windows.Forms;

namespace tn3270 {
    public partial class Form1 : Form {
        /// <summary>
        /// As a struct, assigning or passing a connect_t copies all its fields, so changing a copy
        /// leaves the original untouched.
        /// </summary>
        public struct connect_t {
            /// <summary>
            /// In a default connect_t, inuse and the other Booleans are false, the strings are null
            /// and port is 0.
            /// </summary>
            public Boolean inuse;
            public String name;
            public String ip;
            public int port;
            public Boolean use_ssl;
            public Boolean tn3270e;
            public String luname;
            public Boolean exit_on_session;
            public Boolean confirm_exit;
            public Boolean send_keep_alive;
            public Boolean use_as_default_host;
            public String auto_user;
            public String auto_password;
            public Boolean auto_login;
            public String termtype;
        }

        /// <summary>
        /// Members after key_up take consecutive values, so key_down is 1, key_left is 3 and key_f1
        /// is 4; with a byte base, no value may pass 255.
        /// </summary>
        public enum keyid : byte {
            key_up = 0,
            key_down, key_right, key_left,
            key_f1, key_f2, key_f3, key_f4, key_f5, key_f6,
            key_f7, key_f8, key_f9, key_f10, key_f11, key_f12,
            key_f13, key_f14, key_f15, key_f16, key_f17, key_f18,
            /// <summary>
            /// Names are case-sensitive, so key_F1 is a separate member from key_f1; it follows
            /// key_f20 (23) and so has the value 24.
            /// </summary>
            key_f19, key_f20, key_F1, key_F2, key_F3, key_F4,
            key_F5, key_F6, key_F7, key_F8, key_F9, key_F10,
            key_F11, key_F12, key_cf1, key_cf2, key_cf3,
            key_cf4, key_cf5, key_cf6, key_cf7, key_cf8,
            key_cf9, key_cf10, key_cf11, key_cf12, key_CF1,
            key_CF2, key_CF3, key_CF4, key_CF5, key_CF6, key_CF7,
            key_CF8, key_CF9, key_CF10, key_CF11, key_CF12,
            key_HOME, key_END, key_PGUP, key_PGDN, key_INSERT,
            key_DELETE, key_BACKSPACE, key_SCROLL, key_PRINT,
            key_PAUSE, key_keypad_enter, key_keypad_plus,
            key_keypad_minus, key_tab, key_shift_tab, key_return,
            key_ESC, key_shift_ESC, key_shift_return,
            key_left_ctrl, key_right_ctrl, key_ctrl_return,
            key_ctrl_enter, key_ctrl_p, key_shift_enter, key_ctrl_up,
            key_ctrl_down, key_ctrl_left, key_ctrl_right,
            key_keypad_mul, key_keypad_div, key_shift_up,
            key_shift_down, key_shift_left, key_shift_right
        }
    }
}
