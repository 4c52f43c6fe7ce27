/*
 * Defines a delegate that takes a buffer and a length and returns a byte array.
 */
namespace Terminal
{
    public delegate byte[] BufferTransformHandler(byte[] buffer, int length);
}
