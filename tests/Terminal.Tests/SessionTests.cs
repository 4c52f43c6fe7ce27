/*
 * Checks session handling through the main window: creating a session in the connect dialog,
 * choosing saved sessions from the File menu, disconnecting, auto-login, exiting when the host
 * ends the session, and the close confirmation. Dialog and message handlers are queued on Ui
 * before the click that opens them, because Click and Begin return at once and Ui's idle handler
 * gives each new modal form to the first queued handler. Connections are counted from the host's
 * transcript, which spans every Ui a test opens against the same Host.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class SessionTests : IDisposable
    {
        private readonly Host host = new Host();

        public SessionTests()
        {
            host.Start();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        private int Connects()
        {
            // Counts transcript lines that are exactly "connect"; the tests that open a second Ui
            // on the same host expect this count to reach two.
            return host.Transcript.Count(line => line == "connect");
        }

        private void WaitForConnects(int count)
        {
            // Polls every 50 ms for up to 15 seconds, failing with the count the host did reach.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (Connects() < count)
            {
                Assert.True(DateTime.Now < end, "the host saw " + Connects() + " connections, not " + count);
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void ASessionMadeInTheManagerConnectsAndAsDefaultHostConnectsAgainAtTheNextStart()
        {
            using (Ui ui = new Ui())
            {
                // Queued before the menu click so the modal ConnectDialog is filled and submitted
                // as soon as it opens.
                ui.OnDialog<ConnectDialog>(d =>
                {
                    Ui.Control<TextBox>(d, "nameBox").Text = "stand-in";
                    Ui.Control<TextBox>(d, "addressBox").Text = "127.0.0.1";
                    Ui.Control<TextBox>(d, "portBox").Text = host.Port.ToString();
                    Ui.Control<Button>(d, "connectButton").PerformClick();
                });
                ui.Click("newSessionToolStripMenuItem");
                host.WaitFor("query reply");
            }
            // fresh: false skips the settings reset, so the second start sees the session saved by
            // the first, and its connecting on its own brings the host's connect count to two.
            using (Ui ui = new Ui(fresh: false))
            {
                Assert.Equal("stand-in", ui.Get(f => f.Sessions[0].Name));
                WaitForConnects(2);
            }
        }

        [Fact]
        public void TheFileMenuListsTheSessionsAndConnectsTheOneChosen_DisconnectEndsIt()
        {
            using (Ui ui = new Ui())
            {
                ui.Do(f =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        f.Sessions[i].InUse = true;
                        f.Sessions[i].Name = "session " + i;
                        f.Sessions[i].Address = i == 0 ? "127.0.0.2" : "127.0.0.1";
                        f.Sessions[i].Port = host.Port;
                    }
                });
                // The File menu is clicked first, as a user opens it, and the Connect submenu's
                // items are read only after that.
                ui.Do(f => ui.Field<ToolStripMenuItem>("fileToolStripMenuItem1").PerformClick());
                ToolStripItem second = ui.Get(f => ui.Field<ToolStripMenuItem>("connectToolStripMenuItem").DropDownItems[1]);
                Assert.Equal("session 1", second.Text);
                ui.Begin(f => second.PerformClick());
                host.WaitFor("query reply");
                ui.WaitFor(f => ui.Field<ToolStripMenuItem>("disconnectToolStripMenuItem").Enabled, "Disconnect to be offered");
                ui.Click("disconnectToolStripMenuItem");
                host.WaitFor("closed");
                ui.WaitFor(f => !f.Connection.IsConnected(), "the disconnect");
            }
        }

        [Fact]
        public void WithTheRestrictedAndHostSwitchesFileConnectReachesTheSwitchHostNotASavedSession()
        {
            using (Ui ui = new Ui())
            {
                ui.Do(f =>
                {
                    f.Sessions[0].InUse = true;
                    f.Sessions[0].Name = "saved";
                    f.Sessions[0].Address = "127.0.0.1";
                    f.Sessions[0].Port = 1;
                    // what do_command_parameters leaves for "dn dv 127.0.0.1 ds PORT"
                    System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    typeof(TerminalForm).GetField("command_flag_R", hidden).SetValue(f, true);
                    typeof(TerminalForm).GetField("command_string_H", hidden).SetValue(f, "127.0.0.1");
                    typeof(TerminalForm).GetField("command_string_P", hidden).SetValue(f, host.Port.ToString());
                });
                ui.Do(f => ui.Field<ToolStripMenuItem>("fileToolStripMenuItem1").PerformClick());
                ui.Click("connectToolStripMenuItem");
                host.WaitFor("query reply");
                // The session used is slot 19, not the saved session's slot 0.
                Assert.Equal(19, ui.Get(f => f.CurrentSessionIndex));
            }
        }

        [Fact]
        public void AutoLoginTypesUserAndPasswordIntoTheFirstScreenAndSendsEnter()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host, edit: s => { s[0].AutoLogin = true; s[0].AutoUser = "ibm"; s[0].AutoPassword = "pw42"; });
                Assert.Contains("Input='ibm' Password='pw42'", host.WaitFor("in ENTER"));
            }
        }

        [Fact]
        public void WhenTheHostEndsTheSessionTheProgramExitsOnlyIfTheSessionSaysSo()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                host.WaitFor("query reply");
                System.Threading.Thread.Sleep(2500);
                host.Disconnect();
                // At least two collected messages are needed here, and then Ended(500) must be
                // false: the window stays open after the host disconnects.
                ui.WaitFor(f => ui.MessageTexts.Count > 1, "the session-ended message");
                Assert.False(ui.Ended(500));
            }
            using (Ui ui = new Ui())
            {
                ui.Connect(host, edit: s => s[0].ExitOnSession = true);
                // The count includes the first Ui's connection to this same host, so two means the
                // new session has connected.
                WaitForConnects(2);
                host.WaitFor("query reply");
                System.Threading.Thread.Sleep(2500);
                host.Disconnect();
                ui.AssertEnded();
            }
        }

        [Fact]
        public void ClosingAConnectedSessionAsksFirstWhenTheSessionSaysSo()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host, edit: s => s[0].ConfirmExit = true);
                host.WaitFor("query reply");
                // Answers the close question with No; the form must stay open and connected, and
                // the Yes queued next lets the second Close end the program.
                ui.OnMessage("No");
                // Begin returns at once, leaving the test thread free to wait while the question
                // is up.
                ui.Begin(f => f.Close());
                ui.WaitFor(f => ui.MessageTexts.Count > 1, "the question");
                Assert.False(ui.Ended(1000));
                Assert.True(ui.Get(f => f.Connection.IsConnected()));
                ui.OnMessage("Yes");
                ui.Begin(f => f.Close());
                ui.AssertEnded();
            }
        }

        [Fact]
        public void AnEmptyHostIsRefusedWithAMessageAndNoConnection()
        {
            using (Ui ui = new Ui())
            {
                ui.OnDialog<ConnectDialog>(d =>
                {
                    Ui.Control<TextBox>(d, "addressBox").Text = "";
                    Ui.Control<Button>(d, "connectButton").PerformClick();
                    // The handler closes the dialog itself after the refused attempt.
                    d.Close();
                });
                ui.Click("newSessionToolStripMenuItem");
                ui.WaitFor(f => ui.MessageTexts.Count > 1, "the refusal");
                Assert.False(ui.Get(f => f.Connection.IsConnected()));
            }
        }
    }
}
