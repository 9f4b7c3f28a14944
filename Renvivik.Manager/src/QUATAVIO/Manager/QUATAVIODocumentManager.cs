/*
 * Writes a document's bytes to the current HTTP response. The content type comes from
 * DocFileTypes.xml in the site root, matched on file type without regard to case. Known types are
 * shown inline in the browser; unknown types fall back to a download prompt. Every path relies on
 * HttpContext.Current.
 */
using System;
using System.Web;
using System.IO;
using System.Web.UI;
using System.Windows.Forms;
using System.Data;
using Renvivik.Model;
using Renvivik.Database;

namespace QUATAVIO.Manager
{
    public class QUATAVIODocumentManager
    {

        /// <summary>
        /// Returns true on the first row whose FileType matches, with the content type lowercased.
        /// It returns false with an empty content type when the XML file is missing or no row
        /// matches.
        /// </summary>
        private static bool SetContentTypeBasedOnFileType(string aFileType, out string aContentType)
        {
            bool found = false;
            aContentType = "";

            DataSet lTable = new System.Data.DataSet();
            String lsDocFileTypes = System.Web.HttpContext.Current.Server.MapPath("~/DocFileTypes.xml");
            if (File.Exists(lsDocFileTypes))
            {
                // The XML file is read from disk on every lookup, and only its first table is
                // searched.
                lTable.ReadXml(lsDocFileTypes);

                foreach (DataRow lRow in lTable.Tables[0].Rows)
                {
                    if (lRow["FileType"].ToString().ToLower() == aFileType.ToLower())
                    {
                        aContentType = lRow["ResponseContentType"].ToString().ToLower();
                        found = true;
                        break;
                    }
                }
            }

            return found;
        }

        /* Render Document Temporary Blob in Browser Window */
        public static void RenderDocumentInBrowserWindow(string aFilePath, string aFileType)
        {
            // The whole file is loaded into memory before anything is written to the response.
            FileStream fs = new FileStream(aFilePath, FileMode.Open, FileAccess.Read);
            byte[] vDocumentBlobByteArray = new byte[fs.Length];
            try
            {
                // Convert.ToInt32 throws OverflowException for a length beyond the int range.
                fs.Read(vDocumentBlobByteArray, 0, Convert.ToInt32(fs.Length));
            }
            finally
            {
                fs.Close();
            }
            RenderDocumentInBrowserWindow(vDocumentBlobByteArray, aFileType);
        }
        public static void RenderDocumentInBrowserWindow(byte[] aDocumentBlobByteArray, string aFileType)
        {
            // An empty array writes nothing and leaves the response untouched.
            if (aDocumentBlobByteArray.Length > 0)
            {
                HttpResponse response = HttpContext.Current.Response;
                response.Clear();

                // Set Response ContentType based on file type.
                string lsContentType;
                if (SetContentTypeBasedOnFileType(aFileType, out lsContentType))
                {
                    response.ContentType = lsContentType;

                    // With no "attachment" disposition, browsers display the file; for type "PDF"
                    // the name is "Document.pdf".
                    response.AddHeader("Content-Disposition", string.Format("filename={0}.{1}", "Document", aFileType.ToLower()));
                    response.AddHeader("Content-Length", aDocumentBlobByteArray.Length.ToString());
                    // Tells the browser not to guess a different type from the bytes.
                    response.AddHeader("X-Content-Type-Options", "nosniff");
                    response.BinaryWrite(aDocumentBlobByteArray);
                    // Response.End stops the request, so nothing after it in this request runs.
                    response.End();
                }
                else
                {
                    // An unknown file type is offered as a download instead of being displayed.
                    RenderDocumentForSaveAs(aDocumentBlobByteArray, aFileType);
                }
            }
        }
        protected static void RenderDocumentForSaveAs(byte[] aDocumentBlobByteArray, string aFileType)
        {
            if (aDocumentBlobByteArray.Length > 0)
            {
                HttpContext.Current.Response.Clear();

                // Set Response ContentType based on file type.
                string lsContentType;
                // On the fallback path from RenderDocumentInBrowserWindow this lookup has already
                // failed, so no ContentType is set in that case.
                if (SetContentTypeBasedOnFileType(aFileType, out lsContentType))
                {
                    HttpContext.Current.Response.ContentType = lsContentType;
                }

                // "attachment" forces a save dialog; for type "PDF" the file name is
                // "pelnovio.pdf".
                HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=pelnovio." + aFileType.ToLower());
                HttpContext.Current.Response.AddHeader("Content-Length", aDocumentBlobByteArray.Length.ToString());
                HttpContext.Current.Response.BinaryWrite(aDocumentBlobByteArray);
                HttpContext.Current.Response.End();
            }
        }
    }
}
