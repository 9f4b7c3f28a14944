// L3 example: merges two PDFs and applies a template PDF (letterhead underlay) through PDFManager.
// Usage: PDFExample.exe [output folder]   (makes its own sample input PDFs in that folder)
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Renvivik.Utilities.PDF;

namespace PDFExample
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The first argument names the output folder, else "pdf-example-out" under the current
            // directory; it is made absolute so the printed paths are complete, and
            // CreateDirectory does nothing if it already exists.
            string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "pdf-example-out");
            Directory.CreateDirectory(folder);
            // Set before WriteSample creates any XFont, so the "Segoe WP" family those fonts ask
            // for can be resolved.
            GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.SegoeWpFontResolver();

            string reportA = Path.Combine(folder, "reportA.pdf");
            string reportB = Path.Combine(folder, "reportB.pdf");
            string template = Path.Combine(folder, "template.pdf");
            string merged = Path.Combine(folder, "merged.pdf");
            string templated = Path.Combine(folder, "templated.pdf");

            // The reports have 2 and 1 pages, so merged.pdf should report 3; the template has a
            // single page.
            WriteSample(reportA, "Report A", 2, false);
            WriteSample(reportB, "Report B", 1, false);
            WriteSample(template, "School letterhead", 1, true);

            // MergeFiles reports failure by returning false, and the program then exits with 1; it
            // returns 0 only after both output files are written.
            if (!PDFManager.MergeFiles("", new[] { reportA, reportB }, merged))
            {
                Console.WriteLine("merge failed");
                return 1;
            }
            Console.WriteLine("merged: " + merged + " (" + PageCount(merged) + " pages)");

            // The template is applied to the merged file's bytes, and the returned bytes are
            // written as they are; the printed page count can be set against the merged file's 3.
            byte[] result = PDFManager.ApplyPDFTemplate(template, File.ReadAllBytes(merged), folder);
            File.WriteAllBytes(templated, result);
            Console.WriteLine("templated: " + templated + " (" + PageCount(templated) + " pages)");
            return 0;
        }

        private static int PageCount(string file)
        {
            // Import mode opens the file just to read its pages.
            return PdfReader.Open(file, PdfDocumentOpenMode.Import).PageCount;
        }

        // A template page is a letterhead band at the top and a footer band; a report page is text in the body.
        private static void WriteSample(string file, string title, int pages, bool isTemplate)
        {
            PdfDocument doc = new PdfDocument();
            XFont big = new XFont("Segoe WP", 20);
            XFont small = new XFont("Segoe WP", 12);
            for (int i = 1; i <= pages; i++)
            {
                PdfPage page = doc.AddPage();
                using (XGraphics gfx = XGraphics.FromPdfPage(page))
                {
                    double w = page.Width.Point, h = page.Height.Point;
                    if (isTemplate)
                    {
                        // XGraphics measures in points from the top-left corner, y growing
                        // downward: an 80-point band at the top and a 40-point band at the bottom
                        // edge.
                        gfx.DrawRectangle(XBrushes.SteelBlue, 0, 0, w, 80);
                        gfx.DrawString(title, big, XBrushes.White, new XPoint(40, 50));
                        gfx.DrawRectangle(XBrushes.LightGray, 0, h - 40, w, 40);
                        gfx.DrawString("Template footer", small, XBrushes.Black, new XPoint(40, h - 15));
                    }
                    else
                    {
                        // Report content spans y 160 to 400, so on any page taller than 440 points
                        // it sits clear of both template bands once the two are combined.
                        gfx.DrawString(title + " - page " + i, big, XBrushes.Black, new XPoint(60, 160));
                        gfx.DrawRectangle(XPens.DarkRed, 60, 200, w - 120, 200);
                    }
                }
            }
            // Save writes the file, replacing one left by an earlier run.
            doc.Save(file);
        }
    }
}
