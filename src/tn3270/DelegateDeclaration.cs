/*
 * Declares callback signatures for the tn3270 namespace; two of them pass a byte array with a
 * start index and length.
 */
using System.Windows.Forms;
namespace tn3270
{
    public delegate void do_disconnect();
    public delegate void logrwloga(string s, byte[] dat, int index, int len);
    public delegate void show_message(string sNewMessage);
    /// <summary>
    /// Only this callback returns a value: it takes a buffer and count and yields a byte array.
    /// </summary>
    public delegate byte[] ssh_protocol_data(byte[] ary, int len);
    public delegate void tcp_fail();
    public delegate void terminal_data(byte[] ary, int index, int len);
    public delegate void vtwrite(string t);
    public delegate void vtwrite_ansi(byte[] byt);
}
