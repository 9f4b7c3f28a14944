/*
 * Serves as the base control for custom user forms and hosts the static helper API those forms
 * call. SetMenu changes session state by menu type, first the selected community member and then
 * the current page's contacts list, and then places the user-forms side menu into the master page.
 * The nested API class reads the session model on every property access and keeps no cached copy,
 * except that CurrentUserDebtorID also writes its latest result to a field. Its three contact
 * tables are all built from the session's CurrentPageContactsList, so they reflect whatever that
 * list holds at the moment they are read. The remaining members pass their arguments straight to
 * manager classes for queries, stored procedures, connection strings, tuition fees and encryption.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Common.SynComPort;

namespace Renvivik.CalnoNor.Web.UserForm
{
    /// <summary>
    /// User forms derive from this control to get SetMenu and GetResource; the API class and both
    /// enums are nested inside it, so outside code names them through this type.
    /// </summary>
    public class PortalBaseUserFormUserControl : UserControl
    {
        /// <summary>
        /// Sets which contacts the page lists for the menu type, then adds the side menu; the
        /// master page must have RightHandMenuDiv or the cast result is null.
        /// </summary>
        public void SetMenu(MenuTypes menuType)
        {
            // If the control exists but is not an HtmlContainerControl, the explicit cast throws
            // InvalidCastException; if FindControl finds nothing, the null result only fails
            // later, at the Controls.Add call after the switch.
            HtmlContainerControl divToContain = (HtmlContainerControl)Parent.Page.Master.FindControl("RightHandMenuDiv");

            switch (menuType)
            {
                case MenuTypes.Student:
                    // Student menus make the current student the selected community member before
                    // the contacts list is rebuilt.
                    SynComPortSessionManager.Model.SelectedCommunityID = SynComPortSessionManager.Model.CurrentStudentID;
                    // The "C,F,P" code list matches the three CFP values that AllstudentsDatatable
                    // keeps.
                    PageManager.UpdateCurrentPageContactsList("C,F,P", PageManager.CurrentPageEnum);
                    break;

                case MenuTypes.CurrentStudentsOnly:
                    SynComPortSessionManager.Model.SelectedCommunityID = SynComPortSessionManager.Model.CurrentStudentID;
                    // Only "C" is requested here, the same single code that CurrentStudentsOnly
                    // filters on.
                    PageManager.UpdateCurrentPageContactsList("C", PageManager.CurrentPageEnum);
                    break;

                case MenuTypes.Family:
                    // Unlike the two student cases, Family leaves SelectedCommunityID at whatever
                    // value it already had.
                    PageManager.UpdateCurrentPageContactsList("A", PageManager.CurrentPageEnum);
                    break;

                // Other menu types leave the contacts list and selection as they were.
                default:
                    break;
            }

            // Runs after the switch for every menu type, the default branch included, so each call
            // adds another side menu control to the container.
            divToContain.Controls.Add(SideMenuManager.ReturnSideMenu(PortalGlobal.PortalTabsEnum.UserForms));
        }

        public string GetResource(string code)
        {
            // Looks up a resource string by code through the shared provider; this control adds no
            // fallback of its own.
            return ResourceProviderManager.GetResource(code);
        }

        /// <summary>
        /// Static entry points that custom user forms use to read session, student, family and
        /// database data.
        /// </summary>
        public static class CommunityPortalUserFromsAPI
        {
            #region UserFormFields

            public static string UserFormID
            {
                get
                {
                    // Reads the "userform" query string parameter on each access; a missing
                    // parameter yields whatever GetQueryStringValue returns in that case.
                    return PageManager.GetQueryStringValue("userform");
                }
            }

            /// <summary>
            /// Same value as CurrentLoggedInUserID; both read the session's logged-in user.
            /// </summary>
            public static int CurrentUserID
            {
                get
                {
                    return SynComPortSessionManager.Model.CurrentLoggedInUserID;
                }
            }

            public static int CurrentLoggedInUserID
            {
                get
                {
                    return SynComPortSessionManager.Model.CurrentLoggedInUserID;
                }
            }

            /// <summary>
            /// SetMenu sets this value to the current student for the Student and
            /// CurrentStudentsOnly menus, so a form reading it after that call sees the student's
            /// ID.
            /// </summary>
            public static int SelectedCommunityID
            {
                get
                {
                    return SynComPortSessionManager.Model.SelectedCommunityID;
                }
            }

            public static int CurrentStudentID
            {
                get
                {
                    return SynComPortSessionManager.Model.CurrentStudentID;
                }
            }

            public static int CurrentFileYear
            {
                get
                {
                    return SynComPortSessionManager.Model.CurrentFileYear;
                }
            }

            public static int CurrentFileSemester
            {
                get
                {
                    return SynComPortSessionManager.Model.CurrentFileSemester;
                }
            }

            private static int _CurrentUserDebtorID = -1;
            /// <summary>
            /// Recomputed on every read; the backing field only holds the last result, and -1 means
            /// the user has no debtor or sub-ledger rows.
            /// </summary>
            public static int CurrentUserDebtorID
            {
                get
                {
                    // A database read runs on each access to this property, so a form that needs
                    // the value several times should keep it in a local variable.
                    DataTable dt = DebtorManager.GetDebtorStudentOrSubLedgerDataTable();
                    // The table is renamed to "students" before it is passed to ValidateDebtorID.
                    dt.TableName = "students";
                    int debtorID;
                    // An empty table skips validation entirely and yields -1 without calling
                    // SecurityManager.
                    if (dt.Rows.Count > 0)
                    {
                        // The user ID comes from LoginManager.GetUserID, not from the session
                        // property that CurrentUserID reads.
                        debtorID = SecurityManager.ValidateDebtorID(dt, LoginManager.GetUserID());
                    }
                    else
                    {
                        debtorID = -1;
                    }
                    // The field is overwritten on every read, so it holds the result of the most
                    // recent access.
                    _CurrentUserDebtorID = debtorID;
                    return debtorID;
                }
            }

            /// <summary>
            /// Gets current user all students datatable.
            /// </summary>
            public static DataTable AllstudentsDatatable
            {
                get
                {
                    // None of the columns is given a DataType, so they take the default string
                    // type and CommunityID values are stored as text; for example, ID 42 becomes
                    // "42".
                    DataTable dt = new DataTable("Allstudents");
                    DataColumn student_name = new DataColumn("StudentName");
                    DataColumn student_ID = new DataColumn("StudentID");
                    DataColumn student_CFP = new DataColumn("StudentCFP");

                    dt.Columns.Add(student_name);
                    dt.Columns.Add(student_ID);
                    dt.Columns.Add(student_CFP);
                    // An empty contacts list returns a table with its three columns and no rows.
                    List<ContactModel> lst = SynComPortSessionManager.Model.CurrentPageContactsList;

                    // 1. Get all students
                    for (int i = 0; i < lst.Count; i++)
                    {
                        // Keeps contacts whose CFP is C, F or P; every other CFP code is left out.
                        if (lst[i].CFP == "C" || lst[i].CFP == "F" || lst[i].CFP == "P")
                        {
                            // NewRow creates a row that follows this table's schema, and the row
                            // is only added once all three fields are set.
                            DataRow contactRow = dt.NewRow();
                            contactRow["StudentName"] = lst[i].NameExternal;
                            contactRow["StudentID"] = lst[i].CommunityID;
                            contactRow["StudentCFP"] = lst[i].CFP;
                            dt.Rows.Add(contactRow);
                        }

                    }

                    return dt;
                }
            }

            /// <summary>
            /// Gets current user students only datatable.
            /// </summary>
            public static DataTable CurrentStudentsOnly
            {
                get
                {
                    // Same table name as AllstudentsDatatable, but only CFP "C" contacts, and
                    // without a CFP column.
                    DataTable dt = new DataTable("Allstudents");
                    DataColumn student_name = new DataColumn("StudentName");
                    DataColumn student_ID = new DataColumn("StudentID");
                    dt.Columns.Add(student_name);
                    dt.Columns.Add(student_ID);
                    List<ContactModel> lst = SynComPortSessionManager.Model.CurrentPageContactsList;

                    for (int i = 0; i < lst.Count; i++)
                    {
                        // The comparison is exact and case-sensitive, so a CFP of "c" or " C" is
                        // left out.
                        if (lst[i].CFP == "C")
                        {
                            DataRow contactRow = dt.NewRow();
                            contactRow["StudentName"] = lst[i].NameExternal;
                            contactRow["StudentID"] = lst[i].CommunityID;
                            dt.Rows.Add(contactRow);
                        }

                    }

                    return dt;
                }
            }

            /// <summary>
            /// Gets all community members (students,sponsors/cares, adults) datatable.
            /// </summary>
            public static DataTable AllCommunityMembers
            {
                // Rows follow the order of the contacts list, and each contact gives exactly one
                // row, duplicates included.
                get
                {
                    // Takes every contact regardless of CFP; the table name stays "Allstudents"
                    // although the columns are community-member ones.
                    DataTable dt = new DataTable("Allstudents");
                    DataColumn community_member_name = new DataColumn("CommunityMemberName");
                    DataColumn community_member_ID = new DataColumn("CommunityMemberID");
                    DataColumn community_member_CFP = new DataColumn("CommunityMemberCFP");

                    dt.Columns.Add(community_member_name);
                    dt.Columns.Add(community_member_ID);
                    dt.Columns.Add(community_member_CFP);
                    List<ContactModel> lst = SynComPortSessionManager.Model.CurrentPageContactsList;

                    // There is no CFP filter, so this table holds every contact that
                    // AllstudentsDatatable and CurrentStudentsOnly hold and any others as well.
                    for (int i = 0; i < lst.Count; i++)
                    {
                        DataRow contactRow = dt.NewRow();
                        contactRow["CommunityMemberName"] = lst[i].NameExternal;
                        contactRow["CommunityMemberID"] = lst[i].CommunityID;
                        contactRow["CommunityMemberCFP"] = lst[i].CFP;
                        dt.Rows.Add(contactRow);
                    }

                    return dt;
                }
            }

            public static string ConnectionString
            {
                get
                {
                    // Returns the user-forms manager's default connection string;
                    // ReturnConnectionString selects a specific database instead.
                    return UserFormsManager.ConnectionString;
                }
            }

            /// <summary>
            /// Converts the form-facing enum to the common one; SynergyOne and any unlisted value
            /// use the default SynergyOne connection.
            /// </summary>
            public static string ReturnConnectionString(DatabaseType dbType)
            {
                RenvivikCommon.DatabaseType currentDbType = RenvivikCommon.DatabaseType.SynergyOne;

                // The cases match by member name, so the two enums need not share numeric values;
                // only this switch ties them together.
                switch (dbType)
                {
                    case DatabaseType.SynergyOneFinance:
                        currentDbType = RenvivikCommon.DatabaseType.SynergyOneFinance;
                        break;

                    case DatabaseType.SynergyOneMedia:
                        currentDbType = RenvivikCommon.DatabaseType.SynergyOneMedia;
                        break;

                    case DatabaseType.SynergyOneWrite:
                        currentDbType = RenvivikCommon.DatabaseType.SynergyOneWrite;
                        break;
                }

                // The converted common-enum value picks the connection string; the form-facing
                // enum itself never goes beyond this method.
                return UserFormsManager.ReturnUserFromsConnectionString(currentDbType);
            }

            public static NameValueCollection FamilyIDAndNameNameValueCollection
            {
                get
                {
                    return SynComPortSessionManager.Model.FamilyIDAndNameNameValueCollection;
                }
            }

            public static NameValueCollection EmbeddedReportsNameTextValueCollection
            {
                get
                {
                    return SynComPortSessionManager.Model.EmbeddedReportsNameTextValueCollection;
                }
            }

            public static string GetUsersFullName
            {
                get
                {
                    // The full name is looked up for CurrentLoggedInUserID, so this does a manager
                    // call on every read rather than returning a stored name.
                    return CommunityManager.GetCommunityFullName(CurrentLoggedInUserID);
                }
            }

            public static string FormatURL(string URL)
            {
                // Turns a URL into the portal's format by delegating to PageManager.
                return PageManager.FormatPortalUrl(URL);
            }
            #endregion

            #region UserFormMethods
            public static string ReturnCommunityNameByID(int id)
            {
                return CommunityManager.GetCommunityNameByID(id);
            }

            /// <summary>
            /// The query text and the parameter dictionary are handed over unchanged; how the
            /// values are bound is left to UserFormsManager.
            /// </summary>
            public static DataTable RunGeneralQuery(string aSQLQuery, Dictionary<string, object> paramInputValuePairs)
            {
                return UserFormsManager.RunGeneralQuery(aSQLQuery, paramInputValuePairs);
            }

            /// <summary>
            /// aReturnDataTable is passed through to UserFormsManager, which decides what comes
            /// back when it is false.
            /// </summary>
            public static DataTable RunStoredProc(string aProcName, Dictionary<string, object> aParamInputValuePairs, bool aReturnDataTable)
            {
                return UserFormsManager.RunStoredProc(aProcName, aParamInputValuePairs, aReturnDataTable);
            }

            /// <summary>
            /// Passes all arguments straight to GetDebtorAutoTuition; aPostingNumber is whatever
            /// that call sets.
            /// </summary>
            public static DataTable feesDatatable(
     int? aFileYear, int? aFileSemester, DateTime? aPostingDate, string aPostingDescription, DateTime? aProcessDate
     , DateTime? aTransactionDate, int? aPeriod, bool? aWhatIfFlag, bool? aChargeYear11Flag, bool? aChargeYear12Flag
     , bool? aIncludeNotChargedAsSibFlag, string aStudentCampus, int? aYearLevelFrom, int? aYearLevelTo, bool? aAllTuitionVariationTypesFlag, string aTuitionVariationType
     , bool? aTuitionVariationIncludeFlag, out int? aPostingNumber, bool? aClosePostingFlag, string aSpecialBillingType, bool? aClearSpecialBillingTypeFlag
     , bool? aProcessEntryDateFlag, int? aDebtorID, int? aDebtorStudentID)
            {

                DataTable lDebtorsTuitionAutoTuitionTable = new DataTable();

                lDebtorsTuitionAutoTuitionTable = DebtorManager.GetDebtorAutoTuition(
                         aFileYear, aFileSemester, aPostingDate, aPostingDescription, aProcessDate
                        , aTransactionDate, aPeriod, aWhatIfFlag, aChargeYear11Flag, aChargeYear12Flag
                        , aIncludeNotChargedAsSibFlag, aStudentCampus, aYearLevelFrom, aYearLevelTo, aAllTuitionVariationTypesFlag, aTuitionVariationType
                        , aTuitionVariationIncludeFlag, out aPostingNumber, aClosePostingFlag, aSpecialBillingType, aClearSpecialBillingTypeFlag
                        , aProcessEntryDateFlag, aDebtorID, aDebtorStudentID);

                // The table returned is the one from GetDebtorAutoTuition; the empty table created
                // above is replaced before this point.
                return lDebtorsTuitionAutoTuitionTable;
            }

            public static string EncryptData(string input)
            {
                // Returns the output of RenvivikEncryptUtils.Encrypt for the input, with nothing
                // added around the call.
                return RenvivikEncryptUtils.Encrypt(input);
            }
            #endregion

            #region UserFormEnums
            /// <summary>
            /// Database Types
            /// </summary>
            public enum DatabaseType
            {
                /// <summary>
                /// SynergyOne is 0, so default(DatabaseType) and an unassigned field both select
                /// the SynergyOne connection.
                /// </summary>
                SynergyOne = 0,
                SynergyOneFinance = 1,
                SynergyOneMedia = 2,
                SynergyOneWrite = 3,
            }
            #endregion
        }

        /// <summary>
        /// Each of the three values has its own case in SetMenu; an integer cast to MenuTypes
        /// outside 0 to 2 reaches the default branch, which still adds the side menu.
        /// </summary>
        public enum MenuTypes
        {
            Student = 0,
            CurrentStudentsOnly = 1,
            Family = 2
        }
    }
}
