using Renvivik.Common.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.ConfirmationOfDetails;
using Renvivik.Model.Lookup;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Renvivik.Database
{
    /// <summary>
    /// DataAccessManager, use to handle CRUD call to the database.
    /// </summary>
    public static partial class DataAccessManager
    {
        /// <summary>
        /// Description: Returns the contact status of the details confirmations for a community member.
        /// </summary>
        /// <param name="communityID">the community ID.</param>
        /// <param name="message">a string containing the message returned by the database.</param>
        public static DataTable GetMyDetailsConfirmationContactStatus(int communityID, out string message)
        {
            // Build sql parameters passing in the SP in the next order:
            RenvivikSqlParametersPelnoVio renvivikSqlParameters = GetRenvivikSqlParams("dbo.spsMyDetailsConfirmationContactStatus");
            // The @Message output parameter has to be declared before the call so that its value
            // can be read back once the procedure has run.
            renvivikSqlParameters.AddParamItem("@ID", communityID);
            renvivikSqlParameters.AddParamItem("@Message", null, ParameterDirection.Output);

            // Execute query and return dataTable
            DataTable dataTable = GetSqlDataTable(renvivikSqlParameters);

            // Get message
            message = renvivikSqlParameters.OutputParamValue("@Message").ToString();

            // The message is read after the table has been fetched, because output values are only
            // filled in once execution has finished.
            return dataTable;
        }

        /// <summary>
        /// Returns the list of approvers
        /// </summary>
        /// <param name="communityID">the community ID.</param>
        public static DataTable GetConfirmationDetailsApprovers(int communityID)
        {
            string procedure = "dbo.spsConfirmationDetailsApprovers";

            RenvivikSqlParametersPelnoVio renvivikSqlParameters = GetRenvivikSqlParams(procedure);
            renvivikSqlParameters.AddParamItem("@ID", communityID);

            return GetSqlDataTable(renvivikSqlParameters);
        }

        /// <summary>
        /// Description: Returns list of update of details confirmations filter by parameters.
        /// </summary>
        /// <param name="request">the filter parameters.</param>
        public static DataTable GetMyDetailsConfirmations(ConfirmationFilterModel request)
        {
            // Set procedure
            string procedure = "dbo.spsMyDetailsConfirmation";

            // Build sql parameters passing in the SP in the next order:
            RenvivikSqlParametersPelnoVio renvivikSqlParameters = GetRenvivikSqlParams(procedure);
            renvivikSqlParameters.AddParamItem("@ID", request.ConfirmeeID);
            renvivikSqlParameters.AddParamItem("@FlagList", request.ConfirmationFlagIDList);
            renvivikSqlParameters.AddParamItem("@FromDate", request.FromDate);
            renvivikSqlParameters.AddParamItem("@ToDate", request.ToDate);

            // Execute query and return dataTable
            return GetSqlDataTable(renvivikSqlParameters);
            // End Handler
        }

        /// <summary>
        /// Description: Inserts a collection of MyDetailsConfirmation rows into dbo.MyDetailsConfirmation
        /// </summary>
        /// <param name="Confirmations">the model containig the list of confirmations.</param>
        public static void InsertMyDetailsConfirmations(NewBulkConfirmationModel Confirmations)
        {
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spiMyDetailsConfirmationBulk");
            p.AddParamItem("@ID", Confirmations.ConfirmeeID);
            // The flag IDs go to the procedure as one list value, so a single call inserts every
            // flag for the confirmee.
            p.AddParamItem("@ConfirmationFlagIDList", Confirmations.ConfirmationFlagIDList);
            // Only the date part is sent, so any time of day on ConfirmedDate is dropped. For
            // example, 14:30 on a given day is stored as midnight of that day.
            p.AddParamItem("@ConfirmedDate", Confirmations.ConfirmedDate.Date);
            p.AddParamItem("@ConfirmedBy", Confirmations.ConfirmedBy);
            p.AddParamItem("@ManualReason", Confirmations.ManualReason);

            ExecuteSQL(p);
            // End Handler
            return;
        }

        /// <summary>
        /// Delete a collection of MyDetailsConfirmationSeq from dbo.MyDetailsConfirmation
        /// </summary>
        /// <param name="myDetailsConfirmationSeqList">the seq in csv format.</param>
        /// <param name="deletedReason">reason for the deletion.</param>
        public static void DeleteMyDetailsConfirmations(string myDetailsConfirmationSeqList, string deletedReason)
        {
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spdMyDetailsConfirmationBulk");
            // The sequence numbers are sent as a single comma-separated string, so a single call
            // deletes them all with the same reason.
            p.AddParamItem("@MyDetailsConfirmationSeqList", myDetailsConfirmationSeqList);
            p.AddParamItem("@DeletedReason", deletedReason);
            ExecuteSQL(p);
            // End Handler
            return;
        }

        /// <summary>
        /// Update of Details Data Manager: Update Row dbo.EVENTS
        /// </summary>
        /// <param name="m">Excursion Model</param>
        public static void UpdateUpdateOfDetails(ExcursionModel m)
        {
            // Set procedure
            string procedure = "dbo.spuEvents";

            // Build sql parameters passing in the SP in the next order:
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams(procedure);
            // This uses the same procedure as UpdateEventConfirmationFlag but with different
            // optional parameters. The set of parameters sent decides which columns change.
            p.AddParamItem("@EventsSeq", m.EventsSeq);
            p.AddParamItem("@VerifyMedicalConditionsFlag", m.VerifyMedicalConditionsFlag);
            p.AddParamItem("@VerifyMedicationFlag", m.VerifyMedicationFlag);
            p.AddParamItem("@VerifyAllergiesFlag", m.VerifyAllergiesFlag);
            p.AddParamItem("@VerifyOngoingMedicalConsentsFlag", m.VerifyOngoingMedicalConsentsFlag);
            p.AddParamItem("@VerifyImmunisationsFlag", m.VerifyImmunisationsFlag);
            p.AddParamItem("@VerifyDietaryRequirements", m.VerifyDietaryRequirements);
            p.AddParamItem("@VerifyEmergencyContactDetails", m.VerifyEmergencyContactDetails);
            p.AddParamItem("@VerifyDoctorDetails", m.VerifyDoctorDetails);
            p.AddParamItem("@VerifyDentistDetails", m.VerifyDentistDetails);
            p.AddParamItem("@VerifyMedicareDetails", m.VerifyMedicareDetails);
            p.AddParamItem("@VerifyHealthInsurance", m.VerifyHealthInsurance);
            p.AddParamItem("@VerifyAbilitiesFlag", m.VerifyAbilitiesFlag);
            p.AddParamItem("@ShowBloodType", m.ShowBloodType);
            p.AddParamItem("@ShowPhysicalRequirements", m.ShowPhysicalRequirements);

            // Execute My Handler
            ExecuteSQL(p);
            // End Handler
            return;
        }

        /// <summary>
        /// Update of Details Data Manager: Select Row dbo.EVENTS
        /// </summary>
        /// <param name="eventSeq">the event seq.</param>
        public static DataTable SelectUpdateOfDetails(int eventSeq)
        {
            // Set procedure
            string procedure = "dbo.spsEvent";

            // Build sql parameters passing in the SP in the next order:
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams(procedure);
            // The single-row select uses the singular procedure name with @EventSeq, while the
            // update uses the plural name with @EventsSeq.
            p.AddParamItem("@EventSeq", eventSeq);

            // Execute My Handler
            return GetSqlDataTable(p);
        }

        public static void UpdateUpdateOfDetailsSpecialFlags(string gridName, int eventSeq, string requiredFlag)
        {
            // The grid name is appended straight onto the procedure name, so only letters, digits
            // and underscores are accepted. Anything else, such as a dot, space, bracket or
            // semicolon, throws before any database call is made. For example, "Medication" gives
            // "dbo.spuEventMedication".
            if (gridName != null && !gridName.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                throw new ArgumentException("Invalid grid name.", "gridName");

            // The procedure is picked at run time by the suffix, so each allowed grid name needs
            // its own dbo.spuEvent procedure taking @Seq and @RequiredFlag.
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spuEvent" + gridName);
            p.AddParamItem("@Seq", eventSeq);
            p.AddParamItem("@RequiredFlag", requiredFlag);
            ExecuteSQL(p);
        }

        public static void DeleteUpdateOfDetailsSpecialFlags(string gridName, int eventSeq)
        {
            // The same character rule as the update method applies here, because the grid name
            // also becomes part of the procedure name. Keep the two checks identical so that each
            // grid has a matching update and delete procedure.
            if (gridName != null && !gridName.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                throw new ArgumentException("Invalid grid name.", "gridName");

            // This builds the delete procedure name from the fixed prefix plus the grid name
            // checked above. For example, "Allergies" gives "dbo.spdEventAllergies".
            StringBuilder sp = new StringBuilder("dbo.spdEvent");
            sp.Append(gridName);

            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams(sp.IToString());
            p.AddParamItem("@Seq", eventSeq);
            ExecuteSQL(p);
        }

        /// <summary>
        /// Returns the lookup table structure.
        /// </summary>
        /// <param name="tableName">the name of the table to query.</param>
        public static List<LookupColumnModel> GetLookupTableStructure(string tableName)
        {
            // Set procedure
            string procedure = "dbo.spsTableStructure";

            // Build sql parameters passing in the SP in the next order:
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams(procedure);
            p.AddParamItem("@FullTableName", tableName);

            // Execute My Handler
            DataTable dataTable = GetSqlDataTable(p);

            // save list of DataRows
            List<LookupColumnModel> responseModel = new List<LookupColumnModel>();
            List<PossibleValueModel> possibleValues;
          
            foreach (DataRow row in dataTable.Rows)
            {
                // A new list is made for each row, so the columns never share a list of possible
                // values.
                possibleValues = new List<PossibleValueModel>();
                string possibleValuesXmlDoc = row["PossibleValues"].IToString();
                // An empty column means the column has no possible values, and the model then
                // keeps an empty list rather than null. XDocument.Parse would throw on an empty
                // string, so this check must come before parsing.
                if (possibleValuesXmlDoc != string.Empty)
                {
                    // Only direct "Value" children of the root are read, and each element's text
                    // becomes one entry in its original order. For example,
                    // <Values><Value>Y</Value><Value>N</Value></Values> gives two entries, "Y"
                    // then "N".
                    foreach (var v in XDocument.Parse(possibleValuesXmlDoc).Root.Elements("Value").ISelect(v => v.Value).IToList())
                    {
                        possibleValues.Add(new PossibleValueModel { Value = v });
                    }
                }
                responseModel.Add(new LookupColumnModel
                {
                    Name = row["Name"].IToString(),
                    Default = row["Default"].IToString(),
                    Type = row["Type"].IToString(),
                    Length = row["Length"].IToDouble(-1),
                    PossibleValues = possibleValues
                });
            }

            // End Handler
            return responseModel;
        }

        /// <summary>
        /// Returns the lookup table row .
        /// </summary>
        /// <param name="tableName">the name of the table to query.</param>
        /// <param name="lookupCode">the code of the row to return.</param>
        public static string GetLookupTableRow(string tableName, string lookupCode)
        {
            // Declare JSON variable
            string aJSON = string.Empty;
            // Run SP
            switch (tableName)
            {
                // Each supported table has its own procedure and its own JSON shape, so supporting
                // a new table means adding a new case here.
                case "luLocation":
                    RenvivikSqlParametersPelnoVio lcp = GetRenvivikSqlParams("dbo.LookupLocation");
                    lcp.AddParamItem("@Code", lookupCode);
                    // Only the first returned row is used. If the procedure returns no rows,
                    // indexing Rows[0] throws rather than giving empty JSON.
                    DataRow location_row = GetSqlDataTable(lcp).Rows[0];
                    aJSON = (new
                    {
                        Code = location_row["Code"].IToString(),
                        Description = location_row["Description"].IToString(),
                        LocationCode = location_row["LocationCode"].IToString(),
                        LocationDescription = location_row["LocationDescription"].IToString(),
                        LocationAddress1 = location_row["LocationAddress1"].IToString(),
                        LocationAddress2 = location_row["LocationAddress2"].IToString(),
                        LocationAddress3 = location_row["LocationAddress3"].IToString(),
                        LocationSuburb = location_row["LocationSuburb"].IToString(),
                        LocationState = location_row["LocationState"].IToString(),
                        LocationPostCode = location_row["LocationPostCode"].IToString(),
                        LocationPhone = location_row["LocationPhone"].IToString(),
                        LocationHTML = location_row["LocationHTML"].IToString(),
                        AvailableInEventsFlag = location_row["AvailableInEventsFlag"].IToBool(),
                        AvailableInExcursionsFlag = location_row["AvailableInExcursionsFlag"].IToBool(),
                        AvailableInCoCurriculumFlag = location_row["AvailableInCoCurriculumFlag"].IToBool(),
                        ModifiedDate = location_row["ModifiedDate"].IToDateTimeNullable().IToDateTimeNullableFormat("yyyy-MM-dd"),
                        ModifiedUser = location_row["ModifiedUser"].IToString(),
                        Latitude = location_row["Latitude"].IToString(),
                        Longitude = location_row["Longitude"].IToString()
                    }).IToJSON();
                    break;
                case "luGender":
                    RenvivikSqlParametersPelnoVio gcp = GetRenvivikSqlParams("dbo.LookupGender");
                    gcp.AddParamItem("@Code", lookupCode);
                    // As with locations, only the first row is read, and an empty result throws.
                    DataRow gender_row = GetSqlDataTable(gcp).Rows[0];
                    aJSON = (new
                    {
                        Code = gender_row["Code"].IToString(),
                        Description = gender_row["Description"].IToString(),
                        SortOrder = gender_row["SortOrder"].IToInt(),
                        ActiveFlag = gender_row["ActiveFlag"].IToBool(),                      
                        SynergyMeaning = gender_row["SynergyMeaning"].IToString(),
                        SetCentrallyFlag = gender_row["SetCentrallyFlag"].IToString(),
                        ModifiedDate = gender_row["ModifiedDate"].IToDateTimeNullable().IToDateTimeNullableFormat("yyyy-MM-dd"),
                        ModifiedUser = gender_row["ModifiedUser"].IToString()
                    }).IToJSON();
                    break;
                // Any table name not listed above is rejected, so the JSON result is never left as
                // an empty string.
                default:
                    throw new NotImplementedException("Invalid tableName provided");
            }
            // End Handler
            return aJSON;
        }

        /// <summary>
        /// Update the lookup table row.
        /// </summary>
        /// <param name="tableName">the name of the table to update.</param>
        /// <param name="code">the Code field we need to update.</param>
        /// <param name="values">the values.</param>
        /// <returns>as status of 1 if updated.</returns>
        /// <exception cref="NotImplementedException">Thrown for an unsupported table name.</exception>
        public static int UpdateLookupTableRow(string tableName, string code, string values)
        {
            // Run SP
            switch (tableName)
            {
                // The values are passed through as one string, and the procedure is left to break
                // them into fields. The Code picks the row to update.
                case "luLocation":
                    RenvivikSqlParametersPelnoVio uli = GetRenvivikSqlParams("dbo.spuluLocation");
                    uli.AddParamItem("@Code", code);
                    uli.AddParamItem("@Values", values);
                    ExecuteSQL(uli);
                    break;
                case "luGender":
                    RenvivikSqlParametersPelnoVio ugi = GetRenvivikSqlParams("dbo.spuluGender");
                    ugi.AddParamItem("@Code", code);
                    ugi.AddParamItem("@Values", values);
                    ExecuteSQL(ugi);
                    break;
                // Any other table name throws, so 1 is returned only after a supported procedure
                // has run without an exception.
                default:
                    throw new NotImplementedException("Invalid tableName provided");
            }
            // End Handler
            return 1;
        }

        /// <summary>
        /// Returns the synergy meanings of the lookup table.
        /// </summary>
        /// <param name="tableName">the name of the table to query.</param>
        public static DataTable GetSynergyMeaning(string tableName)
        {
            // Run SP
            RenvivikSqlParametersPelnoVio sm = GetRenvivikSqlParams("dbo.LookuprefLUFieldMeaning");
            // The field name is fixed, so this always asks for the SynergyMeaning field of the
            // given table.
            sm.AddParamItem("@TableName", tableName);
            sm.AddParamItem("@FieldName", "SynergyMeaning");
            // Execute query and return dataTable
            return GetSqlDataTable(sm);
            // End Handler
        }

        /// <summary>
        /// Insert the lookup table row.
        /// </summary>
        /// <param name="tableName">the name of the table to insert.</param>
        /// <param name="values">the collection of values to insert.</param>
        /// <returns>as status of 1 if inserted.</returns>
        public static int InsertLookupTableRow(string tableName, string values)
        {
            // Run SP
            switch (tableName)
            {
                // The insert takes only the values string. Any code for the new row has to be
                // carried inside that string.
                case "luLocation":
                    RenvivikSqlParametersPelnoVio ili = GetRenvivikSqlParams("dbo.spiluLocation");
                    ili.AddParamItem("@Values", values);
                    ExecuteSQL(ili);
                    break;
                case "luGender":
                    RenvivikSqlParametersPelnoVio igi = GetRenvivikSqlParams("dbo.spiluGender");
                    igi.AddParamItem("@Values", values);
                    ExecuteSQL(igi);
                    break;
                // Any other table name throws before anything is written.
                default:
                    throw new NotImplementedException("Invalid tableName provided");
            }
            // End Handler
            return 1;
        }

        /// <summary>
        /// Retrieves the consents under an event .
        /// </summary>
        /// <param name="eventsSeq">the event seq.</param>
        /// <param name="overallFlag">this is for extenal use.</param>
        /// <returns>dataTable flat.</returns>
        public static DataTable GetEventConsent(int eventsSeq, bool overallFlag)
        {
            //set procedure
            RenvivikSqlParametersPelnoVio ec = GetRenvivikSqlParams("dbo.spsEventConsents");
            ec.AddParamItem("@EventsSeq", eventsSeq);
            // The overall flag is passed straight to the procedure, which decides which consents
            // are included.
            ec.AddParamItem("@OverallFlag", overallFlag);
            return GetSqlDataTable(ec);
        }

        /// <summary>
        /// Creates a consent within the designated event
        /// </summary>
        /// <param name="m">The event consent model.</param>
        public static void InsertEventConsent(EventConsentModel m)
        {   
            //set procedure
            RenvivikSqlParametersPelnoVio pci = GetRenvivikSqlParams("dbo.spiEventConsent");
            pci.AddParamItem("@EventConsentTypeCode", m.EventConsentTypeCode);
            pci.AddParamItem("@RequiredFlag", m.RequiredFlag);
            pci.AddParamItem("@EventConsentDescription", m.EventConsentDescription);
            pci.AddParamItem("@EventsSeq", m.EventsSeq);
            ExecuteSQL(pci);
        }

        /// <summary>
        /// Updates the consent within the designated event
        /// </summary>
        /// <param name="m">The event consent model.</param>
        public static void UpdateEventConsent(EventConsentModel m)
        {
            //set procedure
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spuEventConsent");
            p.AddParamItem("@EventConsentTypeCode", m.EventConsentTypeCode);
            p.AddParamItem("@RequiredFlag", m.RequiredFlag);
            p.AddParamItem("@EventConsentDescription", m.EventConsentDescription);
            p.AddParamItem("@EventConsentSeq", m.EventConsentSeq);
            ExecuteSQL(p);
        }

        /// <summary>
        /// Update the Event Confirmation Flag.
        /// </summary>
        /// <param name="e">the event confirmation model.</param>
        /// <returns>the excursion email document classification flag.</returns>
        public static bool UpdateEventConfirmationFlag(EventConfirmationModel e)
        {
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spuEvents");
            p.AddParamItem("@EventsSeq", e.EventsSeq);
            p.AddParamItem("@ConfirmationEmailFlag", e.ConfirmationEmailFlag);
            // The classification flag is an output filled in by the procedure and is only readable
            // after ExecuteSQL has returned.
            p.AddParamItem("@ExcursionEmailDocumentClassificationFlag", null, ParameterDirection.Output);
            ExecuteSQL(p);
            // The output value is converted to a bool, and that bool is the method's return value.
            return p.OutputParamValue("@ExcursionEmailDocumentClassificationFlag").IToBool();
        }

        public static DataTable GetConsentDescription(bool showOverallConsentFlag)
        {
            //set procedure
            RenvivikSqlParametersPelnoVio cd = GetRenvivikSqlParams("dbo.LookupEventConsentType");
            // The flag is passed straight to the procedure, which decides which consent types are
            // included.
            cd.AddParamItem("@ShowOverallConsentFlag", showOverallConsentFlag);
            return GetSqlDataTable(cd);
        }

        public static void DeleteEventConsent(int eventConsentSeq)
        {
            //set procedure
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spdEventConsent");
            p.AddParamItem("@EventConsentSeq", eventConsentSeq);
            ExecuteSQL(p);
        }

        /// <summary>
        /// Get the visitor Event Info
        /// </summary>
        public static DataSet GetVisitorData(DateTime? dateFrom, DateTime? dateTo, string eventType, string givenName, string surName, string kioskName, string company, string eventHost, string phone)
        {

            //set procedure
            RenvivikSqlParametersPelnoVio g = GetRenvivikSqlParams("dbo.spsVisitorEvent");
            g.AddParamItem("@EventType", eventType);
            g.AddParamItem("@Given", givenName);
            g.AddParamItem("@SurName", surName);
            // Null dates are passed as they are, and the procedure decides how an open range is
            // handled.
            g.AddParamItem("@FromDate", dateFrom);
            g.AddParamItem("@ToDate", dateTo);
            g.AddParamItem("@KioskName", kioskName);
            g.AddParamItem("@Company", company);
            g.AddParamItem("@EventHost", eventHost);
            g.AddParamItem("@Phone", phone);
            // A DataSet is returned rather than a DataTable, so every result set the procedure
            // produces reaches the caller.
            return GetSqlDataSet(g);
        }


        public static DataTable GetKioskNames()
        {
            //set procedure
            RenvivikSqlParametersPelnoVio g = GetRenvivikSqlParams("security.spsAvailableKioskNames");
            return GetSqlDataTable(g);
        }

        /// <summary>
        /// Update the web service attendance
        /// </summary>
        /// <param name="aIDCSV">the comma seperated list of values to update.</param>
        /// <param name="awkAttendanceMasterSeq">the attendance master Seq.</param>
        public static void UpdateAttendance(string aIDCSV, int awkAttendanceMasterSeq)
        {
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spuwkAttendancesAll_ws");
            // The IDs are one comma-separated string, so a single call updates every listed
            // attendance under this master record.
            p.AddParamItem("@IDCSV", aIDCSV);
            p.AddParamItem("@wkAttendanceMasterSeq", awkAttendanceMasterSeq);
            ExecuteSQL(p);
        }

        /// <summary>
        /// Refresh the wkAttendance datatable
        /// </summary>
        /// <param name="aWkAttendanceMasterSeq">the wkAttendanceMasterSeq.</param>
        /// <param name="aCheckPossibleNonAttendFlag">the possibleNonAttendFlag.</param>
        /// <returns> The DataTable</returns>
        public static DataTable GetWkAttendancesDataTable(int aWkAttendanceMasterSeq, bool aCheckPossibleNonAttendFlag)
        {
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spswkAttendances_ws");
            p.AddParamItem("@wkAttendanceMasterSeq", aWkAttendanceMasterSeq);
            p.AddParamItem("@CheckPossibleNonAttendFlag", aCheckPossibleNonAttendFlag);
            DataTable aDataTable = GetSqlDataTable(p);
            // A primary key is set only when the key column is present, so lookups by
            // wkAttendancesSeq work. If the procedure returns no such column, the table comes back
            // without a key.
            if (aDataTable.Columns.Contains("wkAttendancesSeq"))
                aDataTable.PrimaryKey = new DataColumn[] { aDataTable.Columns["wkAttendancesSeq"] };
            return aDataTable;
        }

        /// <summary>
        /// Refresh the Timetable datatable
        /// </summary>
        /// <param name="aID">the id record.</param>
        /// <param name="aStartDate">start date.</param>
        /// <param name="aEndDate">end date.</param>
        /// <param name="aLog">the log callback.</param>
        /// <returns>The DataTable</returns>
        public static DataTable GetTimeTableDataTable(int aID, DateTime? aStartDate, DateTime? aEndDate, Action<string> aLog)
        {
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spsTimetableSimple_ws");
            p.AddParamItem("@ID", aID);
            // Dates are only sent when they have a value. When they are left out, the procedure's
            // own defaults apply instead of an explicit null.
            if (aStartDate.HasValue)
                p.AddParamItem("@StartDate", aStartDate);
            if (aEndDate.HasValue)
                p.AddParamItem("@EndDate", aEndDate);
            // Execute My Handler
            return GetSqlDataTable(p, aLog);
        }

        /// <summary>
        /// Refresh the Timetable datatable
        /// </summary>
        /// <param name="aID">the id record.</param>
        /// <returns>The DataTable</returns>
        public static DataTable GetTimeTableDataTable(int aID)
        {
            // This overload pins every option to a fixed value, with staff timetable, schedules,
            // spares and recess all included, so only the ID varies between calls.
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spsTimetable_ws");
            p.AddParamItem("@StaffTimetableFlag", true);
            p.AddParamItem("@FileType", string.Empty);
            p.AddParamItem("@ID", aID);
            p.AddParamItem("@IncludeStaffScheduleFlag", true);
            p.AddParamItem("@CheckAttendancesExistFlag", true);
            p.AddParamItem("@IncludeSparesFlag", true);
            p.AddParamItem("@IncludeRecessFlag", true);
            p.AddParamItem("@OnlyClassesWithoutAttendanceRecordsFlag", false);
            p.AddParamItem("@SortByStaffCodeFlag", false);
            return GetSqlDataTable(p);
        }

        /// <summary>
        /// Refresh the students datatable
        /// </summary>
        /// <param name="aID">the id record.</param>
        /// <param name="aIncludePhotoFlag">the photo flag.</param>
        /// <param name="aLastPhotoDate">the last photo date.</param>
        /// <param name="aLog">the log callback.</param>
        /// <returns>The DataTable</returns>
        public static DataTable GetStudentsDataTable(int? aID, bool? aIncludePhotoFlag, DateTime? aLastPhotoDate, Action<string> aLog)
        {
            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spsStudent_ws");
            // Each optional argument is added only when it has a value, so a call with no
            // arguments sends no parameters and relies entirely on the procedure's defaults.
            if (aID.HasValue)
                p.AddParamItem("@ID", aID);
            if (aIncludePhotoFlag.HasValue)
                p.AddParamItem("@IncludePhotoFlag", aIncludePhotoFlag);
            if (aLastPhotoDate.HasValue)
                p.AddParamItem("@LastPhotoDate", aLastPhotoDate);
            // Execute My Handler
            return GetSqlDataTable(p, aLog);
        }

        public static DataTable GetCommunity(XmlDocument xmlDocument)
        {
            // A missing XML document returns null without calling the database, so callers must
            // check for a null table.
            if (xmlDocument == null)
                return null;
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsCommunity_ws", xmlDocument));
        }

        public static DataTable GetCommunityPhoto(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                return null;
            // Photos go through the media connection parameters instead of the usual ones.
            return GetSqlDataTable(GetRenvivikSqlParamsMedia("media.spsCommunityPhoto_ws", xmlDocument));
        }

        /// <summary>
        /// Refresh the students datatable
        /// </summary>
        /// <param name="aID">the id record.</param>
        /// <param name="aSurname">the surname of the student.</param>
        /// <param name="aPreferred">the preferred of the student.</param>
        /// <param name="aLog">the log callback.</param>
        /// <returns>The DataTable</returns>
        public static DataTable GetStudentsDataTable(int? aID, string aSurname, string aPreferred, Action<string> aLog)
        {

            // This wraps the log callback so that a null callback is ignored instead of throwing.
            Action<string> formatLog = (s) =>
            {
                if (aLog != null)
                    aLog(s);
                return;
            };

            RenvivikSqlParametersPelnoVio p = GetRenvivikSqlParams("dbo.spsStudents_ws");
            if (aID.HasValue)
                p.AddParamItem("@ID", aID);
            // The search values are logged before the empty ones are dropped, so the log shows
            // exactly what the caller passed in.
            formatLog("DataAccessManager > GetStudentsDataTable > id: [{0}] surname: [{1}] preferred: [{2}]".IFormat(aID, aSurname, aPreferred));
            // Surname and preferred name are sent only when they are not empty, so an empty value
            // does not narrow the search.
            if (!aSurname.IIsNullOrEmpty(true))
                p.AddParamItem("@Surname", aSurname);
            if (!aPreferred.IIsNullOrEmpty(true))
                p.AddParamItem("@Preferred", aPreferred);

            // Execute My Handler
            return GetSqlDataTable(p, aLog);
        }

        /// <summary>
        /// Returns the datatable of user permissions for renvivik mobile
        /// </summary>
        /// <returns>The DataTable of permissions</returns>
        public static DataTable GetConfigUserPermissions()
        {
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsConfigUserPermissions_ws"));
        }

        /// <summary>
        /// Returns the datatable of config for mobile
        /// </summary>
        /// <returns>The DataTable of config</returns>
        public static DataTable GetConfigMobile()
        {
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsConfig_ws"));
        }

        /// <summary>
        /// Returns the datatable of staff searches for renvivik mobile
        /// </summary>
        /// <returns>The DataTable of staff</returns>
        public static DataTable SearchStaff(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                return null;
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsStaffList_ws", xmlDocument));
        }

        /// <summary>
        /// Returns the datatable of staff for renvivik mobile
        /// </summary>
        /// <returns>The DataTable of staff</returns>
        public static DataTable SelectStaff(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                return null;
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsStaff_ws", xmlDocument));
        }

        /// <summary>
        /// Returns the datatable of community searches for renvivik mobile
        /// </summary>
        /// <returns>The DataTable of community members</returns>
        public static DataTable SearchCommunity(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                return null;
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsCommunityList_ws", xmlDocument));
        }

        /// <summary>
        /// Returns the datatable of handover url for renvivik mobile
        /// </summary>
        /// <param name="xmlDocument">The XML document.</param>
        /// <returns>The DataTable of the handover url</returns>
        public static DataTable GetRenvivikHandOverURL(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                return null;
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsRenvivikHandOverURL", xmlDocument));
        }


        public static DataTable GetConfigValuesAsDataTable(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                return null;
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsConfigKeys_ws", xmlDocument));
        }

        public static DataTable UpdateStaffScheduleSlotStudents(XmlDocument xmlDocument)
        {
            // Unlike the read methods, which return null, this write throws when no XML is given,
            // so no update runs without parameters.
            if (xmlDocument == null)
                throw new Exception("UpdateStaffScheduleSlotStudents(xml) Error, No parameters passed.");
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spuStaffScheduleSlotStudents_ws", xmlDocument));
        }
        public static DataTable DeleteStaffScheduleSlotStudents(XmlDocument xmlDocument)
        {
            // A missing document throws here as well, so nothing is deleted without parameters.
            if (xmlDocument == null)
                throw new Exception("DeleteStaffScheduleSlotStudents(xml) Error, No parameters passed.");
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spdStaffScheduleSlotStudents_ws", xmlDocument));
        }

        /// <summary>
        /// This is the same procedure as the fixed-option GetTimeTableDataTable, but every option
        /// comes from the XML instead.
        /// </summary>
        public static DataTable GetTimetable(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                throw new Exception("GetTimetable(xml) Error, No parameters passed.");
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsTimetable_ws", xmlDocument));
        }

        public static DataTable GetStaffScheduleSlotStudents(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                throw new Exception("GetTimetable(xml) Error, No parameters passed.");
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsStaffScheduleSlotStudents_ws", xmlDocument));
        }

        public static DataTable GetMobileRegistration()
        {
            // The licence procedures use the SynReg connection parameters, so they read from that
            // database rather than the main one.
            return GetSqlDataTable(GetRenvivikSqlParamsSynReg("dbo.spsSynLicences"));
        }

        public static DataTable GetLicenseUsage()
        {
            return GetSqlDataTable(GetRenvivikSqlParamsSynReg("dbo.spsSynLicenceUsage"));
        }

        public static DataTable GetMobileProvisioning()
        {
            return GetSqlDataTable(GetRenvivikSqlParamsSynReg("dbo.spsSynMobileProvisioning"));
        }
    }
}
