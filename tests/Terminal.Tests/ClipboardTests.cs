/*
 * Drives the terminal window against a local Host to check copy, cut, CSV paste and copying the
 * screen as an image through the clipboard. It also tells xUnit to run the clipboard collections
 * after all others. xUnit makes a new class instance for each test, so every test gets its own
 * started Host, disposed when the test ends. Each test opens its own Ui, connects it to that host
 * and waits for the first screen before it acts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("Terminal.Tests.ClipboardLast", "Terminal.Tests")]

namespace Terminal.Tests
{
    /// <summary>
    /// Runs the clipboard tests last: under Mono the clipboard stays owned by a window of this
    /// process that nothing serves once its test ends, and a program started later waits for it.
    /// </summary>
    public class ClipboardLast : ITestCollectionOrderer
    {
        /// <summary>
        /// OrderBy on a bool puts false before true, so collections whose display name lacks
        /// "Clipboard" (a case-sensitive match) come first. ThenBy sorts each group by name, so
        /// names ending in KeyboardTests, MacroTests and ClipboardTests run in that order.
        /// </summary>
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName.Contains("Clipboard")).ThenBy(c => c.DisplayName);
        }
    }

    public class ClipboardTests : IDisposable
    {
        private readonly Host host = new Host();

        public ClipboardTests()
        {
            host.Start();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        [Fact]
        public void ASelectionCopiedAsCsvPastesACellIntoEachField_AnotherProgramsClipboardLeavesItRunning()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                ui.WaitForScreen();
                ui.Type("x1  y2");
                ui.Key(Keys.Return);
                ui.WaitFor(f => f.GetRowText(11).Contains("INPUT: 'x1  y2'"), "the host's answer");
                // The drag runs from this column to column + 5, six columns, which is exactly the
                // length of "x1  y2".
                int column = ui.Get(f => f.GetRowText(11).IndexOf("x1"));
                ui.Drag(11, column, column + 5);
                // Copy is awaited rather than clicked at once, because the selection must first
                // enable the menu item.
                ui.WaitFor(f => ui.Field<ToolStripMenuItem>("copyToolStripMenuItem").Enabled, "Copy to be offered");
                ui.Click("copyToolStripMenuItem");
                ui.WaitFor(f => ui.Field<ToolStripMenuItem>("pasteInExcelCSVFormatToolStripMenuItem").Enabled, "Paste CSV to be offered");
                // Home puts the paste back at the start, so the host reports the first cell in
                // Input and the second in Password.
                ui.Key(Keys.Home);
                ui.Click("pasteInExcelCSVFormatToolStripMenuItem");
                ui.Key(Keys.Return);
                host.WaitFor("Input='x1' Password='y2'");

                // Mono cannot read what xclip offers once the program has copied: it must go on.
                using (System.Diagnostics.Process xclip = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xclip", "-quiet -i -selection clipboard") { UseShellExecute = false, RedirectStandardInput = true }))
                {
                    // The sleep gives xclip time to own the selection. BeginInvoke then clicks
                    // Edit on the UI thread, and the 15 s wait fails the test if that thread no
                    // longer answers.
                    xclip.StandardInput.Write("ABC");
                    xclip.StandardInput.Close();
                    System.Threading.Thread.Sleep(3000);
                    IAsyncResult answered = ui.Form.BeginInvoke(new Action(() => ui.Field<ToolStripMenuItem>("editToolStripMenuItem").PerformClick()));
                    Assert.True(answered.AsyncWaitHandle.WaitOne(15000), "the program stopped");
                    // xclip runs in the foreground with -quiet and goes on serving the selection,
                    // so it is killed here.
                    xclip.Kill();
                }
            }
        }

        [Fact]
        public void ADiagonalDragCopiesAndCutsTheRectangleBetweenItsCorners()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                ui.WaitForScreen();
                ui.Key(Keys.Tab);
                ui.Key(Keys.Tab);
                ui.Type("1234");
                ui.Key(Keys.Tab);
                ui.Type("wxyz");
                // From the top right corner to the bottom left one, then the other way round.
                ui.Drag(5, 19, 16, toRow: 6);
                ui.Click("copyToolStripMenuItem");
                ui.WaitFor(f => Clipboard.GetText() == "1234\r\nwxyz", "the rectangle on the clipboard");
                ui.Drag(6, 16, 19, toRow: 5);
                ui.Click("cutToolStripMenuItem");
                ui.Key(Keys.Return);
                // After the cut, the ENTER that follows must carry neither string, which shows
                // that the cut emptied both cells.
                string sent = host.WaitFor("in ENTER");
                Assert.DoesNotContain("1234", sent);
                Assert.DoesNotContain("wxyz", sent);
            }
        }

        [Fact]
        public void TheCameraButtonCopiesTheScreenAsAnImage()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                ui.WaitForScreen();
                // Clearing first means an image found later can only come from the camera button.
                ui.Do(f => Clipboard.Clear());
                Assert.False(ui.Get(f => Clipboard.ContainsImage()));
                ui.Do(f => ui.Field<ToolStripButton>("cameraToolStripButton").PerformClick());
                ui.WaitFor(f => Clipboard.ContainsImage(), "an image on the clipboard");
            }
        }
    }
}
