/*
 * Starts the program from first-start settings, checks that the menus, toolbar and status bar are
 * there, then hides the toolbar and checks that the choice was saved.
 */
using System.Windows.Forms;
using Xunit;

namespace Terminal.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithMenusToolbarAndStatusBar_AndKeepsTheToolbarChoice()
        {
            using (Ui ui = new Ui())
            {
                Assert.True(ui.Get(f => ui.Field<MenuStrip>("menuStrip1").Items.Count > 5));
                Assert.True(ui.Get(f => ui.Field<ToolStrip>("toolStrip1").Items.Count > 10));
                Assert.True(ui.Get(f => ui.Field<StatusStrip>("statusStrip1").Visible));
                ui.Click("toolBarToolStripMenuItem");
                ui.WaitFor(f => !ui.Field<ToolStrip>("toolStrip1").Visible, "the toolbar to hide");
            }
            // Reload rereads the saved settings after the window has closed, so the checks see
            // what was written rather than in-memory values.
            tn3270.Properties.Settings.Default.Reload();
            Assert.False(tn3270.Properties.Settings.Default.param_toolStrip1);
            // An empty setting stays empty through the file.
            Assert.Equal("", tn3270.Properties.Settings.Default.logfilename);
        }
    }
}
