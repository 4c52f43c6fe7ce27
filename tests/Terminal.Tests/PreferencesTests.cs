/*
 * Exercises the settings, keyboard layout and virtual keyboard windows. Some tests check both the
 * running form and a second Ui opened with fresh: false, to show what was kept. Dialog handlers
 * reach private controls by field name through Ui.FieldOf and press Apply or OK themselves, and
 * each handler is set before the menu click that opens its dialog. The class starts a Host for
 * every test, but only the layout and virtual keyboard tests connect to it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class PreferencesTests : IDisposable
    {
        private readonly Host host = new Host();

        public PreferencesTests()
        {
            host.Start();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        [Fact]
        public void ColoursFontCodePageAndAnOptionAreAppliedAndKeptAfterARestart()
        {
            using (Ui ui = new Ui())
            {
                ui.OnDialog<SettingsDialog>(d =>
                {
                    Ui.FieldOf<ColorButton>(d, "colorButton_bg").B = Color.Navy;
                    ListBox fonts = Ui.FieldOf<ListBox>(d, "font_list_names");
                    fonts.SelectedIndex = fonts.FindStringExact("DejaVu Sans Mono");
                    Ui.FieldOf<ListBox>(d, "listBox_language").SelectedIndex = 1;
                    Ui.FieldOf<CheckBox>(d, "checkBox_bell").Checked = true;
                    Ui.FieldOf<Button>(d, "Apply").PerformClick();
                });
                ui.Click("optionsToolStripMenuItem");
                // Colours are compared through ToArgb because Color equality also compares names,
                // so Color.Navy and an equal colour from RGB values would differ.
                ui.WaitFor(f => f.BackgroundColor.ToArgb() == Color.Navy.ToArgb(), "the new background");
                Assert.Equal("DejaVu Sans Mono", ui.Get(f => f.NormalFont.Name));
                Assert.Equal(AppStrings.Messages.fJ(), ui.Get(f => f.CodePage2));
                Assert.True(ui.Get(f => f.AutoConnect));
            }
            using (Ui ui = new Ui(fresh: false))
            {
                Assert.Equal(Color.Navy.ToArgb(), ui.Get(f => f.BackgroundColor.ToArgb()));
                Assert.Equal("DejaVu Sans Mono", ui.Get(f => f.NormalFont.Name));
                Assert.Equal(AppStrings.Messages.fJ(), ui.Get(f => f.CodePage2));
                Assert.True(ui.Get(f => f.AutoConnect));
            }
        }

        [Fact]
        public void ThePrinterFontPickedInTheDialogAndTheCrossCursorAreApplied()
        {
            using (Ui ui = new Ui())
            {
                // A printer font the list lacks: the dialog opens with no printer font or size.
                ui.Do(f => f.BoldFont = new Font("DejaVu Sans", 12, GraphicsUnit.Pixel));
                string size = null;
                ui.OnDialog<SettingsDialog>(d =>
                {
                    Button apply = Ui.FieldOf<Button>(d, "Apply");
                    apply.PerformClick();
                    ListBox fonts = Ui.FieldOf<ListBox>(d, "p_font_list_names");
                    ListBox sizes = Ui.FieldOf<ListBox>(d, "p_listBox_sizes");
                    fonts.SelectedIndex = fonts.FindStringExact("DejaVu Sans Mono");
                    // Setting SelectedIndex raises no Click, so OnClick is invoked by reflection
                    // to let the dialog react to the new printer font and fill the size list.
                    Ui.Invoke(fonts, "OnClick", EventArgs.Empty);
                    // The last size is chosen and its text kept. BoldFont must then read "DejaVu
                    // Sans Mono" plus that size, for example "DejaVu Sans Mono 72" if the last
                    // entry is "72".
                    sizes.SelectedIndex = sizes.Items.Count - 1;
                    size = (string)sizes.SelectedItem;
                    Ui.FieldOf<GroupBox>(d, "groupBox3").Controls.OfType<RadioButton>().Single(r => r.Text == "Cross").Checked = true;
                    // The background change serves as the marker the test waits on to know that
                    // Apply has taken effect.
                    Ui.FieldOf<ColorButton>(d, "colorButton_bg").B = Color.Navy;
                    apply.PerformClick();
                });
                ui.Click("optionsToolStripMenuItem");
                ui.WaitFor(f => f.BackgroundColor.ToArgb() == Color.Navy.ToArgb(), "the settings to be applied");
                Assert.Equal("DejaVu Sans Mono " + size, ui.Get(f => f.BoldFont.Name + " " + f.BoldFont.Size));
                Assert.True(ui.Get(f => f.CrosshairEnabled));
            }
        }

        [Fact]
        public void AKeyGivenACommandInKeyboardLayoutRunsItAndKeepsIt()
        {
            using (Ui ui = new Ui())
            {
                ui.OnDialog<KeyboardLayoutDialog>(d =>
                {
                    // List index 4 is paired with F1 here. After OK, KeyMap[4] must hold
                    // Messages.En(), and pressing F1 must reach the host as PF24.
                    Ui.FieldOf<ListBox>(d, "keyList").SelectedIndex = 4;
                    Ui.FieldOf<ComboBox>(d, "commandBox").Text = AppStrings.Messages.En();
                    Ui.FieldOf<Button>(d, "okButton").PerformClick();
                });
                ui.Click("keyboardLayoutToolStripMenuItem");
                ui.WaitFor(f => f.KeyMap[4] == AppStrings.Messages.En(), "F1 to take PF24");
                ui.Connect(host);
                ui.WaitForScreen();
                ui.Key(Keys.F1);
                host.WaitFor("in PF24");
            }
            using (Ui ui = new Ui(fresh: false))
                Assert.Equal(AppStrings.Messages.En(), ui.Get(f => f.KeyMap[4]));
        }

        [Fact]
        public void TheVirtualKeyboardSendsTheCommandOfTheKeyClicked()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                ui.WaitForScreen();
                ui.Click("showKeyboardMappingToolStripMenuItem");
                ui.WaitFor(f => Application.OpenForms["KeyboardMappingForm"] != null, "the virtual keyboard");
                // The virtual keyboard is found among the open forms by name, and key6 is searched
                // for through all nested controls. Clicking key6 must reach the host as PF3.
                ui.Do(f => ((Button)Application.OpenForms["KeyboardMappingForm"].Controls.Find("key6", true)[0]).PerformClick());
                host.WaitFor("in PF3");
            }
        }
    }
}
