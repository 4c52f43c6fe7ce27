using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class TransferTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "transfer-" + Guid.NewGuid().ToString("N"));
        private readonly Host host;
        private readonly Ui ui;

        public TransferTests()
        {
            Directory.CreateDirectory(folder);
            host = new Host { Folder = Path.Combine(folder, "host") };
            host.Start();
            ui = new Ui();
            ui.Connect(host);
            Ready();
        }

        public void Dispose()
        {
            ui.Dispose();
            host.Dispose();
        }

        private void Ready()
        {
            // Besides WaitForScreen's checks, the send menu item must be enabled before a transfer
            // is started.
            ui.WaitFor(f => f.GetRowText(1).Contains("HOST STAND-IN") && f.Emulator.KeyboardLocked
                && ui.Field<ToolStripMenuItem>("sendFileToServerToolStripMenuItem").Enabled, "the keyboard to unlock");
        }

        /// <summary>Runs one transfer through the dialog as the user fills it in.</summary>
        private void Transfer(bool send, string local, string dataSet, bool text, bool crlf = false, bool append = false)
        {
            // Counting the finished transfers first lets the wait below spot this transfer's line
            // even though earlier transfers left their own.
            int done = host.Transcript.Count(l => l.StartsWith("ind$file message"));
            ui.OnDialog<SendChannel>(d =>
            {
                Ui.Control<TextBox>(d, "fileBox").Text = local;
                Ui.Control<TextBox>(d, "dataSetBox").Text = dataSet;
                Ui.Control<CheckBox>(d, "textBox").Checked = text;
                Ui.Control<CheckBox>(d, "crlfBox").Checked = crlf;
                Ui.Control<CheckBox>(d, "appendBox").Checked = append;
                Ui.Control<Button>(d, "startButton").PerformClick();
            });
            // Receiving opens the same SendChannel dialog, so one handler serves both directions.
            ui.Click(send ? "sendFileToServerToolStripMenuItem" : "receiveFileFromServerToolStripMenuItem");
            DateTime end = DateTime.Now.AddSeconds(30);
            while (host.Transcript.Count(l => l.StartsWith("ind$file message")) == done)
            {
                Assert.True(DateTime.Now < end, "the transfer did not end:\n" + string.Join("\n", host.Transcript));
                System.Threading.Thread.Sleep(50);
            }
            ui.WaitFor(f => Application.OpenForms.OfType<SendChannel>().Count() == 0, "the transfer dialog to close");
            Ready();
        }

        [Fact]
        public void ATextFileWithCrlfGoesUpAndComesBackTheSame()
        {
            string local = Path.Combine(folder, "report.txt");
            File.WriteAllText(local, "first line\r\nsecond line\r\n");
            Transfer(true, local, "USER.REPORT", text: true, crlf: true);
            // With crlf, the host copy has bare line feeds, so "first line\r\n" is stored as
            // "first line\n", and receiving with crlf restores the original bytes.
            Assert.Equal("first line\nsecond line\n", File.ReadAllText(Path.Combine(host.Folder, "USER.REPORT")));
            string back = Path.Combine(folder, "back.txt");
            Transfer(false, back, "USER.REPORT", text: true, crlf: true);
            Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(back));
        }

        [Fact]
        public void ABinaryFileGoesUpAndComesBackByteForByte_AndAppendAddsToTheLocalFile()
        {
            // The byte cast keeps the low eight bits: i = 37 gives 259, which is stored as 3.
            byte[] data = Enumerable.Range(0, 9000).Select(i => (byte)(i * 7)).ToArray();
            string local = Path.Combine(folder, "data.bin");
            File.WriteAllBytes(local, data);
            Transfer(true, local, "USER.DATA", text: false);
            string back = Path.Combine(folder, "back.bin");
            // Prefilling back with three bytes shows that the plain receive replaces the file,
            // while the append receive adds a second copy after it.
            File.WriteAllBytes(back, new byte[] { 1, 2, 3 });
            Transfer(false, back, "USER.DATA", text: false);
            Assert.Equal(data, File.ReadAllBytes(back));
            Transfer(false, back, "USER.DATA", text: false, append: true);
            Assert.Equal(data.Concat(data).ToArray(), File.ReadAllBytes(back));
        }

        [Fact]
        public void AMissingLocalFileIsReportedAndNothingIsSent()
        {
            ui.OnDialog<SendChannel>(d =>
            {
                Ui.Control<TextBox>(d, "fileBox").Text = Path.Combine(folder, "missing.txt");
                Ui.Control<TextBox>(d, "dataSetBox").Text = "USER.MISSING";
                Ui.Control<Button>(d, "startButton").PerformClick();
                d.Close();
            });
            ui.Click("sendFileToServerToolStripMenuItem");
            ui.WaitFor(f => ui.MessageTexts.Any(m => m.Contains("missing.txt")), "the message");
            // Gives a wrongly started transfer half a second to show up in the transcript before
            // checking that none did.
            System.Threading.Thread.Sleep(500);
            Assert.DoesNotContain(host.Transcript, l => l.Contains("ind$file"));
        }
    }
}
