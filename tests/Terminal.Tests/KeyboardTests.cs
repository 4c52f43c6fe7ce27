/*
 * Checks the editing keys and toolbar buttons by typing into the host's screen and reading the
 * field values the host logs after Enter. The constructor starts a Host, opens a Ui, connects and
 * waits for the first screen, so every test begins connected. Dispose closes the Ui before the
 * host.
 */
using System;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class KeyboardTests : IDisposable
    {
        private readonly Host host = new Host();
        private readonly Ui ui;

        public KeyboardTests()
        {
            host.Start();
            ui = new Ui();
            ui.Connect(host);
            ui.WaitForScreen();
        }

        public void Dispose()
        {
            ui.Dispose();
            host.Dispose();
        }

        /// <summary>
        /// Clicks a toolbar button by field name on the UI thread; for example, "eof" gives
        /// eofToolStripButton.
        /// </summary>
        private void Button(string name)
        {
            ui.Do(f => ui.Field<ToolStripButton>(name + "ToolStripButton").PerformClick());
        }

        [Fact]
        public void CursorKeysInsertDeleteAndEraseEofEditTheFields()
        {
            // Trace: typing "abcdef", then Home and Right twice, puts the cursor on 'c'. Delete
            // gives "abdef", and Insert mode puts 'X' before 'd', giving "abXdef". In the next
            // field, "123" and one Left put the cursor on '3', and eof erases from there to the
            // end, leaving "12".
            ui.Type("abcdef");
            ui.Key(Keys.Home);
            ui.Key(Keys.Right);
            ui.Key(Keys.Right);
            ui.Key(Keys.Delete);
            ui.Key(Keys.Insert);
            ui.Type("X");
            ui.Key(Keys.Tab);
            ui.Type("123");
            ui.Key(Keys.Left);
            Button("eof");
            ui.Key(Keys.Return);
            Assert.Contains("Input='abXdef' Password='12'", host.WaitFor("in ENTER"));
        }

        [Fact]
        public void FieldMarkDupNewlineAndEraseInput()
        {
            // The host is expected to see the field mark and dup as two control characters after
            // 'a' in Input. The 'p' typed next lands in Password, and Shift+Return reaches Number
            // for 'n'.
            ui.Type("a");
            Button("fm");
            Button("dup");
            ui.Type("p");
            ui.Key(Keys.Return | Keys.Shift);
            ui.Type("n");
            ui.Key(Keys.Return);
            Assert.Contains("Input='a\u001e\u001c' Password='p' Number='n'", host.WaitFor("in ENTER"));
            ui.WaitFor(f => f.Emulator.KeyboardLocked, "the keyboard to unlock");
            ui.Type("zz");
            // Erase Input clears the "zz" just typed, so the ENTER that follows carries an empty
            // Input.
            Button("erase");
            ui.Key(Keys.Return);
            Assert.EndsWith("Input=''", host.WaitFor("in ENTER cursor 3,18"));
        }

        [Fact]
        public void HexInputTypesTheCharacterOfTheCodeAndRefusesANonHexCode()
        {
            // The handler is set before the button click that opens the dialog. "G1" is not hex,
            // so accepting leaves DialogResult at None and the dialog open. "C1" is then accepted.
            ui.OnDialog<HexInputDialog>(d =>
            {
                d.A.Text = "G1";
                d.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.None, d.DialogResult);
                d.A.Text = "C1";
                d.AcceptButton.PerformClick();
            });
            ui.Begin(f => ui.Field<ToolStripButton>("hexToolStripButton").PerformClick());
            // 2 * 80 + 16 = 176: with 80 columns, this is row 2, column 16, counting from 0, once
            // the character has been typed.
            ui.WaitFor(f => f.Emulator.CursorAddress == 2 * 80 + 16, "the character to be typed");
            ui.Key(Keys.Return);
            Assert.Contains("Input='A'", host.WaitFor("in ENTER"));
            // Exactly one message mentioning "hex" is allowed, the one for refusing "G1".
            Assert.Single(ui.Get(f => ui.MessageTexts.FindAll(m => m.Contains("hex"))));
        }

        [Fact]
        public void TypingIntoProtectedTextLocksTheKeyboardUntilReset()
        {
            // Two Up keys move the cursor into protected text, so typing 'q' inhibits input.
            // Escape resets that, and two Down keys return the cursor to Input for 'r'.
            ui.Key(Keys.Up);
            ui.Key(Keys.Up);
            ui.Type("q");
            Assert.True(ui.Get(f => f.Emulator.InputInhibited));
            ui.Key(Keys.Escape);
            Assert.False(ui.Get(f => f.Emulator.InputInhibited));
            ui.Key(Keys.Down);
            ui.Key(Keys.Down);
            ui.Type("r");
            ui.Key(Keys.Return);
            Assert.Contains("Input='r'", host.WaitFor("in ENTER"));
        }
    }
}
