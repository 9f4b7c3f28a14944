/*
 * Data-access methods for pastoral care records and mobile registration, each naming one stored
 * procedure, building its parameter set with GetRenvivikSqlParams (or GetRenvivikSqlParamsSynReg
 * for registration), filling it and handing it to a shared runner from another part of the partial
 * class. Reads come back as a DataTable or DataSet and writes go through ExecuteSQL with no
 * result, except PastoralCareItemSave, which reads output parameters after the call. The seq that
 * PastoralCareItemSave returns is the same key the action, contact and comment methods send as
 * @PastoralCareSeq, and IndexOrder picks out a row within an item. Procedure errors surface
 * differently: PastoralCareItemSave throws on a returned message, while PastoralCareEmail catches
 * everything and reports through its callback and the logger.
 */
namespace Renvivik.Database
{
    using Interface.Database.Connect;
    using Model;
    using Renvivik.Extensions;
    using Renvivik.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// DataAccessManager: accessing tables or stored procedure
    /// </summary>
    public static partial class DataAccessManager
    {
        #region 03	LOGON PROCEDURE		Last Page 8

        /// <summary>
        /// Register a mobile installation
        /// </summary>
        /// <returns></returns>
        public static DataTable RegisterMobile(Guid aInstallGUID, Int64 aRegistrationCode, int? aRegistrationCount)
        {
            // Registration goes through the registration parameter factory, not through
            // GetRenvivikSqlParams like every other call in this file.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParamsSynReg("dbo.spuRegisterSynMobile");
            // The three values go in unchanged; aRegistrationCount is nullable and is passed as
            // given rather than defaulted here.
            sqlSP.AddParamItem("@InstallGUID", aInstallGUID);
            sqlSP.AddParamItem("@RegistrationCode", aRegistrationCode);
            sqlSP.AddParamItem("@RegistrationCount", aRegistrationCount);

            // The first result table of the registration procedure is returned directly to the
            // caller.
            return GetSqlDataTable(sqlSP);
        }
        #endregion 03	LOGON PROCEDURE		Last Page 8

        #region Pastoral Care		Last Page 9

        /// <summary>
        /// Every key/value pair of inputParams becomes an input parameter, so the caller's
        /// dictionary must match the procedure's parameter names. The result is the table carrying
        /// a NewPastoralCareCount column, or null when no table has one.
        /// </summary>
        public static DataTable PastoralCareApplyTemplate(Dictionary<string, object> inputParams)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP;

            sqlSP = GetRenvivikSqlParams("dbo.spiPastoralCareApplyTemplate");
		    sqlSP.AddParams(inputParams, ParameterDirection.Input);
            DataSet dataset = GetSqlDataSet(sqlSP);

            DataTable dt = null;
            // The loop does not stop at the first match, so if several tables have the column the
            // last one wins; with tables A, B and C where only A and C have it, C is returned.
            foreach (DataTable table in dataset.Tables)
			{
				if (table.Columns.Contains("NewPastoralCareCount"))
				{
					dt = table;
				}
			}
            return dt;
        }

        /// <summary>
        /// Returns a list of tutors that a staff will see in search
        /// </summary>
        /// <param name="staffID"></param>
        /// <param name="subjectClassesSeq"></param>
        /// <param name="isSuperUserFlag"></param>
        /// <param name="formCode"></param>
        /// <param name="houseCode"></param>
        /// <param name="houseCampus"></param>
        /// <param name="yearLevelCode"></param>
        /// <param name="yearLevelCampus"></param>
        /// <returns></returns>
        public static DataTable GetStaffTutor(int staffID, int? subjectClassesSeq, bool isSuperUserFlag, string formCode, string houseCode, string houseCampus, int? yearLevelCode, string yearLevelCampus)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP;

