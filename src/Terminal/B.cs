/*
 * Defines delegate shapes for writing part of a byte buffer and for passing a whole byte array.
 */
namespace Terminal {
    public delegate void WriteBufferHandler(byte[] buffer, int offset, int count);
    public delegate void DataHandler(byte[] data);
}
