using System;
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
                ui.WaitFor(f => f.GetRowText(1).Contains("HOST STAND-IN"), "the host's screen");
                ui.Type("hello");
                ui.Key(Keys.Tab);
                ui.Type("secret");
                ui.Key(Keys.Return);
                Assert.Contains("Input='hello' Password='secret'", host.WaitFor("in ENTER"));
            }
        }
    }
}