            // The five staff search lookups (tutor, class, form, year level, house) each take the
            // other dimensions as filters and leave out their own, so this tutor lookup has no
            // tutor code. isSuperUserFlag is a plain bool and is always sent as a value, while the
            // other filters are nullable.
            sqlSP = GetRenvivikSqlParams("dbo.spsStaffTutor");
            sqlSP.AddParamItem("@ID", staffID);
            sqlSP.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            sqlSP.AddParamItem("@PastoralCareSuperFlag", isSuperUserFlag);
            sqlSP.AddParamItem("@FormCode", formCode);
            sqlSP.AddParamItem("@HouseCode", houseCode);
            sqlSP.AddParamItem("@HouseCampus", houseCampus);
            sqlSP.AddParamItem("@YearLevelCode", yearLevelCode);
            sqlSP.AddParamItem("@YearLevelCampus", yearLevelCampus);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Returns a list of classes that a staff will see in search
        /// </summary>
        /// <param name="aFileYear"></param>
        /// <param name="aFileSemester"></param>
        /// <param name="aStaffID"></param>
        /// <param name="aOnlyWithStudentsFlag"></param>
        /// <param name="aPastoralCareSuperFlag"></param>
        /// <param name="houseCode"></param>
        /// <param name="houseCampus"></param>
        /// <param name="yearLevelCode"></param>
        /// <param name="yearLevelCampus"></param>
        /// <returns></returns>
        public static DataTable GetClassesForStaff(int? aStaffID, int aFileYear, int aFileSemester, bool? aOnlyWithStudentsFlag, bool? aPastoralCareSuperFlag, string tutorCode, string formCode, string houseCode, string houseCampus, int? yearLevelCode, string yearLevelCampus)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP;

            // This lookup is the one without a class filter. FileYear and FileSemester are
            // required ints; staff ID and both flags are nullable and go through as given.
            sqlSP = GetRenvivikSqlParams("dbo.spsClassesForStaff");
            sqlSP.AddParamItem("@StaffID", aStaffID);
            sqlSP.AddParamItem("@FileYear", aFileYear);
            sqlSP.AddParamItem("@FileSemester", aFileSemester);
            sqlSP.AddParamItem("@OnlyWithStudentsFlag", aOnlyWithStudentsFlag);
            sqlSP.AddParamItem("@PastoralCareSuperFlag", aPastoralCareSuperFlag);
            sqlSP.AddParamItem("@TutorCode", tutorCode);
            sqlSP.AddParamItem("@FormCode", formCode);
            sqlSP.AddParamItem("@HouseCode", houseCode);
            sqlSP.AddParamItem("@HouseCampus", houseCampus);
            sqlSP.AddParamItem("@YearLevelCode", yearLevelCode);
            sqlSP.AddParamItem("@YearLevelCampus", yearLevelCampus);

