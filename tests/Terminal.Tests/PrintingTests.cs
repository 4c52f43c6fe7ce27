/*
 * Prints the host's screen from the menus and reads back the PDF that the CUPS PDF printer writes,
 * using pdfinfo for the page size and pdftotext for the text. The constructor finds the user's
 * home in /etc/passwd and empties its PDF folder, so only this test's file appears there. It then
 * starts the Host and connects a Ui. Printed waits for that one file before any check reads it.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    /// <summary>Prints to the CUPS PDF printer, which writes to PDF/ in the user's home.</summary>
    public class PrintingTests : IDisposable
    {
        private readonly Host host = new Host();
        private readonly Ui ui;
        private readonly string output;

        public PrintingTests()
        {
            string user = Environment.UserName;
            // The home comes from field 6 of the user's /etc/passwd line, so
            // "user:x:1000:1000::/home/user:/bin/sh" gives "/home/user". A HOME changed for the
            // process does not move it.
            string home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(p => p[0] == user)[5];
            output = Path.Combine(home, "PDF");
            // Old PDFs are deleted so that the Single() in Printed finds only the new one.
            if (Directory.Exists(output))
                foreach (string old in Directory.GetFiles(output))
                    File.Delete(old);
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

        /// <summary>The text of the page printed, and whether it is landscape.</summary>
        private string Printed(out bool landscape)
        {
            // Polls every 200 ms for up to 30 s, then waits one second more so the printer can
            // finish the file before it is read.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!Directory.Exists(output) || Directory.GetFiles(output, "*.pdf").Length == 0)
            {
                Assert.True(DateTime.Now < end, "nothing was printed");
                System.Threading.Thread.Sleep(200);
            }
            System.Threading.Thread.Sleep(1000);
            string pdf = Directory.GetFiles(output, "*.pdf").Single();
            // For "Page size:      842 x 595 pts (A4)", dropping empty words and skipping two
            // leaves "842", "x" and "595". The page is landscape because 842 > 595.
            landscape = Run("pdfinfo", pdf).Split('\n').First(l => l.StartsWith("Page size:")).Split(' ').Where(w => w.Length > 0).Skip(2).Take(3)
                .Select(w => w).ToArray() is string[] size && double.Parse(size[0]) > double.Parse(size[2]);
            return Run("pdftotext", "-layout \"" + pdf + "\" -");
        }

        private static string Run(string program, string arguments)
        {
            // An argument string that starts with "-" is passed as it is, and anything else is
            // quoted as one path. Stdout is read to the end before WaitForExit, so a full pipe
            // cannot stall the child.
            ProcessStartInfo start = new ProcessStartInfo(program, arguments.StartsWith("-") ? arguments : "\"" + arguments + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process p = Process.Start(start))
            {
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        [Fact]
        public void PrintSendsTheScreenToThePrinter()
        {
            ui.Click("printToolStripMenuItem");
            bool landscape;
            string text = Printed(out landscape);
            Assert.Contains("TN3270 HOST STAND-IN", text);
            Assert.Contains("Type IND$FILE PUT or GET in Input to transfer a file.", text);
            Assert.False(landscape);
        }

        [Fact]
        public void ThePrintDialogShowsWhenThePreferenceAsksAndPageSetupTurnsThePage()
        {
            // The page setup handler picks radio_landscape. IsUnderlined turning true is the sign
            // the test waits on that landscape was taken.
            ui.OnDialog<Form>(d =>
            {
                Ui.Control<RadioButton>(d, "radio_landscape").Checked = true;
                d.AcceptButton.PerformClick();
            });
            ui.Click("pagesetupToolStripMenuItem");
            ui.WaitFor(f => f.IsUnderlined, "landscape to be chosen");
            ui.Do(f => f.ShowPrintDialog = true);
            bool shown = false;
            // With ShowPrintDialog on, the next form to open must be the print dialog; the handler
            // notes it and accepts.
            ui.OnDialog<Form>(d => { shown = true; d.AcceptButton.PerformClick(); });
            ui.Click("printToolStripMenuItem");
            bool landscape;
            Assert.Contains("TN3270 HOST STAND-IN", Printed(out landscape));
            Assert.True(shown);
            Assert.True(landscape);
        }

        [Fact]
        public void PrintPreviewShowsThePage()
        {
            PrintDocument document = ui.Field<PrintDocument>("printDocument");
            int pages = 0;
            // Only pages drawn under a preview controller are counted. Exactly one page must be
            // drawn, and the preview is then closed on the UI thread.
            document.PrintPage += (s, e) => { if (document.PrintController.IsPreview) pages++; };
            PrintPreviewDialog preview = null;
            ui.OnDialog<PrintPreviewDialog>(d => preview = d);
            ui.Click("printPreviewToolStripMenuItem");
            ui.WaitFor(f => pages == 1, "the page to be drawn for the preview");
            ui.Do(f => preview.Close());
        }
    }
}
