/*
 * Declares an event-handler signature taking a sender and CustomizeToolStripAvailableEventArgs.
 */
using System.Windows.Forms;
namespace tn3270.toolstrip
{
    public delegate void SelectedToolStripChangedEventHandler(object sender, CustomizeToolStripAvailableEventArgs ctsea);

}
