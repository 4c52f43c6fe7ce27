/*
 * Saves and restores the toolbar layout through the application settings, handles the menu
 * commands that reset, import and export the user configuration file, reads the command-line
 * switches, and converts strings to integers without throwing. Toolbar layout moves in two
 * directions. do_save_toolbar writes each toolbar item's name into a numbered settings slot.
 * do_toolbar rebuilds the toolbar from the names in toolbar_ary, using tool_element to turn each
 * name back into an item. Reset and import reload the settings, then call load_configuration and
 * do_toolbar. All three configuration commands are refused when command_flag_S is set.
 */
using System;
using System.Windows.Forms;

namespace tn3270
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        // Maps a saved toolbar entry name to the toolbar item it stands for
        private ToolStripItem[] tool_element(string st)
        {
            // Each name is matched exactly and is case-sensitive. The matching item is wrapped in
            // a one-element array so do_toolbar can pass it straight to AddRange.
            ToolStripItem item;
            switch (st)
            {
                case "connectToolStripButton": item = connectToolStripButton; break;
                case "disconnectToolStripButton": item = disconnectToolStripButton; break;
                case "printToolStripButton": item = printToolStripButton; break;
                case "macrorunToolStripButton": item = macrorunToolStripButton; break;
                case "cameraToolStripButton": item = cameraToolStripButton; break;
                case "copyToolStripButton": item = copyToolStripButton; break;
                case "pasteToolStripButton": item = pasteToolStripButton; break;
                case "helpToolStripButton": item = helpToolStripButton; break;
                case "f1ToolStripButton": item = f1ToolStripButton; break;
                case "f2ToolStripButton": item = f2ToolStripButton; break;
                case "f3ToolStripButton": item = f3ToolStripButton; break;
                case "f4ToolStripButton": item = f4ToolStripButton; break;
                case "f5ToolStripButton": item = f5ToolStripButton; break;
                case "f6ToolStripButton": item = f6ToolStripButton; break;
                case "f7ToolStripButton": item = f7ToolStripButton; break;
                case "f8ToolStripButton": item = f8ToolStripButton; break;
                case "f9ToolStripButton": item = f9ToolStripButton; break;
                case "f10ToolStripButton": item = f10ToolStripButton; break;
                case "f11ToolStripButton": item = f11ToolStripButton; break;
                case "f12ToolStripButton": item = f12ToolStripButton; break;
                case "f13ToolStripButton": item = f13ToolStripButton; break;
                case "f14ToolStripButton": item = f14ToolStripButton; break;
                case "f15ToolStripButton": item = f15ToolStripButton; break;
                case "f16ToolStripButton": item = f16ToolStripButton; break;
                case "f17ToolStripButton": item = f17ToolStripButton; break;
                case "f18ToolStripButton": item = f18ToolStripButton; break;
                case "f19ToolStripButton": item = f19ToolStripButton; break;
                case "f20ToolStripButton": item = f20ToolStripButton; break;
                case "f21ToolStripButton": item = f21ToolStripButton; break;
                case "f22ToolStripButton": item = f22ToolStripButton; break;
                case "f23ToolStripButton": item = f23ToolStripButton; break;
                case "f24ToolStripButton": item = f24ToolStripButton; break;
                case "fmToolStripButton": item = fmToolStripButton; break;
                case "pa1ToolStripButton": item = pa1ToolStripButton; break;
                case "pa2ToolStripButton": item = pa2ToolStripButton; break;
                case "pa3ToolStripButton": item = pa3ToolStripButton; break;
                case "eofToolStripButton": item = eofToolStripButton; break;
                case "erasefieldToolStripButton": item = erasefieldToolStripButton; break;
                case "dupToolStripButton": item = dupToolStripButton; break;
                case "clearToolStripButton": item = clearToolStripButton; break;
                case "eraseToolStripButton": item = eraseToolStripButton; break;
                case "attnToolStripButton": item = attnToolStripButton; break;
                case "sysreqToolStripButton": item = sysreqToolStripButton; break;
                case "hexToolStripButton": item = hexToolStripButton; break;
                // Saved separator names follow the order of separators on the toolbar, not the
                // field they came from (see do_save_toolbar). Here ToolStripSeparator4 to
                // ToolStripSeparator6 resolve to the fields toolStripSeparator5 to
                // toolStripSeparator7.
                case "ToolStripSeparator": item = toolStripSeparator; break;
                case "ToolStripSeparator1": item = toolStripSeparator1; break;
                case "ToolStripSeparator2": item = toolStripSeparator2; break;
                case "ToolStripSeparator3": item = toolStripSeparator3; break;
                case "ToolStripSeparator4": item = toolStripSeparator5; break;
                case "ToolStripSeparator5": item = toolStripSeparator6; break;
                case "ToolStripSeparator6": item = toolStripSeparator7; break;
                // An empty or unknown name returns null, and do_toolbar leaves that slot out.
                default: return null;
            }
            return new ToolStripItem[] { item };
        }

        // Stores one toolbar position in the settings properties toolstrip0 .. toolstrip39
        private void save_toolbar(int index, string name)
        {
            // An index outside the slot range is ignored, so items beyond MAX_TOOLBAR_ITEMS are
            // not stored. Index 3 writes the setting "toolstrip3".
            if (index < 0 || index >= MAX_TOOLBAR_ITEMS)
                return;
            tn3270.Properties.Settings.Default["toolstrip" + index] = name;
        }

        /// <summary>
        /// Writes the current toolbar order into the settings slots. Separators are renamed by
        /// their order of appearance. For example, a toolbar of connect, separator, print,
        /// separator saves connect, ToolStripSeparator, print, ToolStripSeparator1, and every later
        /// slot is left empty. This method only changes the in-memory settings and does not call
        /// Save.
        /// </summary>
        private void do_save_toolbar()
        {
            int count = toolStrip1.Items.Count;
            ToolStripItem[] items = new ToolStripItem[count];
            int separatorCount = 0;
            // The loop works on a copied array, so reading the items does not depend on the live
            // collection.
            toolStrip1.Items.CopyTo(items, 0);
            int index;
            for (index = 0; index < count; index++)
            {
                // An item with an empty name is treated as a separator and gets a generated
                // separator name. That name is one tool_element can resolve later.
                if (items[index].Name.Length == 0 || items[index].Name.StartsWith("ToolStripSeparator"))
                {
                    if (separatorCount == 0)
                        save_toolbar(index, "ToolStripSeparator");
                    else
                        save_toolbar(index, "ToolStripSeparator" + separatorCount);
                    separatorCount++;
                }
                else
                {
                    save_toolbar(index, items[index].Name);
                }
            }
            // Clears the remaining slots so that a shorter toolbar leaves no names behind from an
            // earlier, longer one. do_toolbar skips the empty strings.
            for (; index < MAX_TOOLBAR_ITEMS; index++)
                save_toolbar(index, "");
        }

        /// <summary>
        /// Empties the toolbar and adds items back in slot order. Null, empty and unknown slots are
        /// skipped, so gaps never appear as blank positions.
        /// </summary>
        private void do_toolbar()
        {
            toolStrip1.Items.Clear();
            for (int index = 0; index < MAX_TOOLBAR_ITEMS; index++)
            {
                if (toolbar_ary[index] != null && toolbar_ary[index].Length > 0)
                {
                    ToolStripItem[] element = tool_element(toolbar_ary[index]);
                    if (element != null)
                        toolStrip1.Items.AddRange(element);
                }
            }
        }

        /// <summary>
        /// Restores factory settings. It refuses in secure mode or while a connection exists.
        /// </summary>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (command_flag_S)
            {
                MessageBox.Show("Program is started in secure mode. It is not possible to change the configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (mytcp != null && mytcp.has_connection())
            {
                MessageBox.Show("A session with the IBM Mainframe exist. It is only possible to reset the configuration when there is no session", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // param_unregister is captured before the confirmation dialog because its value must
            // survive the reset.
            string saved_unregister = param_unregister;
            if (MessageBox.Show("Do you really want to restore factory settings for program tn3270", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Reset followed by Reload puts every setting back to its default. The keyevent
                // setting is then overwritten with the saved param_unregister value and stored, so
                // it is the one value the reset keeps.
                tn3270.Properties.Settings.Default.Reset();
                tn3270.Properties.Settings.Default.Reload();
                tn3270.Properties.Settings.Default.keyevent = saved_unregister;
                tn3270.Properties.Settings.Default.Save();
                // The form and toolbar are rebuilt from the reset settings. After that,
                // param_unregister is reassigned so it matches the preserved value whatever
                // reloading set.
                load_configuration();
                do_toolbar();
                param_unregister = saved_unregister;
            }
        }

        /// <summary>
        /// Replaces the user configuration file with a file the user chooses, then applies it. Only
        /// secure mode is checked here; an open session does not block the import.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (command_flag_S)
            {
                MessageBox.Show("Program is started in secure mode. It is not possible to change the configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string saved_unregister = param_unregister;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = "c:\\";
            dialog.Filter = "config files (*.config)|*.config";
            dialog.FilterIndex = 2;
            dialog.FileName = "user.config";
            dialog.RestoreDirectory = true;
            // CheckFileExists makes the dialog reject a missing file before the copy is attempted.
            dialog.CheckFileExists = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The copy overwrites config.FilePath. If it fails, the method reports the
                    // error and returns before reloading, so the settings already in memory stay
                    // in effect.
                    System.IO.File.Copy(dialog.FileName, config.FilePath, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("File copy failed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Reload makes the settings read the newly copied file. load_configuration and
                // do_toolbar then apply it to the form.
                tn3270.Properties.Settings.Default.Reload();
                load_configuration();
                do_toolbar();
                param_unregister = saved_unregister;
                MessageBox.Show("File copy completed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (command_flag_S)
            {
                MessageBox.Show("Program is started in secure mode. It is not possible to change the configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Copies the current user configuration file to a location the user chooses.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = "c:\\";
            dialog.Filter = "config files (*.config)|*.config";
            dialog.FilterIndex = 2;
            dialog.FileName = "user.config";
            dialog.RestoreDirectory = true;
            dialog.OverwritePrompt = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // save_config runs before Settings.Save so that the file on disk holds the current
                // state before it is copied out.
                save_config();
                tn3270.Properties.Settings.Default.Save();
                try
                {
                    // The copy overwrites the target file. The dialog's OverwritePrompt has
                    // already asked the user to confirm replacing an existing file.
                    System.IO.File.Copy(config.FilePath, dialog.FileName, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("File copy failed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                MessageBox.Show("File copy completed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reads the switches from the process arguments, starting at index 1 because index 0 is
        /// the program path. It returns false when startup should not continue: after /Zempty,
        /// after a help request, or on an unrecognised argument. Switches processed before a
        /// failure keep their values.
        /// </summary>
        private bool do_command_parameters()
        {
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i != args.Length; i++)
            {
                string arg = args[i];
                // Handles the attached form of /Z. "/Zabc" sets command_string_Z to "abc". "/Zx"
                // is only three characters long, so it falls through to the switch, matches no
                // case, and is reported as invalid. "/Zempty" is excluded here so the switch can
                // handle it. Only an uppercase Z is accepted in this form.
                if (arg != null && arg.Length > 3 && arg[0] == '/' && arg[1] == 'Z' && arg[2] != ' ' && arg.CompareTo("/Zempty") != 0)
                {
                    command_string_Z = arg.Substring(2);
                    continue;
                }
                switch (arg)
                {
                    // Marks the form for a forced close and closes it. It returns false so the
                    // caller stops startup.
                    case "/Zempty":
                        force_close_flag = true;
                        Close();
                        return false;
                    case "/M":
                    case "/m":
                        command_flag_M = true;
                        break;
                    // /SSL and /SSH both set the same flag.
                    case "/SSL":
                    case "/SSH":
                        command_flag_SSL = true;
                        break;
                    case "/T":
                    case "/t":
                        command_flag_T = true;
                        break;
                    case "/R":
                    case "/r":
                        command_flag_R = true;
                        break;
                    // Shows the usage text and returns false, so startup stops after the message.
                    case "?":
                    case "help":
                    case "HELP":
                        MessageBox.Show("tn3270.exe [/C \"session name\" /H \"hostipaddress\" /N \"title\" /P \"port\" /SSL /T /M /S /R /U\n\n/T = without tool bar, /M = without menu bar, /S = secure mode /R = restricted mode", "Parameters to Zentrix tn3270");
                        return false;
                    case "/S":
                    case "/s":
                        command_flag_S = true;
                        break;
                    case "/X":
                    case "/x":
                        // A switch that takes a value uses the next argument, and ++i skips that
                        // value so it is not read as a switch. For example, "/X abc" sets
                        // command_string_X to "abc". When the switch is the last argument, it is
                        // ignored without any message. The same pattern applies to /Y, /Z, /P, /C,
                        // /N and /H.
                        if (i + 1 != args.Length)
                            command_string_X = args[++i];
                        break;
                    case "/Y":
                    case "/y":
                        if (i + 1 != args.Length)
                            command_string_Y = args[++i];
                        break;
                    case "/Z":
                    case "/z":
                        if (i + 1 != args.Length)
                            command_string_Z = args[++i];
                        break;
                    case "/P":
                    case "/p":
                        if (i + 1 != args.Length)
                            command_string_P = args[++i];
                        break;
                    case "/C":
                    case "/c":
                        if (i + 1 != args.Length)
                            command_string_C = args[++i];
                        break;
                    case "/N":
                    case "/n":
                        if (i + 1 != args.Length)
                            command_string_N = args[++i];
                        break;
                    case "/H":
                    case "/h":
                        if (i + 1 != args.Length)
                            command_string_H = args[++i];
                        break;
                    default:
                        // Any argument not matched above is reported together with the full
                        // command line, and parsing stops.
                        MessageBox.Show("Invalid parameters:" + Environment.CommandLine + "\nProblem with :" + arg, "TN5520 Parameter error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts a decimal string to an int and returns 0 on any failure. "12" gives 12, while
        /// "abc" or an out-of-range number gives 0. Because of this, a failed conversion cannot be
        /// told apart from an input of "0".
        /// </summary>
        public int my_convert_string(string dat)
        {
            int value = 0;
            try
            {
                value = Convert.ToInt32(dat);
            }
            catch (Exception)
            {
            }
            return value;
        }

        /// <summary>
        /// Reads a base-16 string as an unsigned int. "1F" gives 31, and text that is not valid
        /// hexadecimal or does not fit in 32 bits gives 0.
        /// </summary>
        public uint my_convert_string_hex(string hexValue)
        {
            uint value = 0u;
            try
            {
                value = Convert.ToUInt32(hexValue, 16);
            }
            catch (Exception)
            {
                // Any conversion exception gives 0 here, just as with a real input of "0".
                return 0u;
            }
            return value;
        }
    }
}