            return GetSqlDataTable(sqlSP);
        }
        
        /// <summary>
        /// Returns a list of form that a staff will see in search
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="aPastoralCareSuperFlag"></param>
        public static DataTable GetFormForStaff(int? aID, bool? aPastoralCareSuperFlag, int? subjectClassesSeq, string tutorCode, string houseCode, string houseCampus, int? yearLevelCode, string yearLevelCampus)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spsStaffForm");
            // Follows the same pattern as the other staff lookups, with no form code because forms
            // are what it lists.
            sqlSP.AddParamItem("@ID", aID);
            sqlSP.AddParamItem("@PastoralCareSuperFlag", aPastoralCareSuperFlag);
            sqlSP.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            sqlSP.AddParamItem("@TutorCode", tutorCode);
            sqlSP.AddParamItem("@HouseCode", houseCode);
            sqlSP.AddParamItem("@HouseCampus", houseCampus);
            sqlSP.AddParamItem("@YearLevelCode", yearLevelCode);
            sqlSP.AddParamItem("@YearLevelCampus", yearLevelCampus);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Returns a list of year levels that a staff will see in search
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="aPastoralCareSuperFlag"></param>
        public static DataTable GetYearLevelForStaff(int? aID, bool? aPastoralCareSuperFlag, string subSchool, string campus, int? subjectClassesSeq, string tutorCode, string formCode, string houseCode, string houseCampus)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spsStaffYearLevel");
            // Year level is the one dimension missing from the filters here, since year levels are
            // what this call returns.
            sqlSP.AddParamItem("@ID", aID);
            sqlSP.AddParamItem("@PastoralCareSuperFlag", aPastoralCareSuperFlag);
            // Only SubSchool and Campus have empty strings turned into null, so campus "" and
            // campus null reach the procedure the same way; the other string filters pass ""
            // through as an empty string.
            sqlSP.AddParamItem("@SubSchool", subSchool == string.Empty ? null : subSchool);
            sqlSP.AddParamItem("@Campus", campus == string.Empty ? null : campus);
            sqlSP.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            sqlSP.AddParamItem("@TutorCode", tutorCode);
            sqlSP.AddParamItem("@FormCode", formCode);
            sqlSP.AddParamItem("@HouseCode", houseCode);
            sqlSP.AddParamItem("@HouseCampus", houseCampus);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Returns a list of houses that a staff will see in search
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="aPastoralCareSuperFlag"></param>
        public static DataTable GetHouseForStaff(int? aID, bool? aPastoralCareSuperFlag, string campus, int? subjectClassesSeq, string tutorCode, string formCode, int? yearLevelCode, string yearLevelCampus)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spsStaffHouse");
            // House code is left out because houses are the result.
            sqlSP.AddParamItem("@ID", aID);
            sqlSP.AddParamItem("@PastoralCareSuperFlag", aPastoralCareSuperFlag);
            // Unlike GetYearLevelForStaff, campus is not converted from "" to null here, so an
            // empty string reaches the procedure as is.
            sqlSP.AddParamItem("@Campus", campus);
            sqlSP.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            sqlSP.AddParamItem("@TutorCode", tutorCode);
            sqlSP.AddParamItem("@FormCode", formCode);
            sqlSP.AddParamItem("@YearLevelCode", yearLevelCode);
            sqlSP.AddParamItem("@YearLevelCampus", yearLevelCampus);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Get the datatable of staff pastoral care role
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPastoralCareRoleForStaff(int? staffID)
        {
            // A null staffID is sent as given; nothing here substitutes the current user.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spsPastoralCareStaffRole");

            sqlSP.AddParamItem("@StaffID", staffID);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Get the students that have been added by the staff member.
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public static DataTable StudentsInTagList(string loginName)
        {
            // Matches students by login name rather than by staff ID.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spgStudentsInTagList");

            sqlSP.AddParamItem("@LoginName", loginName);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Get the datatable of pastoral care tab permissions
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPastoralCareTabPermission()
        {
            RenvivikSqlParametersPelnoVio sqlSP;

            // This overload calls the same procedure as the one below but adds no @LoginName
            // parameter at all.
            sqlSP = GetRenvivikSqlParams("dbo.spsPastoralCareTabPermission");

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Get the datatable of staff pastoral tab permission with its login name
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public static DataTable GetPastoralCareTabPermission(string loginName)
        {
            // Same procedure as the parameterless overload, with the login name added as its one
            // filter.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spsPastoralCareTabPermission");

            sqlSP.AddParamItem("@LoginName", loginName);

            return GetSqlDataTable(sqlSP);
        }

        public static DataTable GetPastoralCareItemsForStudentID(int studentID, DateTime? dateFrom, DateTime? dateTo)
        {
            RenvivikSqlParametersPelnoVio sqlSP;

            // Either date may be null and is passed through unchanged; no default range is applied
            // here.
            sqlSP = GetRenvivikSqlParams("dbo.spsPastoralCareItems");
            sqlSP.AddParamItem("@StudentID", studentID);
            sqlSP.AddParamItem("@DateFrom", dateFrom);
            sqlSP.AddParamItem("@DateTo", dateTo);

            return GetSqlDataTable(sqlSP);
        }

        public static DataTable GetPastoralCareItemsForStudentIDRelatedToStaff(
            int studentID, DateTime? dateFrom, DateTime? dateTo, bool? showUnviewedOnly, bool? showLinkedItemsOnly, bool isSuperUserFlag)
        {
            RenvivikSqlParametersPelnoVio sqlSP;

            // The three optional filters are nullable, but the super-user flag is a plain bool and
            // is always sent.
            sqlSP = GetRenvivikSqlParams("dbo.spsPastoralCareItemsFromStaff");
            sqlSP.AddParamItem("@StudentID", studentID);
            sqlSP.AddParamItem("@DateFrom", dateFrom);
            sqlSP.AddParamItem("@DateTo", dateTo);
            sqlSP.AddParamItem("@ShowUnviewedOnly", showUnviewedOnly);
            sqlSP.AddParamItem("@ShowLinkedItemsOnly", showLinkedItemsOnly);
            sqlSP.AddParamItem("@SuperUserFlag", isSuperUserFlag);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Get the pastoral care item by pastoral care seq
        /// </summary>
        /// <returns></returns>
        public static DataTable GetStudentWelfarItemByStudentWelfareSeq(int PastoralCareSeq)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP;

            // Calls the same procedure as GetPastoralCareItemsForStudentID but sends only
            // @PastoralCareSeq, with no student ID or dates.
            sqlSP = GetRenvivikSqlParams("dbo.spsPastoralCareItems");
            sqlSP.AddParamItem("@PastoralCareSeq", PastoralCareSeq);

            return GetSqlDataTable(sqlSP);
        }

        public static DataSet GetPastoralCareLookupTables()
        {
            DataSet ds = new DataSet();

            // The lookup procedure takes no parameters; its result set replaces the empty DataSet
            // created above.
            ds = GetSqlDataSet(GetRenvivikSqlParams("dbo.spsPastoralCareLookupTables"));

            // Names are assigned by position, so code that finds these tables by name depends on
            // the procedure returning them in exactly this order. The check only skips naming when
            // no table comes back at all.
            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = "luPastoralCareCategory";
                ds.Tables[1].TableName = "luPastoralCareType";
                ds.Tables[2].TableName = "luPastoralCareAction";
                ds.Tables[3].TableName = "luPastoralCareAction_SynergyMeaning";
                ds.Tables[4].TableName = "PastoralCareAction_DetentionDates";
                ds.Tables[5].TableName = "Classification_DefaultValue";
                ds.Tables[6].TableName = "Type_DefaultValue";
                ds.Tables[7].TableName = "Category_DefaultValue";
                ds.Tables[8].TableName = "Method_DefaultValue";
                ds.Tables[9].TableName = "Initiator_DefaultValue";
            }
            return ds;
        }

        /// <summary>
        /// Save the core details of a pastoral care item.  Only save the data that
        /// is unique to the server, and use javascript to gather the rest of the
        /// information from the different tables
        /// </summary>
        /// <param name="pcModel"></param>
        /// <param name="itemSeq"></param>
        /// <returns> the item seq </returns>
        public static int PastoralCareItemSave(PastoralCareModel pcModel, int? itemSeq)
        {
            //first create the parameters
            RenvivikSqlParametersPelnoVio sqlSP;

            // Holds the procedure's @Message output; a non-empty value is treated as failure
            // below.
            string errorMessage;

            // now save the core details
            sqlSP = GetRenvivikSqlParams("dbo.spiPastoralCare");

            // itemSeq is nullable and goes in as @PastoralCareSeq; the seq the procedure settles
            // on comes back separately in @ItemSeqOut.
            sqlSP.AddParamItem("@ID", pcModel.ID);
            sqlSP.AddParamItem("@ItemDate", pcModel.ItemDate);
            sqlSP.AddParamItem("@PastoralCareSeq", itemSeq);
            sqlSP.AddParamItem("@ClassCode", pcModel.ClassCode);
            sqlSP.AddParamItem("@MethodCode", pcModel.MethodCode);
            sqlSP.AddParamItem("@Details", pcModel.Details);
            sqlSP.AddParamItem("@PrivateDetails", pcModel.PrivateDetails);

            sqlSP.AddParamItem("@InitiatorCode", pcModel.InitiatorCode);

            sqlSP.AddParamItem("@TypeCode", pcModel.TypeCode);
            sqlSP.AddParamItem("@CategoryCode", pcModel.CategoryCode);
            sqlSP.AddParamItem("@ClassificationCode", pcModel.ClassificationCode);

            sqlSP.AddParamItem("@IsFollowUpFlag", pcModel.IsFollowUpFlag);
            sqlSP.AddParamItem("@FollowUpDate", pcModel.FollowUpDate);

            sqlSP.AddParamItem("@ConfidentialFlag", pcModel.ConfidentialFlag);

            sqlSP.AddParamItem("@CreatedDate", pcModel.CreatedDate);
            sqlSP.AddParamItem("@CreatedByID", pcModel.CreatedByID);
            sqlSP.AddParamItem("@ModifiedDate", pcModel.ModifiedDate);
            sqlSP.AddParamItem("@ModifiedByID", pcModel.ModifiedByID);
            sqlSP.AddParamItem("@EmailSentDate", pcModel.EmailSentDate);
            sqlSP.AddParamItem("@EmailSentByID", pcModel.EmailSentByID);
            sqlSP.AddParamItem("@SubjectClassesSeq", pcModel.SubjectClassesSeq);

            // Both outputs are registered with a null starting value, and the procedure fills them
            // in.
            sqlSP.AddParamItem("@ItemSeqOut", null, ParameterDirection.Output);
            sqlSP.AddParamItem("@Message", null, ParameterDirection.Output);

            // The outputs can only be read after this call has run the procedure.
            ExecuteSQL(sqlSP);

            errorMessage = sqlSP.OutputParamValue("@Message").ToString();
            
            // A returned message means an error occurred.
            if (errorMessage.Length > 0)
            {
                // The procedure's own message text becomes the exception message, so callers see
                // it verbatim and get no seq back.
                throw new Exception(errorMessage);
            }

            //return the seq id
            return sqlSP.OutputParamValue("@ItemSeqOut").IToInt(-1);
        }

        /// <summary>
        /// Save the actions taken by the staff for the detail provided in the pastoral care item
        /// </summary>
        /// <param name="action"></param>
        /// <param name="itemSeq"></param>
        public static void PastoralCareItemActionsSave(PastoralCareActionsModel action, int itemSeq)
        {
            RenvivikSqlParametersPelnoVio sqlSP;

            // Each action is written on its own call, keyed by the item seq plus IndexOrder; the
            // delete below sends only those two values to find the row.
            sqlSP = GetRenvivikSqlParams("dbo.spiPastoralCareActions");
            sqlSP.AddParamItem("@PastoralCareSeq", itemSeq);
            sqlSP.AddParamItem("@IndexOrder", action.IndexOrder);
            sqlSP.AddParamItem("@ActionCode", action.ActionCode);
            sqlSP.AddParamItem("@OptionCode", action.OptionCode);
            sqlSP.AddParamItem("@CustomValue", action.CustomValue);
            sqlSP.AddParamItem("@PastoralCareTypeCode", action.PastoralCareTypeCode);
            sqlSP.AddParamItem("@PastoralCareCategoryCode", action.PastoralCareCategoryCode);
            
            ExecuteSQL(sqlSP);
        }

        public static void PastoralCareItemActionsDelete(PastoralCareActionsModel action, int itemSeq)
        {
            RenvivikSqlParametersPelnoVio sqlSP;

            // Only the item seq and IndexOrder are sent, so the other fields of the action model
            // are ignored here.
            sqlSP = GetRenvivikSqlParams("dbo.spdPastoralCareActions");
            sqlSP.AddParamItem("@PastoralCareSeq", itemSeq);
            sqlSP.AddParamItem("@IndexOrder", action.IndexOrder);

            ExecuteSQL(sqlSP);
        }

        public static void PastoralCareItemContactsSave(PastoralCareContactsModel contact, int itemSeq)
        {
            // Forwards a null ReadDate, which means the full overload adds no @ReadDate parameter.
            PastoralCareItemContactsSave(contact, itemSeq, null);
        }

        public static void PastoralCareItemContactsDelete(PastoralCareContactsModel contact, int itemSeq)
        {
            RenvivikSqlParametersPelnoVio sqlSP;

            // As with actions, a contact is found by item seq and IndexOrder alone.
            sqlSP = GetRenvivikSqlParams("dbo.spdPastoralCareContacts");
            sqlSP.AddParamItem("@PastoralCareSeq", itemSeq);
            sqlSP.AddParamItem("@IndexOrder", contact.IndexOrder);

            ExecuteSQL(sqlSP);
        }

        /// <summary>
        /// Get a pastoral care item; include the core datatable, actions datatable and
        /// contacts datatable
        /// </summary>
        /// <param name="pastoralCareSeq"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static DataSet PastoralCareItemGet(int pastoralCareSeq, int userID)
        {
            DataSet ds = new DataSet();
            
            // userID is sent together with the seq, so the same item can come back differently
            // depending on who asks.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spgPastoralCareItem");

            sqlSP.AddParamItem("@PastoralCareSeq", pastoralCareSeq);
            sqlSP.AddParamItem("@UserID", userID);

            ds = GetSqlDataSet(sqlSP);

            // set table names
            if (ds.Tables.Count > 0)
            {
                // Tables are named by position: core item first, then actions, then contacts,
                // which is the order callers rely on when they look them up by name.
                ds.Tables[0].TableName = "PastoralCareItem";
                ds.Tables[1].TableName = "PastoralCareActions";
                ds.Tables[2].TableName = "PastoralCareContacts";
            }

            return ds;
        }

        /// <summary>
        /// Send an email for the specified pastoral care item.
        /// </summary>
        public static void PastoralCareEmail(int pastoralCareSeq, OnAfterExecuteSQL onAfterExecuteSql)
        {
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spgPastoralCareSendEmail");

            sqlSP.AddParamItem("@PastoralCareSeq", pastoralCareSeq);
            sqlSP.AddParamItem("@Message", pastoralCareSeq, ParameterDirection.Output);

            try
            {
                // The caller's callback is passed into the execution as well as being used in the
                // error path below.
                ExecuteSQL(sqlSP, onAfterExecuteSql);

                string errorMessage = sqlSP.OutputParamValue("@Message").ToString();

                // A returned message means an error occurred.
                if (errorMessage.Length > 0)
                {
                    // Thrown inside the try, so it is caught just below like any other failure.
                    // The method itself never lets an exception escape, and callers learn of
                    // failure only through the callback or the log.
                    throw new Exception(errorMessage);
                }
            }
            catch (Exception ex)
            {
                // The same error id goes into both the callback text and the log entry, so a
                // reported failure can be matched to its log line, as in "Exception occurred in
                // PastoralCareEmail - <message> - error id: [<id>]".
                string errorId = RenvivikGeneralUtils.GetErrorId();

                string logMessage = "Exception occurred in PastoralCareEmail - {0} - error id: [{1}]".IFormat(ex.Message, errorId);

                // The callback is optional; with null, the failure is only logged.
                if (onAfterExecuteSql != null)
                {
                    // -1 is the value handed to the callback on failure, together with the
                    // formatted message.
                    onAfterExecuteSql(-1, logMessage);
                }

                m_logger.Error(logMessage, ex);
            }
        }

        public static void PastoralCareItemDelete(int pastoralCareSeq)
        {
            // Only the item seq is sent; any removal of the item's actions, contacts or comments
            // is left to the procedure.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spdPastoralCare");

            sqlSP.AddParamItem("@PastoralCareSeq", pastoralCareSeq);

            ExecuteSQL(sqlSP);
        }

        public static DataTable PastoralCareCopy(Dictionary<string, object> dbParams, ConnectionProperties conn = null)
        {
            // Delegates to RunStoredProc with the dictionary as parameters; conn defaults to null
            // and is passed through unchanged.
            return RunStoredProc("dbo.spiPastoralCareCopy", dbParams, true, conn);
        }

        public static DataTable GetPastoralCareCommentsCount(Dictionary<string, object> dbParams)
        {
            // The dictionary's pairs become input parameters, so their keys must match what the
            // procedure expects.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spgPastoralCareCommentsCount");
            sqlSP.AddParams(dbParams, ParameterDirection.Input);

            return GetSqlDataTable(sqlSP);
        }

        /// <summary>
        /// Save a contact of a pastoral care item, with the date it was read when given
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="itemSeq"></param>
        /// <param name="ReadDate"></param>
        public static void PastoralCareItemContactsSave(PastoralCareContactsModel contact, int itemSeq, DateTime? ReadDate)
        {
            RenvivikSqlParametersPelnoVio sqlSP;

            sqlSP = GetRenvivikSqlParams("dbo.spiPastoralCareContacts");
            sqlSP.AddParamItem("@PastoralCareSeq", itemSeq);
            sqlSP.AddParamItem("@IndexOrder", contact.IndexOrder);
            sqlSP.AddParamItem("@EmailFlag", contact.EmailFlag);
            sqlSP.AddParamItem("@EmailTo", contact.EmailTo);
            sqlSP.AddParamItem("@AttendedFlag", contact.AttendedFlag);
            sqlSP.AddParamItem("@ContactType", contact.ContactType);
            sqlSP.AddParamItem("@Email", contact.Email);
            sqlSP.AddParamItem("@ID", contact.ID);
            sqlSP.AddParamItem("@Relationship", contact.Relationship);

            // @CustomContactName is added only for contacts of type "cusContact" whose name passes
            // the IIsNullOrEmpty check; for every other contact type the name is not sent.
            if (contact.Name.IIsNullOrEmpty(true) == false && contact.ContactType == "cusContact")
            {
                sqlSP.AddParamItem("@CustomContactName", contact.Name);
            }

            // @ReadDate is added only when a date is given, so the two-argument overload never
            // sends it.
            if (ReadDate != null)
            {
                sqlSP.AddParamItem("@ReadDate", ReadDate);
            }
            
            ExecuteSQL(sqlSP);
        }

        public static void SetPastoralCareComments(int PastoralCareSeq, PastoralCareCommentsModel pcComments)
        {
            // Writes a comment by item seq and IndexOrder, also sending its own comment seq and
            // both audit IDs from the model.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spiPastoralCareComments");
            sqlSP.AddParamItem("@PastoralCareSeq", PastoralCareSeq);
			sqlSP.AddParamItem("@IndexOrder", pcComments.IndexOrder);
            sqlSP.AddParamItem("@Comment", pcComments.Comment);
            sqlSP.AddParamItem("@ModifiedByID", pcComments.ModifiedByID);
            sqlSP.AddParamItem("@CreatedByID", pcComments.CreatedByID);
            sqlSP.AddParamItem("@PastoralCareCommentsSeq", pcComments.PastoralCareCommentsSeq);

            ExecuteSQL(sqlSP);
        }

        public static void SetPastoralCareComments(Dictionary<string, object> inputParams)
        {
            // Same procedure as the model overload, with the caller's dictionary supplying every
            // parameter.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spiPastoralCareComments");
            sqlSP.AddParams(inputParams, ParameterDirection.Input);

            ExecuteSQL(sqlSP);
        }

        public static void UpdatePastoralCareRead(int PastoralCareSeq, int id)
        {
            // Marks the item as read for the contact whose ID is given.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spuPastoralCareContactRead");
            sqlSP.AddParamItem("@PastoralCareSeq", PastoralCareSeq);
            sqlSP.AddParamItem("@ID", id);

            ExecuteSQL(sqlSP);
        }

        /// <summary>
        /// Argument order is indexOrder first, then seq, which is the reverse of the other methods
        /// here; both are ints, so swapping them still compiles.
        /// </summary>
        public static void DeletePastoralCareComment(int indexOrder, int PastoralCareSeq)
        {
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spdPastoralCareCommentDelete");
            sqlSP.AddParamItem("@PastoralCareSeq", PastoralCareSeq);
            sqlSP.AddParamItem("@IndexOrder", indexOrder);
            
            ExecuteSQL(sqlSP);
        }

        public static void DeletePastoralCareComment(Dictionary<string, object> inputParams)
        {
            // Dictionary form of the comment delete; the keys must match the procedure's parameter
            // names.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spdPastoralCareCommentDelete");
            sqlSP.AddParams(inputParams, ParameterDirection.Input);

            ExecuteSQL(sqlSP);
        }

        public static DataTable GetPastoralCareComments(Dictionary<string, object> inputParams)
        {
            // Returns the comments table filtered by whatever input parameters the dictionary
            // carries.
            RenvivikSqlParametersPelnoVio sqlSP = GetRenvivikSqlParams("dbo.spsPastoralCareComments");
            sqlSP.AddParams(inputParams, ParameterDirection.Input);
            return GetSqlDataTable(sqlSP);
        }
        #endregion Pastoral Care
    }
}
