/*
 * Defines a parameterless delegate type, ResetHandler, that returns nothing.
 */
namespace Terminal
{
    public delegate void ResetHandler();
}
