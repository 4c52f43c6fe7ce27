/*
 * Defines a delegate type that takes one string message and returns nothing.
 */
namespace Terminal
{
    public delegate void MessageHandler(string message);
}
