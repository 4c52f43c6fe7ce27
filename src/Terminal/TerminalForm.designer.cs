using System;
using System.Drawing;

namespace Terminal
{
    public partial class TerminalForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates the menus, the toolbar items, the status bar and the print components, and
        /// wires their events. do_toolbar later fills the toolbar from the saved layout, so every
        /// toolbar item carries the name tool_element and do_save_toolbar know it by.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.customizeToolStrip1 = new ToolbarCustomizer();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pagesetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteInExcelCSVFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showKeyboardMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keyboardLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveShortcutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logTrafficToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.macroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startrecordMacroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopRecordingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playMacroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMacroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendFileToServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiveFileFromServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f1ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f2ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f3ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f4ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f5ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f6ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f7ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f8ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f9ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f10ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f11ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f12ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f13ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f14ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f15ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f16ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f17ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f18ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f19ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f20ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f21ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f22ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f23ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.f24ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.dupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.eofToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.erasefieldToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pa1ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pa2ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pa3ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fmToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.clearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.eraseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.attnToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sysreqToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.hexToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.connectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.disconnectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cameraToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.macrorunToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.status_xcor = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_ctrl = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_online = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_lastkey = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_insert = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_shift = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_luname = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem1, this.editToolStripMenuItem, this.viewToolStripMenuItem, this.toolsToolStripMenuItem, this.transferToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.connectToolStripMenuItem, this.disconnectToolStripMenuItem, this.newSessionToolStripMenuItem, new System.Windows.Forms.ToolStripSeparator(), this.printToolStripMenuItem, this.printPreviewToolStripMenuItem, this.pagesetupToolStripMenuItem, new System.Windows.Forms.ToolStripSeparator(), this.mailToolStripMenuItem1, this.exitToolStripMenuItem1 });
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.copyToolStripMenuItem, this.cutToolStripMenuItem, this.pasteToolStripMenuItem, this.appendToolStripMenuItem, this.pasteInExcelCSVFormatToolStripMenuItem, new System.Windows.Forms.ToolStripSeparator(), this.selectAllToolStripMenuItem });
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolBarToolStripMenuItem, this.statusBarToolStripMenuItem, this.showKeyboardMappingToolStripMenuItem });
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.customizeToolStripMenuItem, this.optionsToolStripMenuItem, this.keyboardLayoutToolStripMenuItem, this.licenseToolStripMenuItem, this.configurationToolStripMenuItem, this.saveShortcutToolStripMenuItem, this.logTrafficToolStripMenuItem, this.macroToolStripMenuItem });
            this.transferToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.sendFileToServerToolStripMenuItem, this.receiveFileFromServerToolStripMenuItem });
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.contentsToolStripMenuItem, new System.Windows.Forms.ToolStripSeparator(), this.aboutToolStripMenuItem });
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.importToolStripMenuItem, this.exportToolStripMenuItem, this.resetToolStripMenuItem, this.detailsToolStripMenuItem });
            this.macroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.startrecordMacroToolStripMenuItem, this.stopRecordingToolStripMenuItem, this.playMacroToolStripMenuItem, this.editMacroToolStripMenuItem });
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Text = "File";
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = AppStrings.Messages.fu();
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.newSessionToolStripMenuItem.Name = "newSessionToolStripMenuItem";
            this.newSessionToolStripMenuItem.Text = "Sessions...";
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Text = "Print...";
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Text = "Print preview";
            this.pagesetupToolStripMenuItem.Name = "pagesetupToolStripMenuItem";
            this.pagesetupToolStripMenuItem.Text = "Page setup...";
            this.mailToolStripMenuItem1.Name = "mailToolStripMenuItem1";
            this.mailToolStripMenuItem1.Text = "Mail screen";
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Text = "Exit";
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit";
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Text = "Cut";
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Text = "Paste";
            this.appendToolStripMenuItem.Name = "appendToolStripMenuItem";
            this.appendToolStripMenuItem.Text = "Append";
            this.pasteInExcelCSVFormatToolStripMenuItem.Name = "pasteInExcelCSVFormatToolStripMenuItem";
            this.pasteInExcelCSVFormatToolStripMenuItem.Text = "Paste CSV";
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Text = "Select all";
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            this.toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            this.toolBarToolStripMenuItem.Text = "Toolbar";
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.Text = "Status bar";
            this.showKeyboardMappingToolStripMenuItem.Name = "showKeyboardMappingToolStripMenuItem";
            this.showKeyboardMappingToolStripMenuItem.Text = "Keyboard";
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            this.customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
            this.customizeToolStripMenuItem.Text = "Customize...";
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "Options...";
            this.keyboardLayoutToolStripMenuItem.Name = "keyboardLayoutToolStripMenuItem";
            this.keyboardLayoutToolStripMenuItem.Text = "Keyboard layout...";
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Text = "License...";
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Text = "Configuration";
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Text = "Import...";
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "Export...";
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Text = "Reset";
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            this.detailsToolStripMenuItem.Text = "Details...";
            this.saveShortcutToolStripMenuItem.Name = "saveShortcutToolStripMenuItem";
            this.saveShortcutToolStripMenuItem.Text = "Save shortcut...";
            this.logTrafficToolStripMenuItem.Name = "logTrafficToolStripMenuItem";
            this.logTrafficToolStripMenuItem.Text = "Log traffic...";
            this.macroToolStripMenuItem.Name = "macroToolStripMenuItem";
            this.macroToolStripMenuItem.Text = "Macro";
            this.startrecordMacroToolStripMenuItem.Name = "startrecordMacroToolStripMenuItem";
            this.startrecordMacroToolStripMenuItem.Text = "Record...";
            this.stopRecordingToolStripMenuItem.Name = "stopRecordingToolStripMenuItem";
            this.stopRecordingToolStripMenuItem.Text = "Stop recording";
            this.playMacroToolStripMenuItem.Name = "playMacroToolStripMenuItem";
            this.playMacroToolStripMenuItem.Text = "Play";
            this.editMacroToolStripMenuItem.Name = "editMacroToolStripMenuItem";
            this.editMacroToolStripMenuItem.Text = "Edit";
            this.transferToolStripMenuItem.Name = "transferToolStripMenuItem";
            this.transferToolStripMenuItem.Text = "Transfer";
            this.sendFileToServerToolStripMenuItem.Name = "sendFileToServerToolStripMenuItem";
            this.sendFileToServerToolStripMenuItem.Text = "Send file to host...";
            this.receiveFileFromServerToolStripMenuItem.Name = "receiveFileFromServerToolStripMenuItem";
            this.receiveFileFromServerToolStripMenuItem.Text = "Receive file from host...";
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Text = "Contents";
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About...";
            this.contentsToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.contentsToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.aboutToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.aboutToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.importToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.importToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.exportToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.exportToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.resetToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.resetToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.logTrafficToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.logTrafficToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.startrecordMacroToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.startrecordMacroToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.stopRecordingToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.stopRecordingToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.editMacroToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.editMacroToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.playMacroToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.playMacroToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.macroToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.macroToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.configurationToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.configurationToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.saveShortcutToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.saveShortcutToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.keyboardLayoutToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.keyboardLayoutToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.licenseToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.licenseToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.optionsToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.optionsToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.customizeToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.customizeToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.statusBarToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.statusBarToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.toolBarToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.toolBarToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.pasteInExcelCSVFormatToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.pasteInExcelCSVFormatToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.pasteToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.pasteToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.appendToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.appendToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.selectAllToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.selectAllToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.cutToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.cutToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.copyToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.copyToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.mailToolStripMenuItem1.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.mailToolStripMenuItem1.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.exitToolStripMenuItem1.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.exitToolStripMenuItem1.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.printToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.printToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.pagesetupToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.pagesetupToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.printPreviewToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.printPreviewToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.connectToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.connectToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.disconnectToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.disconnectToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.newSessionToolStripMenuItem.MouseHover += new System.EventHandler(this.ShowmenuInfo);
            this.newSessionToolStripMenuItem.MouseLeave += new System.EventHandler(this.ClearmenuInfo);
            this.fileToolStripMenuItem1.Click += new System.EventHandler(this.fileToolStripMenuItem1_Click);
            this.newSessionToolStripMenuItem.Click += new System.EventHandler(this.menu_new_edit_Click);
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.menuDisconnect_Click);
            this.printToolStripMenuItem.Click += new System.EventHandler(this.OnPrintClick);
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewDialogButton_Click);
            this.pagesetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupButton_Click);
            this.mailToolStripMenuItem1.Click += new System.EventHandler(this.menuMail_Click);
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.menuExit_Click);
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripButton_Click);
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripButton_Click);
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            this.appendToolStripMenuItem.Click += new System.EventHandler(this.appendToolStripMenuItem_Click);
            this.pasteInExcelCSVFormatToolStripMenuItem.Click += new System.EventHandler(this.pasteInExcelCSVFormatToolStripMenuItem_Click);
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            this.toolBarToolStripMenuItem.Click += new System.EventHandler(this.Ontoolbartoggle);
            this.showKeyboardMappingToolStripMenuItem.Click += new System.EventHandler(this.showKeyboardMappingToolStripMenuItem_Click);
            this.customizeToolStripMenuItem.Click += new System.EventHandler(this.OncustomizeToolStripMenuItem_Click);
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.options_Click);
            this.keyboardLayoutToolStripMenuItem.Click += new System.EventHandler(this.keyboardLayoutToolStripMenuItem_Click);
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            this.saveShortcutToolStripMenuItem.Click += new System.EventHandler(this.saveShortcutToolStripMenuItem_Click);
            this.logTrafficToolStripMenuItem.Click += new System.EventHandler(this.logTrafficToolStripMenuItem_Click);
            this.macroToolStripMenuItem.DropDownOpening += new System.EventHandler(this.macroToolStripMenuItem_Click);
            this.startrecordMacroToolStripMenuItem.Click += new System.EventHandler(this.startrecordMacroToolStripMenuItem_Click);
            this.stopRecordingToolStripMenuItem.Click += new System.EventHandler(this.stopRecordingToolStripMenuItem_Click);
            this.sendFileToServerToolStripMenuItem.Click += new System.EventHandler(this.do_send_file);
            this.receiveFileFromServerToolStripMenuItem.Click += new System.EventHandler(this.receive_file_from_server);
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.about_Click);
            // toolStrip1: do_toolbar fills it from the saved layout
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.f1ToolStripButton.Name = AppStrings.Messages.DL();
            this.f1ToolStripButton.Text = AppStrings.Messages.EC();
            this.f1ToolStripButton.ToolTipText = "PF1";
            this.f1ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f1ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f2ToolStripButton.Name = AppStrings.Messages.Dl();
            this.f2ToolStripButton.Text = AppStrings.Messages.Ec();
            this.f2ToolStripButton.ToolTipText = "PF2";
            this.f2ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f2ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f3ToolStripButton.Name = AppStrings.Messages.DM();
            this.f3ToolStripButton.Text = AppStrings.Messages.ED();
            this.f3ToolStripButton.ToolTipText = "PF3";
            this.f3ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f3ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f4ToolStripButton.Name = AppStrings.Messages.Dm();
            this.f4ToolStripButton.Text = AppStrings.Messages.Ed();
            this.f4ToolStripButton.ToolTipText = "PF4";
            this.f4ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f4ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f5ToolStripButton.Name = AppStrings.Messages.DN();
            this.f5ToolStripButton.Text = AppStrings.Messages.EE();
            this.f5ToolStripButton.ToolTipText = "PF5";
            this.f5ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f5ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f6ToolStripButton.Name = AppStrings.Messages.Dn();
            this.f6ToolStripButton.Text = AppStrings.Messages.Ee();
            this.f6ToolStripButton.ToolTipText = "PF6";
            this.f6ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f6ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f7ToolStripButton.Name = AppStrings.Messages.DO();
            this.f7ToolStripButton.Text = AppStrings.Messages.EF();
            this.f7ToolStripButton.ToolTipText = "PF7";
            this.f7ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f7ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f8ToolStripButton.Name = AppStrings.Messages.Do();
            this.f8ToolStripButton.Text = AppStrings.Messages.Ef();
            this.f8ToolStripButton.ToolTipText = "PF8";
            this.f8ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f8ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f9ToolStripButton.Name = AppStrings.Messages.DP();
            this.f9ToolStripButton.Text = AppStrings.Messages.EG();
            this.f9ToolStripButton.ToolTipText = "PF9";
            this.f9ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f9ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f10ToolStripButton.Name = AppStrings.Messages.Dp();
            this.f10ToolStripButton.Text = AppStrings.Messages.Eg();
            this.f10ToolStripButton.ToolTipText = "PF10";
            this.f10ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f10ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f11ToolStripButton.Name = AppStrings.Messages.DQ();
            this.f11ToolStripButton.Text = AppStrings.Messages.EH();
            this.f11ToolStripButton.ToolTipText = "PF11";
            this.f11ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f11ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f12ToolStripButton.Name = AppStrings.Messages.Dq();
            this.f12ToolStripButton.Text = AppStrings.Messages.Eh();
            this.f12ToolStripButton.ToolTipText = "PF12";
            this.f12ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f12ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f13ToolStripButton.Name = AppStrings.Messages.DR();
            this.f13ToolStripButton.Text = AppStrings.Messages.EI();
            this.f13ToolStripButton.ToolTipText = "PF13";
            this.f13ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f13ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f14ToolStripButton.Name = AppStrings.Messages.Dr();
            this.f14ToolStripButton.Text = AppStrings.Messages.Ei();
            this.f14ToolStripButton.ToolTipText = "PF14";
            this.f14ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f14ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f15ToolStripButton.Name = AppStrings.Messages.DS();
            this.f15ToolStripButton.Text = AppStrings.Messages.EJ();
            this.f15ToolStripButton.ToolTipText = "PF15";
            this.f15ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f15ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f16ToolStripButton.Name = AppStrings.Messages.Ds();
            this.f16ToolStripButton.Text = AppStrings.Messages.Ej();
            this.f16ToolStripButton.ToolTipText = "PF16";
            this.f16ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f16ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f17ToolStripButton.Name = AppStrings.Messages.DT();
            this.f17ToolStripButton.Text = AppStrings.Messages.EK();
            this.f17ToolStripButton.ToolTipText = "PF17";
            this.f17ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f17ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f18ToolStripButton.Name = AppStrings.Messages.Dt();
            this.f18ToolStripButton.Text = AppStrings.Messages.Ek();
            this.f18ToolStripButton.ToolTipText = "PF18";
            this.f18ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f18ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f19ToolStripButton.Name = AppStrings.Messages.DU();
            this.f19ToolStripButton.Text = AppStrings.Messages.EL();
            this.f19ToolStripButton.ToolTipText = "PF19";
            this.f19ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f19ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f20ToolStripButton.Name = AppStrings.Messages.Du();
            this.f20ToolStripButton.Text = AppStrings.Messages.El();
            this.f20ToolStripButton.ToolTipText = "PF20";
            this.f20ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f20ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f21ToolStripButton.Name = AppStrings.Messages.DV();
            this.f21ToolStripButton.Text = AppStrings.Messages.EM();
            this.f21ToolStripButton.ToolTipText = "PF21";
            this.f21ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f21ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f22ToolStripButton.Name = AppStrings.Messages.Dv();
            this.f22ToolStripButton.Text = AppStrings.Messages.Em();
            this.f22ToolStripButton.ToolTipText = "PF22";
            this.f22ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f22ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f23ToolStripButton.Name = AppStrings.Messages.DW();
            this.f23ToolStripButton.Text = AppStrings.Messages.EN();
            this.f23ToolStripButton.ToolTipText = "PF23";
            this.f23ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f23ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.f24ToolStripButton.Name = AppStrings.Messages.Dw();
            this.f24ToolStripButton.Text = AppStrings.Messages.En();
            this.f24ToolStripButton.ToolTipText = "PF24";
            this.f24ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.f24ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.dupToolStripButton.Name = AppStrings.Messages.dA();
            this.dupToolStripButton.Text = AppStrings.Messages.GN();
            this.dupToolStripButton.ToolTipText = "DUP";
            this.dupToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.dupToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.eofToolStripButton.Name = AppStrings.Messages.DZ();
            this.eofToolStripButton.Text = AppStrings.Messages.GM();
            this.eofToolStripButton.ToolTipText = "Erase EOF";
            this.eofToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.eofToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.erasefieldToolStripButton.Name = AppStrings.Messages.Dz();
            this.erasefieldToolStripButton.Text = AppStrings.Messages.Gm();
            this.erasefieldToolStripButton.ToolTipText = "Erase field";
            this.erasefieldToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.erasefieldToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.pa1ToolStripButton.Name = AppStrings.Messages.Dx();
            this.pa1ToolStripButton.Text = AppStrings.Messages.eE();
            this.pa1ToolStripButton.ToolTipText = "PA1";
            this.pa1ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pa1ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.pa2ToolStripButton.Name = AppStrings.Messages.DY();
            this.pa2ToolStripButton.Text = AppStrings.Messages.ee();
            this.pa2ToolStripButton.ToolTipText = "PA2";
            this.pa2ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pa2ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.pa3ToolStripButton.Name = AppStrings.Messages.Dy();
            this.pa3ToolStripButton.Text = AppStrings.Messages.eF();
            this.pa3ToolStripButton.ToolTipText = "PA3";
            this.pa3ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pa3ToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.fmToolStripButton.Name = AppStrings.Messages.DX();
            this.fmToolStripButton.Text = AppStrings.Messages.Er();
            this.fmToolStripButton.ToolTipText = "Field mark";
            this.fmToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fmToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.clearToolStripButton.Name = AppStrings.Messages.da();
            this.clearToolStripButton.Text = AppStrings.Messages.Gn();
            this.clearToolStripButton.ToolTipText = "Clear";
            this.clearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.clearToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.eraseToolStripButton.Name = AppStrings.Messages.dB();
            this.eraseToolStripButton.Text = AppStrings.Messages.GO();
            this.eraseToolStripButton.ToolTipText = "Erase input";
            this.eraseToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.eraseToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.attnToolStripButton.Name = AppStrings.Messages.db();
            this.attnToolStripButton.Text = AppStrings.Messages.Go();
            this.attnToolStripButton.ToolTipText = "Attn";
            this.attnToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.attnToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.sysreqToolStripButton.Name = AppStrings.Messages.dC();
            this.sysreqToolStripButton.Text = AppStrings.Messages.GP();
            this.sysreqToolStripButton.ToolTipText = "SysReq";
            this.sysreqToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sysreqToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.hexToolStripButton.Name = AppStrings.Messages.dc();
            this.hexToolStripButton.Text = AppStrings.Messages.Gp();
            this.hexToolStripButton.ToolTipText = "Hex character";
            this.hexToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.hexToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.helpToolStripButton.Name = AppStrings.Messages.Dk();
            this.helpToolStripButton.Text = AppStrings.Messages.bl();
            this.helpToolStripButton.ToolTipText = "Help";
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            this.connectToolStripButton.Name = AppStrings.Messages.DH();
            this.connectToolStripButton.Text = "Connect";
            this.connectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.connectToolStripButton.Click += new System.EventHandler(this.menuConnect_Click);
            this.disconnectToolStripButton.Name = AppStrings.Messages.Dh();
            this.disconnectToolStripButton.Text = "Disconnect";
            this.disconnectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.disconnectToolStripButton.Click += new System.EventHandler(this.menuDisconnect_Click);
            this.printToolStripButton.Name = AppStrings.Messages.DI();
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.printToolStripButton.Click += new System.EventHandler(this.OnPrintClick);
            this.cameraToolStripButton.Name = AppStrings.Messages.DJ();
            this.cameraToolStripButton.Text = "Copy screen as image";
            this.cameraToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cameraToolStripButton.Click += new System.EventHandler(this.copy_screen_to_clipboard_as_img);
            this.macrorunToolStripButton.Name = AppStrings.Messages.Di();
            this.macrorunToolStripButton.Text = "Play macro";
            this.macrorunToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.macrorunToolStripButton.Click += new System.EventHandler(this.macrorunToolStripButton_Click);
            this.copyToolStripButton.Name = AppStrings.Messages.Dj();
            this.copyToolStripButton.Text = "Copy";
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            this.pasteToolStripButton.Name = AppStrings.Messages.DK();
            this.pasteToolStripButton.Text = "Paste";
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            this.toolStripSeparator.Name = AppStrings.Messages.dD();
            this.toolStripSeparator1.Name = AppStrings.Messages.dd();
            this.toolStripSeparator2.Name = AppStrings.Messages.dE();
            this.toolStripSeparator3.Name = AppStrings.Messages.de();
            this.toolStripSeparator5.Name = AppStrings.Messages.dF();
            this.toolStripSeparator6.Name = AppStrings.Messages.df();
            this.toolStripSeparator7.Name = AppStrings.Messages.dG();
            // statusStrip1
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.status_xcor, this.StatusConnection, this.status_ctrl, this.status_online, this.status_lastkey, this.StatusMode, this.status_insert, this.status_shift, this.status_luname });
            this.statusStrip1.Name = "statusStrip1";
            this.status_xcor.Name = "status_xcor";
            this.StatusConnection.Name = "StatusConnection";
            this.status_ctrl.Name = "status_ctrl";
            this.status_online.Name = "status_online";
            this.status_lastkey.Name = "status_lastkey";
            this.StatusMode.Name = "StatusMode";
            this.status_insert.Name = "status_insert";
            this.status_shift.Name = "status_shift";
            this.status_luname.Name = "status_luname";
            this.StatusConnection.Spring = true;
            this.StatusConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.status_xcor.Paint += new System.Windows.Forms.PaintEventHandler(this.xcor_paint);
            this.status_online.Click += new System.EventHandler(this.status_online_Click);
            this.status_insert.Click += new System.EventHandler(this.status_insert_Click);
            this.StatusMode.Click += new System.EventHandler(this.status_xwait_Click);
            // print components
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_EndPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            this.printDocument.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.printDocument_QueryPageSettings);
            this.customizeToolStrip1.SelectedToolStripChanged += new ChangedHandler(this.customizeToolStrip1_SelectedToolStripChanged);
            // TerminalForm
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.KeyPreview = false;
            this.Name = "TerminalForm";
            this.Text = "Terminal";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.Activated += new System.EventHandler(this.Form1_Activate);
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void calc_fontsize(System.Drawing.Graphics g )
        {
            System.Drawing.Font myfont;
            int x, ycor;

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.BackgroundColor);
            g.FillRectangle(brush, ClientRectangle);


            System.Drawing.Point punkt;
            System.Drawing.Graphics graphics = this.CreateGraphics();
            x = ClientRectangle.Width;
            ycor = ClientRectangle.Height;
            int my_total_height = 0;

            if (this.statusStrip1.Visible) { my_total_height = my_total_height + statusStrip1.Size.Height; }
            if (this.toolStrip1.Visible) { my_total_height = my_total_height + toolStrip1.Size.Height; }
            if (this.menuStrip1.Visible) { my_total_height = my_total_height + menuStrip1.Size.Height; }

            ycor = ycor - my_total_height;

            System.Drawing.FontStyle fontstil;
            fontstil = System.Drawing.FontStyle.Regular;
            if (NormalFont.Bold == true) { fontstil = fontstil | System.Drawing.FontStyle.Bold; }
            if (NormalFont.Italic == true) { fontstil = fontstil | System.Drawing.FontStyle.Italic; }

            ToolbarRows = 1;
            bool found_font = true;
            while (found_font == true)
            {
                using (myfont = new System.Drawing.Font(NormalFont.Name, ToolbarRows, fontstil, System.Drawing.GraphicsUnit.Pixel, (byte)GdiCharset))
                {


                    punkt = MeasureCharSize(myfont, graphics);
                    charheight = punkt.Y;
                    charwidth = punkt.X;

                    if (charheight * Rows >= ycor || charwidth * Columns >= x)
                    {
                        found_font = false;
                        break;
                    }

                    ToolbarRows++;
                }
            }
            if (ToolbarRows > 0)
            {
                ToolbarRows--;
            }

            if (ToolbarRows <= 0)
            {
                ToolbarRows = 1;
            }

            using (myfont = new System.Drawing.Font(NormalFont.Name, ToolbarRows, fontstil, System.Drawing.GraphicsUnit.Pixel, (byte)GdiCharset))
            {
                punkt = MeasureCharSize(myfont, graphics);
                charheight = punkt.Y;
                charwidth = punkt.X;

                int new_x = x - charwidth * Columns;
                int new_ycor = ycor - charheight * Rows;
                if (new_ycor <= 0) extra_height = 0; else extra_height = new_ycor / Rows;
                if (new_x <= 0) extra_width = 0; else extra_width = new_x / Columns;

                if (IsAutoLoginEnabled) extra_width = 0;

                if (!is_real_fixed_width(myfont, graphics))
                {
                    extra_width = 0;
                }

                charwidth = charwidth + extra_width;
                charheight = charheight + extra_height;

                chardescent = 1 + extra_height;

            }
            graphics.Dispose();
        }

        public System.Drawing.Point MeasureCharSize(System.Drawing.Font myfont, System.Drawing.Graphics graphics)
        {
            System.Windows.Forms.TextFormatFlags my_flag;
            System.Drawing.Size txtSize;
            my_flag = System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding;
            txtSize = System.Windows.Forms.TextRenderer.MeasureText(graphics, AppStrings.Messages.fq(), myfont, new System.Drawing.Size(), my_flag);
            return new System.Drawing.Point(txtSize.Width / KEEP_ALIVE_INTERVAL, txtSize.Height + 1);
        }

        private bool is_real_fixed_width(System.Drawing.Font myfont, System.Drawing.Graphics graphics)
        {

            int start_x = 5;
            int MAX_LENGTH = MAX_TOOLBAR_ITEMS;
            byte[] tegn = new byte[255];
            for (int cnt = 0; cnt < MAX_LENGTH; cnt++)
            {
                tegn[cnt] = (byte)(cnt + 192);
            }

            System.Windows.Forms.TextFormatFlags my_flag = System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding;
            System.Drawing.Rectangle myrect = new System.Drawing.Rectangle(0, 0, 2000, 100);
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(2000, 100, graphics);

            using (System.Drawing.Graphics grp = System.Drawing.Graphics.FromImage(bmp))
            {
                IntPtr hdc = grp.GetHdc();
                SetTextCharacterExtra(hdc, start_x);
                grp.ReleaseHdc(hdc);
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                grp.FillRectangle(brush, myrect);
                string text = this.Emulator.DecodeText(tegn, 0, MAX_TOOLBAR_ITEMS);
                System.Drawing.Point location = new System.Drawing.Point(charwidth + start_x, charheight);
                System.Windows.Forms.TextRenderer.DrawText(grp, text, myfont, location, System.Drawing.Color.Red, my_flag);

            }

            byte[] image_one = GetBitmapBytes(bmp);
            bmp.Dispose();


            System.Drawing.Bitmap bmp2 = new System.Drawing.Bitmap(2000, 100, graphics);
            using (System.Drawing.Graphics grp2 = System.Drawing.Graphics.FromImage(bmp2))
            {
                IntPtr hdc2 = grp2.GetHdc();
                SetTextCharacterExtra(hdc2, 0);
                grp2.ReleaseHdc(hdc2);
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                grp2.FillRectangle(brush, myrect);
                for (int cnt = 0; cnt < MAX_LENGTH; cnt++)
                {
                    string text = this.Emulator.DecodeText(tegn, cnt, 1);
                    System.Drawing.Point location = new System.Drawing.Point((charwidth + start_x) * (cnt + 1), charheight);
                    System.Windows.Forms.TextRenderer.DrawText(grp2, text, myfont, location, System.Drawing.Color.Red, my_flag);
                }
            }

            byte[] image_two = GetBitmapBytes(bmp2);
            bmp2.Dispose();

            for (int i = 0; i < image_two.Length && i < image_one.Length; i++)
            {
                if (image_one[i] != image_two[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static byte[] GetBitmapBytes(System.Drawing.Bitmap bmp)
        {
            System.Drawing.Imaging.BitmapData bmpdata = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp.PixelFormat);
            int numbytes = bmpdata.Stride * bmp.Height;
            byte[] bytedata = new byte[numbytes];

            System.Runtime.InteropServices.Marshal.Copy(bmpdata.Scan0, bytedata, 0, numbytes);
            bmp.UnlockBits(bmpdata);

            return bytedata;

        }

        private void do_a_line(System.Drawing.Graphics g, System.Drawing.Color co, int x1, int y1, int x2, int y2)
        {
            System.Drawing.Pen mypen = new System.Drawing.Pen(co, 1);
            g.DrawLine(mypen, x1, y1, x2, y2);
            mypen.Dispose();
        }

        private void do_a_line2(System.Drawing.Graphics g, System.Drawing.Color co, int x1, int y1, int x2, int y2)
        {
            System.Drawing.Pen mypen = new System.Drawing.Pen(co, 2);
            g.DrawLine(mypen, x1, y1, x2, y2);
            mypen.Dispose();
        }

        private void xcor_paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private System.Drawing.Color find_color(ulong tegn)
        {
            System.Drawing.Color mycolor = System.Drawing.Color.PeachPuff;
            ulong last = tegn & 7340032;
            switch (last)
            {
                case 2097152:
                    mycolor = WarningColor;
                    break;

                case 1048576:
                    mycolor = SelectionColor;
                    break;

                case 3145728:
                    mycolor = BlinkColor;
                    break;

                case 4194304:
                    mycolor = IndicatorColor;
                    break;

                case 5242880:
                    mycolor = UnderlineColor;
                    break;

                case 6291456:
                    mycolor = CursorColor;
                    break;

                case 7340032:
                    mycolor = HighlightColor;
                    break;

            }
            return mycolor;
        }

        private void Form1_Deactivate(object sender, System.EventArgs e)
        {
            this.has_focus = false;

            this.InvalidateScreen();
        }

        private void Form1_Activate(object sender, System.EventArgs e)
        {
            has_focus = true;
            this.just_got_focus = true; 
            this.InvalidateScreen();
        }

        private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            int n_cursor_ycor = Emulator.CursorAddress / Emulator.ScreenColumns;
            int n_cursor_xcor = Emulator.CursorAddress - (n_cursor_ycor * Emulator.ScreenColumns);
            n_cursor_xcor = n_cursor_xcor + 1;
            n_cursor_ycor = n_cursor_ycor + 1;

            bool is_connected = false;

            if (ExitRequested)
            {
                Close();
                return;
            }


            try
            {
                int my_extra_height = 0;
                if (toolStrip1.Visible) my_extra_height = my_extra_height + toolStrip1.Size.Height;
                if (menuStrip1.Visible) my_extra_height = my_extra_height + menuStrip1.Size.Height;

                System.Drawing.Rectangle r = e.ClipRectangle;
                System.Drawing.Graphics g = e.Graphics;

                bool paint_last_regions = false;

                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
                e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
                System.Windows.Forms.TextFormatFlags flags = System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding;
                if (charheight > 0 && charwidth > 0)
                {
                    int x;
                    int y;
                    int x2, x2max;
                    int y2;
                    int row;

                    if (e.ClipRectangle.Location.Y < my_extra_height) y = 1; else y = (e.ClipRectangle.Location.Y - my_extra_height) / charheight + 1;

                    y2 = (e.ClipRectangle.Location.Y - my_extra_height + e.ClipRectangle.Height) / charheight + 1;
                    x = e.ClipRectangle.Location.X / charwidth + 1;
                    x2max = (e.ClipRectangle.Location.X + e.ClipRectangle.Width) / charwidth + 1;
                    if (x2max > Columns)
                    {
                        x2max = Columns;
                        paint_last_regions = true;
                    }
                    if (y2 > Rows)
                    {
                        y2 = Rows;
                        paint_last_regions = true;
                    }

                    for (row = y; row <= y2; row++)
                    {
                        d_status[row] = true;
                        for (x2 = x; x2 <= x2max; x2++)
                        {
                            vram_rewrite_flag[row, x2] = 1;
                        }
                    }

                    if (paint_last_regions)
                    {
                        System.Drawing.SolidBrush mypen = new System.Drawing.SolidBrush(this.BackgroundColor);
                        e.Graphics.FillRectangle(mypen, r);
                        for (int xrow = 1; xrow < Rows; xrow++)
                        {
                            d_status[xrow] = true;
                            for (int xcol = 1; xcol < Columns; xcol++)
                            {
                                vram_rewrite_flag[xrow, xcol] = 1;
                            }
                        }
                    }

                }

                if ((this.IsMouseTracking == true) || (this.ClientRectangle.Width != window_width) || (this.ClientRectangle.Height != window_height))
                {
                    if (IsMouseTracking == true)
                    {
                        System.Drawing.SolidBrush mypen = new System.Drawing.SolidBrush(this.BackgroundColor);
                        e.Graphics.FillRectangle(mypen, r);
                    }

                    window_width = this.ClientRectangle.Width;
                    window_height = this.ClientRectangle.Height;
                    IsMouseTracking = false;
                    calc_fontsize(g);
                    paint_last_regions = true;
                }


                if (Connection != null && Connection.IsConnected())
                {
                    is_connected = true;
                    if (status_online.Text.CompareTo(AppStrings.Messages.fR()) == 0) StatusConnection.Text = AppStrings.Messages.W();
                    connect_time_counter = 0;

                    if (Emulator.Recording)
                    {
                        this.status_online.ForeColor = System.Drawing.Color.Green;
                        this.status_online.Text = AppStrings.Messages.fr();
                    }
                    else
                    {
                        this.status_online.ForeColor = System.Drawing.Color.Black;
                        if (this.IsKeyboardLocked && this.myluname != null)
                        {
                            this.status_luname.Text = this.myluname;
                        }
                        else
                        {
                            this.status_luname.Text = AppStrings.Messages.W();
                        }
                        if (Sessions[CurrentSessionIndex].UseSsl)
                        {
                            this.status_online.Text = AppStrings.Messages.fS() + this.LastHostInput;
                        }
                        else
                        {
                            this.status_online.Text = AppStrings.Messages.fs();
                        }

                    }
                    this.status_xcor.Text = n_cursor_ycor.ToString() + AppStrings.Messages.fT() + n_cursor_xcor.ToString();
                }
                else
                {
                    this.status_online.ForeColor = System.Drawing.Color.Red;
                    this.status_online.Text = AppStrings.Messages.fR();
                    this.status_lastkey.Text = AppStrings.Messages.W();
                    this.StatusMode.Text = AppStrings.Messages.W();
                    this.status_xcor.Text = AppStrings.Messages.W();
                }


                if (CrosshairEnabled && (is_connected == true))
                {
                    if (n_cursor_xcor != cross_last_cursor_x)    // compare last x position to current column
                    {
                        do_a_line(g, BackgroundColor, (cross_last_cursor_x - 1) * charwidth, my_extra_height, (cross_last_cursor_x - 1) * charwidth, my_extra_height + Rows * charheight);
                        cross_last_cursor_x = n_cursor_xcor; // set new last position
                    }
                    if (n_cursor_ycor != cross_last_cursor_y)   //compare last y position to previous row
                    {
                        do_a_line(g, BackgroundColor, 1, my_extra_height + (cross_last_cursor_y * charheight) - extra_height, Columns * charwidth - 1, my_extra_height + (cross_last_cursor_y * charheight) - extra_height);
                        cross_last_cursor_y = n_cursor_ycor;
                    }
                }



                int dx = 0;
                int dy = 0;

                IntPtr hdc = g.GetHdc();
                SetTextCharacterExtra(hdc, this.extra_width);
                g.ReleaseHdc(hdc);

                FontStyle fontstil;
                fontstil = FontStyle.Regular;
                if (NormalFont.Bold == true) fontstil = fontstil | FontStyle.Bold;
                if (NormalFont.Italic == true) fontstil = fontstil | FontStyle.Italic;

                using (Font myfont = new Font(NormalFont.Name, ToolbarRows, fontstil, System.Drawing.GraphicsUnit.Pixel, (byte)GdiCharset))
                {
                    int maxpos = 0;
                    for (dy = 1; dy <= Rows; dy++)
                    {
                        if (paint_last_regions || d_status[dy])
                        {
                            d_status[dy] = false;
                            maxpos = Columns;
                            byte[] abe = new byte[200];
                            for (dx = 1; dx <= maxpos; dx++)
                            {
                                abe[dx] = (byte)(vram[dy, dx] & 255);
                            }

                            int start = 1;
                            int teller = 0;
                            int val;
                            while (start <= maxpos)
                            {
                                if (paint_last_regions || (vram_rewrite_flag[dy, start] != 0))
                                {
                                    vram_rewrite_flag[dy, start] = 0;
                                    teller = 1;
                                    ulong the_color = vram[dy, start] & 0xffffff00;

                                    for (val = start + 1; ((val <= maxpos)) && ((vram_rewrite_flag[dy, val] > 0)) && (abe[val] != '_') && (the_color == (vram[dy, val] & 0xffffff00)); val++)
                                    {
                                        teller++;
                                        vram_rewrite_flag[dy, val] = 0;
                                    }

                                    System.Drawing.Color letterbg = BackgroundColor;
                                    System.Drawing.Color letterfg = find_color(the_color);

                                    if ((the_color & 0x4000000) == 0x4000000)
                                    {
                                        letterbg = AlertColor;
                                    }
                                    else
                                    {
                                        if ((the_color & 0x40000) == 0x40000)        /* reverse video */
                                        {
                                            if (((the_color & 0x20000) != 0x20000) || (blink_mode == true))
                                            {
                                                System.Drawing.Color temp = letterfg;
                                                letterfg = letterbg;
                                                letterbg = temp;
                                            }
                                        }
                                        if (IsCursorVisible == true)
                                        {
                                            if (((the_color & 0x2000) == 0) && ((the_color & 0x10000) == 0x10000))
                                            {
                                                letterbg = DimColor;
                                            }
                                        }
                                    }
                                    if (((the_color & 0x20000) == 0x20000) && (blink_mode == true) && ((the_color & 0x40000) != 0x40000))
                                    {
                                        letterfg = letterbg;
                                    }


                                    System.Drawing.Rectangle rec1 = new System.Drawing.Rectangle((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight, teller * charwidth, charheight);

                                    g.FillRectangle(new System.Drawing.SolidBrush(letterbg), rec1);


                                    if ((IsRecording == true) && ((the_color & 0x8000000) == 0x8000000))
                                    {
                                        System.Drawing.Rectangle rec2 = new System.Drawing.Rectangle((start - 1) * charwidth, 1 + my_extra_height + (dy - 1) * charheight, teller * charwidth, charheight - 2);

                                        int tmp_height = charheight - 2 - this.chardescent;
                                        if (tmp_height < 2) tmp_height = 2;
                                        System.Drawing.Rectangle rec3 = new System.Drawing.Rectangle((start - 1) * charwidth, 1 + my_extra_height + (dy - 1) * charheight, teller * charwidth, tmp_height);

                                        g.FillRectangle(new System.Drawing.SolidBrush(letterbg), rec2);
                                        letterfg = System.Drawing.Color.Black;
                                        if ((the_color & 0x10000000) == 0x10000000) letterbg = System.Drawing.SystemColors.ControlDark; else letterbg = System.Drawing.SystemColors.ButtonFace;
                                        g.FillRectangle(new System.Drawing.SolidBrush(letterbg), rec3);
                                    }


                                    if (((the_color & 0x2000000) == 0x2000000) && (has_focus == true))
                                    {
                                        if ((!blink_mode) || (this.ForceRedraw == false))
                                        {
                                            System.Drawing.SolidBrush cursor_brush = new System.Drawing.SolidBrush(OkColor);

                                            switch (CursorRow)
                                            {
                                                case 0:
                                                    {
                                                        System.Drawing.Rectangle rec4 = new System.Drawing.Rectangle((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight, charwidth, charheight - this.chardescent);
                                                        g.FillRectangle(cursor_brush, rec4);
                                                        break;
                                                    }
                                                case 1:
                                                    {
                                                        int hei = (charheight - this.chardescent) / 2;
                                                        System.Drawing.Rectangle rec5 = new System.Drawing.Rectangle((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight + hei, charwidth, hei);
                                                        g.FillRectangle(cursor_brush, rec5);
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        do_a_line(g, OkColor, (start - 1) * charwidth, my_extra_height + dy * charheight - this.chardescent, (start + 1) * charwidth, my_extra_height + dy * charheight - this.chardescent);
                                                        break;
                                                    }
                                            }


                                        }
                                    }


                                    string string1 = this.Emulator.DecodeText(abe, start, teller);
                                    System.Drawing.Point location = new System.Drawing.Point((start - 1) * charwidth, my_extra_height + (dy - 1) * charheight);


                                    System.Windows.Forms.TextRenderer.DrawText(g, string1, myfont, location, letterfg
                                        ,
                                        flags);

                                    if ((the_color & 0x80000) == 0x80000)
                                    {
                                        if (((the_color & 0x2000000) != 0x2000000) || (CursorRow != 2))
                                        {
                                            if ((the_color & 0x40000) == 0x40000)         /* reverse */
                                            {
                                                do_a_line(g, letterfg, (start - 1) * charwidth, my_extra_height + dy * charheight - this.chardescent, (start - 1 + teller) * charwidth, my_extra_height + dy * charheight - this.chardescent);
                                            }
                                            else
                                            {
                                                do_a_line(g, letterfg, (start - 1) * charwidth, my_extra_height + dy * charheight - this.chardescent, (start - 1 + teller) * charwidth, my_extra_height + dy * charheight - this.chardescent);
                                            }
                                        }
                                    }

                                    if ((IsRecording == true) && ((the_color & 0x8000000) == 0x8000000))
                                    {
                                        do_a_line2(g, System.Drawing.SystemColors.ButtonHighlight, (start - 1) * charwidth, 1 + my_extra_height + (dy - 1) * charheight, (start - 1 + teller) * charwidth - 1, 1 + my_extra_height + (dy - 1) * charheight);
                                        do_a_line2(g, System.Drawing.SystemColors.ButtonShadow, (start - 1) * charwidth, my_extra_height - 1 + dy * charheight - extra_height, (start - 1 + teller) * charwidth - 1, my_extra_height - 1 + dy * charheight - extra_height);
                                        if (teller > 1)
                                        {
                                            do_a_line2(g, System.Drawing.SystemColors.ButtonHighlight, (start - 1) * charwidth + 1, 1 + my_extra_height + (dy - 1) * charheight, (start - 1) * charwidth + 1, my_extra_height - 1 + dy * charheight - extra_height);
                                            do_a_line(g, System.Drawing.SystemColors.ButtonShadow, (teller + start - 1) * charwidth - 1, 1 + my_extra_height + (dy - 1) * charheight, (teller + start - 1) * charwidth - 1, my_extra_height - 2 + dy * charheight - extra_height);
                                        }
                                    }


                                    if (CrosshairEnabled && is_connected)
                                    {
                                        do_a_line(g, OkColor, (n_cursor_xcor - 1) * charwidth, my_extra_height, (n_cursor_xcor - 1) * charwidth, my_extra_height + Rows * charheight);
                                        do_a_line(g, OkColor, 1, my_extra_height + (n_cursor_ycor * charheight) - extra_height, Columns * charwidth - 1, my_extra_height + (n_cursor_ycor * charheight) - extra_height);
                                    }

                                    start = start + teller;
                                }
                                else
                                {
                                    start++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }

            if (screen_capture_flag == true)
            {

                screen_capture_flag = false;
                copy_screen_to_clipboard_as_img_from_paint();
            }
        }

        public int CountConnectedSessions()
        {
            int mycount = 0;

            for (int cnt = 0; cnt < 20; cnt++)
            {
                if (this.Sessions[cnt].InUse)
                {
                    mycount++;
                }
            }

            return mycount;
        }




        private void macroToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            bool is_connected = false;
            string tpath;
            if (Connection != null && Connection.IsConnected())
            {
                is_connected = true;
            }

            playMacroToolStripMenuItem.DropDownItems.Clear();
            editMacroToolStripMenuItem.DropDownItems.Clear();
            tpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + AppStrings.Messages.ft();

            if (System.IO.Directory.Exists(tpath) == true)
            {
                foreach (string mystring in System.IO.Directory.GetFiles(tpath, AppStrings.Messages.fU()))
                {
                    System.Windows.Forms.ToolStripMenuItem me = new System.Windows.Forms.ToolStripMenuItem();
                    me.MouseLeave += (menu_MouseLeave);
                    me.Name = mystring;
                    me.Size = new System.Drawing.Size(155, 22);
                    me.Text = get_macro_title(mystring);
                    if (me.Text != null)
                    {
                        me.Click += (e_macro_name_Click);
                        me.MouseHover += (macro_name_hover);
                        editMacroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { me });
                    }
                }
            }

            if (is_connected)
            {
                int macro_count = antal_macro_files();

                if (Emulator.Recording)
                {
                    stopRecordingToolStripMenuItem.Enabled = true;
                    playMacroToolStripMenuItem.Enabled = false;
                    editMacroToolStripMenuItem.Enabled = false;
                    startrecordMacroToolStripMenuItem.Enabled = false;
                }
                else
                {
                    if (Emulator.Recording)
                    {
                        startrecordMacroToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        startrecordMacroToolStripMenuItem.Enabled = true;
                    }
                    stopRecordingToolStripMenuItem.Enabled = false;
                    if (macro_count == 0)
                    {
                        playMacroToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        playMacroToolStripMenuItem.Enabled = true;
                    }
                    editMacroToolStripMenuItem.Enabled = true;
                }

                if ((macro_count > 0) && (System.IO.Directory.Exists(tpath) == true))
                {
                    foreach (string mystring in System.IO.Directory.GetFiles(tpath, AppStrings.Messages.fU()))
                    {
                        System.Windows.Forms.ToolStripMenuItem me = new System.Windows.Forms.ToolStripMenuItem();
                        me.MouseLeave += (menu_MouseLeave);
                        me.Name = mystring;
                        me.Size = new System.Drawing.Size(155, 22);
                        me.Text = get_macro_title(mystring);
                        if (me.Text != null)
                        {
                            me.Click += (macro_name_Click);
                            me.MouseHover += (macro_name_hover);
                            playMacroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { me });
                        }
                    }
                }

            }
            else
            {
                stopRecordingToolStripMenuItem.Enabled = false;
                playMacroToolStripMenuItem.Enabled = false;
                editMacroToolStripMenuItem.Enabled = true;
                startrecordMacroToolStripMenuItem.Enabled = false;

            }
        }




        private void fileToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            if (command_flag_R && command_string_H != null)
            {

                connectToolStripMenuItem.DropDownItems.Clear();
                connectToolStripMenuItem.Click -= (menu_new_edit_Click);
                connectToolStripMenuItem.Click -= (connect_name_Click);
                connectToolStripMenuItem.Click += (menu_new_edit_Click);

                return;
            }
            int l = this.CountConnectedSessions();
            if (l == 0)
            {
                this.connectToolStripMenuItem.DropDownItems.Clear();
                this.connectToolStripMenuItem.DropDownItems.Clear();
                this.connectToolStripMenuItem.Click -= new System.EventHandler(this.menu_new_edit_Click);
                this.connectToolStripMenuItem.Click -= new System.EventHandler(this.connect_name_Click);
                this.connectToolStripMenuItem.Click += new System.EventHandler(this.menu_new_edit_Click);


            }
            else if (l == 1)
            {
                this.connectToolStripMenuItem.DropDownItems.Clear();

                this.connectToolStripMenuItem.Click -= new System.EventHandler(this.menu_new_edit_Click);
                this.connectToolStripMenuItem.Click -= new System.EventHandler(this.connect_name_Click);
                this.connectToolStripMenuItem.Click += new System.EventHandler(connect_name_Click);

            }
            else if (l > 1)
            {

                System.Windows.Forms.ToolStripItem item;
                this.connectToolStripMenuItem.DropDownItems.Clear();
                for (int l1 = 0; l1 < 20; l1++)
                {
                    if (this.Sessions[l1].InUse && this.Sessions[l1].Name.Length > 0)
                    {
                        item = new System.Windows.Forms.ToolStripMenuItem();
                        item.Name = this.Sessions[l1].Name;
                        item.Size = new System.Drawing.Size(155, 22);
                        item.Text = this.Sessions[l1].Name;
                        item.Click += new System.EventHandler(this.connect_name_Click);
                        connectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { item });
                    }
                }
            }


        }

        private void connect_name_Click(object sender, EventArgs e)
        {
            string text = (sender as System.Windows.Forms.ToolStripMenuItem).Text;
            bool is_New = text.StartsWith(AppStrings.Messages.fu());
            for (int keep_alive_counter = 0; keep_alive_counter < 20; keep_alive_counter++)
            {
                if (Sessions[keep_alive_counter].InUse)
                {
                    if (is_New || text.CompareTo(Sessions[keep_alive_counter].Name) == 0)
                    {
                        CurrentSessionIndex = keep_alive_counter;
                        Connect(false);
                        return;
                    }
                }
            }
            System.Windows.Forms.MessageBox.Show(AppStrings.Messages.fV());
        }

        public void UpdateMenuState()
        {
            bool is_connected = false;
            this.statusBarToolStripMenuItem.Checked = this.statusStrip1.Visible;
            this.toolBarToolStripMenuItem.Checked = this.toolStrip1.Visible;

            if (Connection != null && Connection.IsConnected())
            {
                is_connected = true;
            }
            if (is_connected)
            {


                if (sendFileToServerToolStripMenuItem.Enabled == false)
                {
                    sendFileToServerToolStripMenuItem.Enabled = true;
                }
                if (receiveFileFromServerToolStripMenuItem.Enabled == false)
                {
                    receiveFileFromServerToolStripMenuItem.Enabled = true;
                }
                if (selectAllToolStripMenuItem.Enabled == false)
                {
                    selectAllToolStripMenuItem.Enabled = true;
                }
                if (disconnectToolStripMenuItem.Enabled == false)
                {
                    disconnectToolStripMenuItem.Enabled = true;
                }
                if (connectToolStripMenuItem.Enabled == true)
                {
                    connectToolStripMenuItem.Enabled = false;
                }

                if (disconnectToolStripButton.Enabled == false)
                {
                    disconnectToolStripButton.Enabled = true;
                }
                if (connectToolStripButton.Enabled == true)
                {
                    connectToolStripButton.Enabled = false;
                }

                if (!macrorunToolStripButton.Enabled)
                {
                    macrorunToolStripButton.Enabled = true;
                }

            }
            else
            {
                if (sendFileToServerToolStripMenuItem.Enabled == true)
                {
                    sendFileToServerToolStripMenuItem.Enabled = false;
                }
                if (receiveFileFromServerToolStripMenuItem.Enabled == true)
                {
                    receiveFileFromServerToolStripMenuItem.Enabled = false;
                }
                if (macrorunToolStripButton.Enabled)
                {
                    macrorunToolStripButton.Enabled = false;
                }

                if (selectAllToolStripMenuItem.Enabled == true)
                {
                    selectAllToolStripMenuItem.Enabled = false;
                }
                if (disconnectToolStripMenuItem.Enabled == true)
                {
                    disconnectToolStripMenuItem.Enabled = false;
                }
                if (connectToolStripMenuItem.Enabled == false)
                {
                    connectToolStripMenuItem.Enabled = true;
                }
                if (disconnectToolStripButton.Enabled == true)
                {
                    disconnectToolStripButton.Enabled = false;
                }
                if (connectToolStripButton.Enabled == false)
                {
                    connectToolStripButton.Enabled = true;
                }


            }

            try
            {

                System.Windows.Forms.IDataObject clipboardData = System.Windows.Forms.Clipboard.GetDataObject(); 


                if (is_connected && clipboardData != null && clipboardData.GetDataPresent(System.Windows.Forms.DataFormats.CommaSeparatedValue))
                {
                    if (!pasteInExcelCSVFormatToolStripMenuItem.Enabled) pasteInExcelCSVFormatToolStripMenuItem.Enabled = true;
                }
                else
                {
                    if (pasteInExcelCSVFormatToolStripMenuItem.Enabled) pasteInExcelCSVFormatToolStripMenuItem.Enabled = false;
                }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Mono's clipboard throws this for data of another program that it cannot read.
                pasteInExcelCSVFormatToolStripMenuItem.Enabled = false;
            }


            try
            {

                if ((is_connected) && (Emulator.Recording == false) && (System.Windows.Forms.Clipboard.ContainsText() == true))
                {
                    if (pasteToolStripMenuItem.Enabled == false)
                    {
                        pasteToolStripMenuItem.Enabled = true;
                    }
                    if (pasteToolStripButton.Enabled == false)
                    {
                        pasteToolStripButton.Enabled = true;
                    }
                }
                else
                {
                    if (pasteToolStripMenuItem.Enabled == true)
                    {
                        pasteToolStripMenuItem.Enabled = false;
                    }
                    if (pasteToolStripButton.Enabled == true)
                    {
                        pasteToolStripButton.Enabled = false;
                    }

                }

                if ((is_connected) && (mouse_active))
                {
                    if (this.appendToolStripMenuItem.Enabled == false)
                    {
                        this.appendToolStripMenuItem.Enabled = true;
                    }
                    if (copyToolStripMenuItem.Enabled == false)
                    {
                        copyToolStripMenuItem.Enabled = true;
                    }
                    if (cutToolStripMenuItem.Enabled == false)
                    {
                        cutToolStripMenuItem.Enabled = true;
                    }
                    if (copyToolStripButton.Enabled == false)
                    {
                        copyToolStripButton.Enabled = true;
                    }
                }
                else
                {
                    if (appendToolStripMenuItem.Enabled == true)
                    {
                        appendToolStripMenuItem.Enabled = false;
                    }
                    if (copyToolStripMenuItem.Enabled == true)
                    {
                        copyToolStripMenuItem.Enabled = false;
                    }
                    if (cutToolStripMenuItem.Enabled == true)
                    {
                        cutToolStripMenuItem.Enabled = false;
                    }

                    if (copyToolStripButton.Enabled == true)
                    {
                        copyToolStripButton.Enabled = false;
                    }
                }



            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        private void OnTimer(object sender, System.EventArgs args)
        {
            just_got_focus = false;
            if (connect_time_counter > 0)
            {
                int dd;
                connect_time_counter++;
                StatusConnection.Text = AppStrings.Messages.fv();
                for (dd = 0; (dd < 24) && (dd < connect_time_counter); dd++)
                {
                    StatusConnection.Text = StatusConnection.Text + AppStrings.Messages.Cv();
                }
            }
            blink_mode = !blink_mode;



            if (UpdateDirtyRows())
            {
                UpdateDirtyRegions();
            }

            UpdateMenuState();

            keep_alive_counter++;
            if (keep_alive_counter > KEEP_ALIVE_INTERVAL)
            {
                keep_alive_counter = 0;
                if (CurrentSessionIndex < 20)
                {
                    if (Sessions[CurrentSessionIndex].SendKeepAlive)
                    {
                        if ((Connection != null && Connection.IsConnected()))
                        {
                            Connection.Protocol.RequestTimingMark();
                        }
                    }
                }
            }
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            if (Connection != null && Connection.IsConnected())
            {
                int my_int = e.Delta;
                if (this.ShowMenuBar)
                {
                    if (my_int < 0)
                    {
                        do_toolbar_key(AppStrings.Messages.ea()); //scrolldown
                    }
                    else
                    {
                        do_toolbar_key(AppStrings.Messages.eB()); //scrollup
                    }
                }

            }
            base.OnMouseWheel(e);
        }

        private int get_xcor(int x)
        {
            return x / charwidth + 1;
        }

        private int get_ycor(int y)
        {

            if (toolStrip1.Visible) y=y - toolStrip1.Size.Height;
            if (menuStrip1.Visible) y = y - menuStrip1.Size.Height;
            return y / charheight + 1;
           
        }


        public void HandleMouseSelection(int start_x, int start_y, int to_x, int to_y)
        {
            start_x++;
            start_y++;
            to_x++;
            to_y++;

            if (!mouse_active)
            {
                mouse_active = true;
                mouse_start_x = start_x;
                mouse_start_y = start_y;
                mouse_stop_x = to_x;
                mouse_stop_y = to_y;

                UpdateDirtyRegions();
            }
            else
            {

                if (to_x > Columns) to_x = Columns;
                if (to_y > Rows) to_y = Rows;
                mouse_stop_x = to_x;
                mouse_stop_y = to_y;
                UpdateDirtyRegions();
            }

        }
    }
}
