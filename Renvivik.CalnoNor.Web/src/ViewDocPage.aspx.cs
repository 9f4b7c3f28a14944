using System;
using System.Data;
using System.Net;
using System.Web;
using Renvivik.CalnoNor.Manager;
using Renvivik.Extensions;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// viewdoc.aspx: sends the document that docs.aspx, stures.aspx and repdis.aspx open, inline or, with dl=1, as a
    /// download: documentSeq (sra=1 for the student reports archive) from the address, else the document those pages put
    /// in the session; documentType=DebtorStatement sends the debtor statement the report display found.
    /// </summary>
    public class ViewDocPage : PortalBaseErrorHandlingPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (SynComPortSessionManager.Model.CurrentLoggedInUserID <= 0)
            {
                PageManager.RedirectToLogInPage(true);
                return;
            }

            DataTable documents;
            if (PageManager.GetQueryStringValue("documentType") == "DebtorStatement")
            {
                documents = ReportManager.GetDebtorStatementDocuments(SynComPortSessionManager.Model.SelectedtDocumentSeq, SynComPortSessionManager.Model.SelectedStatementBalancesRecipientsSeq);
            }
            else
            {
                string documentSeq = PageManager.GetQueryStringValue("documentSeq");
                int tDocumentsSeq = documentSeq.IIsNullOrEmpty(true) ? SynComPortSessionManager.Model.SelectedtDocumentSeq : documentSeq.IToInt(-1);
                bool reportsArchive = documentSeq.IIsNullOrEmpty(true) ? SynComPortSessionManager.Model.SelectedtDocumentStudentReportsArchiveFlag : PageManager.GetQueryStringValue("sra") == "1";

                documents = reportsArchive ? DocumentManager.GetStudentReportsArchive(tDocumentsSeq) : DocumentManager.GetDocumentBlobsDataTable(tDocumentsSeq);
                // as showpic: a document of someone outside the family is not sent
                if (documents.IAny() && !CommunityManager.IsFamilyMember(documents.Rows[0]["ID"].IToInt(-1)))
                {
                    ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.InvalidID, documentSeq));
                    documents = new DataTable();
                }
            }

            if (!documents.IAny() || documents.Rows[0]["Document"] == DBNull.Value)
            {
                throw new HttpException((int)HttpStatusCode.NotFound, "The document was not found.");
            }

            DataRow document = documents.Rows[0];
            string fileName = StringX.IFormat("{0}.{1}", document["Description"], document["DocumentType"].IToString("").ToLower());
            Response.Clear();
            Response.ContentType = MimeMapping.GetMimeMapping(fileName);
            Response.AddHeader("Content-Disposition", StringX.IFormat("{0}; filename=\"{1}\"", PageManager.GetQueryStringValue("dl") == "1" ? "attachment" : "inline", fileName));
            Response.BinaryWrite((byte[])document["Document"]);
            Response.End();
        }
    }
}
