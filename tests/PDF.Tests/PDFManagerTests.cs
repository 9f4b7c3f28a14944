/*
 * Each test gets its own work folder in the temp directory, created in the constructor and deleted
 * with its contents in Dispose. xUnit builds a new instance for each test, so no files are shared
 * between tests. Sample writes small PDFsharp documents for the tests to merge with
 * PDFManager.MergeFiles and overlay with ApplyPDFTemplate. The tests then check page counts, the
 * form resources on each page, and which files remain.
 */
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Renvivik.Utilities.PDF;
using Xunit;

namespace PDF.Tests
{
    public class PDFManagerTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so concurrent runs never share a
        /// folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PDF.Tests." + Guid.NewGuid().ToString("N"));

        public PDFManagerTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // A recursive delete removes the sample and output files along with the folder.
            Directory.Delete(folder, true);
        }

        private string Sample(string name, int pages, XBrush brush)
        {
            string file = Path.Combine(folder, name);
            PdfDocument doc = new PdfDocument();
            for (int i = 0; i < pages; i++)
            {
                PdfPage page = doc.AddPage();
                using (XGraphics gfx = XGraphics.FromPdfPage(page))
                {
                    // Each page's rectangle moves 40 points down per index: page 0 at y 50, page 1
                    // at y 90.
                    gfx.DrawRectangle(brush, 50, 50 + 40 * i, 200, 30);
                }
            }
            doc.Save(file);
            return file;
        }

        [Fact]
        public void MergeTwoPdfsThenApplyTemplate_GivesOneTemplatedPagePerSourcePage()
        {
            string a = Sample("a.pdf", 2, XBrushes.Red);
            string b = Sample("b.pdf", 1, XBrushes.Green);
            string template = Sample("template.pdf", 1, XBrushes.Blue);
            string merged = Path.Combine(folder, "merged.pdf");

            Assert.True(PDFManager.MergeFiles("", new[] { a, b }, merged));
            // Import mode is enough to count pages: 2 from a plus 1 from b gives 3.
            Assert.Equal(3, PdfReader.Open(merged, PdfDocumentOpenMode.Import).PageCount);

            byte[] result = PDFManager.ApplyPDFTemplate(template, File.ReadAllBytes(merged), folder);

            PdfDocument output = PdfReader.Open(new MemoryStream(result), PdfDocumentOpenMode.Import);
            Assert.Equal(3, output.PageCount);
            foreach (PdfPage page in output.Pages)
            {
                // The template page is the underlay; the source page is drawn over it as a form.
                PdfDictionary xobjects = page.Resources.Elements.GetDictionary("/XObject");
                Assert.NotNull(xobjects);
                Assert.NotEmpty(xobjects.Elements);
            }
            // The temporary file in the work folder is removed.
            Assert.Equal(4, Directory.GetFiles(folder).Length);
        }

        [Fact]
        public void MergeFiles_WithAMissingInput_MergesNothing()
        {
            string a = Sample("a.pdf", 1, XBrushes.Red);
            string merged = Path.Combine(folder, "merged.pdf");

            // missing.pdf is never created, so the merge reports false and writes no output file.
            Assert.False(PDFManager.MergeFiles("", new[] { a, Path.Combine(folder, "missing.pdf") }, merged));
            Assert.False(File.Exists(merged));
        }
    }
}
