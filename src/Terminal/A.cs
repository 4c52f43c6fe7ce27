/*
 * Defines delegate shapes for writing a named byte range and reporting error text.
 */
namespace Terminal {
    
    
    public delegate void WriteChunkHandler(string name, byte[] buffer, int offset, int count);
    public delegate void ErrorHandler(string message);
}
