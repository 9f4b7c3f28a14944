using DebenuPDFLibraryDLL1115;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;

namespace Renvivik.Utilities.PDF
{
    public static class PDFManager
    {
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static bool MergeFiles(string pathToQuickPdfDll, IEnumerable<string> filenamesToMerge, string outputFile)
        {
            if(filenamesToMerge == null)
            {
                return false;
            }
            if(filenamesToMerge.Any() == false)
            {
                return false;
            }
            // Any missing input ends the merge before the library is loaded, so a partial merge is
            // never attempted.
            if(filenamesToMerge.Any(fn => File.Exists(fn) == false))
            {
                return false;
            }

            PDFLibrary pdfLib = new PDFLibrary(pathToQuickPdfDll);
            // A fresh list name per call keeps this merge's files separate from any other file
            // list on the same library instance.
            string listId = Guid.NewGuid().ToString("N");
            try
            {
                foreach (string fileToMerge in filenamesToMerge)
                {
                    pdfLib.AddToFileList(listId, fileToMerge);
                }
                // MergeFileListFast returns how many files it merged; fewer than the number
                // supplied counts as failure even if an output file was written.
                if(pdfLib.MergeFileListFast(listId, outputFile) < filenamesToMerge.Count())
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message, ex);
                return false;
            }
            finally
            {
                // Runs after both the success and the failure returns, so the named file list is
                // cleared whatever happens.
                pdfLib.ClearFileList(listId);
            }

            // Success also requires the output file to exist after the merge.
            return File.Exists(outputFile);
        }

        public static byte[] ApplyPDFTemplate(string templateFilePath, byte[] sourceFileBytes, string workFolder)
        {
            // With no template path the source bytes are returned unchanged and no file is
            // written.
            byte[] retVal = sourceFileBytes;

            if (string.IsNullOrEmpty(templateFilePath) == false)
            {
                string outputFile = Path.Combine(workFolder, Guid.NewGuid().ToString("N") + ".pdf");
                try
                {
                    File.WriteAllBytes(outputFile, sourceFileBytes);
                    // The library overwrites outputFile, so the bytes written just before are
                    // replaced by the templated result.
                    ApplyPDFTemplate(File.ReadAllBytes(templateFilePath), sourceFileBytes, outputFile, false);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Runs even when an exception is rethrown, so the temporary file is read back
                    // and removed either way; the rethrow still reaches the caller.
                    if (File.Exists(outputFile))
                    {
                        retVal = File.ReadAllBytes(outputFile);
                        File.Delete(outputFile);
                    }
                }
            }

            return retVal;
        }

