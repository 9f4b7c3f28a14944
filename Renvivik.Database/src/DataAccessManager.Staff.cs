/*
 * Wraps database stored procedures for staff, event-attendee and community records, one static
 * method per operation. Most methods follow the same path: GetRenvivikSqlParams creates a
 * parameter set for a named procedure, AddParamItem fills it from arguments or model properties,
 * and one call runs it. That call is ExecuteSQL for writes and output values, GetSqlDataTable for
 * row sets, or GetSqlDataSet once. No state is shared between methods; each call builds its own
 * parameter set, and output parameters are declared before execution and read only after it.
 * Several methods call the same procedure with different parameter subsets, such as
 * dbo.spsCommunity, dbo.spStaffSet and dbo.spsSubjectClassesWithResultProgress.
 */
using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Data;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        public static void UpdateEventAttendeeAttributeCurrent(EventCommunityAttributeCurrentModel model)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spuCommunityEventsCurrentAttribute");

            parms.AddParamItem("@EventsSeq", model.EventsSeq);
            parms.AddParamItem("@EventAttributesSeq", model.EventAttributesSeq);
            parms.AddParamItem("@ID", model.ID);
            parms.AddParamItem("@Quantity", model.Quantity);
            parms.AddParamItem("@Comment", model.Comment);
            parms.AddParamItem("@Flag", model.Flag);
            parms.AddParamItem("@ExtendedCost", model.ExtendedCost);
            parms.AddParamItem("@AdditionalEventTickets", model.AdditionalQuantity);
            parms.AddParamItem("@OverrideExtendedCostFlag", model.OverrideExtendedCostFlag);
            parms.AddParamItem("@OverrideExtendedCost", model.OverrideExtendedCost);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Sends the same ten parameters as UpdateEventAttendeeAttributeCurrent, in the same
        /// mapping, but to dbo.spuCommunityEventsPastAttribute. A parameter added to or renamed in
        /// one of the two methods must be changed in the other as well.
        /// </summary>
        public static void UpdateEventAttendeeAttributePast(EventCommunityAttributePastModel model)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spuCommunityEventsPastAttribute");

            parms.AddParamItem("@EventsSeq", model.EventsSeq);
            parms.AddParamItem("@EventAttributesSeq", model.EventAttributesSeq);
            parms.AddParamItem("@ID", model.ID);
            parms.AddParamItem("@Quantity", model.Quantity);
            parms.AddParamItem("@Comment", model.Comment);
            parms.AddParamItem("@Flag", model.Flag);
            parms.AddParamItem("@ExtendedCost", model.ExtendedCost);
            parms.AddParamItem("@AdditionalEventTickets", model.AdditionalQuantity);
            parms.AddParamItem("@OverrideExtendedCostFlag", model.OverrideExtendedCostFlag);
            parms.AddParamItem("@OverrideExtendedCost", model.OverrideExtendedCost);

            ExecuteSQL(parms);
        }

        public static void UpdateEventAttendeeDetailPast(EventCommunityAttendeeBaseModel model)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spuCommunityEventsPast");

            parms.AddParamItem("@ID", model.ID);
            parms.AddParamItem("@IDJoint", model.IDJoint);

            parms.AddParamItem("@EventsSeq", model.EventsSeq);
            parms.AddParamItem("@EventMailName", model.EventMailName);
            parms.AddParamItem("@EventFromDate", model.EventFromDate);
            parms.AddParamItem("@EventToDate", model.EventToDate);
            parms.AddParamItem("@EventComment", model.EventComment);
            parms.AddParamItem("@EventHours", model.EventHours);
            parms.AddParamItem("@EventStatus", model.EventStatusCode);
            parms.AddParamItem("@EventTableNumber", model.EventTableNumber);
            parms.AddParamItem("@EventTableCaptainFlag", model.EventTableCaptainFlag);
            parms.AddParamItem("@EventTableName", model.EventTableName);
            parms.AddParamItem("@EventTotalCost", model.EventTotalCost);
            parms.AddParamItem("@EventTotalReceived", model.EventTotalReceived);
            parms.AddParamItem("@AdditionalEventTickets", model.EventTickets);
            parms.AddParamItem("@EventDepositReceived", model.EventDepositReceived);
            parms.AddParamItem("@EventBulkMovableFlag", model.BulkMovableFlag);

            ExecuteSQL(parms);
        }

        public static void UpdateCommunityOtherRequirements(CommunityOtherRequirements model)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spuCommunityOtherRequirements");

            parms.AddParamItem("@ID", model.ID);
            parms.AddParamItem("@DietaryRequirementCode", model.DietaryRequirementCode);
            parms.AddParamItem("@DietaryRequirements", model.DietaryRequirement);
            parms.AddParamItem("@PhysicalRequirements", model.PhysicalRequirement);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Returns the guest rows for one host and event code. Both flags are passed through
        /// unchanged, so any choice between current guests and guest-ID details is made by the
        /// procedure.
        /// </summary>
        public static DataTable GetEventGuests(int hostID, string eventCode, bool currentGuestsFlag, bool useGuestIDDetailsFlag)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunityEventsGuestsWeb");

            parms.AddParamItem("@HostID", hostID);
            parms.AddParamItem("@EventCode", eventCode);
            parms.AddParamItem("@CurrentGuestsFlag", currentGuestsFlag);
            parms.AddParamItem("@UseGuestIDDetailsFlag", useGuestIDDetailsFlag);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Looks up attributes for a single guest row, keyed by its guest sequence number rather
        /// than by a person ID.
        /// </summary>
        public static DataTable GetEventGuestAttributes(int CommunityEventsCurrentGuestsSeq)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunityEventsGuestsAttributes");

            parms.AddParamItem("@CommunityEventsCurrentGuestsSeq", CommunityEventsCurrentGuestsSeq);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Unlike the other readers in this class, this one uses GetSqlDataSet, so callers receive
        /// a DataSet instead of a DataTable. A null group sequence is passed through as it is, not
        /// replaced with a default.
        /// </summary>
        public static DataSet GetEventGroups(int eventsSeq, int? evetGroupSeq, int FileYear)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsEventGroups");

            parms.AddParamItem("@EventSeq", eventsSeq);
            parms.AddParamItem("@EventGroupSeq", evetGroupSeq);
            parms.AddParamItem("@FileYear", FileYear);

            return GetSqlDataSet(parms);
        }

        public static DataTable GetSubjectClassesDataTable(string aFileType, int aFileYear, int aFileSemester, string aCampus, int aStaffID, string aAssessmentCode, string aDescription, int aYearLevel, bool aIncludeAnnualFlag, string aClassCode)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsSubjectClassesWithResultProgress");

            parms.AddParamItem("@FileType", aFileType);
            parms.AddParamItem("@FileYear", aFileYear);
            parms.AddParamItem("@FileSemester", aFileSemester);
            parms.AddParamItem("@ID", aStaffID);
            parms.AddParamItem("@ClassCampus", aCampus);
            parms.AddParamItem("@ClassCode", aClassCode);
            parms.AddParamItem("@AssessmentCode", aAssessmentCode);
            parms.AddParamItem("@Description", aDescription);
            parms.AddParamItem("@YearLevel", aYearLevel);
            parms.AddParamItem("@IncludeAnnualFlag", aIncludeAnnualFlag);
            // Fixed at 1 here, so this method has no way to include classes without an assessment
            // code. GetStaffClassesDataTable does not send this parameter at all.
            parms.AddParamItem("@ShowOnlyWithAssessmentCodeFlag", 1);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Sends only file type, year, semester and staff ID to
        /// dbo.spsSubjectClassesWithResultProgress. The class, assessment, year-level and annual
        /// filters that GetSubjectClassesDataTable adds are not passed here.
        /// </summary>
        public static DataTable GetStaffClassesDataTable(int aFileYear, int aFileSemester, int aID, string aFileType)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsSubjectClassesWithResultProgress");

            parms.AddParamItem("@FileType", aFileType);
            parms.AddParamItem("@FileYear", aFileYear);
            parms.AddParamItem("@FileSemester", aFileSemester);
            parms.AddParamItem("@ID", aID);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Same four arguments as GetStaffClassesDataTable but a different procedure, returning the
        /// students linked to the staff member instead of their classes.
        /// </summary>
        public static DataTable GetStaffStudentsDataTable(int aFileYear, int aFileSemester, int aID, string aFileType)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsStaffStudents");

            parms.AddParamItem("@FileType", aFileType);
            parms.AddParamItem("@FileYear", aFileYear);
            parms.AddParamItem("@FileSemester", aFileSemester);
            parms.AddParamItem("@ID", aID);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Convenience overload: forwards to the two-argument version with a null non-teaching
        /// flag.
        /// </summary>
        public static DataTable GetStaffDataTable(bool aShowBlankStaffCode)
        {
            return GetStaffDataTable(aShowBlankStaffCode, null);
        }

        /// <summary>
        /// The nullable flag is handed to AddParamItem as it is. For example, the one-argument
        /// overload sends null here rather than true or false.
        /// </summary>
        public static DataTable GetStaffDataTable(bool aShowBlankStaffCode, bool? aIncludeNonTeachingStaffFlag)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.LookupSchoolStaffCode");

            parms.AddParamItem("@IncludeBlankStaffCode", aShowBlankStaffCode);
            parms.AddParamItem("@IncludeNonTeachingStaffFlag", aIncludeNonTeachingStaffFlag);

            return GetSqlDataTable(parms);
        }

        public static DataTable GetStaffDataTable(int aID)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spStaffSet");

            parms.AddParamItem("@ID", aID);

            return GetSqlDataTable(parms);
        }

        public static DataTable GetStaffDataTable(String StaffCampus, String Surname, String Preferred, String SchoolStaffCode, String ID, String Department, String Form, String Criteria, String Category, String ActiveStaffFlag, String VehicleRegistration, String House, String PTISessionSeqToExclude, String TeacherFlag, String TagListFlag, String StaffRegNo)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spStaffSet");

            // The test is against "" only: a null argument is not equal to "", so it still gets
            // added as a parameter with a null value. For example, Surname = "" omits @Surname,
            // but Surname = null adds it.
            if (StaffCampus != "") { parms.AddParamItem("@StaffCampus", StaffCampus); }
            if (Surname != "") { parms.AddParamItem("@Surname", Surname); }
            if (Preferred != "") { parms.AddParamItem("@Preferred", Preferred); }
            if (SchoolStaffCode != "") { parms.AddParamItem("@SchoolStaffCode", SchoolStaffCode); }
            if (ID != "") { parms.AddParamItem("@ID", ID); }
            if (Department != "") { parms.AddParamItem("@Department", Department); }
            if (Form != "") { parms.AddParamItem("@Form", Form); }
            if (Criteria != "") { parms.AddParamItem("@Criteria", Criteria); }
            if (Category != "") { parms.AddParamItem("@Category", Category); }
            if (ActiveStaffFlag != "") { parms.AddParamItem("@ActiveStaffFlag", ActiveStaffFlag); }
            if (VehicleRegistration != "") { parms.AddParamItem("@VehicleRegistration", VehicleRegistration); }
            if (House != "") { parms.AddParamItem("@House", House); }
            if (PTISessionSeqToExclude != "") { parms.AddParamItem("@PTISessionSeqToExclude", PTISessionSeqToExclude); }
            if (TeacherFlag != "") { parms.AddParamItem("@TeacherFlag", TeacherFlag); }
            if (TagListFlag != "") { parms.AddParamItem("@TagListFlag", TagListFlag); }
            if (StaffRegNo != "") { parms.AddParamItem("@ExternalRegistrationNumber", StaffRegNo); }

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Returns the timetable group of one staff member, read from an output parameter instead
        /// of a result set.
        /// </summary>
        public static string GetStaffTimetableGroup(int aStaffID)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spgTimetableGroup");
            parms.AddParamItem("@StaffID", aStaffID);
            // The output parameter is declared with a null value and must be in the set before
            // ExecuteSQL runs, or there is nothing to read afterwards.
            parms.AddParamItem("@TimetableGroup", null,System.Data.ParameterDirection.Output);
            ExecuteSQL(parms);
            // Read only after execution. A null result is turned into an empty string, so callers
            // never get null back from this method.
            object parmResult = parms.OutputParamValue("@TimetableGroup");
            if (parmResult != null)
                return parmResult.ToString();
            else
                return "";
        }

        /// <summary>
        /// Converts the rows from GetStaffScheduleDataTable into a StaffScheduleList, one
        /// StaffScheduleRecord per row, in row order. A null table or a table with no rows yields
        /// an empty list, not null.
        /// </summary>
        public static StaffScheduleList GetStaffScheduleList(int aStaffID)
        {
            StaffScheduleList SList = new StaffScheduleList();

            DataTable StaffScheduleDT = GetStaffScheduleDataTable(aStaffID);
            if (StaffScheduleDT != null && StaffScheduleDT.Rows.Count > 0)
            {
                foreach (DataRow row in StaffScheduleDT.Rows)
                {
                    SList.Add(new StaffScheduleRecord(row));
                }
            }

            return SList;
        }

        public static void AddStaffScheduleRecord(StaffScheduleRecord aStaffScheduleRec)
        {
        }

        /// <summary>
        /// Searches community members by name and gender, with the booking-module flag passed
        /// straight through to dbo.spsCommunitySimple.
        /// </summary>
        public static DataTable GetCommunity(string communityName, string gender, bool accommodationBookingModuleFlag)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunitySimple");

            parms.AddParamItem("@CommunityName", communityName);
            parms.AddParamItem("@Gender", gender);
            parms.AddParamItem("@AccommodationBookingModuleFlag", accommodationBookingModuleFlag);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Reads one community record by ID from dbo.spsCommunityPortalCommunity.
        /// </summary>
        public static DataTable GetCommunityDataTable(int aID)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommPortalCommunity");

            parms.AddParamItem("@ID", aID);

            return GetSqlDataTable(parms);
        }

        public static bool CanViewCommunityMember(int CommunityID)
        {
            if (CommunityID == 0)
            {
                return false;
            }

            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunity");

            parms.AddParamItem("@ID", CommunityID);
            parms.AddParamItem("@UseConstitSecurityFlag", true);

            return GetSqlDataTable(parms).Rows.Count > 0;
        }

        /// <summary>
        /// ID 0 is sent as an empty string and any other ID as its decimal text, for example 42
        /// becomes "42". The parameter is therefore a string here, not an int.
        /// </summary>
        public static DataTable GetCommunityMaintDataTableByID(int communityID)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunityMaint");

            parms.AddParamItem("@ID", communityID == 0 ? "" : communityID.ToString());

            return GetSqlDataTable(parms);
        }

        public static DataTable GetCommunityDataTableByID(int communityID)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunity");

            parms.AddParamItem("@ID", communityID == 0 ? "" : communityID.ToString());
            parms.AddParamItem("@UseConstitSecurityFlag", false);
            parms.AddParamItem("@ShowConstitSecurityFlag", true);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Reads address rows by address ID from dbo.spsAddresses.
        /// </summary>
        public static DataTable GetCommunityAddress(int addressID)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsAddresses");

            parms.AddParamItem("@AddressID", addressID);

            return GetSqlDataTable(parms);
        }

        public static int InsertCommunityAddress(CommunityModel communityModel)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spiCommunityAddress");

            parms.AddParamItem("@prID", communityModel.ID);
            parms.AddParamItem("@prIDType", communityModel.Type);
            parms.AddParamItem("@prSurname", communityModel.Surname);
            parms.AddParamItem("@prTitle", communityModel.Title);
            parms.AddParamItem("@prPreferred", communityModel.Preferred);
            parms.AddParamItem("@prGiven1", communityModel.Given1);
            parms.AddParamItem("@prGiven2", communityModel.Given2);
            parms.AddParamItem("@prGender", communityModel.Gender);
            parms.AddParamItem("@prEmail", communityModel.Email);
            parms.AddParamItem("@prMobilePhone", communityModel.MobilePhone);
            parms.AddParamItem("@prOccupPhone", communityModel.OccupPhone);
            parms.AddParamItem("@prOccupFax", communityModel.OccupFax);
            parms.AddParamItem("@prOccupEmail", communityModel.OccupEmail);
            parms.AddParamItem("@prOccupCode", communityModel.OccupCode);
            parms.AddParamItem("@prOccupDesc", communityModel.OccupDesc);
            parms.AddParamItem("@prOccupCompany", communityModel.OccupCompany);
            parms.AddParamItem("@prOccupCompanyAttn", communityModel.OccupCompanyAttn);
            parms.AddParamItem("@prOccupIndustry", communityModel.OccupIndustry);
            parms.AddParamItem("@prOccupPosition", communityModel.OccupPosition);
            parms.AddParamItem("@prBirthDate", communityModel.BirthDate);
            parms.AddParamItem("@prEducation", communityModel.Education);
            parms.AddParamItem("@prQualifications", communityModel.Qualifications);
            parms.AddParamItem("@prHighestSecondaryYearLevel", communityModel.HighestSecondaryYearLevel);
            parms.AddParamItem("@prLastYearOfStudy", communityModel.LastYearOfStudy);
            parms.AddParamItem("@Relationship", communityModel.Relationship);
            parms.AddParamItem("@HomeAddress1", communityModel.HomeAddress1);
            parms.AddParamItem("@HomeAddress2", communityModel.HomeAddress2);
            parms.AddParamItem("@HomeAddress3", communityModel.HomeAddress3);
            parms.AddParamItem("@HomeSuburb", communityModel.HomeSuburb);
            parms.AddParamItem("@HomeState", communityModel.HomeState);
            parms.AddParamItem("@HomePostcode", communityModel.HomePostcode);
            parms.AddParamItem("@HomeCountry", communityModel.HomeCountry);
            parms.AddParamItem("@HomeAddressSameFlag", communityModel.HomeAddressSameFlag);
            parms.AddParamItem("@PostalAddress1", communityModel.PostalAddress1);
            parms.AddParamItem("@PostalAddress2", communityModel.PostalAddress2);
            parms.AddParamItem("@PostalAddress3", communityModel.PostalAddress3);
            parms.AddParamItem("@PostalSuburb", communityModel.PostalSuburb);
            parms.AddParamItem("@PostalState", communityModel.PostalState);
            parms.AddParamItem("@PostalPostcode", communityModel.PostalPostcode);
            parms.AddParamItem("@PostalCountry", communityModel.PostalCountry);
            parms.AddParamItem("@Phone", communityModel.Phone);
            parms.AddParamItem("@PhoneAlt", communityModel.PhoneAlt);
            parms.AddParamItem("@SilentPhoneFlag", communityModel.SilentPhoneFlag);
            parms.AddParamItem("@Fax", communityModel.Fax);

            // The new ID comes back through this output parameter. It is declared last, read after
            // ExecuteSQL, and converted to int with the IToInt extension.
            parms.AddParamItem("@prNewID", null, System.Data.ParameterDirection.Output);
            ExecuteSQL(parms);
            return parms.OutputParamValue("@prNewID").IToInt();
        }

        /// <summary>
        /// Searches dbo.spsCommunity by ID, surname and given name, with an optional row cap. An ID
        /// of 0 is sent as an empty string, as in GetCommunityMaintDataTableByID. Both security
        /// parameters are sent, with the use-flag defaulting to true.
        /// </summary>
        public static DataTable GetCommunityDataTable(int aID, string aSurname, string aGivenName, out int rowCount, int? maxResults = null, bool? UseConstitSecurityFlag = true)
        {
            string ID = aID == 0 ? "" : aID.ToString();

            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunity");

            parms.AddParamItem("@ID", ID);
            parms.AddParamItem("@Surname", aSurname);
            parms.AddParamItem("@Given1", aGivenName);
            parms.AddParamItem("@MaxResults", maxResults);
            parms.AddParamItem("@RowCount", null, System.Data.ParameterDirection.Output);
            parms.AddParamItem("@UseConstitSecurityFlag", UseConstitSecurityFlag);
            parms.AddParamItem("@ShowConstitSecurityFlag", true);

            DataTable result = GetSqlDataTable(parms);

            // An out parameter must be assigned on every path. Setting it to 0 first means a call
            // with no cap reports 0, even when rows come back.
            rowCount = 0;

            // @RowCount is read only when a cap was given. For example, maxResults = 50 fills
            // rowCount from the procedure's output, while maxResults = null leaves it at 0.
            if (maxResults.HasValue == true)
            {
                rowCount = parms.OutputParamValue("@RowCount").ToString().IToInt();
            }

            return result;
        }

        public static DataTable GetCommunityDataTable(int? id, string surname, string givenName, bool? ConstitSecurityFlag = true)
        {
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsCommunity");

            parms.AddParamItem("@ID", id);
            parms.AddParamItem("@Surname", surname);
            parms.AddParamItem("@Given1", givenName);
            parms.AddParamItem("@UseConstitSecurityFlag", ConstitSecurityFlag);
            parms.AddParamItem("@ShowConstitSecurityFlag", true);

            return GetSqlDataTable(parms);
        }
    }
}
