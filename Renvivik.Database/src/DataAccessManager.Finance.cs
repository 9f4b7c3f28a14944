/*
 * Wraps stored procedures for staff doctors, medical incidents, mail and exception logging,
 * finance debtors, purchase orders, business units, creditors and stock items as static methods of
 * the partial DataAccessManager class. Most methods follow one pattern: they get a parameter
 * object from GetRenvivikSqlParams, or from GetRenvivikSqlParamsFinance for finance procedures,
 * add named parameters one by one, and run it through ExecuteSQL, GetSqlDataTable or
 * GetSqlDataSet. Any output parameter is read through OutputParamValue after that execute call.
 * The SMTP log and auto tuition methods instead pass dictionaries of input and output values to
 * RunStoredProc or RunStoredProcFinance. Exception logging sends two public overloads into one
 * private method, which writes to log4net first and then to a database table.
 */
using log4net;
using Renvivik.Common;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.MedicalMaintenance;
using Renvivik.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.Model.ExceptionLogging;
using System.Text;
using System.Web;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        #region Methods: Staff

        public static void UpdateStaffDoctors(int staffID, StaffDoctorRecord doctor1, StaffDoctorRecord doctor2)
        {
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spuStaffDoctors");

            stParams.AddParamItem("@ID", staffID);

            stParams.AddParamItem("@DoctorAddress", doctor1.Address);
            stParams.AddParamItem("@DoctorName", doctor1.Name);
            stParams.AddParamItem("@DoctorPhone", doctor1.Phone);
            stParams.AddParamItem("@DoctorPhoneAlt", doctor1.PhoneAlt);
            stParams.AddParamItem("@DoctorSpecialisation", doctor1.Specialisation);

            stParams.AddParamItem("@Doctor2Address", doctor2.Address);
            stParams.AddParamItem("@Doctor2Name", doctor2.Name);
            stParams.AddParamItem("@Doctor2Phone", doctor2.Phone);
            stParams.AddParamItem("@Doctor2PhoneAlt", doctor2.PhoneAlt);
            stParams.AddParamItem("@Doctor2Specialisation", doctor2.Specialisation);

            ExecuteSQL(stParams);
        }

        //SYN-3031 : user story 6: the learning areas (custodian category) list
        public static DataTable GetStaffLearningAreas(int staffID)
        {            
             // Returns the learning areas for one staff member as a table, sending only the staff
             // ID as @ID.
             RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spsStaffLearningAreas");

            stParams.AddParamItem("@ID", staffID);

            return GetSqlDataTable(stParams);
        }
        #endregion

        #region Methods: Student Medical Incident Maintenance

        public static DataTable GetMedicalMaintenanceSummarySortOrder()
        {
            // No parameters are added here; the configured sort order for the medical summary
            // comes back as a table.
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spgConfigMedicalSummarySortOrder"));
        }

        public static DataTable GetStudentStaffSearchResults(SearchStudentStaff searchStudentStaff, out int recordCount)
        {
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spsStaffStudentSearch_API");

            stParams.AddParamItem("@PersonID", searchStudentStaff.PersonID);
            stParams.AddParamItem("@PersonName", searchStudentStaff.PersonName);
            stParams.AddParamItem("@NavigationPageSize", searchStudentStaff.NavigationPageSize);
            stParams.AddParamItem("@NavigationPage", searchStudentStaff.NavigationPage);
            stParams.AddParamItem("@FullCommunitySearch", searchStudentStaff.FullCommunitySearch);
            stParams.AddParamItem("@UseConstitSecurityFlag", searchStudentStaff.UseConstitSecurityFlag);
            stParams.AddParamItem("@RecordType", searchStudentStaff.recordType);
            // The output parameter starts with a null value; ParameterDirection.Output lets the
            // procedure write the count back into it.
            stParams.AddParamItem("@RecordCount", null, ParameterDirection.Output);

            var results = GetSqlDataTable(stParams);

            // This read has to come after GetSqlDataTable has run. The direct (int) cast needs the
            // procedure to set a value that unboxes to int.
            recordCount = (int)stParams.OutputParamValue("@RecordCount");

            return results;
        }

        public static int AddMedicalIncident(MedicalIncidentCreate medicalIncident)
        {
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spiMedicalIncident");

            stParams.AddParamItem("@ID", medicalIncident.ID);
            // .Date removes the time of day. For example, an IncidentDate of 14:35 on a given day
            // is sent as midnight of that same day, while the time travels separately in @TimeIn.
            stParams.AddParamItem("@IncidentDate", medicalIncident.IncidentDate.Date);
            stParams.AddParamItem("@IncidentType", medicalIncident.IncidentType);
            stParams.AddParamItem("@TimeIn", medicalIncident.TimeIn);
            stParams.AddParamItem("@VenueCode", medicalIncident.VenueCode);
            // A null placeholder is declared as output so the procedure can return the new
            // sequence number.
            stParams.AddParamItem("@IncidentSeqID", null, ParameterDirection.Output);

            ExecuteSQL(stParams);

            return (int)stParams.OutputParamValue("@IncidentSeqID");
        }

        /// <summary>
        /// Inserts one restricted activities record tied to an incident through MedicalIncidentSeq.
        /// ModifiedBy and ModifiedDate come from the caller and are not filled in here.
        /// </summary>
        public static void AddRestrictedActivities(RestrictedActivitiesCreate restrictedActivities)
        {
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spiRestrictedActivities");

            stParams.AddParamItem("@MedicalIncidentSeq", restrictedActivities.MedicalIncidentSeq);
            stParams.AddParamItem("@RestrictedFlag", restrictedActivities.RestrictedFlag);
            stParams.AddParamItem("@RestrictedDays", restrictedActivities.RestrictedDays);
            stParams.AddParamItem("@ReviewDate", restrictedActivities.ReviewDate);
            stParams.AddParamItem("@ReviewBy", restrictedActivities.ReviewBy);
            stParams.AddParamItem("@Comments", restrictedActivities.Comments);
            stParams.AddParamItem("@ModifiedBy", restrictedActivities.ModifiedBy);
            stParams.AddParamItem("@ModifiedDate", restrictedActivities.ModifiedDate);

            ExecuteSQL(stParams);
        }

        public static void UpdateMedicalIncident(MedicalIncidentUpdate medicalIncident)
        {
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spuMedicalIncident");

            stParams.AddParamItem("@IncidentSeq", medicalIncident.IncidentSeq);
            stParams.AddParamItem("@IncidentTypeCode", medicalIncident.IncidentTypeCode);
            stParams.AddParamItem("@IncidentTypeProvided", medicalIncident.IncidentTypeProvided);
            stParams.AddParamItem("@Diagnosis", medicalIncident.Diagnosis);
            stParams.AddParamItem("@presentationProvided", medicalIncident.presentationProvided);
            stParams.AddParamItem("@FollowupActionDetails", medicalIncident.FollowupActionDetails);
            stParams.AddParamItem("@followUpActionProvided", medicalIncident.followUpActionProvided); 
            stParams.AddParamItem("@ScaleOfInjuryCode", medicalIncident.ScaleOfInjuryCode);
            stParams.AddParamItem("@lookupMedicalInjuryScaleIdProvided", medicalIncident.lookupMedicalInjuryScaleIdProvided);
            stParams.AddParamItem("@FollowUpDate", medicalIncident.FollowUpDate);
            stParams.AddParamItem("@dateToFollowUpProvided", medicalIncident.dateToFollowUpProvided);
            stParams.AddParamItem("@TreatedByDetails", medicalIncident.TreatedByDetails);
            stParams.AddParamItem("@treatedByProvided", medicalIncident.treatedByProvided);
            stParams.AddParamItem("@InjuryDetails", medicalIncident.InjuryDetails);
            stParams.AddParamItem("@injuryProvided", medicalIncident.injuryProvided);
            stParams.AddParamItem("@InjuryActionTakenCode", medicalIncident.InjuryActionTakenCode);
            stParams.AddParamItem("@actionTakenProvided", medicalIncident.actionTakenProvided);
            stParams.AddParamItem("@InjuryReferrelCode", medicalIncident.InjuryReferrelCode);
            stParams.AddParamItem("@referralProvided", medicalIncident.referralProvided);
            stParams.AddParamItem("@HowInjurySustained", medicalIncident.HowInjurySustained);
            stParams.AddParamItem("@howWastheInjurySustainedProvided", medicalIncident.howWastheInjurySustainedProvided);
            stParams.AddParamItem("@InjuryWitnessesDetails", medicalIncident.InjuryWitnessesDetails);
            stParams.AddParamItem("@accidentWitnessedByProvided", medicalIncident.accidentWitnessedByProvided);
            stParams.AddParamItem("@FollowUp", medicalIncident.FollowUp);
            stParams.AddParamItem("@followUpDetailsProvided", medicalIncident.followUpDetailsProvided);           

            ExecuteSQL(stParams);
        }

        public static void UpdateRestrictedActivities(RestrictedActivitiesUpdate restrictedActivities)
        {
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spuRestrictedActivities");

            stParams.AddParamItem("@MedicalIncidentSeq", restrictedActivities.MedicalIncidentSeq);
            stParams.AddParamItem("@RestrictedActivitiesSeq", restrictedActivities.RestrictedActivitiesSeq);
            stParams.AddParamItem("@RestrictedFlag", restrictedActivities.RestrictedFlag);
            stParams.AddParamItem("@RestrictedDays", restrictedActivities.RestrictedDays);
            stParams.AddParamItem("@ReviewDate", restrictedActivities.ReviewDate);
            stParams.AddParamItem("@ReviewBy", restrictedActivities.ReviewBy);
            stParams.AddParamItem("@Comments", restrictedActivities.Comments);
            stParams.AddParamItem("@ModifiedBy", restrictedActivities.ModifiedBy);
            stParams.AddParamItem("@ModifiedDate", restrictedActivities.ModifiedDate);

            ExecuteSQL(stParams);
        }

        #endregion
        #region Methods: Logging

        // log the data so that a log of the SMTP mails can at least be batched/ examined at a later stage via SQL:
        public static int AddSMTPLog(CreateSMTPLog m)
        {
            // @SMTPLogSeq starts as null. The dictionary is passed by ref, and the sequence the
            // procedure writes into it is read back after the call.
            Dictionary<string, object> dictOut = new Dictionary<string, object>()
            {
                { "@SMTPLogSeq" , null }
            };
            // Every detail of the outgoing mail goes in as an input keyed by the procedure's
            // parameter name, so a renamed procedure parameter needs the matching key changed
            // here.
            Dictionary<string, object> dictIn = new Dictionary<string, object>()
            {
                { "@SMTPServer", m.SMTPServer },
                { "@MessageType", m.MessageType },
                { "@Module", m.Module },
                { "@SenderEmailAddress", m.SenderEmailAddress },
                { "@Subject", m.Subject },
                { "@Body", m.Body },
                { "@RecipientList", m.RecipientList },
                { "@AttachmentList", m.AttachmentList }
            };
            RunStoredProc("dbo.spiSMTPLog", dictIn, ref dictOut, false);
            // The log sequence returned here is the value UpdateSMTPLog later needs in
            // m.SMTPLogSeq; -1 is the default handed to IToInt.
            return dictOut["@SMTPLogSeq"].IToInt(-1);
        }

        public static void UpdateSMTPLog(UpdateSMTPLog m)
        {
            Dictionary<string, object> dictOut = new Dictionary<string, object>()
            {
                { "@SMTPLogSeq" , m.SMTPLogSeq},
                { "@RespCode" , m.RespCode },
                { "@RespMessage" , m.RespMessage },
                { "@RespExceptionMessage" , m.RespExceptionMessage }
            };
            RunStoredProc("dbo.spuSMTPLog", dictOut, false);
        }

        /// <summary>
        /// Turns an exception into message and stack trace text, then logs it with BrowserClient as
        /// both the log4net logger name and the stored application. Only the first level of
        /// InnerException is added; exceptions nested deeper are left out. A null StackTrace, as on
        /// an exception that was never thrown, gives an empty StringBuilder rather than an error.
        /// </summary>
        public static void AddExceptionLog(string url, 
               Exception aException, int userID, string userAgent, bool callbackFlag)
        {
            StringBuilder sb = new StringBuilder(aException.StackTrace);
            if (aException.InnerException != null)
            {
                // AppendLine of "\r\n" writes that text and then another line break, which leaves
                // blank lines between the outer trace and the inner exception section.
                sb.AppendLine("\r\n");
                sb.AppendLine("Inner Exception: ");
                sb.AppendLine(aException.InnerException.Message);
                sb.AppendLine("\r\n");
                sb.AppendLine(aException.InnerException.StackTrace);
            }
            // The enum's ToString() supplies the logger name, so log4net output for this path goes
            // to a logger named after the BrowserClient value.
            AddExceptionLog(url, aException.Message, sb.ToString(), userID, userAgent, callbackFlag, RenvivikCommon.QUATAVIOApplication.BrowserClient.ToString(), RenvivikCommon.QUATAVIOApplication.BrowserClient);
        }

        public static void AddExceptionLog(string url,
               string message, string stackTrace, int userID, string userAgent, bool callbackFlag)
        {
            // Serves callers that already hold the message and stack trace as strings; it applies
            // the same BrowserClient defaults as the overload above.
            AddExceptionLog(url, message, stackTrace, userID, userAgent, callbackFlag, RenvivikCommon.QUATAVIOApplication.BrowserClient.ToString(), RenvivikCommon.QUATAVIOApplication.BrowserClient);
        }

        /// <summary>
        /// Writes each error to two places. The log4net call sits in a try with a finally, so the
        /// database insert is still attempted if logging to log4net throws. Because the outer try
        /// has no catch, such a log4net exception still reaches the caller once the finally block
        /// has finished.
        /// </summary>
        private static void AddExceptionLog(string url,
               string message, string stackTrace, int userID, string userAgent, 
            bool callbackFlag, string log4netLoggerName, RenvivikCommon.QUATAVIOApplication application)
        {
            // write to Log4Net first.
            try
            {
                ILog logger = LogManager.GetLogger(log4netLoggerName);
                logger.ErrorFormat("AddExceptionLog > URL: [{0}] Message: [{1}] Stack trace: [{2}] UserID: [{3}] UserAgent: [{4}] Callback: [{5}] ", url, message, stackTrace, userID, userAgent, callbackFlag);
            }
            finally
            {
                // also write to DB table:
                try
                {
                    RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParams("dbo.spiExceptionLog");
                    // If the parameter object carries no user name, "System User" is put in its
                    // place before the insert, so the row still has a user attached.
                    if (stParams.UserName.IIsNullOrEmpty(true))
                        stParams.UserName = "System User";
                    stParams.AddParamItem("@Url", url);
                    stParams.AddParamItem("@Message", message);
                    stParams.AddParamItem("@StackTrace", stackTrace);
                    stParams.AddParamItem("@UserID", userID);
                    stParams.AddParamItem("@UserAgent", userAgent);
                    stParams.AddParamItem("@CallbackFlag", callbackFlag);
                    // The application enum is stored as its name text, not as its numeric value.
                    stParams.AddParamItem("@Application", application.ToString());
                    ExecuteSQL(stParams);
                }
                catch (Exception ex)
                {
                    // A failure of the database insert is written to the same log4net logger and
                    // is not rethrown, so a broken exception table does not turn one logged error
                    // into a new exception for the caller.
                    ILog logger = LogManager.GetLogger(log4netLoggerName);
                    logger.ErrorFormat("Exception logging failed. {0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        #endregion

        #region network

        public static DataTable GetSystemMessages()
        {
            // No parameters are added; the system messages come back as one table.
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsSystemMessagesPelnoVio"));
        }

        #endregion network

        #region finance

        /// <summary>
        /// when a debtor entity in finance > debtor is selected, return that one's details.
        /// - debtorId, debtorStudentId
        /// => spgDebtor.
        /// </summary>
        public static DataRow GetDebtor(int debtorId, int debtorStudentId, ConnectionProperties conn)
        {
            // Reads one debtor through the finance connection given in conn. It returns null when
            // no table comes back or the table has no rows, and when several rows match it returns
            // only the first.
            var stParams = GetRenvivikSqlParamsFinance("dbo.spgDebtor", conn);
            stParams.AddParamItem("@DebtorId", debtorId);
            stParams.AddParamItem("@DebtorStudentId", debtorStudentId);
            var sd = GetSqlDataTable(stParams);
            if (sd == null) return null;
            if (sd.Rows.Count < 1)return null;
            return sd.Rows[0];
        }

        /// <summary>
        /// automatically charge Auto Tuition Fees Maintenance Debtor Account Charges (finance)
        /// - entity > finance > debtor: optionally pass aDebtorID and/or aDebtorStudentID to process a dataset else process whole list.
        /// - aPostingNumber is returned as an output value.
        /// =>spiDebtorAutoTuition
        /// </summary>
        public static DataTable GetDebtorAutoTuition(
            int? aFileYear, int? aFileSemester, DateTime? aPostingDate, string aPostingDescription,
            DateTime? aProcessDate, DateTime? aTransactionDate, int? aPeriod, 
            bool? aWhatIfFlag, bool? aChargeYear11Flag, bool? aChargeYear12Flag, bool? aIncludeNotChargedAsSibFlag, string aStudentCampus, 
            int? aYearLevelFrom, int? aYearLevelTo,
            bool? aAllTuitionVariationTypesFlag, string aTuitionVariationType, bool? aTuitionVariationIncludeFlag, 
            out int? aPostingNumber,// debtor
            bool? aClosePostingFlag, string aSpecialBillingType, //debtor
            bool? aClearSpecialBillingTypeFlag, bool? aProcessEntryDateFlag,
            int? aDebtorID, int? aDebtorStudentID,// debtor properties
            ConnectionProperties aConn)
        {
            // Every argument except aPostingNumber is sent as an input under the procedure's
            // parameter name, with nullable values passed as they are. aDebtorID and
            // aDebtorStudentID narrow the run to one debtor; otherwise the whole list is
            // processed.
            Dictionary<string, object> dictIn = new Dictionary<string, object>()
            {
                { "@FileYear", aFileYear },
                { "@FileSemester", aFileSemester },
                { "@PostingDate", aPostingDate },
                { "@PostingDescription", aPostingDescription },
                { "@ProcessDate", aProcessDate },
                { "@TransactionDate", aTransactionDate },
                { "@Period", aPeriod },

                { "@WhatIfFlag", aWhatIfFlag },
                { "@ChargeYear11Flag", aChargeYear11Flag },
                { "@ChargeYear12Flag", aChargeYear12Flag },
                { "@IncludeNotChargedAsSibFlag", aIncludeNotChargedAsSibFlag },
                { "@StudentCampus", aStudentCampus },
                { "@YearLevelFrom", aYearLevelFrom },
                { "@YearLevelTo", aYearLevelTo },
                { "@AllTuitionVariationTypesFlag", aAllTuitionVariationTypesFlag },
                { "@TuitionVariationType", aTuitionVariationType },
                { "@TuitionVariationIncludeFlag", aTuitionVariationIncludeFlag },
                { "@ClosePostingFlag", aClosePostingFlag },
                { "@SpecialBillingType", aSpecialBillingType },
                { "@ClearSpecialBillingTypeFlag", aClearSpecialBillingTypeFlag },
                { "@ProcessEntryDateFlag", aProcessEntryDateFlag },

                { "@DebtorID", aDebtorID },
                { "@DebtorStudentID", aDebtorStudentID }
            };

            // @PostingNumber starts as null so the procedure can return the posting number it
            // used.
            Dictionary<string, object> dictOut = new Dictionary<string, object>()
            {
                { "@PostingNumber" , null }
            };
            // dictOut is passed without ref here, unlike AddSMTPLog. The posting number is still
            // read from the same dictionary instance once the call returns.
            var res = RunStoredProcFinance("spiDebtorAutoTuition", dictIn, dictOut, aConn);
            // The output is converted with IToInt using -1 as the default, and that int is
            // assigned to the nullable out parameter.
            aPostingNumber = dictOut["@PostingNumber"].IToInt(-1);
            return res;
        }

        #endregion

        #region purchaseOrder

        /// <summary>
        /// step 4 in the purchase order
        /// </summary>
        public static void CancelPurchaseOrder(int OrderNumber)
        {
            // Uses the GetRenvivikSqlParamsFinance overload without a ConnectionProperties
            // argument and sends only the order number. Nothing is returned to show whether the
            // cancel took effect.
            RenvivikSqlParametersPelnoVio stPa = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrderCancel");
            stPa.AddParamItem("@OrderNumber", OrderNumber);
            ExecuteSQL(stPa);
        }

        /// <summary>
        /// step 7 in the purchase order
        /// </summary>
        public static DataSet GetPurchaseOrderDetailsDataTable(int purchaseOrderID)
        {
            // Returns a DataSet rather than a DataTable, so every result set the procedure
            // produces reaches the caller as its own table.
            RenvivikSqlParametersPelnoVio stPa = GetRenvivikSqlParamsFinance("finance.spsSimplePurchaseOrderDetails");
            stPa.AddParamItem("@OrderNumber", purchaseOrderID);
            return GetSqlDataSet(stPa);
        }

        #endregion

        #region business

        /// <summary>
        /// SYN-10641
        /// sproc finance.spsBusinessUnitsForUser
        /// - (@LoginName varchar(50)
        ///, @IncludeNotSelectedFlag bit = 0
        ///, @DefaultBusinessUnitCode VARCHAR(8) OUTPUT)
        /// </summary>
        public static DataTable GetBusinessUnitsDataTable(string loginName, 
            string defaultBusinessUnitCode,
            int? includeNotSelectedFlag, // may pass null already in calling code.
            out string defaultBusinessCode
        )
        {
            // Lists the business units for a login. includeNotSelectedFlag is a nullable int, so a
            // null from the caller is passed on as it is.
            RenvivikSqlParametersPelnoVio stPa = GetRenvivikSqlParamsFinance("finance.spsBusinessUnitsForUser");
            stPa.AddParamItem("@LoginName", loginName);

            stPa.AddParamItem("@IncludeNotSelectedFlag", includeNotSelectedFlag);
            stPa.AddParamItem("@DefaultBusinessUnitCode", null, ParameterDirection.Output);

            ExecuteSQL(stPa);

            // The default business unit code is read from the output parameter after ExecuteSQL
            // and returned through defaultBusinessCode.
            defaultBusinessCode = stPa.OutputParamValue("@DefaultBusinessUnitCode").ToString();

            return GetSqlDataTable(stPa);
        }

        public static DataTable GetBusinessUnitsDataTable(string businessUnitCode)
        {
            // Looks up a single business unit by its code through the finance parameter set.
            RenvivikSqlParametersPelnoVio stPa = GetRenvivikSqlParamsFinance("finance.spsBusinessUnit");
            stPa.AddParamItem("@BusinessUnitCode", businessUnitCode);
            ExecuteSQL(stPa);
            return GetSqlDataTable(stPa);
        }

        public static DataTable GetBusinessUnitUserDataTable(string businessUnitCode)
        {
            // Returns the users linked to one business unit code as a table.
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParamsFinance("finance.spsBusinessUnitUser");
            stParams.AddParamItem("@BusinessUnitCode", businessUnitCode);
            return GetSqlDataTable(stParams);
        }

        #endregion business

        #region supplier

        /// <summary>
        ///  Calls finance.spCreditorsSet with default active creditors and given id.
        /// </summary>
        /// <returns name="GetCreditorsDataTable">Results table containing spCreditorsSet results.</returns>
        public static DataTable GetCreditorsTable(int CreditorID, bool extraDetailFlag)
        {
            // Looks up creditors by ID. extraDetailFlag is passed through unchanged.
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParamsFinance("finance.spCreditorsSet");
            stParams.AddParamItem("@ID", CreditorID);

            stParams.AddParamItem("@ExtraDetailFlag", extraDetailFlag);

            //SYN-10637:return only *ACTIVE* suppliers
            stParams.AddParamItem("@ActiveCreditors", "Y");

            return GetSqlDataTable(stParams);
        }

        /// <summary>
        ///  Calls finance.spCreditorsSet with default active creditors and the given search values.
        /// </summary>
        /// <returns name="GetCreditorsDataTable">Results table containing spCreditorsSet results.</returns>
        public static DataTable GetCreditorsTable(CreditorSeachModel searchModel)
        {
            // Searches creditors by ID, ABN, name and approval filters; the model's creditor text
            // goes to @AnyName. @ActiveCreditors is fixed to "Y" in both overloads, and neither
            // lets a caller send another value.
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParamsFinance("finance.spCreditorsSet");
            stParams.AddParamItem("@ID", searchModel.ID);
            stParams.AddParamItem("@ABN", searchModel.ABN);
            stParams.AddParamItem("@AnyName", searchModel.creditor);
            stParams.AddParamItem("@ActiveCreditors", "Y");
            stParams.AddParamItem("@SupplierStaffApprovedFlag", searchModel.SupplierStaffApprovedFlag);
            stParams.AddParamItem("@OrderedByID", searchModel.OrderedByID);
            return GetSqlDataTable(stParams);
        }
        #endregion supplier

        #region stock

        /// <summary>
        /// "Calls finance.spsItems and returns Results table containing spsItems results."
        /// </summary>
        /// <param name="searchModel">the stock item search values</param>
        public static DataTable GetStockItemsTable(StockItemSearchModel searchModel)
        {
            // Sends the stock search filters from the model to finance.spsItems.
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParamsFinance("finance.spsItems");
            stParams.AddParamItem("@BusinessUnitCode", searchModel.BusinessUnit);
            stParams.AddParamItem("@ItemCode", searchModel.ItemCode);
            stParams.AddParamItem("@ItemCategory", searchModel.Category);
            stParams.AddParamItem("@ItemDescription", searchModel.Description);
            stParams.AddParamItem("@ItemLookup", searchModel.ItemLookup);
            stParams.AddParamItem("@ItemBarcode", searchModel.barCode);
            stParams.AddParamItem("@LoginName", searchModel.LoginName);
            stParams.AddParamItem("@ItemSize", searchModel.size);
            stParams.AddParamItem("@CreditorID", searchModel.CreditorID);
            stParams.AddParamItem("@CreditorName", searchModel.CreditorName);
            stParams.AddParamItem("@CreditorPayeeName", searchModel.CreditorPayeeName);
            // These three flags are sent as their ToString() text rather than as typed values; for
            // a bool that text is "True" or "False".
            stParams.AddParamItem("@InStockItems", searchModel.InStockItems.ToString());
            stParams.AddParamItem("@IncludeConsignmentStock", searchModel.IncludeConsignmentStock.ToString());
            stParams.AddParamItem("@IncludeActiveStock", searchModel.IncludeActiveStock.ToString());
            return GetSqlDataTable(stParams);
        }

        #endregion stock

        #region advanced search: purchase order

        /// <summary>
        /// SYN-2423::dual-screen advanced search for purchase order
        /// - tag search is not used here: @TagListFlag is always 0.
        /// </summary>
        public static DataTable GetPurchaseOrdersDataTable(PurchaseOrderSearchModel searchModel)
        {
            // Maps the purchase order search model onto finance.spsPurchaseOrders, one parameter
            // per filter, with some parameters fixed to constant values.
            RenvivikSqlParametersPelnoVio stParams = GetRenvivikSqlParamsFinance("finance.spsPurchaseOrders");
            stParams.AddParamItem("@BusinessUnitCode", searchModel.BusinessUnit);
            stParams.AddParamItem("@OrderNumber", searchModel.OrderNumber);
            stParams.AddParamItem("@OrderDate", searchModel.OrderDate);
            stParams.AddParamItem("@RequiredDate", searchModel.RequiredDate);
            stParams.AddParamItem("@RequisitionNumber", searchModel.RequisitionNumber);
            stParams.AddParamItem("@GLSubAllocationCode", searchModel.GLSubAllocation);

            stParams.AddParamItem("@OrderStatus", searchModel.OrderStatus);
            stParams.AddParamItem("@OrderLineStatus", searchModel.OrderLineStatus);

            stParams.AddParamItem("@OrderedByID", searchModel.OrderedByID);

            stParams.AddParamItem("@OrderPrinted", searchModel.Printed);
            // OrderdByCommentLIKE is sent as @OrderedByComment; the model's property name keeps
            // its spelling as it stands.
            stParams.AddParamItem("@OrderedByComment", searchModel.OrderdByCommentLIKE);
            stParams.AddParamItem("@Count", 14); //legacy
            stParams.AddParamItem("@TagListFlag", 0);  // tag Search
            stParams.AddParamItem("@Criteria", ""); // tag search
            stParams.AddParamItem("@ItemCode", searchModel.ItemCode);
            stParams.AddParamItem("@LineDescription", searchModel.ItemDescription);
            stParams.AddParamItem("@CreditorID", searchModel.CreditorID);
            stParams.AddParamItem("@Company", searchModel.Company);
            stParams.AddParamItem("@surname", searchModel.Surname);

            stParams.AddParamItem("@AuthorisationStatus", searchModel.AuthorisationSatus);
            // The @ prefix lets the model member named or be used as an identifier. Its value goes
            // to @AuthorisationStatus2, a second authorisation status sent alongside
            // AuthorisationSatus.
            stParams.AddParamItem("@AuthorisationStatus2", searchModel.@or);
            stParams.AddParamItem("@AuthoriserSurname", searchModel.AuthoriserSurname);
            stParams.AddParamItem("@AuthoriserComment", searchModel.AuthoriserCommentLIKE);

            return GetSqlDataTable(stParams);
        }
        #endregion
    }
}
