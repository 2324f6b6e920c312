/*
 * Copies one stream into another in 2048-byte chunks until Read returns 0, and returns the total
 * number of bytes written.
 */
using System.IO;

public static class CompressionDeflateStream
{
    
    public static long CopyTo(this Stream source, Stream destination)
    {
        byte[] buffer = new byte[2048];
        int bytesRead;
        long totalBytes = 0;
        while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
        {
            destination.Write(buffer, 0, bytesRead);
            totalBytes += bytesRead;
        }
        
        return totalBytes;
    }
}
