/*
 * Holds the picture stream and file name for a picture-insert command. Either pass both to the
 * two-argument constructor, or use the empty constructor and set the properties afterwards.
 */
using System.IO;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class InsertPictureCommandParameters {
        public InsertPictureCommandParameters() {
        }
        public InsertPictureCommandParameters(Stream stream, string fileName) {
            Stream = stream;
            FileName = fileName;
        }
        public Stream Stream { get; set; }
        public string FileName { get; set; }
    }
}
