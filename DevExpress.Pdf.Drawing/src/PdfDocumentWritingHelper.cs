/*
 * Saves a PDF document either to a file path or to a caller-supplied stream. When the target file
 * already exists, the path overload writes to a temporary file first. It then disposes the stream
 * the document was loaded from and copies the result over the target. Unless detachStream is set,
 * it reopens the saved file for reading and updates the document's objects to use it. With
 * detachStream, all object slots are resolved while the written stream is still open, and only the
 * permission flags are refreshed.
 */
using System;
using System.IO;

using DevExpress.Pdf.Localization;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    /// <summary>
    /// Wraps any failure that happens after the previous document stream was disposed, which lets
    /// callers tell a failed overwrite apart from a failed write.
    /// </summary>
    public class PdfFileOverwriteException : Exception {
        public PdfFileOverwriteException(Exception e) : base(string.Empty, e) { }
    }
    public static class PdfDocumentWritingHelper {
        public static FileStream Write(string path, PdfDocument document, PdfSaveOptions options, bool detachStream, Stream previousDocumentStream) {
            bool overwrite = File.Exists(path);
            string intemediatePath = overwrite ? Path.GetTempFileName() : path;
            FileStream result = null;
            try {
                PdfObjectCollection objects;
                using (FileStream stream = new FileStream(intemediatePath, FileMode.Create, FileAccess.ReadWrite)) {
                    objects = PdfDocumentWriter.Write(stream, document, options);
                    if(detachStream)
                        document.DocumentCatalog.Objects.ResolveAllSlots();
                }
                // The loaded document's stream is released before the copy; after this point the
                // document depends on the new file or on its resolved slots.
                if(previousDocumentStream != null)
                    previousDocumentStream.Dispose();
                try {
                    if(overwrite)
                        File.Copy(intemediatePath, path, true);
                    if(!detachStream) {
                        document.UpdateObjects(objects);
                        result = new FileStream(path, FileMode.Open, FileAccess.Read);
                        objects.UpdateStream(result);
                    }
                    else
                        document.UpdatePermissionFlags(objects);
                    return result;
                }
                catch (Exception e) {
                    throw new PdfFileOverwriteException(e);
                }
            }
            catch {
                if (result != null) {
                    result.Dispose();
                    result = null;
                }
                // For a new path, the partly written target file is deleted; for an overwrite, the
                // finally block removes the temporary file instead.
                if (!overwrite) {
                    try {
                        File.Delete(intemediatePath);
                    }
                    catch {
                    }
                }
                throw;
            }
            finally {
                if (overwrite) {
                    try {
                        File.Delete(intemediatePath);
                    }
                    catch {
                    }
                }
            }
        }
        public static void Write(Stream stream, PdfDocument document, PdfSaveOptions options, bool detachStream) {
            PdfDocumentCatalog documentCatalog = document.DocumentCatalog;
            PdfObjectCollection objects = documentCatalog.Objects;
            PdfDocumentStream documentStream = objects.DocumentStream;
            // Saving into the same stream the document is being read from is rejected.
            if (documentStream != null && stream == documentStream.Stream)
                throw new ArgumentException(PdfCoreLocalizer.GetString(PdfCoreStringId.ExceptionContentOfProcessedDocumentCanNotBeSaved), "stream");
            // A signature, or keeping the document attached to the stream, means the output will
            // be read back. In that case the stream must be readable as well as seekable and
            // writable.
            bool someoneNeedReading = options.Signature != null || !detachStream;
            if (someoneNeedReading && !stream.CanRead)
                throw new ArgumentException(PdfCoreLocalizer.GetString(PdfCoreStringId.ExceptionStreamMustBeSeekableAndReadable), "stream");
            if (!stream.CanSeek || !stream.CanWrite)
                throw new ArgumentException(someoneNeedReading ? PdfCoreLocalizer.GetString(PdfCoreStringId.ExceptionStreamMustBeSeekableAndReadable) : PdfCoreLocalizer.GetString(PdfCoreStringId.ExceptionStreamMustBeWritable), "stream");
            objects = PdfDocumentWriter.Write(stream, document, options);
            if (detachStream) {
                documentCatalog.Objects.ResolveAllSlots();
                document.UpdatePermissionFlags(objects);
            }
            else
                document.UpdateObjects(objects);
        }
    }
}
