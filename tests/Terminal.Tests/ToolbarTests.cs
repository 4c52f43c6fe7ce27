/*
 * Checks the toolbar through its customize dialog, its key buttons and the status bar switch.
 * Names reads the toolbar items' names on the UI thread, and comparing those lists before, after
 * and across a restart with fresh: false shows that changes are made and kept in the settings. The
 * key test clicks each of the 28 key buttons in turn and waits for the host to record the matching
 * AID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class ToolbarTests : IDisposable
    {
        private readonly Host host = new Host();

        public ToolbarTests()
        {
            host.Start();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        private static string[] Names(Ui ui)
        {
            return ui.Get(f => ui.Field<ToolStrip>("toolStrip1").Items.Cast<ToolStripItem>().Select(i => i.Name).ToArray());
        }

        [Fact]
        public void CustomizingRemovesAddsAndMovesItemsAndTheLayoutComesBackAtTheNextStart()
        {
            string[] layout;
            using (Ui ui = new Ui())
            {
                string[] before = Names(ui);
                // Removes the first current item, adds PF24 with the last current item selected,
                // moves the added item up, then closes the dialog.
                ui.OnDialog<Form>(d =>
                {
                    ListBox available = Ui.Control<ListBox>(d, "availableList");
                    ListBox current = Ui.Control<ListBox>(d, "currentList");
                    current.SelectedIndex = 0;
                    Ui.Control<Button>(d, "removeButton").PerformClick();
                    available.SelectedIndex = available.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "PF24");
                    current.SelectedIndex = current.Items.Count - 1;
                    Ui.Control<Button>(d, "addButton").PerformClick();
                    Ui.Control<Button>(d, "upButton").PerformClick();
                    d.Close();
                });
                ui.Click("customizeToolStripMenuItem");
                ui.WaitFor(f => Names(ui)[0] != before[0], "the toolbar to change");
                layout = Names(ui);
                // For before = [a, b, c, d], the checks need the new layout to start with b, c and
                // to hold the value of AppStrings.Messages.Dw() second from its end.
                Assert.Equal(before.Skip(1).Take(before.Length - 2), layout.Take(before.Length - 2));
                Assert.Equal(AppStrings.Messages.Dw(), layout[layout.Length - 2]);
            }
            using (Ui ui = new Ui(fresh: false))
                Assert.Equal(layout, Names(ui));
        }

        [Fact]
        public void EveryKeyButtonSendsItsKeyToTheHost()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                string[] buttons = Enumerable.Range(1, 24).Select(n => "f" + n).Concat(new[] { "pa1", "pa2", "pa3", "clear" }).ToArray();
                string[] aids = Enumerable.Range(1, 24).Select(n => "PF" + n).Concat(new[] { "PA1", "PA2", "PA3", "CLEAR" }).ToArray();
                for (int i = 0; i < buttons.Length; i++)
                {
                    // Each click starts from the host's screen, with the keyboard in the state
                    // that WaitForScreen requires.
                    ui.WaitForScreen();
                    ToolStripButton button = ui.Field<ToolStripButton>(buttons[i] + "ToolStripButton");
                    ui.Do(f => button.PerformClick());
                    // The trailing space after PF numbers means that "in PF2 " cannot be matched
                    // by the text of a PF20 to PF24 line.
                    host.WaitFor("in " + aids[i] + (i < 24 ? " " : ""));
                }
            }
        }

        [Fact]
        public void HidingTheStatusBarIsKept()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("statusBarToolStripMenuItem");
                ui.WaitFor(f => !ui.Field<StatusStrip>("statusStrip1").Visible, "the status bar to hide");
            }
            using (Ui ui = new Ui(fresh: false))
                Assert.False(ui.Get(f => ui.Field<StatusStrip>("statusStrip1").Visible));
        }
    }
}
