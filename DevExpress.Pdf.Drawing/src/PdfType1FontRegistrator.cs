/*
 * Registers a Type 1 PDF font with GDI as a private font resource by writing it out as a .pfm/.pfb
 * pair in the storage's font folder. The first registration names the pair from a new GUID and
 * caches the font name returned by the file creator, so later registrations reuse the same files.
 * Dispose, or the finalizer, deletes both files.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing.Text;
using DevExpress.Pdf.Interop;
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    public class PdfType1FontRegistrator : PdfFontRegistrator {
        /// <summary>
        /// Best-effort delete: empty names are skipped and any exception is swallowed, so cleanup
        /// from Dispose and the finalizer cannot throw.
        /// </summary>
        static void DeleteFontFile(string fileName) {
            if (!string.IsNullOrEmpty(fileName)) {
                try {
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                } catch {
                }
            }
        }

        readonly PdfFontStorage fontStorage;
        readonly PdfFont font;
        readonly PdfType1FontProgramFacade fontProgram;
        string pfmFileName;
        string pfbFileName;
        string fontResourceName;
        string fontName;

        public PdfType1FontRegistrator(PdfFontStorage fontStorage, PdfFont font, PdfType1FontProgramFacade fontProgram)
            : base(font) {
            this.fontStorage = fontStorage;
            this.font = font;
            this.fontProgram = fontProgram;
        }

        ~PdfType1FontRegistrator() {
            Dispose(false);
        }

        [System.Security.SecuritySafeCritical]
        void PerformUnregister() {
            Gdi32Interop.RemoveFontResourceEx(fontResourceName, FontCharacteristics.FR_PRIVATE, IntPtr.Zero);
        }

        [System.Security.SecuritySafeCritical]
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            DeleteFontFile(pfmFileName);
            DeleteFontFile(pfbFileName);
        }

        [System.Security.SecuritySafeCritical]
        protected override string PerformRegister() {
            if (string.IsNullOrEmpty(fontName)) {
                string fontFileName = fontStorage.FontFolderName + Guid.NewGuid().ToString();
                pfmFileName = fontFileName + ".pfm";
                pfbFileName = fontFileName + ".pfb";
                // GDI takes a Type 1 font as its metrics and outline file paths joined by '|';
                // this one string is passed to both the add and remove calls.
                fontResourceName = pfmFileName + "|" + pfbFileName;
                fontName = PdfType1FontFileCreator.CreateType1FontFiles(font, fontProgram, pfmFileName, pfbFileName);
            }
            // AddFontResourceEx returns the number of fonts added; zero means failure and yields
            // null instead of the cached name.
            return Gdi32Interop.AddFontResourceEx(fontResourceName, FontCharacteristics.FR_PRIVATE, IntPtr.Zero) == 0 ? null : fontName;
        }

        public override void Unregister() {
            // An empty fontName means no files were ever written, so there is no resource to
            // remove.
            if (!string.IsNullOrEmpty(fontName))
                PerformUnregister();
        }
    }
}
