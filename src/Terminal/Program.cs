using System;
using System.Windows.Forms;

namespace Terminal
{
    static class Program
    {
        /// <summary>
        /// Starts the main window. TerminalForm reads its command-line switches itself
        /// (do_command_parameters), so the arguments need not be handed on here.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new TerminalForm());
        }
    }
}
