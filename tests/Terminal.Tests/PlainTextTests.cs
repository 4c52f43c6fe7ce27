/*
 * Against a Host started with Nvt set, the terminal must act as a plain-text terminal. The host's
 * banner shows on row 1, the host logs the line "abc" after Return, and it echoes the line on row
 * 3.
 */
using System;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class PlainTextTests : IDisposable
    {
        private readonly Host host = new Host { Nvt = true };

        public PlainTextTests()
        {
            host.Start();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        [Fact]
        public void AHostThatNegotiatesNo3270GetsEachKeyAndShowsItsAnswer()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                ui.WaitFor(f => f.GetRowText(1).Contains("plain text"), "the host's banner");
                ui.Type("abc");
                ui.Key(Keys.Return);
                host.WaitFor("line 'abc'");
                ui.WaitFor(f => f.GetRowText(3).Contains("YOU TYPED: abc"), "the echoed line");
            }
        }
    }
}
