/*
 * Stores email text as a database document and reads document data for the portal. InsertDocument
 * gets a classification code and does nothing when the code is empty; otherwise it stores the text
 * and its ASCII bytes as a "TXT" document with the configured email source reference. The read
 * methods forward to SynComPortDataAccessManager, several adding the logged-in user id from the
 * session model.
 */
using System;
using System.Text;
using Renvivik.Common.SynComPort;
using Renvivik.Database;
using System.Data;
using Renvivik.Extensions;


namespace Renvivik.CalnoNor.Manager
{
    public class DocumentManager
    {

        static string GetPortalEmailDocumentClassificationCode()
        {
            return SynComPortDataAccessManager.GetPortalEmailDocumentClassificationCode();
        }



        /// <summary>
        /// Saves an entire document in the database style.  Based off the db procedure spPeriodicEventsPortalEmailDocumentInsert
        /// </summary>
        /// <param name="aStudID"></param>
        /// <param name="aUserID"></param>
        /// <param name="aDescription"></param>
        /// <param name="aEmailText"></param>
        public static void InsertDocument(int aStudID, int aUserID, String aDescription, String aEmailText)
        {
            string vClassificaionCode = GetPortalEmailDocumentClassificationCode();
            // With no classification code configured, the insert is skipped without any error.
            if (vClassificaionCode == "") return;

            Byte[] vImageData;
            // ASCIIEncoding replaces characters outside ASCII with '?', so the stored bytes can
            // differ from the text passed in.
            vImageData = new System.Text.ASCIIEncoding().GetBytes(aEmailText);

            string vMailReference = ConfigManager.GetEmailSourceRef();

            SynComPortDataAccessManager.InsertDocument(aStudID, aUserID, aDescription, aEmailText, vImageData, "TXT", vClassificaionCode, vMailReference);

        }

        public static DataTable GetPortalDocumentManagementDataTable(int communityID, string aDateRangeCode)
        {
            // The logged-in user id is passed along with the requested community and date range
            // code.
            return SynComPortDataAccessManager.GetPortalDocumentManagementDataTable(SynComPortSessionManager.Model.CurrentLoggedInUserID, communityID, aDateRangeCode);
        }

        public static DataTable GetStudentReportsArchive(int studentReportsArchiveSeq)
        {
            return SynComPortDataAccessManager.GetStudentReportsArchive(studentReportsArchiveSeq);
        }

        public static DataTable GetDocumentBlobsDataTable(int atDocumentsSeq)
        {
            return SynComPortDataAccessManager.GetDocumentBlobsDatTable(atDocumentsSeq);
        }

        public static DataTable GetDocumentClassificationDataTable()
        {
            // Classifications are read for the logged-in user.
            return SynComPortDataAccessManager.GetDocumentClassificationDataTable(SynComPortSessionManager.Model.CurrentLoggedInUserID);
        }
    }
}
