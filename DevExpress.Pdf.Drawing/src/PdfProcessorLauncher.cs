/*
 * Starts a process for the given name and swallows any exception, so the caller is not told about
 * a failed launch.
 */
using System.Diagnostics;
using System.Security;

namespace DevExpress.Pdf.Drawing {
    public static class PdfProcessorLauncher {
        [SecuritySafeCritical]
        public static void Launch(string applicationName) {
            try {
                Process.Start(applicationName);
            }
            catch {
            }
        }
    }
}
