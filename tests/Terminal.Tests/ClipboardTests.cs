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
        public void TheCameraButtonCopiesTheScreenAsAnImage()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(host);
                ui.WaitForScreen();
                ui.Do(f => Clipboard.Clear());
                Assert.False(ui.Get(f => Clipboard.ContainsImage()));
                ui.Do(f => ui.Field<ToolStripButton>("cameraToolStripButton").PerformClick());
                ui.WaitFor(f => Clipboard.ContainsImage(), "an image on the clipboard");
            }
        }
    }
}
