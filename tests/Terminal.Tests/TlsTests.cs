using System;
using HostStandIn;
using Xunit;

namespace Terminal.Tests
{
    public class TlsTests : IDisposable
    {
        /// <summary>
        /// Port 0 is the usual request for a free port. Connect reads TlsPort after Start.
        /// </summary>
        private readonly Host host = new Host { TlsPort = 0 };

        public TlsTests()
        {
            host.Start();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        [Fact]
        public void WithoutTheCertificateCheckTheSelfSignedHostConnects()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host, tls: true);
                host.WaitFor("tls Tls12");
                ui.WaitFor(f => f.GetRowText(1).Contains("TLS"), "the host's screen over TLS");
            }
        }

        [Fact]
        public void WithTheCertificateCheckTheSelfSignedHostIsRefused()
        {
            using (Ui ui = new Ui())
            {
                // With the check on, the self-signed certificate is refused, and the host sees the
                // connection close.
                ui.Connect(host, tls: true, edit: s => s[0].Certificate = true);
                host.WaitFor("closed");
                ui.WaitFor(f => ui.MessageTexts.Count > 1, "the refusal message");
                Assert.False(ui.Get(f => f.Connection.IsConnected()));
            }
        }
    }
}
