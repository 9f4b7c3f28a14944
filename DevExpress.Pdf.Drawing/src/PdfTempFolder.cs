/*
 * Creates a new folder with a random name under the system temp path and returns its path with a
 * trailing backslash. A new random name is tried while the chosen folder already exists.
 */
using System.IO;

namespace DevExpress.Pdf.Drawing {
    public static class PdfTempFolder {
        static string tempPath = Path.GetTempPath();
        public static string Create() {
            string tempFolder;
            do
                tempFolder = tempPath + Path.GetRandomFileName() + @"\";
            while (Directory.Exists(tempFolder));
            Directory.CreateDirectory(tempFolder);
            return tempFolder;
        }
    }
}
