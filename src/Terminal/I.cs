/*
 * Defines a delegate type that takes no arguments and returns nothing.
 */
namespace Terminal
{
    public delegate void CompletedHandler();
}
