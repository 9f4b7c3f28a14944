// Stand-in for the Debenu Quick PDF Library 11.15 DLL edition wrapper (outside code that can't be had: a native
// Windows DLL). Only the members Renvivik.Utilities.PDF.PDFManager calls, handing on to PDFsharp 6.2.4:
// documents and pages are numbered from 1, coordinates are points from the page's bottom-left corner, and
// functions answer 1 for success and 0 for failure as the library does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DebenuPDFLibraryDLL1115
{
    public class PDFLibrary
    {
        private readonly DLL dll;
        private readonly int instanceID;

        private readonly Dictionary<int, PdfDocument> documents = new Dictionary<int, PdfDocument>();
        private readonly Dictionary<int, XPdfForm> capturedPages = new Dictionary<int, XPdfForm>();
        private readonly Dictionary<string, List<string>> fileLists = new Dictionary<string, List<string>>();
        private int lastID;
        private int selectedDocumentID;
        private int selectedPage;

        public PDFLibrary() : this("DebenuPDFLibraryDLL1115.dll")
        {
        }

        public PDFLibrary(string dllFileName)
        {
            dll = new DLL(dllFileName);
            instanceID = dll.CreateLibrary();
        }

        public int LoadFromFile(string fileName, string password)
        {
            if (!File.Exists(fileName)) return 0;
            return LoadFromString(File.ReadAllBytes(fileName), password);
        }

        public int LoadFromString(byte[] source, string password)
        {
            try
            {
                PdfDocument doc = PdfReader.Open(new MemoryStream(source), password ?? string.Empty, PdfDocumentOpenMode.Modify);
                int id = ++lastID;
                documents[id] = doc;
                selectedDocumentID = id;
                selectedPage = 1;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int SelectedDocument() { return selectedDocumentID; }

        public int SelectDocument(int documentID)
        {
            if (!documents.ContainsKey(documentID)) return 0;
            selectedDocumentID = documentID;
            selectedPage = 1;
            return 1;
        }

        public int PageCount()
        {
            PdfDocument doc = Selected();
            return doc == null ? 0 : doc.PageCount;
        }

        public int SelectPage(int pageNumber)
        {
            PdfDocument doc = Selected();
            if (doc == null || pageNumber < 1 || pageNumber > doc.PageCount) return 0;
            selectedPage = pageNumber;
            return 1;
        }

        public double PageWidth()
        {
            PdfPage page = SelectedPdfPage();
            return page == null ? 0 : page.Width.Point;
        }

        public double PageHeight()
        {
            PdfPage page = SelectedPdfPage();
            return page == null ? 0 : page.Height.Point;
        }

        /// <summary>Inserts blank pages, as large as the page before them, before StartPage.</summary>
        public int InsertPages(int startPage, int pageCount)
        {
            PdfDocument doc = Selected();
            if (doc == null || startPage < 1 || startPage > doc.PageCount + 1) return 0;
            PdfPage sizeFrom = doc.Pages[Math.Max(0, startPage - 2)];
            for (int i = 0; i < pageCount; i++)
            {
                PdfPage blank = doc.Pages.Insert(startPage - 1 + i);
                blank.Width = sizeFrom.Width;
                blank.Height = sizeFrom.Height;
            }
            return pageCount < 0 ? 0 : pageCount;
        }

        /// <summary>Copies pages StartPage..EndPage RepeatCount times, the copies following EndPage.</summary>
        public int ClonePages(int startPage, int endPage, int repeatCount)
        {
            PdfDocument doc = Selected();
            if (doc == null || startPage < 1 || endPage < startPage || endPage > doc.PageCount) return 0;
            if (repeatCount <= 0) return 1;
            PdfDocument copy = ImportCopy(selectedDocumentID);
            doc = Selected();
            int insertAt = endPage;
            for (int r = 0; r < repeatCount; r++)
            {
                for (int p = startPage; p <= endPage; p++)
                {
                    doc.Pages.Insert(insertAt++, copy.Pages[p - 1]);
                }
            }
            return 1;
        }

        /// <summary>Appends the pages of another document to the selected one; the other document is removed.</summary>
        public int MergeDocument(int documentID)
        {
            PdfDocument doc = Selected();
            PdfDocument other;
            if (doc == null || documentID == selectedDocumentID || !documents.TryGetValue(documentID, out other)) return 0;
            PdfDocument copy = ImportCopy(documentID);
            foreach (PdfPage page in copy.Pages)
            {
                doc.AddPage(page);
            }
            documents.Remove(documentID);
            return 1;
        }

        /// <summary>Turns a page of the selected document into a captured page for DrawCapturedPage and removes it.</summary>
        public int CapturePage(int pageNumber)
        {
            PdfDocument doc = Selected();
            if (doc == null || pageNumber < 1 || pageNumber > doc.PageCount || doc.PageCount < 2) return 0;
            PdfDocument single = new PdfDocument();
            single.AddPage(ImportCopy(selectedDocumentID).Pages[pageNumber - 1]);
            doc = Selected();
            MemoryStream ms = new MemoryStream();
            single.Save(ms, false);
            ms.Position = 0;
            XPdfForm form = XPdfForm.FromStream(ms);
            doc.Pages.RemoveAt(pageNumber - 1);
            if (selectedPage > doc.PageCount) selectedPage = doc.PageCount;
            int id = ++lastID;
            capturedPages[id] = form;
            return id;
        }

        /// <summary>Draws a captured page on the selected page; Top is measured from the page's bottom.</summary>
        public int DrawCapturedPage(int captureID, double left, double top, double width, double height)
        {
            PdfPage page = SelectedPdfPage();
            XPdfForm form;
            if (page == null || !capturedPages.TryGetValue(captureID, out form)) return 0;
            using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            {
                gfx.DrawImage(form, left, page.Height.Point - top, width, height);
            }
            return 1;
        }

        public int SaveToFile(string fileName)
        {
            PdfDocument doc = Selected();
            if (doc == null) return 0;
            try
            {
                doc.Save(fileName);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int AddToFileList(string listName, string fileName)
        {
            List<string> list;
            if (!fileLists.TryGetValue(listName, out list))
            {
                list = new List<string>();
                fileLists[listName] = list;
            }
            list.Add(fileName);
            return list.Count;
        }

        public int ClearFileList(string listName)
        {
            fileLists.Remove(listName);
            return 1;
        }

        /// <summary>Merges the files of a file list into one output file; answers how many files were merged.</summary>
        public int MergeFileListFast(string listName, string outputFileName)
        {
            List<string> list;
            if (!fileLists.TryGetValue(listName, out list) || list.Count == 0) return 0;
            int merged = 0;
            PdfDocument output = new PdfDocument();
            foreach (string fileName in list)
            {
                PdfDocument input;
                try
                {
                    input = PdfReader.Open(fileName, PdfDocumentOpenMode.Import);
                }
                catch (Exception)
                {
                    break;
                }
                foreach (PdfPage page in input.Pages)
                {
                    output.AddPage(page);
                }
                merged++;
            }
            if (merged > 0)
            {
                output.Save(outputFileName);
            }
            return merged;
        }

        private PdfDocument Selected()
        {
            PdfDocument doc;
            return documents.TryGetValue(selectedDocumentID, out doc) ? doc : null;
        }

        private PdfPage SelectedPdfPage()
        {
            PdfDocument doc = Selected();
            if (doc == null || selectedPage < 1 || selectedPage > doc.PageCount) return null;
            return doc.Pages[selectedPage - 1];
        }

        // PDFsharp copies pages only from a document opened for import, and a saved document can't be changed
        // any more: the document as it stands now is saved, opened again in its place and once more for import.
        private PdfDocument ImportCopy(int documentID)
        {
            MemoryStream ms = new MemoryStream();
            documents[documentID].Save(ms, false);
            byte[] bytes = ms.ToArray();
            documents[documentID] = PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);
            return PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Import);
        }
    }
}
