using Renvivik.Model;
using Renvivik.Attributes;
using System.Data;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using Renvivik.Database;
using Renvivik.Utilities;
using CacheManager = Renvivik.Manager.CacheManager;
using Renvivik.Common;
using Renvivik.Interface;
using Renvivik.Extensions;
using Renvivik.Model.Students;
using Renvivik.Model.ConfirmationOfDetails;

namespace Renvivik.Manager
{
	/// <summary>
	/// Service layer over DataAccessManager for student data. Most members pass straight through;
	/// the ones that add logic either cache results (by application or by session scope), clear the
	/// award cache before writes, or build HTML fragments for student pages.
	/// </summary>
	public class StudentManager
	{
        /// <summary>
        /// Code for the COCURRICULARMAINT area. 
        /// Old flags like MedicalAlert, VisionImpaired, Epilepsy, Diabetes, HeartCondition, KidneyCondition, 
        /// Immunisations, PrimaryDisability, SecondaryDisability are only used for SchoolBox systems
        /// </summary>
        public const string MedicalConditionsAreaCoCurricular = "cocurricularmaint";
		/// <summary>
		/// Code for the STUDENTMAINT area
		/// </summary>
		public const string MedicalConditionsAreaStudentMaint = "studentmaint";

        /// <summary>
        /// Builds a two-level lookup from the mapping result: outer key is MapperCode, inner key is
        /// CodeToConvert, value is StudentID. Returns null, not an empty dictionary, when the first
        /// result table has no rows, so callers must check for null.
        /// </summary>
        public static Dictionary<string, Dictionary<string, int>> GetStudentIDMapper(DataTable codesToConvert, out string message, ConnectionProperties conn = null)
        {
            // The DataSet is disposed when this block ends. The returned dictionary is fully built
            // by ToDictionary before that happens, so it does not depend on the DataSet
            // afterwards.
            using (DataSet dsMapping = DataAccessManager.GetStudentIDMapper(codesToConvert, out message, conn))
            {
                // Indexing Tables[0] assumes the mapping call always returns at least one table.
                // An empty DataSet would throw here rather than return null.
                if (dsMapping.Tables[0].Rows.Count > 0)  // There must be at least one
                {
                    using (var maps = dsMapping.Tables[0])
                    {
                        // This duplicates the row-count check above, so on this path it never
                        // returns null. It is kept so the projection below stands on its own.
                        if (!maps.IAny()) return null;
                        // ToDictionary throws ArgumentException when a key repeats. A repeated
                        // MapperCode is fine because GroupBy merges them, but two rows with the
                        // same CodeToConvert under one MapperCode make the whole call fail. For
                        // example, rows (A, M1, 10) and (B, M1, 11) give { M1: { A: 10, B: 11 } }.
                        return maps.AsEnumerable()
                                .ISelect(r => new { CodeToConvert = r["CodeToConvert"].IToString(), MapperCode = r["MapperCode"].IToString(), StudentID = r["StudentID"].IToInt() })
                                             .GroupBy(r => r.MapperCode)
                                             .ToDictionary(
                                                 g => g.Key,
                                                 v => v.ToDictionary(ks => ks.CodeToConvert, vs => vs.StudentID)
                                             );
                    }
                }
                // Reached only when the first table has no rows. Null here means "no mappings",
                // the same as the inner null.
                return null;
            }
        }


		/// <summary>
		/// Gets a summary of the student's details, either as an HTML table or as plain text.
		/// </summary>
		/// <param name="aID"></param>
		/// <param name="plainTextFlag"></param>
		/// <returns></returns>
		public static string GetStudentMaintInfo(int aID, bool plainTextFlag)
		{
			// The name, preferred name and gender come from the community record. The year-level
			// details come from StudentYears for the default file year, so a student with no row
			// for that year makes Rows[0] below throw.
			string studentSurname = CommunityManager.GetSurname(aID);
			string studentPreferred = CommunityManager.GetPreferred(aID);
			string gender = CommunityManager.GetGender(aID);
			DataTable studentsDataTable = GetStudentYearsDataTable(aID);
			DataTable communityDataTable = CommunityManager.GetCommunityDataTable(aID);
			// Builds "SURNAME, Preferred (CampusYear, House, Form, Tutor, Boarder)". Each optional
			// part is added with its leading ", " only when it is non-empty. Campus and year level
			// are joined with no separator. For example, campus "S" with year 10 and house "Red"
			// gives "SMITH, Jo (S10, Red)".
			var stuPhrase = $"{studentSurname.ToUpper()}, {studentPreferred} ({studentsDataTable.Rows[0]["StudentCampus"].ToString()}{studentsDataTable.Rows[0]["YearLevel"].ToString()}{(string.IsNullOrEmpty(studentsDataTable.Rows[0]["House"].ToString()) ? "" : ", " + studentsDataTable.Rows[0]["House"].ToString())}{(string.IsNullOrEmpty(studentsDataTable.Rows[0]["Form"].ToString()) ? "" : ", " + studentsDataTable.Rows[0]["Form"].ToString())}{(string.IsNullOrEmpty(studentsDataTable.Rows[0]["Tutor"].ToString()) ? "" : ", " + studentsDataTable.Rows[0]["Tutor"].ToString())}{(string.IsNullOrEmpty(studentsDataTable.Rows[0]["Boarder"].ToString()) ? "" : ", " + studentsDataTable.Rows[0]["Boarder"].ToString())})";

			// In the HTML form every space becomes &nbsp;. This is done after encoding so the
			// entity is not itself escaped, and it stops the name line from wrapping inside the
			// popup table cell.
			if (!plainTextFlag)
            {
				// Keep reqular formatting for popup
				stuPhrase = WebUtility.HtmlEncode(stuPhrase).Replace(" ", "&nbsp;");
			}

			// GetStudentGovernmentNumber reads StudiesCode through the uncached
			// GetStudentsDataTable(int). It returns an empty string when no row is found, and then
			// only the numeric ID is shown.
			string studentNumber = GetStudentGovernmentNumber(aID);
			string studentIdentification = aID.ToString();
			// This fills format slot {1}, the label cell in the HTML table. The plain-text
			// template writes its own "ID:" and skips {1}.
			string message = "ID:";
			if (!string.IsNullOrEmpty(studentNumber))
			{
				studentIdentification += " - " + studentNumber;
			}
			// Assumes the community table has at least one row for this ID. An empty table throws
			// here.
			string emailAddress = communityDataTable.Rows[0]["DefaultEmail"].ToString();
			
			string messageToReturn = string.Empty;

			// In HTML mode each value is encoded once, just before formatting. stuPhrase is
			// already encoded above, so it is left out here to avoid double encoding.
			if (!plainTextFlag)
			{
				messageToReturn = @"<table cellpadding='0' cellspacing='5' border='0'><tr><td class='menu_txt_cl'>Name:</td><td>{0}</td><td class='menu_txt_cl'>{1}</td><td>{2}</td></tr><tr><td class='menu_txt_cl'>Default Email:</td><td>{3}</td><td class='menu_txt_cl'>Gender:</td><td>{4}</td></tr></table>";
				studentIdentification = WebUtility.HtmlEncode(studentIdentification);
				emailAddress = WebUtility.HtmlEncode(emailAddress);
				gender = WebUtility.HtmlEncode(gender);
			}
			else
			{
                // The plain-text template uses only slots 0, 2 and 4. The label and email are
                // passed to string.Format but not shown.
                messageToReturn = "{0} | ID: {2} | Gender: {4}";
			}
			return String.Format(messageToReturn, stuPhrase, message, studentIdentification, emailAddress, gender);
		}

