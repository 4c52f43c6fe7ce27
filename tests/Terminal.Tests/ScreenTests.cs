using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class ScreenTests : IDisposable
    {
        private readonly Host host = new Host();

        public ScreenTests()
        {
            host.Start();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        [Fact]
        public void ConnectsShowsTheScreenAndSendsTypedFieldsWithEnter()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                host.WaitFor("query reply");
                ui.WaitForScreen();
                // Type sends each character as a KeyDown of its upper-case key code plus a
                // KeyPress of the character itself, and Key(Keys.Tab) adds a '\t' KeyPress, which
                // moves input to the second field.
                ui.Type("hello");
                ui.Key(Keys.Tab);
                ui.Type("secret");
                ui.Key(Keys.Return);
                // The host's ENTER line must carry both fields, the one typed after the Tab being
                // the password.
                Assert.Contains("Input='hello' Password='secret'", host.WaitFor("in ENTER"));
                ui.WaitFor(f => f.GetRowText(11).Contains("INPUT: 'hello'"), "the host's answer");
            }
        }

        [Fact]
        public void AidKeysAttnAndSysReqReachTheHost()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                ui.WaitForScreen();
                ui.Key(Keys.F3);
                host.WaitFor("in PF3");
                // Waits until Emulator.KeyboardLocked reads true, the same state WaitForScreen
                // requires, before the next key is pressed.
                ui.WaitFor(f => f.Emulator.KeyboardLocked, "the keyboard to unlock");
                ui.Key(Keys.F5, '\0');
                host.WaitFor("in PF5");
                ui.WaitFor(f => f.Emulator.KeyboardLocked, "the keyboard to unlock");
                ui.Do(f => ui.Field<ToolStripButton>("pa1ToolStripButton").PerformClick());
                host.WaitFor("in PA1");
                ui.WaitFor(f => f.Emulator.KeyboardLocked, "the keyboard to unlock");
                // The keyboard's PA1 key does what F10 is given.
                ui.Key(Keys.Pa1, '\0');
                host.WaitFor("in PF10");
                ui.WaitFor(f => f.Emulator.KeyboardLocked, "the keyboard to unlock");
                ui.Do(f => ui.Field<ToolStripButton>("attnToolStripButton").PerformClick());
                host.WaitFor("in ATTN");
                ui.Do(f => ui.Field<ToolStripButton>("sysreqToolStripButton").PerformClick());
                host.WaitFor("in SYSREQ");
                ui.WaitFor(f => f.Emulator.KeyboardLocked, "the keyboard to unlock");
                ui.Do(f => ui.Field<ToolStripButton>("clearToolStripButton").PerformClick());
                host.WaitFor("in CLEAR");
            }
        }

        [Fact]
        public void Tn3270eSessionAsksForItsLuNameAndShowsIt()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host, edit: s => { s[0].UseTn3270e = true; s[0].LuName = "TERM0042"; });
                Assert.Contains("lu TERM0042", host.WaitFor("tn3270e type"));
                ui.WaitForScreen();
                ui.WaitFor(f => ui.Field<ToolStripStatusLabel>("status_luname").Text == "TERM0042", "the LU name in the status bar");
                ui.Key(Keys.Return);
                host.WaitFor("in ENTER");
            }
        }

        [Fact]
        public void ANoOpAndALongSubnegotiationFromTheHostAreTakenAsTelnet()
        {
            // A host played here byte by byte.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port; the Ui connects to it through a Host object
            // that only carries that port and is never started.
            listener.Start();
            try
            {
                using (Ui ui = new Ui())
                {
                    ui.Connect(new Host { Port = ((IPEndPoint)listener.LocalEndpoint).Port });
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        // A stalled read throws after 15 seconds instead of hanging the test.
                        stream.ReadTimeout = 15000;
                        // IAC DO TERMINAL-TYPE, IAC NOP, an SB of 100 bytes, IAC SB TERMINAL-TYPE SEND IAC SE
                        List<byte> host = new List<byte> { 255, 253, 24, 255, 241, 255, 250, 99 };
                        host.AddRange(Enumerable.Repeat((byte)'A', 100));
                        host.AddRange(new byte[] { 255, 240, 255, 250, 24, 1, 255, 240 });
                        stream.Write(host.ToArray(), 0, host.Count);
                        List<byte> answer = new List<byte>();
                        // Reads until the reply ends in IAC SE (255 240); the count guard needs at
                        // least seven bytes, the length of the prefix compared below.
                        while (!(answer.Count > 6 && answer[answer.Count - 2] == 255 && answer[answer.Count - 1] == 240))
                            answer.Add((byte)stream.ReadByte());
                        // IAC WILL TERMINAL-TYPE, then IAC SB TERMINAL-TYPE IS ... IAC SE and nothing else
                        Assert.Equal(new byte[] { 255, 251, 24, 255, 250, 24, 0 }, answer.Take(7));
                    }
                }
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void KeepAliveSendsATimingMark()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host, edit: s => s[0].SendKeepAlive = true);
                ui.WaitForScreen();
                // Passes a longer wait than the other host.WaitFor calls, which rely on its
                // default.
                host.WaitFor("timing mark answered", 20000);
            }
        }
    }
}
