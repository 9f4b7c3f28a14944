using System;
using System.IO;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Contains general extensions for an object
    /// </summary>
    public static class StreamX
    {
        /// <summary>
        /// Reads the entire <see cref="Stream"/> as <see cref="byte"/>[]
        /// </summary>
        /// <param name="stream"></param>
        /// <returns><see cref="byte"/>[]</returns>
        public static byte[] IReadAllBytes(this Stream stream)
        {
            // The stream must be seekable, since Length and Position are used. An empty stream
            // throws just like a null one.
            if (stream == null || stream.Length < 1)
            {
                throw new Exception("Stream is not defined");
            }

            // Reads from the start whatever the current position.
            stream.Position = 0;
            var buffer = new byte[(int)stream.Length];
            var offset = 0;
            int read;
            // Read may return fewer bytes than asked, so it loops until the buffer is full or the
            // stream ends.
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
            return buffer;
        }

        /// <summary>
        /// Writes the <see cref="Stream"/> value to a physical specified path
        /// </summary>
        /// <param name="stream"><see cref="Stream"/></param>
        /// <param name="path"><see cref="string"/></param>
        public static void IWrite(this Stream stream, string path)
        {
            // File.WriteAllBytes replaces any existing file at path.
            File.WriteAllBytes(path, stream.IReadAllBytes());
        }
    }
}