		/// <summary>
		/// Returns a table-row fragment with a link back to stud.aspx. It returns an empty string
		/// when the user lacks select rights on the SEC_STUDEN_MAINT resource combined with
		/// linkname, so callers can append the result without checking.
		/// </summary>
		private static string GetIconLink(int sid, string linkname, string linkindex, string iconname, string alttext)
		{
			string result = "";

			// Check user's security rights to display this link
			if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString(@"SEC_STUDEN_MAINT") + @"|" + linkname))
			{
				// Only alttext is HTML-encoded. linkname, linkindex and iconname go into the
				// attributes as given, so callers pass fixed literals.
				result = "<tr><td style='padding-top:10px;padding-left:5px;vertical-align:top'>" +
						  @"<a href='stud.aspx?id=" + sid.ToString() + "&md=" + linkindex + "&in=" + linkname +
						  @"'><img src='" + iconname + "' alt='" + WebUtility.HtmlEncode(alttext) + @"' border='0'></a>" +
						  "</td>" +
				            "<tr>";
			}
			return result;
		}

		/// <summary>
		/// Builds a complete table row holding an icon link. The URL and the alt text are
		/// HTML-encoded; iconname is not.
		/// </summary>
		private static string GetIconButtonsLink(string linkURL, string iconname, string alttext)
		{
			string result = "";

			result = "<tr>" +
					 @"<td style='student_flag_cell;vertical-align:top'><a href='" + WebUtility.HtmlEncode(linkURL) + @"'><img src='" + iconname + "' alt='" + WebUtility.HtmlEncode(alttext) + @"' border='0'></a>" +
					 "</td></tr>";
			return result;
		}


		/// <summary>
		/// Returns true only when the user can see the student row and MedicalAlertFlag parses as
		/// the boolean true. aMedicalAlert is always assigned and is left empty when there are no
		/// rows or the table is null.
		/// </summary>
		public static bool GetMedicalAlertFlag(int aID, out string aMedicalAlert)
		{
			var medicalAlertValue = false;
			var medicalFlagValue = false;
			// Users without medical-maintenance select rights get an empty string selected in
			// place of the alert text, so the flag can still show while the details stay hidden.
			bool ableToViewMedicalDetails = SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString(@"SEC_MEDICAL_MAINT"));

			aMedicalAlert = "";

			// run SQL to get value
			using (DataTable studentDataTable = DataAccessManager.RunGeneralQuery($"SELECT TOP 1 stu.MedicalAlertFlag, MedicalAlert={(ableToViewMedicalDetails ? "stu.MedicalAlert" : "''")} FROM dbo.Students stu WHERE stu.ID = {aID}"))
			{
				if (studentDataTable == null)
				{
					return false;
				}
				else
				{
					if (studentDataTable.Rows.Count <= 0)
					{
						return false;
					}
					else
					{
						// TryParse returns false for DBNull or non-boolean text. Both results must
						// be true, so an unparsable value counts as no alert rather than throwing.
						medicalAlertValue = bool.TryParse(studentDataTable.Rows[0]["MedicalAlertFlag"].ToString(), out medicalFlagValue);

						aMedicalAlert = studentDataTable.Rows[0]["MedicalAlert"].ToString();
					}
				}
			}
			return (medicalAlertValue && medicalFlagValue);
		}


		/// <summary>
		/// Builds the icon column for a student page: an email icon if the student has an email,
		/// the reports icon always, and the medical icon only when the alert flag is set and the
		/// user has the security right.
		/// </summary>
		public static string GetStudentIcons(int stid)
		{
			string result = "<table cellspacing='0' cellpadding='0' border='0' class='icons_tbl'>";

			string studentEmail = CommunityManager.GetUserEmail(stid, false);

			// Assumes GetUserEmail never returns null; a null value would throw on Trim.
			if (studentEmail.Trim() != "")
			{
				result = result + GetIconButtonsLink(@"mailto:" + studentEmail, @"images/32x32Email.png", "Send an Email");
			}

			result = result + GetIconButtonsLink(@"avreps_s.aspx?mn=STU", @"images/32x32Acroread.png", "Available Student Reports");

            string medicalText = "";
			if (GetMedicalAlertFlag(stid, out medicalText))
				result = result + GetIconLink(stid, "Medical", "16", @"images/32x32MedicalMaybe.png", $"Medical Alert{(medicalText.Trim() == "" ? "" : ": " + medicalText)}");

			result = result + "</tr>" +
					"</table>";

			return result;
		}

        /// <summary>
        /// Get a students table of years
        /// </summary>
        /// <param name="aStuID"></param>
        /// <returns></returns>
        public static DataTable GetStudentYearsDataTable(int aStuID)
		{
			// Always filtered to the login's default file year, so results from other years are
			// never returned here.
			return DataAccessManager.RunGeneralQuery(@"SELECT * from dbo.StudentYears WHERE id = " + aStuID.ToString() + " AND FileYear = " + LoginManager.GetDefaultFileYear());
		}

        /// <summary>
        /// Get a students siblings
        /// </summary>
        /// <param name="aStuID"></param>
        /// <param name="aFileYear"></param>
        /// <param name="aFileSemester"></param>
        /// <param name="aSystemCode"></param>
        /// <returns></returns>
        /// 
        public static DataTable GetStudentSiblingsDataTable(int aStuID, int aFileYear, int aFileSemester, string aSystemCode)
        {
            return DataAccessManager.GetStudentSiblingsDataTable(aStuID, aFileYear, aFileSemester, aSystemCode);
        }

        /// <summary>
        /// Get a students class enrolments
        /// </summary>
        /// <param name="aStuID"></param>
        /// <param name="aFileType"></param>
        /// <param name="aFileYear"></param>
        /// <param name="aFileSemester"></param>
        /// <param name="aAssessableFlag"></param>
        /// <param name="aActiveClassesFlag"></param>
        /// <param name="aNonAcademicFlag"></param>
        /// <param name="aActiveDate"></param>
        /// <returns></returns>
        /// 
        public static DataTable GetStudentClassesDataTable(int aStuID, string aFileType, int aFileYear, int aFileSemester, bool aAssessableFlag,
            bool aActiveClassesFlag, bool aNonAcademicFlag, DateTime aActiveDate)
        {
            // The two trailing zeros are the extra filter arguments of the data-access overload.
            // The shorter overloads below pass -1 there instead.
            return DataAccessManager.GetStudentClassesDataTable(aStuID, aFileType, aFileYear, aFileSemester, aAssessableFlag,
                    aActiveClassesFlag, aNonAcademicFlag, aActiveDate, 0, 0);
        }

        public static DataTable GetStudentClassesDataTable(int aStuID, string aFileType, int aFileYear, int aFileSemester, int ExcludeBlankAssessCodeFlag)
        {
            // Fixed choices here: assessable only, inactive classes included, academic classes
            // only, dated today, with -1 for the first extra argument.
            return DataAccessManager.GetStudentClassesDataTable(aStuID, aFileType, aFileYear, aFileSemester, true,
                   false, false, DateTime.Today, -1, ExcludeBlankAssessCodeFlag);
        }

        public static DataTable GetStudentClassesDataTable(int aStuID, string aFileType, int aFileYear, int aFileSemester)
        {
            // Same as the overload above, except -1 is also passed for the blank-assess-code
            // argument in place of the caller's value.
            return DataAccessManager.GetStudentClassesDataTable(aStuID, aFileType, aFileYear, aFileSemester, true,
                   false, false, DateTime.Today, -1, -1);
        }

        /// <summary>
        /// Insert a student class record.
        /// </summary>
        /// <param name="aStuID"></param>
        /// <param name="aFileYear"></param>
        /// <param name="aFileSemester"></param>
        /// <param name="aFileType"></param>
        /// <param name="aClassCampus"></param>
        /// <param name="aClassCode"></param>
        /// <param name="aSeq"></param>
        /// 
        public static void InsertStudentClassRecord(int aStuID, int aFileYear, int aFileSemester, string aFileType, string aClassCampus,
            string aClassCode, int aSeq, int? aSubjectClassesSeq = null)
        {
            DataAccessManager.InsertStudentClassRecord(aStuID, aFileYear, aFileSemester, aFileType, aClassCampus, aClassCode, aSeq, aSubjectClassesSeq);
        }


        /// <summary>
        /// Get StudentStatic
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        /// 
        public static DataTable GetStudentStaticDataTable(int ID)
        {
            return DataAccessManager.RunGeneralQuery(@"SELECT * FROM dbo.StudentStatic WHERE ID = " + ID.ToString());
        }

        #region StudentsDataTable Functions

        /// <summary>
        /// Gets a list of students that are selected based on the parameters. This will be filtered using the user's "real" security and Explorer App rules
        /// </summary>
        /// <param name="aID">The student identifier</param>
        /// <param name="aSqlConnection">SQL connection to use - NO LONGER USED</param>
        /// <returns></returns>
        public static DataTable GetStudentsDataTable(int aID, SqlConnection aSqlConnection)
        {
            // Cached per student ID at session scope, so each user keeps their own filtered
            // table until the entry is cleared. The connection argument is not used.
            var cacheKey = CacheManager.GenerateSessionKey(nameof(StudentManager), nameof(GetStudentsDataTable), aID.ToString());
            var dt = (DataTable)CacheManager.Get(cacheKey);

            if (dt == null)
            {
                dt = DataAccessManager.GetStudentsDataTable(aID);

                // A null result from the data layer is not a cache hit, so the query runs again on
                // every later call.
                CacheManager.Add(cacheKey, dt, CacheScope.Session);
            }

            return dt;
        }

        /// <summary>
        /// GetEmptyStudentsDataTable
        /// </summary>
        /// <returns></returns>
        public static DataTable GetEmptyStudentsDataTable()
        {
            return DataAccessManager.GetEmptyStudentsDataTable();
        }

        /// <summary>
        /// Gets the student(s) and returns the result in a dataTable. This will be filtered using the user's "real" security and Explorer App rules
        /// </summary>
        /// <param name="aID">Optional. When null all students will be returned. Defines what student's details should be returned.</param>
        /// <param name="aIncludePhotoFlag">Optional. With default none. When set to true, the photos for the student(s) will be return with the table.</param>
        /// <param name="aLastPhotoDate">Optional. With default none.When set to anything, will filter to photos which have been updated since that date</param>
        /// <param name="aLog">Optional. When supplied, log messages will be forwarded to it.</param>
        /// <returns></returns>
        public static DataTable GetStudentsDataTable(int? aID, bool? aIncludePhotoFlag, DateTime? aLastPhotoDate, Action<string> aLog)
        {
            return DataAccessManager.GetStudentsDataTable(aID, aIncludePhotoFlag, aLastPhotoDate, aLog);
        }

        /// <summary>
        /// Gets the student(s) and returns the result in a dataTable. This will be filtered using the user's "real" security and Explorer App rules 
        /// </summary>
        /// <param name="aID">Optional. Related to the STUDENTID field. When null and is used with the surname or preferred. students will be found based on those parameters</param>
        /// <param name="aSurname">Optional. This will find all students that begin with this surname. It will find Douglas, Douger and Doug. Additionally it will find students with multiple surname such that "de Douglas"</param>
        /// <param name="aPreferred">Optional. This will find all students that begin with this preferred name. It will find James (name) and Jameson (pref)</param>
        /// <param name="aLog">Optional. When supplied, log messages will be forwarded to it.</param>
        /// <returns></returns>
        public static DataTable GetStudentsDataTable(int? aID, string aSurname, string aPreferred, Action<string> aLog)
        {
            return DataAccessManager.GetStudentsDataTable(aID, aSurname, aPreferred, aLog);
        }

        public static DataTable GetStudentTransportDataTable(int aID, int aTransportSeq, string aTransportAMPM)
        {
            return DataAccessManager.GetStudentTransportDataTable(aID, aTransportSeq, aTransportAMPM);
        }

        #endregion

        #region Student Medical details Functions

        /// <summary>
        /// Get Student Medical details record
        /// </summary>
        /// <param name="aID">Student Identifier</param>
        /// <returns></returns>
        public static DataTable GetMedicalDetailsDataTable(int aID)
        {
            return DataAccessManager.GetMedicalDetailsDataTable(aID);
        }

        /// <summary>
        /// Get Student Medical Conditions from custom table
        /// </summary>
        /// <param name="aID">Student Identifier</param>
        /// <param name="renvivikArea">Browser Category: 'COCURRICULARMAINT' or 'STUDENTMAINT'</param>
        /// <param name="activeOnlyFlag">If true, return only the records with IsActive set to 1</param>
        /// <returns></returns>
        public static DataTable GetMedicalConditionsDataTable(int aID, string renvivikArea, bool activeOnlyFlag)
        {
            return DataAccessManager.GetMedicalConditionsDataTable(aID, renvivikArea, activeOnlyFlag);
        }
        #endregion

        /// <summary>
        /// Gets a list of students based on the search criteria model - filtered by current security.
        /// </summary>
        /// <param name="model">The StudentSearchCriteriaModel holding the needed criteria.</param>
        public static DataTable GetStudentsDataTable(StudentSearchCriteriaModel model)
        {
            // ID is passed as an empty string when it is zero or negative, meaning no ID filter is
            // applied. YearLevel is passed twice, as both the from and the to year level, so this
            // overload always searches a single year level.
            DataTable dt = DataAccessManager.GetStudentsDataTable(
                model.FileType,
                model.FileYear.ToString(),
                model.FileSemester.ToString(),
                model.ClassOrCourseCampus,
                model.ClassCode,
                model.Surname,
                model.Preferred,
                model.Campus,
                model.YearLevel,
                model.House,
                model.StudiesCode,
                model.ID > 0 ? model.ID.ToString() : string.Empty,
                model.Status,
                model.Form,
                model.TutorGroup,
                model.ContactSurname,
                model.ContactPreferred,
                model.YearLevel,
                true,
                model.Gender,
                model.StaffCode,
                model.Boarder,
                model.BoarderType,
                model.BoardingHouse,
                model.FullFeeFlag,
                model.TagListFlag,
                model.ActiveStudentFlag,
                model.CourseCode,
                model.LinkedCourseCodeSeq,
                model.CourseStatus,
                model.SubSchool,
                model.ExternalStudentFlag,
                model.LearningPathway,
                model.SubjectClassesSeqCsv,
                model.activeStudentClassesOnlyFlag,
                model.activity,
                model.activityStatus,
                model.activityID,
                model.activityFollowUpFlag,
                model.activityFollowUpID,
                model.activityFollowUpDate,
                model.postcode,
                model.suburb,
                model.GovStudentNo,
                model.StudentClasses);
            // Setting the primary key assumes IDs in the result are unique; a repeated ID makes
            // this assignment throw. It also allows callers to use Rows.Find by ID.
            dt.PrimaryKey = new[] { dt.Columns["ID"] };
            return dt;
        }

        /// <summary>
        /// Database home page to query a set of students
        /// </summary>
        /// <param name="FileType"></param>
        /// <param name="FileYear"></param>
        /// <param name="FileSemester"></param>
        /// <param name="ClassCampus"></param>
        /// <param name="ClassCode"></param>
        /// <param name="Surname"></param>
        /// <param name="Given1"></param>
        /// <param name="StudentCampus"></param>
        /// <param name="YearLevel"></param>
        /// <param name="House"></param>
        /// <param name="StudiesCode"></param>
        /// <param name="ID"></param>
        /// <param name="Status"></param>
        /// <param name="Form"></param>
        /// <param name="Tutor"></param>
        /// <param name="ContactSurname"></param>
        /// <param name="ContactPreferred"></param>
        /// <param name="YearLevelTo"></param>
        /// <param name="Given1SearchPrefFlag"></param>
        /// <param name="Gender"></param>
        /// <param name="SchoolStaffCode"></param>
        /// <param name="Boarder"></param>
        /// <param name="BoarderType"></param>
        /// <param name="BoardingHouse"></param>
        /// <param name="FullFeeFlag"></param>
        /// <param name="TagListFlag"></param>
        /// <param name="aActiveStudentFlag"></param>
        /// <param name="aCourseCode"></param>
        /// <param name="aLinkedCoursesSeq"></param>
        /// <param name="aCourseStatus"></param>
        /// <param name="aSubSchoolCode"></param>
        /// <param name="aExternalStudentFlag"></param>
        /// <param name="activeStudentClassesOnlyFlag">Active Classes Flag</param>
        /// <returns></returns>
        public static DataTable GetStudentsDataTable(string FileType, string FileYear, string FileSemester,
            string ClassCampus, string ClassCode, string Surname, string Given1, string StudentCampus, string YearLevel, string House,
            string StudiesCode, string ID, string Status, string Form, string Tutor, string ContactSurname, string ContactPreferred,
            string YearLevelTo, bool Given1SearchPrefFlag, string Gender, string SchoolStaffCode, string Boarder, string BoarderType,
            string BoardingHouse, string FullFeeFlag, bool TagListFlag, string aActiveStudentFlag, string aCourseCode, int? aLinkedCoursesSeq, string aCourseStatus, string aSubSchoolCode, 
            string aExternalStudentFlag, string aLearningPathway, bool activeStudentClassesOnlyFlag, string activity, string activityStatus, int? activityID, 
            bool activityFollowUpFlag, int? activityFollowUpID, string activityFollowUpDate, string postcode, string suburb, string governmentStudentNumber, string studentClasses)
        {
            // String.Empty is placed between aLearningPathway and activeStudentClassesOnlyFlag,
            // and two empty strings are appended at the end. These fill data-access parameters
            // that this overload does not expose.
            return DataAccessManager.GetStudentsDataTable(FileType, FileYear, FileSemester, ClassCampus, ClassCode,
                Surname, Given1, StudentCampus, YearLevel, House, StudiesCode, ID, Status, Form, Tutor, ContactSurname, ContactPreferred,
                YearLevelTo, Given1SearchPrefFlag, Gender, SchoolStaffCode, Boarder, BoarderType, BoardingHouse, FullFeeFlag, TagListFlag, aActiveStudentFlag, 
                aCourseCode, aLinkedCoursesSeq, aCourseStatus, aSubSchoolCode, aExternalStudentFlag, aLearningPathway, String.Empty, activeStudentClassesOnlyFlag,
                activity, activityStatus, activityID, activityFollowUpFlag, activityFollowUpID, activityFollowUpDate, postcode, suburb,
                governmentStudentNumber, studentClasses, string.Empty, string.Empty);
        }

        /// <summary>
        /// Gets student data table
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="FileYear">File year</param>
        /// <param name="FileSemester">File semester</param>
        /// <returns>DataTable</returns>
        public static DataTable GetStudentDataTable(int ID, int FileYear, int FileSemester)
        {
            // Looks up a single student by ID for the given year and semester. Every other filter
            // is blank, false or null.
            return DataAccessManager.GetStudentsDataTable(string.Empty, FileYear.IToString(), FileSemester.IToString
            (), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                string.Empty, ID.IToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, string.Empty, string.Empty, null, 
                string.Empty, string.Empty, string.Empty, string.Empty, String.Empty, false, String.Empty, string.Empty,
                null, false, null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        public static DataTable GetStudentDataTable(string FileType, string FileYear, string FileSemester,
            string campus, string studentsNotInCoCurricular, string fileTypeProgramCode, string boarderType, string surname, string preferred
            )
        {
            // The two values in the last and second-to-last positions are
            // studentsNotInCoCurricular and fileTypeProgramCode. Only these two of the trailing
            // extra parameters are used by this overload.
            return DataAccessManager.GetStudentsDataTable(FileType.IToString(), FileYear.IToString(), FileSemester.IToString
                (), string.Empty, string.Empty, surname, preferred, campus, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                true, string.Empty, string.Empty, string.Empty, boarderType, string.Empty, string.Empty, false, string.Empty, string.Empty, null, 
                string.Empty, string.Empty, string.Empty, string.Empty, String.Empty, false, String.Empty, string.Empty,
                null, false, null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, studentsNotInCoCurricular, fileTypeProgramCode);
        }

        public static DataTable GetStudentsDataTable(int aID)
        {
            return DataAccessManager.GetStudentsDataTable(aID);
        }

        public static void UpdateStudentDoctors(StudentDoctorAndDentistModel aDoctorAndDentistDetails)
        {
            DataAccessManager.UpdateStudentDoctors(aDoctorAndDentistDetails);
        }

        /// <summary>
        /// Fetches a table of all students possibilities for this class/assessment area
        /// </summary>
        /// <param name="aSubjectClassesSeq">The id of the subject class you are searching for.</param>
        /// <param name="aID">The id of the student you wish to search for.</param>
        /// <param name="aResultType">The student result type. This relates to the assessment area.</param>
        /// <param name="aResultGroup">The bulk update group of students. This group relates to who the user wants to return. These are groups like class, form, year etc.</param>
        /// <returns></returns>
        public static DataTable GetStudentClassAssessmentArea(int aSubjectClassesSeq, int aID, string aResultType, string aResultGroup)
        {
            return DataAccessManager.GetStudentClassAssessmentArea(aSubjectClassesSeq, aID, aResultType, aResultGroup);
        }

        /// <summary>
        /// GetStudentsPersonal
        /// </summary>
        public static DataTable GetStudentPersonal(int aID)
        {
            return DataAccessManager.GetStudentPersonal(aID);
        }

        /// <summary>
        /// Get a list of subject classes for the student personal table plugin. This don't have a wildcard search like the class query page has
        /// </summary>
        /// <param name="FileType"></param>
        /// <param name="FileYear"></param>
        /// <param name="FileSemester"></param>
        /// <param name="ClassCampus"></param>
        /// <param name="ClassCode"></param>
        /// <param name="YearLevel"></param>
        /// <param name="Description"></param>
        /// <param name="LearningAreaCode"></param>
        /// <param name="LearningAreaCodeExclude"></param>
        /// <param name="BoardStudiesCode"></param>
        /// <param name="Mode"></param>
        /// <param name="ExludeID"></param>
        /// <param name="SchoolStaffCode"></param>
        /// <param name="StaffID"></param>
        /// <returns></returns>
        public static DataTable GetSubjectClassesDataTable(string FileType, string FileYear, string FileSemester, string ClassCampus,
            string ClassCode, string YearLevel, string Description, string LearningAreaCode, string LearningAreaCodeExclude, string BoardStudiesCode,
            string Mode, string ExludeID, string SchoolStaffCode, string StaffID)
        {
            return DataAccessManager.GetSubjectClassesDataTable(FileType, FileYear, FileSemester, ClassCampus, ClassCode,
                YearLevel, Description, LearningAreaCode, LearningAreaCodeExclude, BoardStudiesCode, Mode, ExludeID,
                SchoolStaffCode, StaffID);

        }

        /// <summary>
        /// GetEmptySubjectClassesDataTable
        /// </summary>
        /// <returns></returns>
        public static DataTable GetEmptySubjectClassesDataTable()
        {
            return DataAccessManager.GetEmptySubjectClassesDataTable();
        }

        /// <summary>
        /// Fetches the contacts for the given student.
        /// </summary>
        /// <param name="aID">The ID of the student.</param>
        public static DataTable GetContactsDataTable(int aID)
        {
            return DataAccessManager.GetContactsDataTable(aID);
        }

        public static DataTable GetContactAbsentEventDataTable(int aID)
        {
            return DataAccessManager.GetContactsForAbsenceEvent(aID);
        }

        public static DataTable GetContactDetailsDataTable(int aID, int aLinkedID, string aContactType)
        {
            return DataAccessManager.GetContactDetailsDataTable(aID, aLinkedID, aContactType);
        }

        /// <summary>
        /// Returns an empty string when the student has no row. The StudiesCode column holds the
        /// government number shown next to the ID.
        /// </summary>
        public static string GetStudentGovernmentNumber(int aID)
        {
            DataTable studentDataTable = GetStudentsDataTable(aID);
            string result = "";

            if (studentDataTable.Rows.Count > 0)
            {
                result = studentDataTable.Rows[0]["StudiesCode"].ToString();
            }
            return result;
        }

        /// <summary>
        /// GetConfigUserTabsDataTable
        /// </summary>
        /// <param name="aProgramResource"></param>
        /// <returns></returns>
        public static DataTable GetConfigUserTabsDataTable(string aProgramResource)
        {
            // Includes the session's multi-tenant flag, so the tabs returned depend on the current
            // session.
            return DataAccessManager.GetConfigUserTabsDataTable(aProgramResource, false, SessionManager.Model.MultiTenantApplicationFlag);
        }

        /// <summary>
        /// GetConfigUserGroups
        /// </summary>
        /// <param name="LoginName"></param>
        /// <returns></returns>
        public static DataTable GetConfigUserGroups(string LoginName)
        {
            return DataAccessManager.GetConfigUserGroups(LoginName);
        }

        /// <summary>
        /// GetBoardersOnlyGroupCode
        /// </summary>
        /// <returns></returns>
        public static string GetBoardersOnlyGroupCode()
        {
            return ConfigManager.GetBoardersOnlyGroupCode();
        }

        /// <summary>
        /// GetStudentCourse
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="CourseFileType"></param>
        /// <param name="ShowFinancial"></param>
        /// <returns></returns>
        public static DataTable GetStudentCourse(int aID, string CourseFileType, bool ShowFinancial)
        {
            return DataAccessManager.GetStudentCourse(aID, CourseFileType, ShowFinancial);
        }


        /// <summary>
        /// GetStudentCoursesLookUp
        /// </summary>
        /// <param name="aID"></param>
        /// <returns></returns>
        public static DataTable GetStudentCoursesLookUp(int aID)
        {
            return DataAccessManager.GetStudentCoursesLookUp(aID);
        }

        public static DataTable GetCourseSet()
        {
            return GetCourseSet("", "", false);
        }

        /// <summary>
        /// Gets a blank row and the course table 
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="courseCampus"></param>
        /// <returns>The dataTable</returns>
        public static DataTable GetCourseSet(string fileType, string courseCampus)
        {
            return GetCourseSet(fileType, courseCampus, false);
        }

        /// <summary>
        /// Get the course set.
        /// </summary>
        /// <remarks>Cached.</remarks>
        public static DataTable GetCourseSet(string fileType, string courseCampus, bool addNotSelectedRowFlag)
        {
            // The key includes addNotSelectedRowFlag, so tables with and without the blank row are
            // cached separately. The cached table is shared, so callers must not change it.
            var cacheKey = CacheManager.GenerateApplicationKey(nameof(StudentManager), nameof(GetCourseSet), fileType, courseCampus, addNotSelectedRowFlag.ToString());
            var table = (DataTable)CacheManager.Get(cacheKey);

            // We cache the results setting the blank row as by controls that need the blank as a select always and one that will select it as needed.

            if (table == null)
            {
                table = DataAccessManager.GetCourseSet(fileType, courseCampus);

                // The blank row is inserted only once, when the table is first loaded. A cache hit
                // returns a table that already has it, so it is never added twice.
                if (addNotSelectedRowFlag)
                {
                    var newRow = table.NewRow();
                    newRow["CourseCode"] = string.Empty;
                    // The leading space makes the row sort before real descriptions in a text
                    // sort. Its CourseCode is empty, which stands for no selection.
                    newRow["Description"] = " Not Selected";
                    table.Rows.InsertAt(newRow, 0);
                }

                CacheManager.Add(cacheKey, table, CacheScope.Application);
            }

            return table;
        }

        /// <summary>
        /// Individual Learning Plans
        /// </summary>
        /// <param name="aID">Student ID</param>
        /// <returns></returns>
        public static DataTable GetStudentIndividualPlansDataTable(int aID)
        {
            return Renvivik.Database.DataAccessManager.GetStudentIndividualPlansDataTable(aID);
        }

        public static DataTable GetStudentIndividualPlanActivitiesDataTable(int aID, int IndividualPlansSeq)
        {
            return Renvivik.Database.DataAccessManager.GetStudentIndividualPlanActivitiesDataTable(aID, IndividualPlansSeq);
        }

        public static DataTable GetStudentIndividualPlanRelevantAreasDataTable(int IndividualPlansSeq, string FileType)
        {
            return Renvivik.Database.DataAccessManager.GetStudentIndividualPlanRelevantAreasDataTable(IndividualPlansSeq, FileType);
        }

        public static DataTable GetStudents(int aFileYear, string aStudentName, string aStudentCampus, int? aStudentYearLevel, string aStudentHouse, string aStudentForm, string aStudentSubSchool
           , string aStudentTutor, bool aRequiredStudentNameFlag)
        {
            return DataAccessManager.GetStudents(aFileYear, aStudentName, aStudentCampus, aStudentYearLevel, aStudentHouse, aStudentForm, aStudentSubSchool, aStudentTutor, aRequiredStudentNameFlag);
        }

        /// <summary>
        /// Get a datatable with the alert flags for the student.
        /// </summary>
        /// <remarks>Cached</remarks>
        /// <param name="aStudentID"></param>
        /// <returns></returns>
        public static DataTable GetStudentAlertFlags(int aStudentID)
        {
            // Application scope, keyed by student ID. Nothing in this class clears this entry, so
            // flag changes show only after the cache expires or is cleared elsewhere.
            var cacheKey = CacheManager.GenerateApplicationKey(nameof(StudentManager), "StudentAlerts", aStudentID.ToString());
            var result = (DataTable)CacheManager.Get(cacheKey);

            if (result == null)
            {
                result = DataAccessManager.GetStudentAlertFlags(aStudentID);

                CacheManager.Add(cacheKey, result, CacheScope.Application);
            }

            return result;
        }

        public static DataTable GetStudentAwards(int studentID)
        {
            // Session scope, so each user caches their own copy. The award write methods below
            // clear these entries.
            var cacheKey = CacheManager.GenerateSessionKey(nameof(StudentManager), nameof(GetStudentAwards), studentID.ToString());
            var result = CacheManager.Get<DataTable>(cacheKey);

            if (result == null)
            {
                result = DataAccessManager.GetStudentAwards(studentID);

                CacheManager.Add(cacheKey, result, CacheScope.Session);
            }

            return result;
        }

        /// <summary>
        /// DeleteStudentAward
        /// </summary>
        /// <param name="awardSeq"></param>
        public static void DeleteStudentAward(int awardSeq)
        {
            // Clear cache due to data change
            CacheManager.ClearKeysWith(nameof(GetStudentAwards));

            DataAccessManager.DeleteStudentAward(awardSeq);
        }

        /// <summary>
        /// UpdateStudentAward
        /// </summary>
        /// <param name="award"></param>
        public static void UpdateStudentAward(StudentAwardModel award)
        {
            // Clear cache due to data change
            CacheManager.ClearKeysWith(nameof(GetStudentAwards));

            DataAccessManager.UpdateStudentAward(award);
        }

        /// <summary>
        /// InsertStudentAward
        /// </summary>
        /// <param name="award"></param>
        public static void InsertStudentAward(StudentAwardModel award)
        {
            // Clear cache due to data change
            CacheManager.ClearKeysWith(nameof(GetStudentAwards));

            DataAccessManager.InsertStudentAward(award);
        }

        /// <summary>
        /// Get the default contact for a student.
        /// </summary>
        /// <param name="aStudentID">The id of the student.</param>
        /// <returns>An integer as a string. "0" when none found.</returns>
        public static string GetDefaultStudentContact(int aStudentID)
        {
            return DataAccessManager.GetDefaultStudentContact(aStudentID);
        }

        /// <summary>
        /// Gets the AGE of the student at 1st Jan of the file year
        /// </summary>
        /// <param name="aStudentID">The id of the student.</param>
        public static string GetStudentAgeAtFirstJan(int aStudentID)
        {
            return DataAccessManager.GetStudentAgeAtFirstJan(aStudentID);
        }

        /// <summary>
        /// Gets a list of students not pieced in a time tabling set.
        /// </summary>
        /// <param name="aStudentCampus">Student campus period</param>
        /// <param name="aYearLevelFrom">Student starting year level</param>
        /// <param name="aYearLevelTo">Student ending year level</param>
        /// <param name="aForm">Student form period</param>
        /// <param name="aHouse">Student house period</param>
        /// <param name="aTutor">Student Tutor period</param>
        /// <returns></returns>
        public static DataTable GetUnAccountedStudentsDataTable(string aStudentCampus, string aYearLevelFrom, string aYearLevelTo
                , string aForm, string aHouse, string aTutor)
        {
            return DataAccessManager.GetUnAccountedStudentsDataTable(aStudentCampus, aYearLevelFrom, aYearLevelTo
                , aForm, aHouse, aTutor);
        }

        public static void UpdateStudentClasses(int aSubjectClassesSeq, DateTime? aStartDate, DateTime? aStopDate,
            string aStatus, bool? aAssessableFlag, string aFocusArea, int? aAdjustment, string PTIRequestStatus,
            int ID, string aComment, bool resultsCopiedFlag, int studentCoursesSeq)
        {
            DataAccessManager.UpdateStudentClasses(aSubjectClassesSeq, aStartDate, aStopDate, aStatus, aAssessableFlag,
                     aFocusArea, aAdjustment, PTIRequestStatus, ID, aComment, resultsCopiedFlag, studentCoursesSeq);

        }

        public static void InsertStudentClassBulkAdd(StudentClassesModel model, out int aRecordsAffected, out string aMessage)
        {
            DataAccessManager.InsertStudentClassBulkAdd(model.FileType, model.FileYear, model.FileSemester,
                model.ClassCampus, model.ClassCode, model.SubjectClassesSeq, model.ClassColumn, model.MatchStudentID,
                model.MatchStudentCampus, model.MatchStudentYearLevel, model.MatchStudentHouse, model.MatchStudentForm,
                model.MatchStudentBoarder, model.MatchStudentTutor, model.MatchClassCampus, model.MatchClassCode,
                model.MatchNotClassCampus, model.MatchNotClassCode, model.ClassComponent1, model.ClassComponent1Start,
                model.ClassComponent1Length, model.ClassComponent2, model.ClassComponent2Start, model.ClassComponent2Length,
                model.ClassComponent3, model.ClassComponent3Start, model.ClassComponent3Length, out aRecordsAffected,
                out aMessage, model.StartDate, model.MatchFileType, model.MatchNotFileType, model.TagListFlag,
                model.CreateClassesIfNotExist, model.MatchStudentGender, model.MatchAgeGroup);

        }

        public static void DeleteBulkStudentClasses(StudentClassesModel model, out string aMessage, out int aCount, out int? aReturnValue)
        {
            DataAccessManager.DeleteBulkStudentClasses(model.FileType, model.FileYear, model.FileSemester,
                model.ClassCampus, model.ClassCode, model.VerifyOnlyFlag, model.ID, out aMessage, out aCount,
                model.StudentClassesSeq, model.SubjectClassesSeq, out aReturnValue, model.StudentIDCsv
                , model.IsCoCurricularFlag);
        }

        public static void DeleteStudentClasses(StudentClassesModel model)
        {
            DataAccessManager.DeleteStudentClasses(model.FileType, model.FileYear, model.FileSemester,
                    model.ClassCampus, model.ClassCode, model.ID, model.StudentClassesSeq);
        }

        /// <summary>
        /// Get student display alerts
        /// </summary>
        /// <param name="studentID">Select a student</param>
        /// <param name="includeAllAlertsFlag"></param>
        /// <returns></returns>
        public static DataTable GetStudentDisplayALerts(int studentID, bool includeAllAlertsFlag = false)
        {
            return DataAccessManager.GetStudentDisplayALerts(studentID, includeAllAlertsFlag);
        }

        /// <summary>
        /// Get student activities
        /// </summary>
        /// <param name="studentID">Student ID</param>

        public static DataTable GetActivities(int studentID)
        {
            return DataAccessManager.GetStudentActivities(studentID);
        }

        /// <summary>
        /// Update an activity.
        /// </summary>
        /// <param name="aActivity">The activity.</param>
        public static void UpdateActivity(ActivityRecord aActivity)
        {
            DataAccessManager.UpdateStudentActivity(aActivity);
        }

        /// <summary>
        /// Delete an activity
        /// </summary>
        /// <param name="aActivitySeq">The activity identifier</param>
        public static void DeleteActivity(int aActivitySeq)
        {
            DataAccessManager.DeleteStudentActivity(aActivitySeq);
        }

        /// <summary>
        /// Insert an activity
        /// </summary>
        /// <param name="aActivity">The Activity</param>
        /// <param name="aNewActivitySeq"></param>
        public static void InsertActivity(ActivityRecord aActivity, out int aNewActivitySeq)
        {
            DataAccessManager.InsertStudentActivity(aActivity, out aNewActivitySeq);
        }

        /// <summary>
        /// Get students marked with an alert
        /// </summary>
        /// <remarks>Returning cached list</remarks>
        /// <param name="studentIDsCSV">List of students</param>
        public static DataTable GetStudentDisplayALerts(string studentIDsCSV)
        {
            // The key is the exact CSV string, so the same IDs in a different order are cached as
            // separate entries.
            var cacheKey = CacheManager.GenerateSessionKey(nameof(StudentManager), nameof(GetStudentDisplayALerts), studentIDsCSV);
            var dt = CacheManager.Get<DataTable>(cacheKey);

            if (dt == null)
            {
                dt = DataAccessManager.GetStudentDisplayALerts(studentIDsCSV);

                CacheManager.Add(cacheKey, dt, CacheScope.Session);
            }

            return dt;
        }

        /// <summary>
        /// GetCorrespondences
        /// </summary>
        /// <remarks>Cached</remarks>
        /// <param name="studentID"></param>
        /// <returns></returns>
        public static DataTable GetCorrespondences(int studentID)
        {
            var cacheKey = CacheManager.GenerateSessionKey(nameof(StudentManager), nameof(GetCorrespondences), studentID.ToString());
            var dt = CacheManager.Get<DataTable>(cacheKey);

            if (dt == null)
            {
                // Passes the same values as the optional defaults of the overload below. The fixed
                // type list sets which correspondence kinds this cached view shows.
                dt = GetCorrespondences(studentID, "DROPPEDEMAIL,DOCMAN,COMM,SYSMAIL,EMAIL,FAX,RALBETO", null, null, string.Empty, string.Empty, string.Empty, 0, string.Empty, false);

                CacheManager.Add(cacheKey, dt, CacheScope.Session);
            }

            return dt;
        }

        /// <summary>
        /// GetCorrespondences
        /// </summary>
        /// <param name="studentID"></param>
        /// <param name="aType"></param>
        /// <param name="aDateFrom"></param>
        /// <param name="aDateTo"></param>
        /// <param name="aSubject"></param>
        /// <param name="aContent"></param>
        /// <param name="aModule"></param>
        /// <param name="aSenderID"></param>
        /// <param name="aClassificationCode"></param>
        /// <param name="aIncludeLivesWithFlag"></param>
        /// <returns></returns>
        public static DataTable GetCorrespondences(int studentID, string aType = "DROPPEDEMAIL,DOCMAN,COMM,SYSMAIL,EMAIL,FAX,RALBETO"
                , DateTime? aDateFrom = null, DateTime? aDateTo = null, string aSubject = "", string aContent = ""
                , string aModule = "", int aSenderID = 0, string aClassificationCode = "", bool aIncludeLivesWithFlag = false)
        {
            return DataAccessManager.GetCorrespondences(studentID, aType, aDateFrom, aDateTo, aSubject, aContent, aModule, aSenderID
                , aClassificationCode, aIncludeLivesWithFlag);
        }

        /// <summary>
        /// Get a list of students in the user's 'tag list'.
        /// </summary>
        /// <returns></returns>
        public static DataTable StudentsInTagList()
        {
            return DataAccessManager.StudentsInTagList(SessionManager.Model.LoginName);
        }

        /// <summary>
        /// Get the student's given name.
        /// Cached!
        /// </summary>
        /// <param name="studentID"></param>
        /// <returns></returns>
        public static string GetStudentName(int studentID)
        {
            // Application-scoped cache. result is an object, and ToString is called on it, so a
            // null from the data layer would throw.
            var cacheKey = CacheManager.GenerateApplicationKey(nameof(StudentManager), nameof(GetStudentName), studentID.ToString());
            var result = CacheManager.Get(cacheKey);

            if (result == null)
            {
                result = DataAccessManager.GetStudentName(studentID);

                CacheManager.Add(cacheKey, result, CacheScope.Application);
            }

            return result.ToString();
        }

        /// <summary>
        /// Get scholarships for a student
        /// </summary>
        /// <param name="StudentID">The student ID you want scholarships for</param>
        /// <param name="ScholarshipTableFlag">If you want to fetch the ID of funding provider (return ID instead of surname)
        /// </param>
        /// <returns></returns>
        public static DataTable GetStudentScholarships(int StudentID, bool ScholarshipTableFlag)
        {
            return DataAccessManager.GetStudentScholarships(StudentID, ScholarshipTableFlag);
        }

        public static DataTable GetStudentTransport(int StudentID, int FileYear, bool ActiveOnlyFlag)
        {
            return DataAccessManager.GetStudentTransport(StudentID, FileYear, ActiveOnlyFlag);
        }

        /// <summary>
        /// Get a list of students who are siblings
        /// </summary>
        /// <remarks>Cached.</remarks>
        /// <param name="StudentID">Student ID cannot be NULL</param>
        /// <param name="FileYear">File Year</param>
        /// <param name="FileSemester">File Semester, -1 to indicate any semester where the sibling may have existed</param>
        /// <returns></returns>
        public static DataTable GetStudentSiblings(int StudentID, int FileYear, int FileSemester)
        {
            var cacheKey = CacheManager.GenerateSessionKey(nameof(StudentManager), nameof(GetStudentSiblings), StudentID.ToString(), FileYear.ToString(), FileSemester.ToString());
            var dt = CacheManager.Get<DataTable>(cacheKey);

            if (dt == null)
            {
                dt = DataAccessManager.GetStudentSiblings(StudentID, FileYear, FileSemester);

                CacheManager.Add(cacheKey, dt, CacheScope.Session);
            }

            return dt;
        }

        public static DataTable GetStudentSchool(int StudentID, int FileYear)
        {
            return DataAccessManager.GetStudentSchool(StudentID, FileYear);
        }

        /// <summary>
        /// Get disabilities for a student.
        /// </summary>
        /// <param name="StudentID"></param>
        public static DataTable GetStudentDisability(int StudentID)
        {
            return DataAccessManager.GetStudentDisability(StudentID);
        }

        /// <summary>
        /// Get the student's emergency contacts.
        /// </summary>
        /// <param name="StudentID">The Student ID</param>
        /// <returns>the datatable</returns>
        public static DataTable GetStudentEmergencyContacts(int StudentID)
        {
            return DataAccessManager.GetStudentEmergencyContacts(StudentID);
        }

        public static bool IsStudentFlag(int StudentID, int FileYear)
        {
            // Zero means "use the login's default year". It is replaced before the cache key is
            // built, so 0 and the actual default year share one entry.
            if (FileYear == 0)
            {
                FileYear = LoginManager.GetDefaultFileYear();
            }

            var cacheKey = CacheManager.GenerateApplicationKey(nameof(StudentManager), nameof(IsStudentFlag), StudentID.IToString(), FileYear.IToString());
            // GetOrNull separates "not cached" (null) from a cached false. A false result is
            // cached and returned without another query.
            var result = CacheManager.GetOrNull<bool>(cacheKey);

            if (result == null)
            {
                result = DataAccessManager.IsStudentFlag(StudentID, FileYear);

                CacheManager.Add(cacheKey, result, CacheScope.Application);
                return result.IToBool();
            }

            return result.IToBool();
        }

        /// <summary>
        /// Gets the list of courses a user is allowed to see - based on their security
        /// </summary>
        public static IEnumerable<Model.AutoGenerated.SpsConfigUserFileTypeProgram> GetConfigUserFileTypeProgram(IConnectionPropertiesReadOnly conn = null)
        {
            // The user name is read before the cache lambda runs, so each user gets their own
            // application-scoped entry.
            var user = DataAccessManager.GetCurrentUserName();
            // A null from the cache or the query becomes an empty sequence, so callers never
            // receive null.
            return CacheManager.GetOrAddExisting(
                    () => CacheManager.GenerateApplicationKey(nameof(StudentManager), nameof(GetConfigUserFileTypeProgram), user),
                    () => DataAccessManager.Query<Model.AutoGenerated.SpsConfigUserFileTypeProgram>("spsConfigUserFileTypeProgram", conn),
                    CacheScope.Application,
                    conn
                ) ?? Enumerable.Empty<Model.AutoGenerated.SpsConfigUserFileTypeProgram>();

        }

        /// <summary>
        /// GetStudentElectivePreferences
        /// </summary>
        /// <param name="inputParams"></param>
        /// <returns></returns>
        public static IEnumerable<Model.AutoGenerated.SpsStudentElectivePreference> GetStudentElectivePreferences(IEnumerable<KeyValuePair<string, object>> inputParams, IConnectionPropertiesReadOnly conn = null)
        {
            return DataAccessManager.Query<Model.AutoGenerated.SpsStudentElectivePreference>("SpsStudentElectivePreferences", conn, inputParams);
        }


        /// <summary>
        /// GetStudentClassElectives
        /// </summary>
        /// <param name="inputParams"></param>
        /// <returns></returns>
        public static Model.AutoGenerated.SpsStudentClassElective[] GetStudentClassElectives
            (IEnumerable<KeyValuePair<string, object>> inputParams, IConnectionPropertiesReadOnly conn = null)
        {
            return DataAccessManager.Query<Model.AutoGenerated.SpsStudentClassElective>("spsStudentClassElectives", conn, inputParams).IToArray();
        }

        /// <summary>
        /// GetStudentClassElectivesAll
        /// </summary>
        /// <param name="inputParams"></param>
        /// <returns></returns>
        public static Model.AutoGenerated.SpsStudentClassElective[] GetStudentClassElectivesAll
            (IEnumerable<KeyValuePair<string, object>> inputParams, IConnectionPropertiesReadOnly conn = null)
        {
            return DataAccessManager.Query<Model.AutoGenerated.SpsStudentClassElective>("spsStudentClassElectivesAll", conn, inputParams).IToArray();
        }

        /// <summary>
        /// SetStudentElectivePreferences
        /// </summary>
        /// <param name="inputParams"></param>
        /// <param name="conn"></param>
        public static void SetStudentElectivePreferences(Dictionary<string, object> inputParams, ConnectionProperties conn = null)
        {
            DataAccessManager.RunStoredProc("spmStudentElectivePreferences", inputParams, conn: conn);
        }

        public static DataTable GetStudentEventMedicalCondition(int eventsSeq)
        {
            return DataAccessManager.GetStudentEventMedicalCondition(eventsSeq);
        }

        public static DataTable GetStudentEventImmunisation(int eventsSeq)
        {
            return DataAccessManager.GetStudentEventImmunisation(eventsSeq);
        }

        public static DataTable GetStudentEventGeneralConsent(int eventsSeq)
        {
            return DataAccessManager.GetStudentEventGeneralConsent(eventsSeq);
        }

        public static DataTable GetStudentEventAbility(int eventsSeq)
        {
            return DataAccessManager.GetStudentEventAbility(eventsSeq);
        }

        public static DataTable GetStudentCareerPlans(int StudentId)
        {
            return DataAccessManager.GetStudentCareerPlans(StudentId);
        }

        public static DataTable GetStudentServices(int StudentId)
        {
            return DataAccessManager.GetStudentServices(StudentId);
        }

        public static void UpdateEventImmunisation(DataTable EventImmunisation)
        {
            DataAccessManager.UpdateEventImmunisation(EventImmunisation);
        }

        public static void UpdateEventMedicalCondition(DataTable EventMedicalCondition)
        {
            DataAccessManager.UpdateEventMedicalCondition(EventMedicalCondition);
        }

        public static void UpdateEventGeneralConsent(DataTable EventGeneralConsent)
        {
            DataAccessManager.UpdateEventGeneralConsent(EventGeneralConsent);
        }

        public static void UpdateEventAbility(DataTable EventAbility)
        {
            DataAccessManager.UpdateEventAbility(EventAbility);
        }

        #region Alert Icons
        /// <summary>
        /// Requires the row to contain all seven flag columns; a missing column throws. IToBool
        /// converts each value.
        /// </summary>
        public static StudentAlertsModel GetStudentAlertIconModel(DataRow dataRow, int studentId, bool customAlerts = true)
        {
            return new StudentAlertsModel()
            {
                StudentId = studentId,
                ShowCustomAlertsFlag = customAlerts,
                MedicalAlert = dataRow["MedicalAlertFlag"].IToBool(),
                CommentWarningAlert = dataRow["CommentWarningFlag"].IToBool(),
                SpecialNeedsAlert = dataRow["SpecialNeedsFlag"].IToBool(),
                CourtOrderAlert = dataRow["CourtOrderFlag"].IToBool(),
                ParentsSeparatedAlert = dataRow["ParentsSeparatedFlag"].IToBool(),
                AnaphylaxisAlert = dataRow["AnaphylaxisFlag"].IToBool(),
                IndividualPlanAlert = dataRow["IndividualPlanFlag"].IToBool()
            };
        }
        #endregion // Alert Icons
        #region Confirmation of Details Methods

        /// <summary>
        /// This method gets the required data needed to open the Confirmation of Details form for the given student.
        /// </summary>
        /// <param name="communityID">The student ID</param>
        /// <param name="getContact">A flag to indicate if contact data as well as student data should be sent back.</param>
        public static ConfirmationOfDetailsModel GetOpenMyDetailsConfirmation(int communityID, bool getContact)
        {
            return DataAccessManager.GetOpenMyDetailsConfirmation(communityID, getContact);
        }

        /// <summary>
        /// This method is passed the identity of a student check the current Confirmation of Details request status.
        /// </summary>
        /// <param name="communityID">The student to have the status retrieved for.</param>
        /// <param name="message">A feedback message stating what the next confirmation should be (if any).</param>
        public static DataTable GetMyDetailsConfirmationStatus(int communityID, out string message)
        {
            return DataAccessManager.GetMyDetailsConfirmationStatus(communityID, out message);
        }

        /// <summary>
        /// This method is passed the identity of a student (contact) and checks the current Confirmation of Details request status.
        /// </summary>
        /// <param name="communityID">The student to have the status retrieved for.</param>
        /// <param name="message">A feedback message stating what the next confirmation should be (if any).</param>
        public static DataTable GetMyDetailsConfirmationContactStatus(int communityID, out string message)
        {
            return DataAccessManager.GetMyDetailsConfirmationContactStatus(communityID, out message);
        }

        /// <summary>
        /// This method returns a list of approvers for a given student. This should be called not long before used as it is dependant on some tables/files being 'primed' properly.
        /// This is NOT FILTERED based on Explorer App or any other criteria. Simply students.
        /// </summary>
        /// <param name="communityID">The student to retrieve the approvers for.</param>
        public static DataTable GetConfirmationDetailsApprovers(int communityID)
        {
            return DataAccessManager.GetConfirmationDetailsApprovers(communityID);
        }

        /// <summary>
        /// This method retrieves a list of MyDetailsConfirmations for the given parameters (This is replacing the pagemethods for dynamic loading tab in Renvivik 5).
        /// </summary>
        /// <param name="request">The filter model.</param>
        public static DataTable GetMyDetailsConfirmations(ConfirmationFilterModel request)
        {
            return DataAccessManager.GetMyDetailsConfirmations(request);
        }
        /// <summary>
        /// This method is used to create a new Confirmation of Details. It has fields to send single students or 
        /// bulk student lists. Additional parameters are used to determine which profile options are creation
        /// alerts for deleted/update values as well as when the request should be forwarded. 
        /// </summary>
        /// <param name="Confirmations">The bulk confirmations to process.</param>
        public static void InsertMyDetailsConfirmations(NewBulkConfirmationModel Confirmations)
        {
            DataAccessManager.InsertMyDetailsConfirmations(Confirmations);

        }

        /// <summary>
        /// DeleteMyDetailsConfirmations
        /// </summary>
        /// <param name="myDetailsConfirmationSeqList"></param>
        /// <param name="deletedReason"></param>
        public static void DeleteMyDetailsConfirmations(string myDetailsConfirmationSeqList, string deletedReason)
        {
            DataAccessManager.DeleteMyDetailsConfirmations(myDetailsConfirmationSeqList, deletedReason);
        }

        #endregion

        /// <summary>
        /// Check if this contact is a member of the current students data set
        /// </summary>
        public static bool GetIsCurrentStudentContact(int contactID)
        {
            return DataAccessManager.GetIsCurrentStudentContact(contactID);
        }
    }
}
