/*
 * Streams a Crystal Reports document to the browser as a PDF, choosing the kind of report by the
 * md query value. Mode 0 filters a student's semester report, 1 opens a debtor statement, 2
 * selects a cash receipt and 3 runs an embedded report named in the session. Page_Load resolves
 * and checks the report file name and loads the file. It then applies database logon through
 * SetConnectionInfo and a schema prefix through SetDbSchema, and adds the mode's record selection
 * filter before exporting. Mode 1 renders nothing here: it stores document keys in the session and
 * redirects to viewdoc.aspx. Errors become a portal message for ExceptionManager, and the finally
 * block releases the report.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Renvivik.Common.Students;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Renvivik.CalnoNor.Web
{
	#region 

	public class ReportDisplayPage : PortalBasePage
	{
		#region Class Members

		private const int FIRST_ROW = 0;
		private const int DEFAULT_STUDENT_DEBTORID = 0;
		/// <summary>
		/// Filled by SetDebtorID and, with _statementID, used for the statement document lookup and
		/// for the preview log written in the finally block.
		/// </summary>
		private int _debtorId;
		private string _transSeq = string.Empty;
		private int _statementID;
        private bool _updateLastViewed = true;
		private int _statementNumber;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#endregion

		#region Event Handlers

		#region Page Event Handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }

		protected void Page_Load(object sender, EventArgs e)
		{
			var studentID = PageManager.GetQueryStringValueInt("sid", 0);
			var documentPath = ""; 
			var newEntryFlag = "";
			newEntryFlag = PageManager.GetQueryStringValue("md");
			documentPath = ObjectX.IToString(PageManager.GetQueryStringValue("rt"));
			var comEntr = PageManager.GetQueryStringValue("ce");
			var PID = PageManager.GetQueryStringValue("pid");
			// A missing or non-numeric receipt value becomes 0 before it is turned back into text,
			// so the mode 2 filter always receives integer literals.
			var rpn = ObjectX.IToInt(PageManager.GetQueryStringValue("rpn"), 0).ToString(); //FINANCE
			var rn = ObjectX.IToInt(PageManager.GetQueryStringValue("rn"), 0).ToString(); //FINANCE
			var classSeq = PageManager.GetQueryStringValue("scseq");
			var reportName = PageManager.GetQueryStringValue("srn");
			_transSeq = PageManager.GetQueryStringValue("transSeq");

			// A missing md value is treated as mode 0. Any value other than 0 to 3 loads the rt
			// report with no added filter.
			if (newEntryFlag == null)
			{
				newEntryFlag = "0";
			}

			var classCode = PageManager.GetQueryStringValue("cn");
			var fileYear = PageManager.GetQueryStringValue("fy");
			var semester = PageManager.GetQueryStringValue("fs");
			var classCampus = PageManager.GetQueryStringValue("cm");

			var systemReportType = "";
			var crdoc = new ReportDocument();
			try
			{
				var stationaryCode = "";
				var reportCriteria = new ReportCriteriaModel();

				if (documentPath != null)
				{
					systemReportType = documentPath;
				}
				if (newEntryFlag == "0")
				{
					// With a class sequence, the class row overrides the cn, fy, fs and cm query
					// values and replaces the report style taken from rt. Only Rows[0] of the
					// lookup is read.
					if (!string.IsNullOrEmpty(classSeq))
					{
						var classes = AssessmentManager.GetSubjectClassesDataTable(Convert.ToInt32(classSeq));
						classCode = classes.Rows[0]["ClassCode"].ToString();
						fileYear = classes.Rows[0]["FileYear"].ToString();
						semester = classes.Rows[0]["FileSemester"].ToString();
						classCampus = classes.Rows[0]["ClassCampus"].ToString();
						documentPath = classes.Rows[0]["SubjectAssessmentsReportStyle"].ToString();
						systemReportType = classes.Rows[0]["SubjectAssessmentsReportStyle"].ToString();
					}
				}
				else if (newEntryFlag == "1")
				{
					SetDebtorID();
					SetStatementValues();

					// -1 means no statement document log row was found. Otherwise the first row's
					// recipient sequence is used to look up the document itself, and 0 stays as
					// the document sequence if none is found.
					var balancesRecipientSeq = -1;
					var dtDocmentsLogs = ReportManager.GetDebtorStatementDocuments(_statementID, _debtorId, studentID);
					if (dtDocmentsLogs.IAny())
						balancesRecipientSeq = ObjectX.IToInt(dtDocmentsLogs.Rows[0]["DebtorStatementBalancesRecipientsSeq"], -1);

					if (balancesRecipientSeq == -1)
						throw new Exception("Sorry I could not find the statement you were looking for.");

					var debtorStatementsDocumentsSeq = 0;
					var dtDocments = ReportManager.GetDebtorStatementDocuments(0, balancesRecipientSeq);

					if (dtDocments.IAny())
						debtorStatementsDocumentsSeq = ObjectX.IToInt(dtDocments.Rows[0]["DebtorStatementsDocumentsSeq"], 0);

					SynComPortSessionManager.Model.SelectedtDocumentSeq = debtorStatementsDocumentsSeq;
					SynComPortSessionManager.Model.SelectedStatementBalancesRecipientsSeq = balancesRecipientSeq;
					// The return still runs the finally block, which closes and disposes crdoc and
					// writes the mode 1 preview log.
					crdoc.Dispose();
					PageManager.Redirect("~/viewdoc.aspx?documentType=DebtorStatement", false);
					return;
				}
				else if (newEntryFlag == "2")
				{
					// The stationery code becomes part of the file name. For example, rt Receipt
					// with code A loads ReceiptA.rpt.
					stationaryCode = FinanceManager.GetReceiptStationeryCode(rpn);
				}
				else if (newEntryFlag == "3")
				{
					// GetValues returns null when the name is absent, which ends in an error. Only
					// the first value is used, and reportCriteria is read here for ReportName and
					// after loading for the filter, the overwrite flag and the caption.
					var valuesString = SynComPortSessionManager.Model.EmbeddedReportsNameTextValueCollection.GetValues(reportName);

					if (valuesString != null)  
					{
						reportCriteria.UserHTMLEmbeddedReportText = valuesString[0];
						ReportManager.GetEmbeddedCrystalRecordSelectionFormula(reportCriteria);

						if (!string.IsNullOrEmpty(reportCriteria.ReportName))
						{
							documentPath = reportCriteria.ReportName;
						}
					}
					else
					{
						throw new Exception("Embedded Reports Name Text Value Collection is invalid/empty");
					}
				}

				// For example, rt StudentReport with no stationery code gives StudentReport.rpt.
				// The bare name is checked before ReportManager maps it into the tenant's reports
				// folder, and the mapped path must then exist on disk.
				var reportFileName = documentPath + stationaryCode + ".rpt";
				if (!IsReportNameInsideReportsFolder(reportFileName))
					throw new ApplicationException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.CouldNotLoadFile , reportFileName ));

				documentPath = ReportManager.GetReportFilePath(reportFileName, ConfigManager.GetReportsPath(), SynComPortSessionManager.Model.TenantCode, SynComPortSessionManager.Model.Template);

				if (!File.Exists(documentPath ))
                    throw new ApplicationException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.CouldNotLoadFile , documentPath ));

                crdoc.Load(documentPath );

                // Mode 1 has already returned by this point, so configuration alone decides ADO
                // logon here. The finance database is selected for receipts in mode 2.
                var usingADOConnectionFlag = (newEntryFlag == "1" || ConfigManager.GetReportsUseADOConnectionStringFlag());
                
                SetConnectionInfo(ref crdoc , usingADOConnectionFlag, (newEntryFlag == "1" || newEntryFlag == "2"));

                // The schema prefix is applied only when the portal is multi-tenant and does not
                // use a single database.
                if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag && !SynComPortSessionManager.Model.PortalConfigSettingsRecord.SingleDatabaseFlag)
                    SetDbSchema(crdoc, LoginManager.GetCurrentSchemaName());

                if (newEntryFlag == "0")
				{
					// The out argument replaces studentID with the value returned by validation,
					// and that value is the one used in the filter and in the print record.
					if (StudentManager.ValidateStudentId(studentID, out studentID) != false)
					{
                        var viewOverride = ReportManager.GetReportOverrideView(systemReportType);
                        var classExcl = ReportManager.GetReportClassExcl(systemReportType);
                        // An empty override falls back to vStudentReportsSemester. For example, fy
                        // abc, fs 2 and student 7 give {vStudentReportsSemester.FileYear} = 0 AND
                        // {vStudentReportsSemester.FileSemester} = 2 AND
                        // {vStudentReportsSemester.StudentID} = 7.
                        if (viewOverride == "") viewOverride = "vStudentReportsSemester";

                        var recordSelectionFilter = "{" + viewOverride + ".FileYear} = " + ObjectX.IToInt(fileYear, 0) + " AND {" + viewOverride + ".FileSemester} = " + ObjectX.IToInt(semester, 0) + " AND {" + viewOverride + ".StudentID} = " + studentID;

                        // Class code and campus are added unless the report style excludes classes
                        // or ce is 1. Single quotes are doubled so each value stays inside its
                        // formula string literal.
                        if (!classExcl) //was printed from down section subject assessments header or embedded report document
                        {
                            if (comEntr != "1") //was not printed from the 'whole of class list' option
                            {
                                recordSelectionFilter = recordSelectionFilter + " AND {" + viewOverride + ".ClassCode} = '" + (classCode ?? "").Replace("'", "''") + "'";
                                recordSelectionFilter = recordSelectionFilter + " AND {" + viewOverride + ".ClassCampus} = '" + (classCampus ?? "").Replace("'", "''") + "'";
                            }
                        }

                        // Any formula saved in the report file is kept and combined with AND
                        // rather than replaced.
                        if (crdoc .RecordSelectionFormula != "") 
                            crdoc.RecordSelectionFormula = crdoc.RecordSelectionFormula + " AND " + recordSelectionFilter;
                        else 
                            crdoc.RecordSelectionFormula = recordSelectionFilter;
                    }
					else
					{
						throw new Exception("Sorry the student id used appears incorrect.");
					}
				}
				else if (newEntryFlag == "2")
				{
					SetDebtorID();

					var recordSelectionFilter = "{vCashReceiptsEntry.ReceiptPostingNumber} = " + rpn + " AND {vCashReceiptsEntry.ReceiptNumber} = " + rn;

					if (crdoc .RecordSelectionFormula != "")
						crdoc.RecordSelectionFormula = crdoc.RecordSelectionFormula + " AND " + recordSelectionFilter;
					else 
						crdoc.RecordSelectionFormula = recordSelectionFilter;
				}
				else if (newEntryFlag == "3")
				{
					// An empty criteria formula leaves the report's formula unchanged. Otherwise
					// OverwriteRecordSelectionFormulaFlag decides between replacing the report's
					// own formula and combining with it using AND.
					if (!string.IsNullOrEmpty(reportCriteria.RecordSelectionFormula))
					{
						if (reportCriteria.OverwriteRecordSelectionFormulaFlag)
						{
							crdoc.RecordSelectionFormula = reportCriteria.RecordSelectionFormula ;
						}
						else
						{
							if (string.IsNullOrEmpty(crdoc.RecordSelectionFormula))
							{
								crdoc.RecordSelectionFormula = reportCriteria.RecordSelectionFormula ;
							}
							else
							{
								crdoc.RecordSelectionFormula = crdoc.RecordSelectionFormula + " AND " + reportCriteria.RecordSelectionFormula ;
							}
						}
					}
					if (!string.IsNullOrEmpty(reportCriteria.WindowCaption) && Title != null)
					{
						Title = reportCriteria.WindowCaption;
					}
				}

                // The export is copied into one buffer sized from the stream length, so the
                // Content-Length header matches the bytes written.
                Stream stream = crdoc.ExportToStream(ExportFormatType.PortableDocFormat);
                Byte[] buffer = new Byte[(int)stream.Length];
                stream.Read(buffer, 0, (int)stream.Length);
                Response.ContentType = "application/pdf";
                Response.AppendHeader("Content-Disposition", "filename=" + Server.HtmlEncode("portalreport.pdf"));
                Response.AddHeader("Content-Length", buffer.Length.ToString());
                Response.BinaryWrite(buffer);
                Response.Flush();
                Response.Close();

                // The print is recorded only after the PDF has been written, and only in mode 0
                // with a class sequence.
                if (newEntryFlag == "0")
                {
                    if (!string.IsNullOrEmpty(classSeq))
                    {
                        if (!string.IsNullOrEmpty(ObjectX.IToString(studentID)))
                        {
                            AssessmentManager.OnReportBeingPrinted(studentID, Convert.ToInt32(classSeq));
                        }
                    }
                }

			}
			catch (Exception ex)
			{
				var sb = new StringBuilder();
				sb.Append(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.ReportFileUnspecifiedError ,ex.Message));
                // The document path is appended only when it is non-empty and not already part of
                // the message, so it appears at most once.
                if (!(documentPath.IIsNullOrEmpty(true) || ex.Message.Contains(documentPath)))
                {
                    sb.Append(string.Format("({0})", documentPath));
                }

				// The full message and stack trace are added only in mode 1 and only when the
				// ShowStatementExceptionFlag app setting is exactly 1.
				if (newEntryFlag =="1" && !string.IsNullOrEmpty(ConfigurationManager.AppSettings ["ShowStatementExceptionFlag"]) && ConfigurationManager.AppSettings ["ShowStatementExceptionFlag"] == "1")
				{
					sb.Append(String.Format("Exception: {0} Stack Trace: {1}", ex.Message,  ex.StackTrace.ToString()));
				}

				ExceptionManager.HandleException(sb.ToString(), ex);
            }
            finally
			{	
				crdoc.Close();
				crdoc.Dispose();
				GC.Collect();

                // Because this runs in finally, the mode 1 preview log is written both after the
                // redirect and after a handled exception.
                if (_updateLastViewed && newEntryFlag == "1")
                    ReportManager.AddDebtorStatementDocumentsPreviewLog(_statementID, _debtorId, studentID, SynComPortSessionManager.Model.CurrentLoggedInUserID);
			}
		}

        /// <summary>
        /// Returns false for rooted names. It also returns false for any path segment that, once
        /// trimmed, contains .. and consists only of dots and spaces, such as .. or ... . A name
        /// like a..b passes because it has other characters, and an empty name returns true.
        /// </summary>
        private static bool IsReportNameInsideReportsFolder(string reportName)
        {
            if (string.IsNullOrEmpty(reportName)) return true;
            if (Path.IsPathRooted(reportName)) return false;
            foreach (var part in reportName.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))
            {
                var segment = part.Trim();
                if (segment.Contains("..") && segment.Trim('.', ' ').Length == 0) return false;
            }
            return true;
        }

        /// <summary>
        /// In ADO mode every table of the report and its subreports gets a newly built connection.
        /// The report database server replaces the main server when one is configured and the
        /// report's basic info sets UseReportServerFlag. Otherwise only the configured SQL user
        /// name and password are applied to the report's existing connections.
        /// </summary>
        private void SetConnectionInfo(ref ReportDocument aReportDoc, bool aUseADOConnectionFlag, bool financeFlag)
        {
            if (aUseADOConnectionFlag)
            {
                string   serverName = ConfigManager.GetDatabaseServer();
                var fileName  = Path.GetFileNameWithoutExtension(aReportDoc.FileName );

                var reportServer = ConfigManager.GetReportDatabaseServer();
                if (!reportServer.IIsNullOrEmpty(true))
                {
                    var sr = ReportManager.GetReportBasicInfoEx(fileName , true);
                    if (sr != null )
                    {
                        if (sr.UseReportServerFlag )
                        {
                            serverName = reportServer;
                        }
                    }
                }

                SetDBLogonForReport(ref aReportDoc, serverName, financeFlag);
                SetDBLogonForSubreports(ref aReportDoc, serverName, financeFlag);
            }
            else
            {
                aReportDoc.SetDatabaseLogon(ConfigManager.GetSQLUserName(), ConfigManager.GetSQLPassword());
            }
        }

        /// <summary>
        /// Set the DBLogon for a report.
        /// </summary>
        /// <param name="aReportDoc">Report</param>
        private void SetDBLogonForReport(ref ReportDocument aReportDoc, string serverName, bool financeFlag)
        {
            // Each table's logon info is replaced by a connection built from configuration,
            // ignoring the table's current connection info, and is then applied back to the table.
            foreach (CrystalDecisions.CrystalReports.Engine.Table myTable in aReportDoc.Database.Tables)
            {
                TableLogOnInfo myTableLogonInfo = myTable.LogOnInfo;
                myTableLogonInfo.ConnectionInfo = GetReportDatabaseConnectionInfo(myTableLogonInfo.ConnectionInfo, serverName, financeFlag);
                myTable.ApplyLogOnInfo(myTableLogonInfo);
            }
        }

        /// <summary>
        /// Set the DBLogon for a report includes all subreports.
        /// </summary>
        /// <param name="aReportDoc">Report</param>
        private void SetDBLogonForSubreports(ref ReportDocument aReportDoc, string serverName, bool financeFlag)
        {
            // Subreports are found by scanning every object in every section. Only one level is
            // visited, because SetDBLogonForReport does not look into subreports.
            foreach (Section crSection in aReportDoc.ReportDefinition.Sections)
            {
                foreach (ReportObject crReportObject in crSection.ReportObjects)
                {
                    if (crReportObject.Kind == ReportObjectKind.SubreportObject)
                    {
                        var crSubreportObject = (SubreportObject)crReportObject;
                        var crSubReport = crSubreportObject.OpenSubreport(crSubreportObject.SubreportName );

                        SetDBLogonForReport(ref crSubReport, serverName, financeFlag);
                    }
                }
            }
        }

        private ConnectionInfo GetReportDatabaseConnectionInfo(ConnectionInfo aConnectionInfo, string serverName, bool financeFlag)
        {
            // The literal names only choose which configured name is read: finance reports use the
            // finance database name and all others use the main one.
            string databaseName = financeFlag ? "SynergyOneFinance" : "SynergyOne";
            if (databaseName == "SynergyOneFinance")
            {
                databaseName = ConfigManager.GetDatabaseNameFinance();
            }
            else
            {
                databaseName = ConfigManager.GetDatabaseName(); 
            }
            var userName = ConfigManager.GetSQLUserName();
            var password = ConfigManager.GetSQLPassword();

            ConnectionInfo connectionInfo = new ConnectionInfo();
            DbConnectionAttributes propertyBag;
           
			connectionInfo.LogonProperties.Clear();
            connectionInfo.Attributes.Collection.Clear();

            // In single-database mode the portal's database name replaces both choices. If
            // credential rows exist for the finance schema, the first row supplies the finance or
            // non-finance report user and its password is decrypted; with no rows the configured
            // credentials stay.
            if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.SingleDatabaseFlag)
            {
                // for SDT
                databaseName = SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseName;
                var dtReportUserCredentials = ReportManager.GetReportCredentials(SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseSchemaFinance);
                if (dtReportUserCredentials.Rows.Count > 0)
                {
                    userName = financeFlag ? dtReportUserCredentials.Rows[0]["CrystalFinanceReportPortalUserName"].ToString() : dtReportUserCredentials.Rows[0]["CrystaldboReportPortalUserName"].ToString();
                    password = financeFlag ? dtReportUserCredentials.Rows[0]["CrystalFinanceReportPortalPassword"].ToString() : dtReportUserCredentials.Rows[0]["CrystaldboReportPortalPassword"].ToString();
                    password = RenvivikEncryptUtils.SynDecrypt(password, "<decryption-key>");
                }
            }

            propertyBag = new DbConnectionAttributes();
            propertyBag.Collection.Set("Auto Translate", "-1");
            propertyBag.Collection.Set("Connect Timeout", "15");
            propertyBag.Collection.Set("Data Source", serverName);

            // Initial Catalog is omitted when the database name is empty.
            if (!databaseName.IIsNullOrEmpty(true))
            {
                propertyBag.Collection.Set("Initial Catalog", databaseName);
            }

            propertyBag.Collection.Set("User id", userName);
            propertyBag.Collection.Set("password", password);
            // Tags the connection with the portal user, for example user 42 gives PortalID_42.
            propertyBag.Collection.Set("Workstation id", "PortalID_" + SynComPortSessionManager.Model.CurrentLoggedInUserID.ToString());
            propertyBag.Collection.Set("Application Name", "SynCommPortal");
            propertyBag.Collection.Set("trusted_connection", "no");
            propertyBag.Collection.Set("Integrated Security", "sspi");
            propertyBag.Collection.Set("Locale Identifier", "5129");
            propertyBag.Collection.Set("OLE DB Services", "-5");

            // When this flag is set the SQLOLEDB provider is used. Otherwise the native client
            // provider is used, and only that branch adds the QE_ entries.
            bool useOldEncryptionFlaG = ConfigManager.GetConfigValue("CrystalReports|Driver|SupportTLS1.0Flag", true);
            if (useOldEncryptionFlaG)
            {
                propertyBag.Collection.Set("Provider", "SQLOLEDB");
            }
            else
            {
                propertyBag.Collection.Set("Provider", "SQLNCLI11");// Minimum requirement: SQL Server 2012 Native Client OLE DB provider. SQL Server 2016: SQL Server Native Client 13.0 OLE DB Provider
                propertyBag.Collection.Set("QE_DatabaseName", databaseName);
                propertyBag.Collection.Set("QE_DatabaseType", "OLE DB (ADO)");
                propertyBag.Collection.Set("QE_SQLDB", "True");
                propertyBag.Collection.Set("SSO Enabled", "False");
                
            }

            propertyBag.Collection.Set("Tag with column collation when possible", "0");
            propertyBag.Collection.Set("Use DSN Default Properties", "False");
            propertyBag.Collection.Set("Use Encryption for Data", "0");           
            propertyBag.Collection.Set("UseDSNProperties", false);
            connectionInfo.LogonProperties = propertyBag.Collection;
            connectionInfo.Attributes.Collection.Set("Database DLL", "crdb_ado.dll");
            connectionInfo.UserID = userName;
            connectionInfo.Password = password;

            return connectionInfo;
        }


		/// <summary>
		/// Gets the debtor id from the query string and validates it.
		/// If it is not valid falls back to the debtor id of the current session.
		/// </summary>
		private void		SetDebtorID()
		{
			// get from querystring
			_debtorId =  PageManager.GetQueryStringValueInt("id", -1);
			
			if (! DebtorManager.ValidateDebtorId(_debtorId, out _debtorId))
			{
				_debtorId = DebtorManager.GetDebtorID();
			}
		}

		/// <summary>
		/// Sets the statement number from the querystring and validates it
		/// against the debtor it belongs to.
		/// </summary>
		private void		SetStatementValues()
		{
			_statementNumber = PageManager.GetQueryStringValueInt("statementNumber", -1);
			// Zero and negative values, including the -1 default, skip validation and are stored
			// unchanged. For example, statementNumber 15 is checked against the debtor and becomes
			// _statementID 15.
			if ( _statementNumber> 0 && !DebtorManager.ValidateStatementId(_statementNumber, _debtorId))
			{
				throw new Exception("Sorry I could not find the statement you were looking for.");
			}
			_statementID = _statementNumber;
		}
		#endregion
		#endregion

        /// <summary> 
        /// Set the Schema name for Crystal Report object, its subreports
        /// </summary>
        /// <param name="rd">Crystal Report object</param>
        /// <param name="schemaTo">Schema name</param>
        /// <param name="isSubReportFlag">Return immediately if processing subreport</param>
        protected void SetDbSchema(ReportDocument rd, string schemaTo, bool isSubReportFlag = false)
        {
            if (rd == null) return;
            if (rd.Database == null) return;
            if (rd.Database.Tables == null || rd.Database.Tables.Count < 1) return;

            // Each table location is prefixed, for example schema t1 and table Students give
            // t1.Students. Subreports are visited with isSubReportFlag set, so only one level
            // below the main report is changed.
            var tableCount = rd.Database.Tables.Count;
            var schemaName = schemaTo + ".";
            for (var tableIndex = 0; tableIndex < tableCount; tableIndex++)
            {
                var table = rd.Database.Tables[tableIndex];
                table.Location = schemaName + table.Location;
            }

            if (isSubReportFlag) return;

            foreach (ReportDocument subRd in rd.Subreports)
                SetDbSchema(subRd, schemaTo, true);
        }

	}
	#endregion
}