        public static byte[] ApplyPDFTemplate(string templateFilePath, byte[] sourceFileBytes)
        {
            // Unlike the overload above, an empty template path returns an empty array here rather
            // than the source bytes.
            byte[] retVal = new byte[0];

            if (string.IsNullOrEmpty(templateFilePath) == false)
            {
                // GetTempFileName creates an empty file in the user temp folder, which the source
                // bytes then overwrite.
                string outputFile = Path.GetTempFileName();

                try
                {
                    File.WriteAllBytes(outputFile, sourceFileBytes);

                    ApplyPDFTemplate(File.ReadAllBytes(templateFilePath), sourceFileBytes, outputFile, false);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (File.Exists(outputFile))
                    {
                        FileStream fs = new FileStream(outputFile, FileMode.Open, FileAccess.Read);
                        // The whole output is read in one call, which assumes the file fits in an
                        // int-sized array.
                        byte[] tempBuffer = new byte[fs.Length];
                        try
                        {
                            fs.Read(tempBuffer, 0, Convert.ToInt32(fs.Length));
                            retVal = tempBuffer;
                        }
                        finally
                        {
                            fs.Close();
                        }
                        File.Delete(outputFile);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Set the firstPageOnlyFlag to true if you wish to apply the template on the source PDF's first page only.
        /// </summary>
        /// <param name="templateFileBytes">Underlay / template byte array</param>
        /// <param name="sourceFileBytes">Source byte array</param>
        /// <param name="outputFileName">Output file path</param>
        /// <param name="firstPageOnlyFlag">True: Apply header/footer template on 1st page of source PDF. False: Apply header/ footer template on all pages of the source PDF.</param>
        /// <see cref="http://blog.debenu.com/?p=91">ManualPDFPageClone - C#</see>
        /// <see cref="http://www.debenu.com/quickpdf-library/user-guide/draw-captured-page/">Debenu PDF - Draw Captured Page</see>
        public static void ApplyPDFTemplate(byte[] templateFileBytes, byte[] sourceFileBytes, string outputFileName, bool firstPageOnlyFlag = false, string pathToQuickPdfDll = "")
        {
            PDFLibrary pdfLib = null;
            // A library path that is empty or points at no existing file falls back to the default
            // constructor.
            if(string.IsNullOrEmpty(pathToQuickPdfDll) == false && File.Exists(pathToQuickPdfDll))
            {
                pdfLib = new PDFLibrary(pathToQuickPdfDll);
            }
            else
            {
                pdfLib = new PDFLibrary();
            }

            // Each LoadFromString selects the newly loaded document, so the ID must be read
            // straight after each load.
            pdfLib.LoadFromString(sourceFileBytes, string.Empty);
            int sourceDocID = pdfLib.SelectedDocument();
            int sourceNumPages = pdfLib.PageCount();

            pdfLib.LoadFromString(templateFileBytes, string.Empty);
            int templateID;
            templateID = pdfLib.SelectedDocument();

            if (firstPageOnlyFlag)
            {
                //Insert blank pages into template PDF to match the amount of pages in the source PDF.
                pdfLib.InsertPages(2, sourceNumPages - 1);
            }
            else
            {
                //Clone 1st page of the template PDF to match the amount of pages in the source PDF to ensure the template is applied to all pages. 
                pdfLib.ClonePages(1, 1, sourceNumPages - 1);
            }

            ApplyPDFTemplate(pdfLib, templateID, sourceDocID, outputFileName);
        }

        /// <summary>Applys the PDF template to a souce file.</summary>
        /// <param name="templateFilePath">The file path to the underlay / template to be.</param>
        /// <param name="sourceFilePath">The source file path.</param>
        /// <param name="outputFileName">Name of the output file.</param>
        /// <param name="firstPageOnlyFlag">True: Apply header/footer template on 1st page of source PDF. False: Apply header/ footer template on all pages of the source PDF.</param>
        [Obsolete("DEV00001 02/06/12 - NOTE: Had major issues with pdfLib.LoadFromfile().  Final output would be a blank page. \r\n            Please use ApplyPDFTemplate(byte[] templateFileBytes, byte[] sourceFileBytes, string outputFileName, bool firstPageOnlyFlag)")]
        public static void ApplyPDFTemplate(string templateFilePath, string sourceFilePath, string outputFileName, bool firstPageOnlyFlag)
        {
            PDFLibrary pdfLib = new PDFLibrary();
            pdfLib.LoadFromFile(sourceFilePath, string.Empty);
            int sourceDocID = pdfLib.SelectedDocument();
            int sourceNumPages = pdfLib.PageCount();

            pdfLib.LoadFromFile(templateFilePath, string.Empty);
            int templateID;
            templateID = pdfLib.SelectedDocument();

            if (firstPageOnlyFlag)
            {
                //Insert blank pages into template PDF to match the amount of pages in the source PDF.
                pdfLib.InsertPages(2, sourceNumPages - 1);
            }
            else
            {
                //Clone 1st page of the template PDF to match the amount of pages in the source PDF to ensure the template is applied to all pages. 
                pdfLib.ClonePages(1, 1, sourceNumPages - 1);
            }

            ApplyPDFTemplate(pdfLib, templateID, sourceDocID, outputFileName);
        }

        /// <summary>
        /// Please create your own PDF library object first;
        /// </summary>
        /// <param name="pdflibObject">Your PDF Library object</param>
        /// <param name="templateID">The identification for the template to be used via pdflibObject parameter.</param>
        /// <param name="sourceID">The identification for the source to be merged with the template to be used on the pdflibObject parameter.</param>
        /// <param name="outputFileName">Name of the output file.</param>
        public static void ApplyPDFTemplate(object pdflibObject, int templateID, int sourceID, string outputFileName)
        {
            // The object must be a PDFLibrary that already holds both documents, with the template
            // selected and padded to the source's page count.
            if(pdflibObject == null)
            {
                throw new Exception("PDFLibrary instance not defined");
            }

            PDFLibrary pdfLib = pdflibObject as PDFLibrary;
            //IMPORTANT: Number of Pages must equal!
            int numPages = pdfLib.PageCount();

            pdfLib.SelectDocument(templateID);
            pdfLib.MergeDocument(sourceID);
            // Width and height come from the page selected after the merge and are reused for
            // every page, so source pages of a different size are stretched to this one size.
            double pageWidth = pdfLib.PageWidth();
            double pageHeight = pdfLib.PageHeight();

            int newPageID;

            for (int i = 1; i <= numPages; i++)
            {
                // After MergeDocument the template's own pages come first (1..numPages) and the
                // merged source pages follow, so numPages + 1 is the first source page; capturing
                // removes that page, so the next source page shifts into the same index on every
                // pass.
                newPageID = pdfLib.CapturePage(numPages + 1);
                pdfLib.SelectPage(i);
                // Drawing at top = pageHeight with full width and height places the captured
                // source page exactly over template page i, leaving the template as the underlay
                // beneath it.
                pdfLib.DrawCapturedPage(newPageID, 0, pageHeight, pageWidth, pageHeight);
            }

            // Any existing output file is deleted before saving so the result never mixes with an
            // earlier file.
            if (File.Exists(outputFileName))
            {
                File.Delete(outputFileName);
            }

            pdfLib.SaveToFile(outputFileName);
        }

        /// <summary>
        /// BYTE ARRAY OVERLOAD: Applys the PDF template to a souce byte array.
        /// </summary>
        /// <param name="aTemplateByteArray">The underlay / template byte array.</param>
        /// <param name="aSourceByteArray">The source byte array.</param>
        /// <param name="aUserID">The user identifier.</param>
        /// <see cref="http://blog.debenu.com/?p=91">ManualPDFPageClone - C#</see>
        /// <see cref="http://www.debenu.com/quickpdf-library/user-guide/draw-captured-page/">Debenu PDF - Draw Captured Page</see>
        public static byte[] ApplyPDFTemplate(byte[] aTemplateByteArray, byte[] aSourceByteArray, int aUserID)
        {
            byte[] retVal = null;

            // The source and template are written under GUID names in the temp folder, while the
            // template step itself works from the in-memory arrays.
            string _sourcePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string _templatePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string _outputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            try
            {
                File.WriteAllBytes(_sourcePath, aSourceByteArray);
                File.WriteAllBytes(_templatePath, aTemplateByteArray);

                ApplyPDFTemplate(aTemplateByteArray, aSourceByteArray, _outputPath, false);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Reads whatever output exists before cleanup, so retVal stays null when no output
                // file was produced.
                if (File.Exists(_outputPath))
                {
                    retVal = File.ReadAllBytes(_outputPath);
                }

                try
                {
                    if (File.Exists(_sourcePath))
                    {
                        File.Delete(_sourcePath);
                    }

                    if (File.Exists(_templatePath))
                    {
                        File.Delete(_templatePath);
                    }

                    if (File.Exists(_outputPath))
                    {
                        File.Delete(_outputPath);
                    }
                }
                catch
                {
                    throw;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Applys the header and footer to PDF byte array.
        /// </summary>
        /// <param name="mainDocument">The main document byte array.</param>
        /// <param name="underlayHeaderByteArray">The underlay header byte array.</param>
        /// <param name="underlayFooterByteArray">The underlay footer byte array.</param>
        /// <param name="outputFileName">Name of the output file.</param>
        /// <returns>Byte array</returns>
        public static byte[] ApplyHeaderAndFooterToPDF(byte[] mainDocument, byte[] underlayHeaderByteArray, byte[] underlayFooterByteArray, string outputFileName)
        {
            PDFLibrary pdfLib = new PDFLibrary();

            pdfLib.LoadFromString(mainDocument, string.Empty);
            int curOutputDocID = pdfLib.SelectedDocument();
            // Without a header the main document stays the base that the footer is merged into.
            int combinedDocID = curOutputDocID;

            if (underlayHeaderByteArray != null)
            {
                pdfLib.LoadFromString(underlayHeaderByteArray, string.Empty);
                int headerDocID = pdfLib.SelectedDocument();

                pdfLib.SelectDocument(headerDocID);
                // Merging appends the main document's pages after the header's pages, and the
                // header document becomes the combined one.
                pdfLib.MergeDocument(curOutputDocID);

                combinedDocID = headerDocID;
            }

            if (underlayFooterByteArray != null)
            {
                pdfLib.LoadFromString(underlayFooterByteArray, string.Empty);
                int footerPDFDocID = pdfLib.SelectedDocument();

                pdfLib.SelectDocument(combinedDocID);
                // The footer pages are appended after the combined pages; nothing is laid under or
                // over, the documents are only joined in order.
                pdfLib.MergeDocument(footerPDFDocID);
            }

            if (File.Exists(outputFileName))
            {
                File.Delete(outputFileName);
            }

            pdfLib.SaveToFile(outputFileName);

            // The result is read back from the saved file, which is left on disk for the caller.
            return File.ReadAllBytes(outputFileName);
        }
    }
}
