using System;
using System.Windows.Forms;

namespace Terminal
{
    static class Program
    {
        /// <summary>
        /// Starts the main window. TerminalForm reads its command-line switches itself
        /// (do_command_parameters), so the arguments need not be handed on here. A switch that
        /// ends the program closes the form in its constructor; it is run only when still there.
        /// </summary>
        [STAThread]
        static void Main()
        {
            TerminalForm form = new TerminalForm();
            if (!form.IsDisposed)
                Application.Run(form);
        }
    }
}
