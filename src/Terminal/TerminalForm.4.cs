/*
 * Handles the terminal window's toolbar layout, settings import, export and reset, and
 * command-line switches. do_save_toolbar walks the current toolbar and writes one name per slot
 * through save_toolbar into forty settings, padding unused slots. do_toolbar goes the other way:
 * it rebuilds the toolbar from the names in toolbar_ary, using tool_element to turn each name into
 * the matching control. The reset and import handlers reload the settings, then call
 * load_configuration and do_toolbar in that order, so the toolbar is rebuilt from whatever the
 * reload produced. do_command_parameters reads the process arguments into the command_flag_* and
 * command_string_* fields, and ParseInt and ParseHex turn text into numbers, falling back to 0.
 */
namespace Terminal
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using tn3270.Properties;

    public partial class TerminalForm : Form
    {
        /// <summary>
        /// Maps a saved toolbar name to the form's existing control for it. Each name is compared
        /// in turn against a string from AppStrings.Messages, and the first match wins. The result
        /// is a one-element array so the caller can pass it straight to AddRange. A name that
        /// matches nothing returns null. String.CompareTo uses a culture-sensitive comparison, and
        /// a result of 0 means the two strings are equal. A null st would throw on the first
        /// CompareTo, so callers must filter out nulls, as do_toolbar does.
        /// </summary>
        private ToolStripItem[] tool_element(string st)
        {
            if (st.CompareTo(AppStrings.Messages.DH()) == 0)
            {
                return new ToolStripItem[] { this.connectToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dh()) == 0)
            {
                return new ToolStripItem[] { this.disconnectToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DI()) == 0)
            {
                return new ToolStripItem[] { this.printToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Di()) == 0)
            {
                return new ToolStripItem[] { this.macrorunToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DJ()) == 0)
            {
                return new ToolStripItem[] { this.cameraToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dj()) == 0)
            {
                return new ToolStripItem[] { this.copyToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DK()) == 0)
            {
                return new ToolStripItem[] { this.pasteToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dk()) == 0)
            {
                return new ToolStripItem[] { this.helpToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DL()) == 0)
            {
                return new ToolStripItem[] { this.f1ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dl()) == 0)
            {
                return new ToolStripItem[] { this.f2ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DM()) == 0)
            {
                return new ToolStripItem[] { this.f3ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dm()) == 0)
            {
                return new ToolStripItem[] { this.f4ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DN()) == 0)
            {
                return new ToolStripItem[] { this.f5ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dn()) == 0)
            {
                return new ToolStripItem[] { this.f6ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DO()) == 0)
            {
                return new ToolStripItem[] { this.f7ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Do()) == 0)
            {
                return new ToolStripItem[] { this.f8ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DP()) == 0)
            {
                return new ToolStripItem[] { this.f9ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dp()) == 0)
            {
                return new ToolStripItem[] { this.f10ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DQ()) == 0)
            {
                return new ToolStripItem[] { this.f11ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dq()) == 0)
            {
                return new ToolStripItem[] { this.f12ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DR()) == 0)
            {
                return new ToolStripItem[] { this.f13ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dr()) == 0)
            {
                return new ToolStripItem[] { this.f14ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DS()) == 0)
            {
                return new ToolStripItem[] { this.f15ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Ds()) == 0)
            {
                return new ToolStripItem[] { this.f16ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DT()) == 0)
            {
                return new ToolStripItem[] { this.f17ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dt()) == 0)
            {
                return new ToolStripItem[] { this.f18ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DU()) == 0)
            {
                return new ToolStripItem[] { this.f19ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Du()) == 0)
            {
                return new ToolStripItem[] { this.f20ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DV()) == 0)
            {
                return new ToolStripItem[] { this.f21ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dv()) == 0)
            {
                return new ToolStripItem[] { this.f22ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DW()) == 0)
            {
                return new ToolStripItem[] { this.f23ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dw()) == 0)
            {
                return new ToolStripItem[] { this.f24ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DX()) == 0)
            {
                return new ToolStripItem[] { this.fmToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dx()) == 0)
            {
                return new ToolStripItem[] { this.pa1ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DY()) == 0)
            {
                return new ToolStripItem[] { this.pa2ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dy()) == 0)
            {
                return new ToolStripItem[] { this.pa3ToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.DZ()) == 0)
            {
                return new ToolStripItem[] { this.eofToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.Dz()) == 0)
            {
                return new ToolStripItem[] { this.erasefieldToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.dA()) == 0)
            {
                return new ToolStripItem[] { this.dupToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.da()) == 0)
            {
                return new ToolStripItem[] { this.clearToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.dB()) == 0)
            {
                return new ToolStripItem[] { this.eraseToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.db()) == 0)
            {
                return new ToolStripItem[] { this.attnToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.dC()) == 0)
            {
                return new ToolStripItem[] { this.sysreqToolStripButton };
            }
            if (st.CompareTo(AppStrings.Messages.dc()) == 0)
            {
                return new ToolStripItem[] { this.hexToolStripButton };
            }
            // The separator entries come last. Only seven separator fields can be returned, so a
            // saved layout with more separator names than these gets the extra ones dropped when
            // do_toolbar rebuilds the toolbar.
            if (st.CompareTo(AppStrings.Messages.dD()) == 0)
            {
                return new ToolStripItem[] { this.toolStripSeparator };
            }
            if (st.CompareTo(AppStrings.Messages.dd()) == 0)
            {
                return new ToolStripItem[] { this.toolStripSeparator1 };
            }
            if (st.CompareTo(AppStrings.Messages.dE()) == 0)
            {
                return new ToolStripItem[] { this.toolStripSeparator2 };
            }
            if (st.CompareTo(AppStrings.Messages.de()) == 0)
            {
                return new ToolStripItem[] { this.toolStripSeparator3 };
            }
            if (st.CompareTo(AppStrings.Messages.dF()) == 0)
            {
                return new ToolStripItem[] { this.toolStripSeparator5 };
            }
            if (st.CompareTo(AppStrings.Messages.df()) == 0)
            {
                return new ToolStripItem[] { this.toolStripSeparator6 };
            }
            if (st.CompareTo(AppStrings.Messages.dG()) == 0)
            {
                return new ToolStripItem[] { this.toolStripSeparator7 };
            }
            // Reaching here means no entry matched, and do_toolbar treats null as "skip this
            // slot".
            return null;
        }

        /// <summary>
        /// Writes name into the settings property for toolbar slot index, from toolstrip0 up to
        /// toolstrip39. Only indexes 0 to 39 have a case, so any other index changes nothing. The
        /// hex and decimal case labels are the same run of numbers: 0x10 is 16 and 0x27 is 39. The
        /// method only sets the in-memory value; nothing here calls Settings.Default.Save.
        /// </summary>
        private void save_toolbar(int index, string name)
        {
            switch (index)
            {
                case 0:
                    Settings.Default.toolstrip0 = name;
                    break;

                case 1:
                    Settings.Default.toolstrip1 = name;
                    break;

                case 2:
                    Settings.Default.toolstrip2 = name;
                    break;

                case 3:
                    Settings.Default.toolstrip3 = name;
                    break;

                case 4:
                    Settings.Default.toolstrip4 = name;
                    break;

                case 5:
                    Settings.Default.toolstrip5 = name;
                    break;

                case 6:
                    Settings.Default.toolstrip6 = name;
                    break;

                case 7:
                    Settings.Default.toolstrip7 = name;
                    break;

                case 8:
                    Settings.Default.toolstrip8 = name;
                    break;

                case 9:
                    Settings.Default.toolstrip9 = name;
                    break;

                case 10:
                    Settings.Default.toolstrip10 = name;
                    break;

                case 11:
                    Settings.Default.toolstrip11 = name;
                    break;

                case 12:
                    Settings.Default.toolstrip12 = name;
                    break;

                case 13:
                    Settings.Default.toolstrip13 = name;
                    break;

                case 14:
                    Settings.Default.toolstrip14 = name;
                    break;

                case 15:
                    Settings.Default.toolstrip15 = name;
                    break;

                case 0x10:
                    Settings.Default.toolstrip16 = name;
                    break;

                case 0x11:
                    Settings.Default.toolstrip17 = name;
                    break;

                case 0x12:
                    Settings.Default.toolstrip18 = name;
                    break;

                case 0x13:
                    Settings.Default.toolstrip19 = name;
                    break;

                case 20:
                    Settings.Default.toolstrip20 = name;
                    break;

                case 0x15:
                    Settings.Default.toolstrip21 = name;
                    break;

                case 0x16:
                    Settings.Default.toolstrip22 = name;
                    break;

                case 0x17:
                    Settings.Default.toolstrip23 = name;
                    break;

                case 0x18:
                    Settings.Default.toolstrip24 = name;
                    break;

                case 0x19:
                    Settings.Default.toolstrip25 = name;
                    break;

                case 0x1a:
                    Settings.Default.toolstrip26 = name;
                    break;

                case 0x1b:
                    Settings.Default.toolstrip27 = name;
                    break;

                case 0x1c:
                    Settings.Default.toolstrip28 = name;
                    break;

                case 0x1d:
                    Settings.Default.toolstrip29 = name;
                    break;

                case 30:
                    Settings.Default.toolstrip30 = name;
                    break;

                case 0x1f:
                    Settings.Default.toolstrip31 = name;
                    break;

                case 0x20:
                    Settings.Default.toolstrip32 = name;
                    break;

                case 0x21:
                    Settings.Default.toolstrip33 = name;
                    break;

                case 0x22:
                    Settings.Default.toolstrip34 = name;
                    break;

                case 0x23:
                    Settings.Default.toolstrip35 = name;
                    break;

                case 0x24:
                    Settings.Default.toolstrip36 = name;
                    break;

                case 0x25:
                    Settings.Default.toolstrip37 = name;
                    break;

                case 0x26:
                    Settings.Default.toolstrip38 = name;
                    break;

                case 0x27:
                    Settings.Default.toolstrip39 = name;
                    break;
            }
        }

        /// <summary>
        /// Records the current toolbar order into the forty slot settings. Slot i gets the name of
        /// the i-th item. For example, a toolbar of three items leaves index at 3 after the first
        /// loop, and slots 3 to 39 are then filled with the value of AppStrings.Messages.W().
        /// </summary>
        private void do_save_toolbar()
        {
            int index;
            ToolStripItem[] items;
            int separatorCount;
            int count = this.toolStrip1.Items.Count;
            // The items are copied into an array first, so the loop indexes a snapshot rather than
            // the live collection.
            items = new ToolStripItem[this.toolStrip1.Items.Count];
            this.toolStrip1.Items.CopyTo(items, 0);
            separatorCount = 0;
            for (index = 0; index < count; index++)
            {
                // An item with an empty Name, or a Name that starts with the string from dD(), is
                // counted as a separator. Its own name is not stored. Instead, a name is built
                // from dD() and a running count.
                if ((items[index].Name.Length == 0) || items[index].Name.StartsWith(AppStrings.Messages.dD()))
                {
                    // Separators are numbered in order. The first is saved as dD() alone, the
                    // second as dD() followed by "1", the third as dD() followed by "2", and so
                    // on.
                    if (separatorCount == 0)
                    {
                        this.save_toolbar(index, AppStrings.Messages.dD());
                    }
                    else
                    {
                        this.save_toolbar(index, AppStrings.Messages.dD() + separatorCount);
                    }
                    separatorCount++;
                }
                else
                {
                    this.save_toolbar(index, items[index].Name);
                }
            }
            // index carries over from the first loop, so this only touches the slots after the
            // last real item. If the toolbar held more than 40 items, this loop does not run, and
            // save_toolbar ignores the slots past 39.
            for (; index < 40; index++)
            {
                this.save_toolbar(index, AppStrings.Messages.W());
            }
        }

        /// <summary>
        /// Rebuilds toolStrip1 from toolbar_ary in slot order. It reads slots 0 to 39, so
        /// toolbar_ary must have at least 40 entries. Null and empty slots, and names that
        /// tool_element does not recognise, are skipped without leaving a gap. The toolbar is
        /// cleared first, so calling this again replaces the items rather than appending to them.
        /// </summary>
        private void do_toolbar()
        {
            this.toolStrip1.Items.Clear();
            for (int i = 0; i < 40; i++)
            {
                if ((this.toolbar_ary[i] != null) && (this.toolbar_ary[i].Length > 0))
                {
                    ToolStripItem[] toolStripItems = this.tool_element(this.toolbar_ary[i]);
                    if (toolStripItems != null)
                    {
                        this.toolStrip1.Items.AddRange(toolStripItems);
                    }
                }
            }
        }

        /// <summary>
        /// Restores all settings to their defaults after a Yes/No confirmation, but keeps the
        /// current DefaultLayout. Nothing is reset while command_flag_S is set, or while Connection
        /// exists and reports IsConnected; each case shows its own message instead.
        /// </summary>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.command_flag_S)
            {
                MessageBox.Show(AppStrings.Messages.dg(), AppStrings.Messages.X(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if ((this.Connection != null) && this.Connection.IsConnected())
            {
                MessageBox.Show(AppStrings.Messages.dH(), AppStrings.Messages.X(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The layout is captured before Reset, because Reset and Reload replace every
                // setting, including keyevent.
                string layout = this.DefaultLayout;
                if (MessageBox.Show(AppStrings.Messages.dh(), AppStrings.Messages.X(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Reset restores the stored settings to their defaults, and Reload then
                    // re-reads them. keyevent is set to the captured layout and saved, so the
                    // stored settings carry the old layout after the reset.
                    Settings.Default.Reset();
                    Settings.Default.Reload();
                    Settings.Default.keyevent = layout;
                    Settings.Default.Save();
                    // load_configuration runs before do_toolbar, so the toolbar is rebuilt from
                    // the configuration that was just reloaded.
                    this.load_configuration();
                    this.do_toolbar();
                    // DefaultLayout is assigned last, after load_configuration and do_toolbar, so
                    // the value captured before the reset is the one the form ends with.
                    this.DefaultLayout = layout;
                }
            }
        }

        /// <summary>
        /// Replaces the settings file at config.FilePath with a file the user picks, then applies
        /// it. Unlike reset, this does not check the connection state; only command_flag_S blocks
        /// it.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.command_flag_S)
            {
                MessageBox.Show(AppStrings.Messages.dg(), AppStrings.Messages.X(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string layout = this.DefaultLayout;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = AppStrings.Messages.dI();
                dialog.Filter = AppStrings.Messages.di();
                // FilterIndex is 1-based, so 2 selects the second description/pattern pair in the
                // filter string.
                dialog.FilterIndex = 2;
                dialog.FileName = AppStrings.Messages.dJ();
                dialog.RestoreDirectory = true;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The final argument true lets File.Copy overwrite the existing settings
                        // file.
                        File.Copy(dialog.FileName, this.config.FilePath, true);
                    }
                    catch (Exception ex)
                    {
                        // On any copy failure the handler returns before Reload. The settings in
                        // memory, and the toolbar, then stay as they were before the import.
                        MessageBox.Show(AppStrings.Messages.dj() + ex.Message, AppStrings.Messages.cA(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    // Reload makes Settings.Default pick up the copied file. Without it,
                    // load_configuration would read the old in-memory values.
                    Settings.Default.Reload();
                    this.load_configuration();
                    this.do_toolbar();
                    // As in the reset handler, DefaultLayout is put back to the value held before
                    // the import, so an imported file does not change it here.
                    this.DefaultLayout = layout;
                    MessageBox.Show(AppStrings.Messages.dK(), AppStrings.Messages.dk(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Copies the current settings file to a location the user chooses. OverwritePrompt makes
        /// the dialog ask for confirmation before an existing file is replaced.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.command_flag_S)
            {
                MessageBox.Show(AppStrings.Messages.dg(), AppStrings.Messages.X(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.InitialDirectory = AppStrings.Messages.dI();
                dialog.Filter = AppStrings.Messages.di();
                dialog.FilterIndex = 2;
                dialog.FileName = AppStrings.Messages.dJ();
                dialog.RestoreDirectory = true;
                dialog.OverwritePrompt = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // save_config and Settings.Default.Save run before the copy, so the exported
                    // file is taken after both have written their changes. The copy comes from
                    // config.FilePath, the same path the import handler overwrites.
                    this.save_config();
                    Settings.Default.Save();
                    try
                    {
                        File.Copy(this.config.FilePath, dialog.FileName, true);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(AppStrings.Messages.dj() + exception.Message, AppStrings.Messages.cA(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    MessageBox.Show(AppStrings.Messages.dK(), AppStrings.Messages.dk(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Parses the process arguments into the command_flag_* and command_string_* fields. It
        /// returns true only when every argument was recognised. It returns false after the
        /// argument that matches dL() (which also closes the form), after one of the three
        /// arguments that show the dy() message, or after the first unrecognised argument. Element
        /// 0 of GetCommandLineArgs is the program itself, so parsing starts at 1. Options that
        /// appear more than once simply overwrite the field, so the last one wins.
        /// </summary>
        private bool do_command_parameters()
        {
            string[] commandLineArgs = Environment.GetCommandLineArgs();
            for (int i = 1; i != commandLineArgs.Length; i++)
            {
                // This matches a joined form of the Z option: an argument longer than 3 characters
                // that starts with "/Z", has no space as its third character, and is not the dL()
                // string. The text after "/Z" becomes command_string_Z, so "/Zabc" gives "abc". A
                // 3-character argument such as "/Za" fails the length test and falls through to
                // the other checks below.
                if (((commandLineArgs[i] != null) && (commandLineArgs[i].Length > 3)) && (((commandLineArgs[i][0] == '/') && (commandLineArgs[i][1] == 'Z')) && (commandLineArgs[i][2] != ' ')) && (commandLineArgs[i].CompareTo(AppStrings.Messages.dL()) != 0))
                {
                    this.command_string_Z = commandLineArgs[i].Substring(2);
                    continue;
                }
                string arg = commandLineArgs[i];
                if (arg == AppStrings.Messages.dL())
                {
                    // ExitRequested is set before Close, and false is returned, so the caller can
                    // tell this exit apart from a normal start. Arguments after this one are not
                    // read.
                    this.ExitRequested = true;
                    base.Close();
                    return false;
                }
                if ((arg == AppStrings.Messages.Ck()) || (arg == AppStrings.Messages.dx()) || (arg == AppStrings.Messages.dY()))
                {
                    MessageBox.Show(AppStrings.Messages.dy(), AppStrings.Messages.dZ());
                    return false;
                }
                if ((arg == AppStrings.Messages.dl()) || (arg == AppStrings.Messages.dM()))
                {
                    this.command_flag_M = true;
                    continue;
                }
                if ((arg == AppStrings.Messages.dw()) || (arg == AppStrings.Messages.dX()))
                {
                    this.command_flag_SSL = true;
                    continue;
                }
                if ((arg == AppStrings.Messages.dm()) || (arg == AppStrings.Messages.dN()))
                {
                    this.command_flag_T = true;
                    continue;
                }
                if ((arg == AppStrings.Messages.dn()) || (arg == AppStrings.Messages.dO()))
                {
                    this.command_flag_R = true;
                    continue;
                }
                if ((arg == AppStrings.Messages.@do()) || (arg == AppStrings.Messages.dP()))
                {
                    this.command_flag_S = true;
                    continue;
                }
                // The options from here on take a value from the next argument. If the option is
                // the last argument, the field keeps its old value and the loop ends. Otherwise i
                // is advanced past the value, so the value is never parsed as an option itself.
                // The loop test is !=, and i stays below Length after the skip, so it cannot
                // overrun.
                if ((arg == AppStrings.Messages.dp()) || (arg == AppStrings.Messages.dQ()))
                {
                    if (i + 1 != commandLineArgs.Length)
                    {
                        this.command_string_X = commandLineArgs[i + 1];
                        i++;
                    }
                    continue;
                }
                if ((arg == AppStrings.Messages.dq()) || (arg == AppStrings.Messages.dR()))
                {
                    if (i + 1 != commandLineArgs.Length)
                    {
                        this.command_string_Y = commandLineArgs[i + 1];
                        i++;
                    }
                    continue;
                }
                // This is the separate-argument form of the Z option. It sets the same
                // command_string_Z field as the joined "/Z" form above, so whichever form comes
                // later on the command line wins.
                if ((arg == AppStrings.Messages.dr()) || (arg == AppStrings.Messages.dS()))
                {
                    if (i + 1 != commandLineArgs.Length)
                    {
                        this.command_string_Z = commandLineArgs[i + 1];
                        i++;
                    }
                    continue;
                }
                if ((arg == AppStrings.Messages.ds()) || (arg == AppStrings.Messages.dT()))
                {
                    if (i + 1 != commandLineArgs.Length)
                    {
                        this.command_string_P = commandLineArgs[i + 1];
                        i++;
                    }
                    continue;
                }
                if ((arg == AppStrings.Messages.dt()) || (arg == AppStrings.Messages.dU()))
                {
                    if (i + 1 != commandLineArgs.Length)
                    {
                        this.command_string_C = commandLineArgs[i + 1];
                        i++;
                    }
                    continue;
                }
                if ((arg == AppStrings.Messages.du()) || (arg == AppStrings.Messages.dV()))
                {
                    if (i + 1 != commandLineArgs.Length)
                    {
                        this.command_string_N = commandLineArgs[i + 1];
                        i++;
                    }
                    continue;
                }
                if ((arg == AppStrings.Messages.dv()) || (arg == AppStrings.Messages.dW()))
                {
                    if (i + 1 != commandLineArgs.Length)
                    {
                        this.command_string_H = commandLineArgs[i + 1];
                        i++;
                    }
                    continue;
                }
                // Anything not matched above is an error. The message includes the whole command
                // line and the offending argument, and parsing stops at the first such argument.
                MessageBox.Show(AppStrings.Messages.dz() + Environment.CommandLine + AppStrings.Messages.EA() + commandLineArgs[i], AppStrings.Messages.Ea(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts u to an int and returns 0 whenever the conversion fails. Convert.ToInt32
        /// returns 0 for a null string and throws on text that is not a number or is out of range;
        /// those exceptions are swallowed here. So "42" gives 42, while "abc" and "99999999999"
        /// both give 0, which looks the same as a genuine "0".
        /// </summary>
        public int ParseInt(string u)
        {
            int v = 0;
            try
            {
                v = Convert.ToInt32(u);
            }
            catch (Exception)
            {
            }
            return v;
        }

        /// <summary>
        /// Parses u as base-16 text into a uint, and returns 0 on any failure. With base 16,
        /// Convert.ToUInt32 accepts an optional "0x" or "0X" prefix, so "ff" gives 255 and "0x1A"
        /// gives 26. Text with a non-hex character, or more than eight hex digits, throws and is
        /// turned into 0. A null string gives 0 without throwing.
        /// </summary>
        public uint ParseHex(string u)
        {
            uint v = 0;
            try
            {
                v = Convert.ToUInt32(u, 0x10);
            }
            catch (Exception)
            {
                return 0;
            }
            return v;
        }
    }
}
