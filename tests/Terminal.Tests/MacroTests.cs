/*
 * Records, plays, edits and deletes macros and checks what the host receives each time. Macro
 * files are read from a folder under local application data named by Messages.ft(). The
 * constructor deletes that folder, so each test starts without macros, and the later Single()
 * calls expect exactly one file. Seen and WaitSeen count lines in the host's Transcript, so
 * repeated plays are told apart by how often the same input has arrived.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class MacroTests : IDisposable
    {
        private readonly Host host = new Host();
        private readonly Ui ui;
        private readonly string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + AppStrings.Messages.ft();

        public MacroTests()
        {
            // The folder is removed before the host and Ui start, so files from an earlier run are
            // not counted.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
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

        private int Seen(string text)
        {
            // Counts lines, not occurrences: a line that holds text twice counts once.
            return host.Transcript.Count(line => line.Contains(text));
        }

        private void WaitSeen(string text, int count)
        {
            // Polls every 50 ms for up to 15 s and fails with the count actually reached.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (Seen(text) < count)
            {
                Assert.True(DateTime.Now < end, "the host saw \"" + text + "\" " + Seen(text) + " times, not " + count);
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Records typing "hi" and Enter under the given title. It waits for the host to see
        /// Input='hi' once before stopping, so a test starts counting from 1 after Record. It
        /// returns only when the screen is back.
        /// </summary>
        private void Record(string title)
        {
            ui.OnDialog<RecordMacroForm>(d =>
            {
                d.TitleBox.Text = title;
                Ui.Control<Button>(d, "okButton").PerformClick();
            });
            ui.Click("startrecordMacroToolStripMenuItem");
            ui.WaitFor(f => f.Emulator.Recording, "the recording to start");
            ui.Type("hi");
            ui.Key(Keys.Return);
            WaitSeen("Input='hi'", 1);
            ui.Click("stopRecordingToolStripMenuItem");
            ui.WaitFor(f => !f.Emulator.Recording, "the recording to stop");
            ui.WaitForScreen();
        }

        private ToolStripMenuItem MacroItem(string submenu, string title)
        {
            // Opening Tools > Macro fills Play and Edit.
            ui.Do(f =>
            {
                ui.Field<ToolStripMenuItem>("toolsToolStripMenuItem").ShowDropDown();
                ui.Field<ToolStripMenuItem>("macroToolStripMenuItem").ShowDropDown();
                ui.Field<ToolStripMenuItem>("toolsToolStripMenuItem").HideDropDown();
            });
            // Finds the item whose Text equals title in the given submenu, or null if there is
            // none.
            return ui.Get(f => ui.Field<ToolStripMenuItem>(submenu).DropDownItems.Cast<ToolStripMenuItem>().FirstOrDefault(i => i.Text == title));
        }

        [Fact]
        public void ARecordedMacroPlaysFromTheMenuAndFromAMappedKey()
        {
            // The counts trace the three sends: Record gives 1, playing from the menu gives 2, and
            // F1 gives 3.
            Record("greet");
            ToolStripMenuItem play = MacroItem("playMacroToolStripMenuItem", "greet");
            ui.Begin(f => play.PerformClick());
            WaitSeen("Input='hi'", 2);
            ui.WaitForScreen();
            // KeyMap[4] is the entry F1 uses in these tests. Setting it to "%greet" makes F1 play
            // the macro.
            ui.Do(f => f.KeyMap[4] = "%greet");
            ui.Key(Keys.F1);
            WaitSeen("Input='hi'", 3);
        }

        [Fact]
        public void TheEditorChangesTheStepsAndTitle_AndDeletesTheMacro()
        {
            Record("greet");
            // The editor handler renames the macro to "hello" and drops list item 1. Replaying
            // "hello" then sends Input='h' rather than 'hi'.
            ui.OnDialog<MacroListForm>(d =>
            {
                d.MacroNameBox.Text = "hello";
                d.MacroList.Items.RemoveAt(1);
                d.DialogResult = DialogResult.OK;
            });
            ToolStripMenuItem edit = MacroItem("editMacroToolStripMenuItem", "greet");
            ui.Begin(f => edit.PerformClick());
            ui.WaitFor(f => MacroItem("editMacroToolStripMenuItem", "hello") != null, "the new title");
            ui.Do(f => f.RunMacro("hello"));
            WaitSeen("Input='h'", 1);
            // DialogResult Retry from the editor is expected to delete the macro. The file path is
            // taken first, while the file still exists.
            ui.OnDialog<MacroListForm>(d => d.DialogResult = DialogResult.Retry);
            string file = Directory.GetFiles(folder).Single();
            edit = MacroItem("editMacroToolStripMenuItem", "hello");
            ui.Begin(f => edit.PerformClick());
            ui.WaitFor(f => !File.Exists(file), "the macro file to be deleted");
        }

        [Fact]
        public void KeysTypedAheadAreRecordedOnce()
        {
            ui.Do(f => f.IsAutoScroll = true);
            ui.OnDialog<RecordMacroForm>(d =>
            {
                d.TitleBox.Text = "ahead";
                Ui.Control<Button>(d, "okButton").PerformClick();
            });
            ui.Click("startrecordMacroToolStripMenuItem");
            ui.WaitFor(f => f.Emulator.Recording, "the recording to start");
            // Typed while Enter still waits for the host's answer: the keys go ahead.
            ui.Do(f => { ui.Key(Keys.Return); ui.Type("ab"); });
            // Equal read and write indexes mean the typed-ahead queue has been drained.
            ui.WaitFor(f => f.Emulator.AheadReadIndex == f.Emulator.AheadWriteIndex && f.Emulator.KeyboardLocked, "the keys typed ahead");
            ui.Click("stopRecordingToolStripMenuItem");
            ui.WaitFor(f => !f.Emulator.Recording, "the recording to stop");
            string[] steps = File.ReadAllLines(Directory.GetFiles(folder).Single());
            // The recording must hold exactly one step of Messages.OO() followed by "a", so a
            // queued key is not written twice.
            Assert.Single(steps, step => step == AppStrings.Messages.OO() + "a");
        }

        [Fact]
        public void AMacroFileThatCannotBeMadeIsReportedAndRecordingStaysOff()
        {
            ui.OnDialog<RecordMacroForm>(d =>
            {
                // The file name points into a folder that does not exist. More than one message
                // text must then appear, and recording must end up off.
                d.FileNameBox.Text = Path.Combine(folder, "no such folder", "macro");
                d.TitleBox.Text = "broken";
                Ui.Control<Button>(d, "okButton").PerformClick();
            });
            ui.Click("startrecordMacroToolStripMenuItem");
            // Recording goes off once the message is closed.
            ui.WaitFor(f => ui.MessageTexts.Count > 1 && !f.Emulator.Recording, "the message and recording off");
        }
    }
}
