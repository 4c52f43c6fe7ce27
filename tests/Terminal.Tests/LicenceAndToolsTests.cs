using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class LicenceAndToolsTests : IDisposable
    {
        private readonly Host host = new Host();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "tools-" + Guid.NewGuid().ToString("N"));

        public LicenceAndToolsTests()
        {
            host.Start();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            host.Dispose();
        }

        [Fact]
        public void AKeyThatFailsTheCheckIsReportedKeptAndAboutShowsTheUnlicensedNotice()
        {
            using (Ui ui = new Ui())
            {
                ui.OnDialog<LicenseDialog>(d =>
                {
                    d.textBox1.Text = "Some Company";
                    d.textBox2.Text = "9999999";
                    Ui.Control<Button>(d, "okButton").PerformClick();
                });
                ui.Click("licenseToolStripMenuItem");
                ui.WaitFor(f => f.LicenseName == "Some Company", "the licence to be taken");
                ui.Do(f => typeof(TerminalForm).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0) }));
                ui.WaitFor(f => ui.MessageTexts.Any(m => m.Contains(AppStrings.Messages.fh())), "the failed-check message");
                bool notice = false;
                // About is expected to open LicenseDialog2 instead. The handler records that it
                // came and closes it so that the menu click returns.
                ui.OnDialog<LicenseDialog2>(d => { notice = true; d.Close(); });
                ui.Click("aboutToolStripMenuItem");
                ui.WaitFor(f => notice, "the unlicensed notice in place of About");
            }
            using (Ui ui = new Ui(fresh: false))
                Assert.Equal("9999999", ui.Get(f => f.LicenseKey));
        }

        [Fact]
        public void DetailsShowTheConfigFileAndTheProgram()
        {
            using (Ui ui = new Ui())
            {
                string config = null, program = null;
                // The handler reads both texts and closes the dialog. The first text must name an
                // existing file, and the second must equal the program's assembly location.
                ui.OnDialog<DetailsDialog>(d => { config = d.a.Text; program = d.A.Text; d.Close(); });
                ui.Click("detailsToolStripMenuItem");
                ui.WaitFor(f => program != null, "the details");
                Assert.True(File.Exists(config), config);
                Assert.Equal(typeof(TerminalForm).Assembly.Location, program);
            }
        }

        [Fact]
        public void TheTrafficLogDumpsWhatCrossesTheConnection()
        {
            string log = Path.Combine(folder, "traffic.log");
            using (Ui ui = new Ui())
            {
                ui.OnDialog<TrafficLogDialog>(d =>
                {
                    Ui.Control<CheckBox>(d, "logCheckBox").Checked = true;
                    Ui.Control<TextBox>(d, "fileBox").Text = log;
                    Ui.Control<Button>(d, "okButton").PerformClick();
                });
                ui.Click("logTrafficToolStripMenuItem");
                // The log is switched on and confirmed before connecting, so the traffic of the
                // connection itself is written.
                ui.WaitFor(f => f.LogEnabled, "the log to be switched on");
                ui.OnMessage("OK");
                ui.Connect(host);
                host.WaitFor("query reply");
                // The file is polled until it holds Messages.Ua(), and it must then also hold
                // Messages.tz().
                ui.WaitFor(f => File.Exists(log) && File.ReadAllText(log).Contains(AppStrings.Messages.Ua()), "the sent data in the log");
                Assert.Contains(AppStrings.Messages.tz(), File.ReadAllText(log));
            }
        }

        [Fact]
        public void AShortcutStartsThisProgramWithTheChosenSession()
        {
            string shortcut = Path.Combine(folder, "stand-in.lnk");
            using (Ui ui = new Ui())
            {
                ui.Do(f => { f.Sessions[2].InUse = true; f.Sessions[2].Name = "stand-in"; });
                ui.OnDialog<ShortcutsDialog>(d =>
                {
                    Ui.Control<TextBox>(d, "fileBox").Text = shortcut;
                    Ui.Control<Button>(d, "saveButton").PerformClick();
                });
                ui.Click("saveShortcutToolStripMenuItem");
                ui.WaitFor(f => File.Exists(shortcut), "the shortcut");
            }
            string[] lines = File.ReadAllLines(shortcut);
            Assert.Contains("TargetPath=" + typeof(TerminalForm).Assembly.Location, lines);
            Assert.Contains("Arguments=" + AppStrings.Messages.dt() + " \"stand-in\"", lines);
        }
    }
}
