/*
 * Defines an event-style delegate that takes a sender object and CustomizeEventArgs.
 */
namespace Terminal
{
    public delegate void ChangedHandler(object sender, CustomizeEventArgs e);
}
