/*
 * Builds the shared web UI for the application's pages from the session model, configuration and
 * permission checks. CreateHeader reads the hh, hht and hhm query flags into the session first,
 * then draws a title bar and a menu row into the page's header table, using the menu builders,
 * colour and logo lookups and the calendar and action centre tiles. BuildTabControl resolves the
 * current maintenance page from the script name, loads the tab list from a per-user session cache
 * and gives each navbar group a header template and a content template. The content template loads
 * each tab's control, falling back to a shared maintenance path and wrapping user forms in
 * callback panels with their own client script. The remaining helpers wire grid email, RALBETO and
 * tag events, read control values by ID prefix, validate input boxes, set drop-down selections and
 * merge equal adjacent cells in DevExpress grids.
 */
using QUATAVIO.WebControls;
using DevExpress.Web;
using DevExpress.Web.Rendering;
using Karamasoft.WebControls.UltimateSpell;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;
using Renvivik.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using static Renvivik.Common.RenvivikCommon;
using MenuItem = DevExpress.Web.MenuItem;

namespace Renvivik.Manager
{
    [Serializable]
    public static class VisualManager
    {
        /// <summary>
        /// Used as the area part of the cache key in GetTabs and ClearTabsCache. Changing it alters
        /// both keys together, so cached tab lists stored under the old value are no longer found.
        /// </summary>
        public const string __MaintPageResources = "__MaintPageResources";
        public const string __CONFIRM_DIALOG_ID = "confirmDialogLoadingPanelProcess";

        /// <summary>
        /// Shared by the spacer rows and the title row in CreateHeader so that all full-width rows
        /// span the same number of columns as one another.
        /// </summary>
        private const int __Header_ColumnSpan = 5;
        private static XmlNode AddMenuSubItem(XmlDocument aDoc, ref int aID, string aCaption, string aUrl)
        {
            aID++;
            XmlNode xmlNode = aDoc.CreateElement("Item");
            xmlNode = VisualManager.AddAttribute(aDoc, xmlNode, "ID", "Item" + aID.ToString());
            xmlNode = VisualManager.AddAttribute(aDoc, xmlNode, "Caption", aCaption);
            xmlNode = VisualManager.AddAttribute(aDoc, xmlNode, "URL", aUrl);
            return xmlNode;
        }
        private static XmlNode AddAttribute(XmlDocument aDoc, XmlNode aNode, string aAttName, string aAttValue)
        {
            XmlAttribute xmlAttribute = aDoc.CreateAttribute(aAttName);
            xmlAttribute.Value = aAttValue;
            aNode.Attributes.Append(xmlAttribute);
            return aNode;
        }

        /// <summary>
        /// The setting is read from the session's web config on every call and nothing is kept
        /// here, so a reloaded configuration shows up the next time the header is built.
        /// </summary>
        private static Color GetMenuBackColour()
        {
            Color rtnControl;
            // An empty setting gives Color.Empty, and callers treat Color.Empty as "no colour". A
            // name that FromName does not recognise also ends up treated as no colour.
            if (!string.IsNullOrEmpty(SessionManager.Model.ConfigFileWeb.MenuColour))
            {
                try
                {
                    rtnControl = Color.FromName(SessionManager.Model.ConfigFileWeb.MenuColour);
                }
                catch 
                {
                    rtnControl = Color.Empty;
                }
            }
            else
            {
                return Color.Empty;
            }

            return rtnControl;
        }

        /// <summary>
        /// This follows the same rules as GetMenuBackColour but reads the header setting.
        /// CreateHeader compares the result against Color.Empty to decide whether the title bar
        /// gets an inline background colour.
        /// </summary>
        private static Color GetHeaderBackColour()
        {
            Color rtnControl;
            if (!string.IsNullOrEmpty(SessionManager.Model.ConfigFileWeb.HeaderColour))
            {
                try
                {
                    rtnControl = Color.FromName(SessionManager.Model.ConfigFileWeb.HeaderColour);
                }
                catch
                {
                    rtnControl = Color.Empty;
                }
            }
            else
            {
                return Color.Empty;
            }

            return rtnControl;
        }

        private static string GetTitleImageLeftURL()
        {
            var rtnResult = string.Empty;
            // In multi-tenant mode, the template folder is tried first and the tenant-code folder
            // second. If neither file exists, the raw configured URL is returned.
            if (SessionManager.Model.MultiTenantApplicationFlag)
            {
                // Tenant images are often stored under Site/{0}/{1} but when using WhiteLabelled versions
                // we may need to look under the TenantCode.
                rtnResult = StringX.IFormat("Site/{0}/{1}", SessionManager.Model.Template, SessionManager.Model.ConfigFileWeb.TitleImageLeftUrl);
                // The path is made app-relative with "~/" and mapped to disk before the existence
                // check. For example, a Template of "Blue" and a setting of "logo.png" checks the
                // file Site/Blue/logo.png under the application root, and returns that relative
                // path if the file is found.
                if (File.Exists(HostingEnvironment.MapPath("~/" + rtnResult))) return rtnResult;
                rtnResult = StringX.IFormat("Site/{0}/{1}", SessionManager.Model.TenantCode, SessionManager.Model.ConfigFileWeb.TitleImageLeftUrl);
                if (File.Exists(HostingEnvironment.MapPath("~/" + rtnResult))) return rtnResult;
            }

            // Outside multi-tenant mode the configured value is returned exactly as stored, with
            // no existence check, and the browser resolves it relative to the page.
            return SessionManager.Model.ConfigFileWeb.TitleImageLeftUrl;
        }
        /// <summary>
        /// This mirrors GetTitleImageLeftURL for the right-hand logo. It uses the same
        /// Template-then-TenantCode folder order and the same fallback to the raw setting.
        /// </summary>
        private static string GetTitleImageRightURL()
        {
            var rtnResult = string.Empty;
            if (SessionManager.Model.MultiTenantApplicationFlag)
            {
                // Tenant images are often stored under Site/{0}/{1} but when using WhiteLabelled versions
                // we may need to look under the TenantCode.
                rtnResult = StringX.IFormat("Site/{0}/{1}", SessionManager.Model.Template, SessionManager.Model.ConfigFileWeb.TitleImageRightUrl);
                if (File.Exists(HostingEnvironment.MapPath("~/" + rtnResult))) return rtnResult;
                rtnResult = StringX.IFormat("Site/{0}/{1}", SessionManager.Model.TenantCode, SessionManager.Model.ConfigFileWeb.TitleImageRightUrl);
                if (File.Exists(HostingEnvironment.MapPath("~/" + rtnResult))) return rtnResult;
            }

            return SessionManager.Model.ConfigFileWeb.TitleImageRightUrl;
        }

        /// <summary>
        /// Every item is decided by permission checks made while the menu is built, so the menu
        /// reflects the user's rights at the time the header renders. A top-level menu is added
        /// when at least one of its gating checks passes, and its sub-items appear in the order the
        /// code adds them.
        /// </summary>
        private static ASPxMenu BuildMainAspxMenu(bool showCustomWebServiceAdminPagesOnlyFlag)
        {
            ASPxMenu aspxMenu = GetNewAspxMenu();
            // The ID and the client instance name are set to the same value, so client script can
            // reach the menu as mainAspxMenu.
            aspxMenu.ID = aspxMenu.ClientInstanceName = "mainAspxMenu";
            aspxMenu.ClientVisible = true;
            aspxMenu.SyncSelectionMode = SyncSelectionMode.CurrentPath;

            // menuItemA always refers to the top-level menu currently being filled. It is
            // reassigned as each section starts, so any code that adds to it without creating a
            // new section adds to whatever section was built last.
            MenuItem menuItemA = null;
            MenuItem menuItemB;
            // When only the custom web-service admin pages are shown, the whole main menu is
            // skipped except the System menu and its permitted items.
            if (!showCustomWebServiceAdminPagesOnlyFlag) // must use "if" here too
            {
                // Home

                var startPageUrl = SessionManager.Model.StartPage;
                // When no start page is configured, Home goes to the welcome page.
                if (string.IsNullOrEmpty(startPageUrl)) startPageUrl = "~/welcome.aspx";
                // Home is the only top-level item given an image. The other top-level items are
                // text only.
                menuItemA = new MenuItem("Home", "AspxHomeMenuitem", "~/Images/home.gif", startPageUrl);
                aspxMenu.Items.Add(menuItemA);

                // Students
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STUDEN_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ATTEND_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ATTEND_MAINT_STUDYPERIOD")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ATTEND_MAINT_STUDYPERIOD_ADMIN")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_CLASS_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STUDENT_WHEREIS")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ABSENCEEVENTS_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STU_STUDENTCRYSTALREPORTS")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_EXCURSION_MAINT"))
                )
                {
                    // The gate above lists nine permissions, but Medical, Pastoral Care and
                    // Unaccounted Students are checked only inside it. Those items therefore
                    // appear only when one of the gating permissions is also held. Class
                    // maintenance is part of the gate but adds no item in this section.
                    menuItemA = new MenuItem("Students", "studentsAspxMenuitem");
                    aspxMenu.Items.Add(menuItemA);

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STUDEN_MAINT")))
                    {
                        menuItemB = new MenuItem("Student Maintenance", "studentMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/stud.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ATTEND_MAINT")))
                    {
                        menuItemB = new MenuItem("Attendance Maintenance", "attendanceMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/attmmas.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ABSENCEEVENTS_MAINT")))
                    {
                        menuItemB = new MenuItem("Absence Events Maintenance", "absenceEventsMaintenanceAspxMenuitem")
                        {
                            NavigateUrl = "~/AbsenceEventsMaintenance.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_EXCURSION_MAINT")))
                    {
                        menuItemB = new MenuItem("Excursion Maintenance", "excursionMaintenanceAspxMenuitem")
                        {
                            NavigateUrl = "~/ExcursionMaintenance.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_MEDICAL_MAINT")))
                    {
                        menuItemB = new MenuItem("Medical Maintenance", "medicalMaintenanceAspxMenuitem")
                        {
                            NavigateUrl = "~/MedicalMaintenance.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STUDEN_PASTORALCARE_MAINT")))
                    {
                        menuItemB = new MenuItem("Pastoral Care Maintenance", "pastoralCareMaintenanceAspxMenuitem")
                        {
                            NavigateUrl = "~/PastoralCare.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }


                    // Either study-period permission, the plain one or the admin one, shows the
                    // same single item, and both lead to the same page.
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ATTEND_MAINT_STUDYPERIOD")) ||
                        SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ATTEND_MAINT_STUDYPERIOD_ADMIN"))
                    )
                    {
                        menuItemB = new MenuItem("Study Period Maintenance", "studyPeriodMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/StudyPeriodTeacherLogIn.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STUDENT_WHEREIS")))
                    {
                        menuItemB = new MenuItem("WhereIs Student", "whereisstudentAspxMenuitem")
                        {
                            NavigateUrl = "~/WhereIsStudent.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STUDENT_UNACCOUNTED")))
                    {
                        menuItemB = new MenuItem("Unaccounted Students", "unaccountedStudentsAspxMenuitem")
                        {
                            NavigateUrl = "~/UnaccountedStudents.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STU_STUDENTCRYSTALREPORTS")))
                    {
                        // This opens the same reports page as the System "Available Reports" item,
                        // but adds the query value mn=STU. That separates the student entry from
                        // the general one.
                        menuItemB = new MenuItem("Student Reports Available", "studentReportsAspxMenuitem")
                        {
                            NavigateUrl = "~/avreps_s.aspx?mn=STU"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }


                }

                //Only show Curriculum if these permissions are given
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_RESULT_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_REP_VIEWSTUDENTRESULTS")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_CLASS_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_REP_STUDENTCLASSALLOCATION")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SUBJECTASSESSMENTAREA_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_LEARNINGAREA_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_COURSE_MAINT")) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SUBST_MAINT")) ||
                    ExternalTestManager.GetUserCanViewResults() ||
                    ExternalTestManager.GetUserCanViewTests() ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SPORTSCOCURRIC_MAINT"))
                )
                {
                    // Curriculum
                    menuItemA = new MenuItem("Curriculum", "curriculumAspxMenuitem");
                    // Curriculum is added as soon as any one of its eleven gating checks passes.
                    // The sub-items below then repeat the individual checks.
                    aspxMenu.Items.Add(menuItemA);

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_RESULT_MAINT")))
                    {
                        menuItemB = new MenuItem("Results Maintenance", "resultsMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/repmig_s.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_REP_VIEWSTUDENTRESULTS")))
                    {
                        menuItemB = new MenuItem("View Student Results", "viewStudResultsAspxMenuitem")
                        {
                            NavigateUrl = "~/ViewStudentResults.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_CLASS_MAINT")))
                    {
                        menuItemB = new MenuItem("Class Maintenance", "classMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/class.aspx?fm=1"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_REP_STUDENTCLASSALLOCATION")))
                    {
                        menuItemB = new MenuItem("Student Class Allocation", "studClassAllocationMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/StudentClassAllocation.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SUBJECTASSESSMENTAREA_MAINT")))
                    {
                        menuItemB = new MenuItem("Assessment Area Maintenance", "subjectAssessmentAreaMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/subjectassessmentarea.aspx?fm=1"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_LEARNINGAREA_MAINT")))
                    {
                        menuItemB = new MenuItem("Learning Area Maintenance", "learningAreaMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/learningarea.aspx?fm=1"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_COURSE_MAINT")))
                    {
                        menuItemB = new MenuItem("Course Maintenance", "courseMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/course.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SUBST_MAINT")))
                    {
                        menuItemB = new MenuItem("Substitutions Maintenance", "substitutionsMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/subst_s.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    // The external test entries are gated by ExternalTestManager rather than by
                    // configuration resource keys, unlike the other Curriculum items.
                    if (ExternalTestManager.GetUserCanViewTests())
                    {
                        menuItemB = new MenuItem("External Tests Maintenance", "externalTestsMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/RepExternalTests.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (ExternalTestManager.GetUserCanViewResults())
                    {
                        menuItemB = new MenuItem("External Tests Results Maintenance", "externalTestsResultsMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/RepExternalTestsResults.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SPORTSCOCURRIC_MAINT")))
                    {
                        // Each sports and co-curricular row becomes its own item, linked by its
                        // Code. All of these items share one item name.
                        var lic = SportsCoCurricularManager.GetSportsCoCurricularMenuDataTable();
                        // Each row adds one item. If the permission is held but the table has no
                        // rows, nothing is added, and Curriculum may then have no sub-items if
                        // this was the only permission that let it appear.
                        if (lic.Rows.Count > 0)
                        {
                            foreach (DataRow dr in lic.Rows)
                            {
                                // For example, a row with MenuText "Football" and Code "FB" adds
                                // an item captioned Football that opens
                                // cocurricularmaintenance.aspx?Code=FB.
                                menuItemB = new MenuItem(dr["MenuText"].ToString(), "coCurricularSportsAspxMenuitem")
                                {
                                    NavigateUrl = string.Format("~/cocurricularmaintenance.aspx?Code={0}", dr["Code"].ToString())
                                };
                                menuItemA.Items.Add(menuItemB);
                            }
                        }
                    }

                }

                // Future
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_FUTURE_STUDENT_STATUS_BULKSET")))
                {
                    // Unlike most sections, Future and Develop are filled before they are attached
                    // to the menu. The end result is the same, because the item object is added by
                    // reference.
                    menuItemA = new MenuItem("Future", "FutureAspxMenuitem");
                    menuItemB = new MenuItem("Future Student Status Bulk Set", "EventsMaintenanceAspxMenuitem")
                    {
                        NavigateUrl = "~/FutureStudentStatusBulkSet.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);

                    aspxMenu.Items.Add(menuItemA);
                }


                // Develop
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_EVENTS_MAINT")))
                {
                    menuItemA = new MenuItem("Develop", "DevelopAspxMenuitem");
                    menuItemB = new MenuItem("Events Maintenance", "EventsMaintenanceAspxMenuitem")
                    {
                        NavigateUrl = "~/EventsMaintenance.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);

                    aspxMenu.Items.Add(menuItemA);
                }


                // Human resources
                bool staffFlag = LoginManager.GetUserIsStaff();
                // These are resource keys, not permission values. Each one is resolved through
                // ReadXMLString before UserCanSelect is asked about it.
                string[] timesheetApproveConfigResources = { "SEC_TIMESHEET_Approve", "SEC_TIMESHEET_Approve_AllReportingLine", "SEC_TIMESHEET_Approve_DirectReport_DirectReport" };
                // Holding any one of the three timesheet approval permissions counts as being an
                // approver.
                var isTimesheetApprover = timesheetApproveConfigResources
                    .Select(RenvivikXMLUtils.ReadXMLString)
                    .Any(SecurityManager.UserCanSelect);
                // Human Resources appears for staff maintenance, for staff users with kiosk
                // rights, for schedule maintenance, or for any timesheet approver.
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STAFF_MAINT")) ||
                    (staffFlag && SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_KIOSK"))) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STAFFSCHEDULE_MAINT")) ||
                    isTimesheetApprover
                )
                {
                    // Human resources
                    menuItemA = new MenuItem("Human Resources", "humanResourcesAspxMenuitem");
                    aspxMenu.Items.Add(menuItemA);

                    // Staff maintenance
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STAFF_MAINT")))
                    {
                        menuItemB = new MenuItem("Staff Maintenance", "staffMaintAspxMenuitem")
                        {
                            NavigateUrl = "~/staff.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                    // Staff kiosk
                    if (staffFlag && SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_KIOSK")))
                    {
                        // The kiosk is opened with mode=0 in its query string.
                        menuItemB = new MenuItem("Staff Kiosk", "kioskLaunchStaffKiosk")
                        {
                            NavigateUrl = "~/kiosk.aspx?mode=0"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                    // Staff scheduling
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_STAFFSCHEDULE_MAINT")))
                    {
                        // A user with no staff code still sees Staff Schedule, but it runs a
                        // client-side no-access script instead of opening the page.
                        if (StringX.IIsNullOrEmpty(StaffManager.GetStaffCodeByID(SessionManager.Model.UserID), true))
                        {
                            menuItemB = new MenuItem("Staff Schedule", "staffScheduleAspxMenuItem")
                            {
                                NavigateUrl = "javascript:_staffSchedulerNoAccess();"
                            };
                        }
                        else
                        {
                            menuItemB = new MenuItem("Staff Schedule", "staffScheduleAspxMenuItem")
                            {
                                NavigateUrl = "~/StaffScheduler.aspx"
                            };
                        }
                        menuItemA.Items.Add(menuItemB);
                    }

                    // This reuses the approver result computed before the gate, so the three
                    // timesheet permissions are not checked a second time.
                    if (isTimesheetApprover)
                    {
                        menuItemB = new MenuItem("Timesheets - Approve", "timesheetApproveMenuItem")
                        {
                            NavigateUrl = "~/timesheets.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                }

                // The finance checks pass true as an extra argument to UserCanSelect, unlike the
                // other menus.
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_GENERALLEDGER_MAINT"), true) ||
                    SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_PURCHASEORDERMAINT"), true))
                {
                    menuItemA = new MenuItem("Finance", "financeAspxMenuitem");
                    aspxMenu.Items.Add(menuItemA);

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_GENERALLEDGER_MAINT"), true))
                    {

                        menuItemB = new MenuItem("General Ledger", "financeGeneralLedgersAspxMenuitem")
                        {
                            NavigateUrl = "~/GeneralLedger.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_PURCHASEORDERMAINT"), true))
                    {
                        menuItemB = new MenuItem("Purchase Orders", "PurchaseOrdersAspxMenuitem")
                        {
                            NavigateUrl = "~/PurchaseOrders.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                    // Requisition is checked only inside the Finance block. That permission alone
                    // does not make Finance appear; it is shown only together with ledger or
                    // purchase-order access.
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_PURCHASEORDERREQUISITION"), true))
                    {
                        menuItemB = new MenuItem("Purchase Orders Requisition", "PurchaseOrdersRequisitionAspxMenuitem")
                        {
                            NavigateUrl = "~/PurchaseOrdersRequisition.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                }

                // Objects
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_OBJ_BOOKING_MAINT")))
                {
                    // Both booking views are added together under the one permission, and there
                    // are no separate checks for each view.
                    menuItemA = new MenuItem("Objects", "objectsAspxMenuitem");
                    aspxMenu.Items.Add(menuItemA);

                    menuItemB = new MenuItem("Bookings - by Period", "bookingsMaintPeriodAspxMenuitem")
                    {
                        NavigateUrl = "~/objbookingsperiod.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);
                    menuItemB = new MenuItem("Bookings - by Date", "bookingsMaintDateAspxMenuitem")
                    {
                        NavigateUrl = "~/objbookingsdate.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);
                }
                // This item is added to whichever top menu menuItemA currently refers to. That is
                // Objects when it was just built, and otherwise the last top menu added before it.
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_OBJ_TASK_MAINT")))
                {
                    menuItemB = new MenuItem("Maintenance Tasks", "objectTaskMaintenanceAspxMenuitem")
                    {
                        NavigateUrl = "~/ObjectTaskMaintenance.aspx"
                    };
                    menuItemA.Items.Add(menuItemB); ;
                }

                //Accommodations
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_OBJAM_ACCOMMODATIONMAINT")))
                {
                    // Once the Accommodation menu exists, Bookings Calendar is added without any
                    // further check. The create-booking and availability items each need their own
                    // extra permission.
                    menuItemA = new MenuItem("Accommodation", "roomBookingsAspxMenuitem");
                    aspxMenu.Items.Add(menuItemA);
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_OBJAM_ACCOMMODATIONMAINT_CREATEBOOKING")))
                    {
                        menuItemB = new MenuItem("New Booking", "roomBookingMaintenance")
                        {
                            NavigateUrl = "~/CreateRoomBooking.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                        menuItemB = new MenuItem("Bookings List", "roomBookingList")
                        {
                            NavigateUrl = "~/RoomBookingList.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                        menuItemB = new MenuItem("Booking Allocation", "roomBookingAllocation")
                        {
                            NavigateUrl = "~/RoomBookingAllocation.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }

                    menuItemB = new MenuItem("Bookings Calendar", "roomBookingCalendar")
                    {
                        NavigateUrl = "~/RoomBookingCalendar.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);
                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_OBJAM_ACCOMMODATIONMAINT_VIEWAVAILABILITY")))
                    {
                        menuItemB = new MenuItem("Bookings Availability", "roomBookingAvailability")
                        {
                            NavigateUrl = "~/RoomBookingAvailability.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                }



                // Reports
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_SYSTEMCRYSTALREPORTS")))
                {
                    menuItemA = new MenuItem("Reports", "reportsAspxMenuitem");
                    aspxMenu.Items.Add(menuItemA);

                    if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_SYSTEMCRYSTALREPORTS")))
                    {
                        menuItemB = new MenuItem("Available Reports", "availReportsAspxMenuitem")
                        {
                            NavigateUrl = "~/avreps_s.aspx"
                        };
                        menuItemA.Items.Add(menuItemB);
                    }
                }

                // Tag list menu item
                MenuItem tagPageMenuItem = new MenuItem
                {
                    Text = string.Format("Tags ({0})", TagListManager.GetTagListCount()),
                    Name = "tagPageAspxMenuItem",
                    NavigateUrl = "~/systag.aspx?nw=1",
                    ClientEnabled = true
                };
                aspxMenu.Items.Add(tagPageMenuItem);
            }

            // System
            menuItemA = new MenuItem("System", "systemAspxMenuitem");
            aspxMenu.Items.Add(menuItemA);

            if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_EDITCFG")))
            {
                // The caption shows the name of the config file being edited, with ".xml"
                // appended. For example, a file name "School" gives "Edit Config File
                // (School.xml)".
                menuItemB = new MenuItem(StringX.IFormat("Edit Config File ({0}.xml)", SessionManager.Model.ConfigFileSettings.FileName), "systemEditCfgAspxMenuitem")
                {
                    NavigateUrl = "~/syseditcfg.aspx"
                };
                menuItemA.Items.Add(menuItemB);
            }

            if (!showCustomWebServiceAdminPagesOnlyFlag) // must use "if" here too
            {
                menuItemB = new MenuItem("Edit Preferences", "userPreferencesAspxMenuitem")
                {
                    NavigateUrl = "~/UserPreferences.aspx"
                };
                menuItemA.Items.Add(menuItemB);
            }

            // Change Password is offered only for forms login that is not Okta.
            if (SessionManager.Model.WindowsAuthenticationFlag == false && SessionManager.Model.ConfigFileDatabase.AuthenticationMethod != Renvivik.Common.RenvivikCommon.AuthenticationMethodEnum.Okta && SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_CHANGEPASSWORD")))
            {
                menuItemB = new MenuItem("Change Password", "changePasswordAspxMenuitem")
                {
                    NavigateUrl = "~/ChangePassword.aspx"
                };
                menuItemA.Items.Add(menuItemB);
            }

            // This check passes the raw key straight to CanSelect instead of first resolving it
            // through ReadXMLString, unlike most checks in this method.
            if (!showCustomWebServiceAdminPagesOnlyFlag && SecurityManager.CanSelect("SEC_SYS_TASKS"))
            {
                menuItemB = new MenuItem("Task Maintenance", "TasksMaintenance")
                {
                    NavigateUrl = "~/TaskList.aspx"
                };
                menuItemA.Items.Add(menuItemB);
            }

            if (!showCustomWebServiceAdminPagesOnlyFlag && SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_USERREPORTFORMEDITOR")))
            {
                var userFormListMenu = new MenuItem("User Form Maintenance", "userFormListAspxMenuitem")
                {
                    NavigateUrl = "~/UserFormList.aspx"
                };
                menuItemA.Items.Add(userFormListMenu);
            }

            // The form builder entry is offered in both modes. Its URL points at a folder,
            // "~/Builder/", rather than a page.
            if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_FORM_BUILDER")))
            {
                menuItemB = new MenuItem("Online Form Builder", "FormBuilder")
                {
                    NavigateUrl = "~/Builder/"
                };
                // In multi-tenant mode, the tenant code is appended so the builder opens for the
                // right tenant.
                if (SessionManager.Model.MultiTenantApplicationFlag) menuItemB.NavigateUrl += StringX.IFormat("?tc={0}", SessionManager.Model.TenantCode);
                menuItemA.Items.Add(menuItemB);
            }

            if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_CUSTOMWEBSERVICEMAINT")))
            {
                menuItemB = new MenuItem("Web Service Maintenance", "systemReloadCfgClearAppCacheAspxMenuitem")
                {
                    NavigateUrl = "~/WCFServiceList.aspx"
                };
                // In admin-only mode, the web-service pages are inserted at positions 0 and 1 so
                // they lead the System menu. Insert(0) runs before Insert(1), so their order is
                // preserved.
                if (showCustomWebServiceAdminPagesOnlyFlag) menuItemA.Items.Insert(0, menuItemB);
                else menuItemA.Items.Add(menuItemB);

                menuItemB = new MenuItem("Test Web Service", "systemReloadCfgClearAppCacheAspxMenuitem")
                {
                    NavigateUrl = "~/TestWCFService.aspx"
                };
                if (showCustomWebServiceAdminPagesOnlyFlag) menuItemA.Items.Insert(1, menuItemB);
                else menuItemA.Items.Add(menuItemB);
            }

            // Visitor Maintenance is offered in both modes and is added after the web-service
            // items.
            if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_VISITORMAINT")))
            {
                menuItemB = new MenuItem("Visitor Maintenance", "VisitorMaintenanceAspxMenuitem")
                {
                    NavigateUrl = "~/VisitorMaintenance.aspx"
                };

                menuItemA.Items.Add(menuItemB);
            }

            // Everything from here to the end of the method appears only in the normal menu. The
            // admin-only menu ends after Visitor Maintenance.
            if (!showCustomWebServiceAdminPagesOnlyFlag) // must use "if" here too
            {
                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_NOTIFICATIONS_MAINT")))
                {
                    menuItemB = new MenuItem("Notifications Maintenance", "NotificationsMaintenance")
                    {
                        NavigateUrl = "~/NotificationsMaintenance.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);
                }

                // This uses the same test as BuildActionCentreTilePlaceholder, so the menu entry
                // and the header tile appear or disappear together.
                if (ActionCentreManager.IsActionCentreEnabledForUserFlag())
                {
                    menuItemB = new MenuItem("Action Centre", "actioncentre")
                    {
                        NavigateUrl = "~/ActionCentre.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);
                }

                // This matches the calendar tile's condition in BuildCalendarTilePlaceholder, so
                // the menu item and the tile agree.
                if (ConfigManager.GetCalendarEnabled() && SecurityManager.CanSelect("SEC_CALENDAR"))
                {
                    menuItemB = new MenuItem("Calendar", "calendar")
                    {
                        NavigateUrl = "~/Calendar.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);
                }

                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_INTERFACE_SETTINGS")))
                {
                    menuItemB = new MenuItem("Interface Settings", "interfaceSettingsMenuItem")
                    {
                        NavigateUrl = "~/InterfaceSettings.aspx"
                    };
                    menuItemA.Items.Add(menuItemB);
                }

                // The reload runs through a client-side function, not a page navigation, and it is
                // offered to every user who gets the normal menu.
                menuItemB = new MenuItem("Reload Configuration Settings", "systemReloadCfgClearAppCacheAspxMenuitem")
                {
                    NavigateUrl = "javascript: _SynReloadConfig();"
                };
                menuItemA.Items.Add(menuItemB);

                if (SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_COMMUNITY_MAINT")))
                {
                    // Community is a top-level item with its own link and no sub-items. Because it
                    // is added after System, it appears to the right of System.
                    menuItemA = new MenuItem("Community", "CommunityAspxMenuitem")
                    {
                        NavigateUrl = "~/CommunityMaintenance.aspx"
                    };
                    aspxMenu.Items.Add(menuItemA);
                }

                // Help
                menuItemA = new MenuItem("Help", "helpAspxMenuitem");
                aspxMenu.Items.Add(menuItemA);

                // The help content opens in a browser window named "help". The tab help icons
                // built in NavBarGroupHeaderTemplate use the same target, so they reuse that one
                // window.
                menuItemB = new MenuItem("Help", "helpContentAspxMenuitem")
                {
                    NavigateUrl = "https://wiki.example/display/PELNOVIO",
                    Target = "help"
                };
                menuItemA.Items.Add(menuItemB);

                menuItemB = new MenuItem("Online Learning", "helpMyEdAspxMenuitem")
                {
                    NavigateUrl = "~/myedonline.aspx"
                };
                // When the school code is not set, Online Learning stays in the menu but is
                // disabled and carries an explanatory tooltip.
                if (StringX.IIsNullOrEmpty(ConfigManager.GetConfigValue("ExternalSystem|OnlineLearning|MyEdOnline|SchoolCode", "").ToString(), true))
                {
                    menuItemB.Enabled = false;
                    menuItemB.ToolTip = "Online Learning is not yet configured by your organisation. Please contact Renvivik support for assistance in enabling this integration."; ;
                }
                menuItemA.Items.Add(menuItemB);

                menuItemB = new MenuItem("About", "helpAboutAspxMenuitem")
                {
                    NavigateUrl = "~/about.aspx"
                };
                menuItemA.Items.Add(menuItemB);
            }
            return aspxMenu;
        }

        /// <summary>
        /// This builds a one-item menu. Its caption wraps the login name, for example "(jsmith)
        /// Logout", and both the tooltip and the item name carry the numeric user ID.
        /// </summary>
        private static ASPxMenu BuildLogoutAspxMenu()
        {
            ASPxMenu aspxMenu = GetNewAspxMenu();
            aspxMenu.ID = "logout";

            MenuItem menuItem;

            // The logout URL has no "~/" prefix, so the browser resolves it relative to the
            // current page's folder.
            menuItem = new MenuItem("(" + SessionManager.Model.LoginName + ") Logout")
            {
                ToolTip = SessionManager.Model.UserID.ToString(),
                Name = SessionManager.Model.UserID.ToString(),
                NavigateUrl = "login.aspx?logout=1"
            };
            aspxMenu.Items.Add(menuItem);

            return aspxMenu;
        }

        /// <summary>
        /// This is the styling shared by both header menus: no view state, bold white item text, no
        /// item borders and a light grey submenu. The configured item background colour is applied
        /// only outside multi-tenant mode.
        /// </summary>
        private static ASPxMenu GetNewAspxMenu()
        {
            ASPxMenu aspxMenu = new ASPxMenu
            {
                EnableViewState = false,
                SyncSelectionMode = SyncSelectionMode.CurrentPath
            };
            // Items are cleared so every menu starts empty no matter what the constructor added.
            aspxMenu.SubMenuStyle.GutterWidth = 0;
            aspxMenu.Items.Clear();

            if (!SessionManager.Model.MultiTenantApplicationFlag)
            {
                aspxMenu.ItemStyle.BackColor = GetMenuBackColour();
            }

            aspxMenu.ItemStyle.Border.BorderStyle = BorderStyle.None;
            aspxMenu.ItemStyle.ForeColor = Color.White;
            aspxMenu.ItemStyle.Font.Bold = true;
            // Submenus get a fixed light background whatever colour is configured for the menu
            // bar.
            aspxMenu.SubMenuStyle.BackColor = Color.FromArgb(247, 247, 247);

            return aspxMenu;
        }
        /// <summary>
        /// The page type is worked out from SCRIPT_NAME on every call, and nothing is cached.
        /// IsClientMaint calls this method, so each IsClientMaint check parses the script name
        /// again.
        /// </summary>
        public static MaintPageTypeEnum CurrentMaintPageEnum()
        {
            string scriptName = Renvivik.Extensions.ObjectX.IToString(HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"], "").ToLower();
            string pageName = "";
            if (scriptName != "")
            {
                // This takes the file name after the last slash of SCRIPT_NAME, lower-cased. For
                // example, "/app/Stud.aspx" becomes "stud.aspx". An empty script name leaves
                // pageName empty, which maps to NotMaintenace.
                pageName = scriptName.Substring(scriptName.LastIndexOf("/")).Replace("/", string.Empty);
            }

            // Any page not listed in the switch below, including an empty name, stays as
            // NotMaintenace.
            var rtnResult = MaintPageTypeEnum.NotMaintenace;

            // Ajax handlers (.ashx) map to the same page type as their page. That lets
            // IsClientMaint and tab loading behave the same during their requests.
            switch (pageName)
            {
                case "communitymaintenance.aspx":
                    rtnResult = MaintPageTypeEnum.CommunityMaint;
                    break;
                case "staff.aspx":
                    rtnResult = MaintPageTypeEnum.StaffMaint;
                    break;
                case "kiosk.aspx":
                    rtnResult = MaintPageTypeEnum.StaffKiosk;
                    break;
                case "stud.aspx":
                    rtnResult = MaintPageTypeEnum.StudentMaint;
                    break;
                // Pastoral care and attmmam.aspx both map to StudentMaint. They therefore take the
                // student client-maintenance behaviour and the student fallback path for tab
                // controls.
                case "pastoralcare.aspx":
                    rtnResult = MaintPageTypeEnum.StudentMaint;
                    break;
                case "attmmam.aspx":
                    rtnResult = MaintPageTypeEnum.StudentMaint;
                    break;
                case "eventsmaintenance.aspx":
                    rtnResult = MaintPageTypeEnum.EventsMaint;
                    break;
                case "eventsmaintenance.ashx":
                    rtnResult = MaintPageTypeEnum.EventsMaint;
                    break;
                case "cocurricularmaintenance.aspx":
                    rtnResult = MaintPageTypeEnum.SportsCoCurricularMaint;
                    break;
                case "cocurricularmaintenanceajax.ashx":
                    rtnResult = MaintPageTypeEnum.SportsCoCurricularMaint;
                    break;
                case "excursionmaintenance.aspx":
                    rtnResult = MaintPageTypeEnum.ExcursionMaint;
                    break;
                case "excursionmaintenance.ashx":
                    rtnResult = MaintPageTypeEnum.ExcursionMaint;
                    break;
                // Class and learning area pages get their own types, but those types are not in
                // IsClientMaint. Their tabs therefore start collapsed and use the non-client
                // navbar settings.
                case "class.aspx":
                    rtnResult = MaintPageTypeEnum.ClassMaint;
                    break;
                case "learningarea.aspx":
                    rtnResult = MaintPageTypeEnum.LearningAreaMaint;
                    break;
            }

            return rtnResult;
        }

        private static bool EnforceClientPostbackFlag { get; set; }

        #region User Forms
        /// <summary>
        /// This returns whatever LoadControl produces for the tab, trying the exact path first and
        /// then the rewritten shared path, or it throws. The exceptions reach the content
        /// template's catch, where they become inline error labels.
        /// </summary>
        private static Control ReturnControlsWithCommonCheck(VisualManager.MaintPageTypeEnum currentMaintenancePage, string userCtrlUrl)
        {
            // The current handler is cast directly to Page, so this must run while a page is
            // handling the request.
            Page page = (Page)HttpContext.Current.Handler;
            string UserCtrlUrl = userCtrlUrl;
            Control rtnControl = null;
            Exception e = null;

            // First the exact path is tried. LoadControl runs only when the file exists, so a
            // missing file leaves e null and falls through to the shared-control rewrite below.
            if (File.Exists(page.Server.MapPath(userCtrlUrl)) && CanLoadMaintUserTab(ref rtnControl, ref page, userCtrlUrl, out e))
            {
                return rtnControl;
            }

            switch (currentMaintenancePage)
            {
                case MaintPageTypeEnum.StudentMaint:
                    // Student maintenance tab paths are rewritten to the shared maintenance folder
                    // and prefix. This is a fallback used only when the student-specific control
                    // could not be loaded from its own path.
                    UserCtrlUrl = UserCtrlUrl.Replace("UserControlStud", "UserControlMaintenance").Replace("UCtrlStud", "UCtrlMaintenance");
                    break;
                case MaintPageTypeEnum.CommunityMaint:
                    UserCtrlUrl = UserCtrlUrl.Replace("UserControlCommunityMaintenance", "UserControlMaintenance").Replace("UCtrlCommunity", "UCtrlMaintenance");
                    break;
                case MaintPageTypeEnum.StaffMaint:
                    UserCtrlUrl = UserCtrlUrl.Replace("UserControlStaff", "UserControlMaintenance").Replace("UCtrlStaff", "UCtrlMaintenance");
                    break;
                case MaintPageTypeEnum.EventsMaint:
                    UserCtrlUrl = UserCtrlUrl.Replace("UserControlEventsMaintenance", "UserControlMaintenance").Replace("UCtrlEvents", "UCtrlMaintenance");
                    break;
                case MaintPageTypeEnum.SportsCoCurricularMaint:
                    UserCtrlUrl = UserCtrlUrl.Replace("UserControlSportsCoCurricularMaintenance", "UserControlMaintenance").Replace("UCtrlSportsCoCurricular", "UCtrlMaintenance");
                    break;
                case MaintPageTypeEnum.ExcursionMaint:
                    UserCtrlUrl = UserCtrlUrl.Replace("UserControlExcursionMaintenance", "UserControlMaintenance").Replace("UCtrlExcursion", "UCtrlMaintenance");
                    break;
                case MaintPageTypeEnum.ExternalTestsResults:
                    // No common check has been made yet...
                    break;
            }

            // Ok, load control
            if (File.Exists(page.Server.MapPath(UserCtrlUrl)))
            {
                // This second load is not wrapped in a try, so an error in the shared control
                // propagates straight to the caller.
                rtnControl = page.LoadControl(UserCtrlUrl);
            }
            else
            {
                // When the original control existed but failed to load and the rewritten one is
                // missing, the load exception is rethrown. This is preferred over the generic
                // not-found message because it carries the real cause.
                if (e != null) throw e;
                // The message reports the original URL, not the rewritten one, so the caller sees
                // the path it actually asked for.
                throw new Exception(StringX.IFormat("The user control '{0}' could not be found.", userCtrlUrl));
            }

            return rtnControl;
        }

        /// <summary>
        /// This returns true only when LoadControl succeeded; when the load threw, it returns false
        /// and the exception is handed back through e.
        /// </summary>
        private static bool CanLoadMaintUserTab(ref Control rtnControl, ref Page page, string userCtrlUrl, out Exception e)
        {
            e = null;
            bool loaded = true;

            try
            {
                rtnControl = page.LoadControl(userCtrlUrl);
            }
            catch (Exception ex)
            {
                e = ex;
                loaded = false;
            }

            return loaded;
        }

        /// <summary>
        /// This produces a script block that defines a panel object under
        /// _Syn.StudentMaintenance.Panels. The object is named by the group name with its spaces
        /// removed, and it has OnInit and Load functions for the client to call.
        /// </summary>
        private static string CreateUserFormMaintJSObject(string groupName, string callbackPanelID)
        {
            // Load posts an updatecommunityid action with the current community ID to
            // CommunityMaintenance_Ajax.ashx. On success it calls PerformCallback on the callback
            // panel with that same ID, which reaches CallbackPanelUserForms_Callback on the
            // server. The loading panel is hidden whether the post succeeds or fails.
            const string userFormScriptTemplate = @"
            <script>
            window._Syn = window._Syn || {{}};
            _Syn.StudentMaintenance = _Syn.StudentMaintenance || {{}};
            _Syn.StudentMaintenance.Panels =  _Syn.StudentMaintenance.Panels || {{}};

                _Syn.StudentMaintenance.Panels.{0} = (function () {{
                var PanelName = '{0}';
                var PanelTitle = '{1}';
                var InitFlag = false;
                
                var _me = {{               
                    loadingPanel: null
                }};


                var publicMethods = {{
                    OnInit: function () {{
                         if (!InitFlag) {{
                            _me.loadingPanel = _Syn.Maintenance.ClientLoadingPanel.OnitPanel(PanelName);
                            InitFlag = true;
                        }}
                    }},
                    Load: function ()
                    {{
                        var ajaxModel =
                        {{
                            action: 'updatecommunityid',
                            communityid: _Syn.Maintenance.CommunityID()
                        }};

                        $.ajax({{ type: ""POST"", url:'CommunityMaintenance_Ajax.ashx', data: ajaxModel }})
                            .done(function (dData) {{
                                 {2}.PerformCallback(_Syn.Maintenance.CommunityID());
                            }}).fail(function (fData) {{
                            }}).always(function (aData) {{
                              _me.loadingPanel.Hide();
                            }});
                    }}
                }}
                return publicMethods;
           }})();</script>";

            // Braces in the template are doubled to survive formatting. {0} is the stripped group
            // name used as the panel property, {1} is the raw title, and {2} is the callback
            // panel's ID.
            return StringX.IFormat(userFormScriptTemplate, groupName.Replace(" ", string.Empty), groupName, callbackPanelID);
        }

        /// <summary>
        /// This is the server side of the PerformCallback call made by the user-form script. The
        /// callback parameter is the community ID sent from the client.
        /// </summary>
        private static void CallbackPanelUserForms_Callback(object sender, CallbackEventArgsBase e)
        {
            int memberId = ObjectX.IToInt(e.Parameter, 0);
            // A missing or non-numeric parameter converts to 0 and is ignored.
            if (memberId == 0) return;

            MemberManager.GetCurrentMemberModel(memberId);
        }

        /// <summary>
        /// This wraps a user form as a div containing a callback panel, which in turn holds the
        /// loaded control. It also registers the form's client script and records the form in the
        /// navbar's userForms attribute. The returned div is what the content template places in
        /// the tab.
        /// </summary>
        private static Control HandleUserForms(ref Page page, NavBarGroupTemplateContainer navContainer, MaintPageTypeEnum CurrentMaintenancePage, string UserCtrlUrl)
        {
            // Spaces are removed so the group name can serve as a JavaScript property name and a
            // control ID suffix. The callback panel, div and script key must all use this same
            // stripped form.
            string groupName = navContainer.Group.Name.Replace(" ", string.Empty);

            QUATAVIOAspxCallbackPanel callbackPanel = new QUATAVIOAspxCallbackPanel
            {
                ID = StringX.IFormat("ufCallbackPanelUserForm{0}", groupName)
            };
            callbackPanel.Callback += new CallbackEventHandlerBase(CallbackPanelUserForms_Callback);

            // Keep a list of the user forms rendered in this navbar
            if (navContainer.Group.NavBar.Attributes["userForms"] != null)
            {
                navContainer.Group.NavBar.Attributes["userForms"] = StringX.IFormat("{0},{1}", ObjectX.IToString(navContainer.Group.NavBar.Attributes["userForms"]), groupName);
            }
            else
            {
                navContainer.Group.NavBar.Attributes.Add("userForms", groupName);
            }

            // With a static client ID mode the div keeps exactly this ID in the HTML. For example,
            // the group "Medical Notes" gives id="MedicalNotesPanel".
            HtmlGenericControl panelDiv = new HtmlGenericControl("div")
            {
                ID = StringX.IFormat("{0}Panel", navContainer.Group.Name.Replace(" ", string.Empty))
            };
            panelDiv.Attributes.Add("class", "maintPanel");
            panelDiv.ClientIDMode = ClientIDMode.Static;

            // The script block is keyed by the group name. Registering the same group twice on one
            // page keeps only the first block.
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), navContainer.Group.Name.Replace(" ", string.Empty), CreateUserFormMaintJSObject(navContainer.Group.Name, callbackPanel.ID));

            // If the control cannot be loaded, the exception leaves this method before the div is
            // returned. The content template's catch then shows it in place of the form.
            callbackPanel.Controls.Add(ReturnControlsWithCommonCheck(CurrentMaintenancePage, UserCtrlUrl));
            panelDiv.Controls.Add(callbackPanel);

            return panelDiv;
        }
        #endregion

        /// <summary>
        /// This recursive walk changes controls in place. Text and date inputs become read-only,
        /// while drop-down lists and check boxes are disabled rather than made read-only.
        /// </summary>
        public static void MakeControlsReadOnly(Control aCtrl)
        {
            foreach (Control c in aCtrl.Controls)
            {
                // This walks the whole control tree. Only the listed control types are changed,
                // and everything else, including buttons, stays editable.
                if (c is QUATAVIOTextBox)
                {
                    (c as QUATAVIOTextBox).ReadOnly = true;
                }
                else if (c is QUATAVIODropDownList)
                {
                    (c as QUATAVIODropDownList).Enabled = false;
                }
                else if (c is QUATAVIODateTimeEdit)
                {
                    (c as QUATAVIODateTimeEdit).ReadOnly = true;
                }
                else if (c is CheckBox)
                {
                    (c as CheckBox).Enabled = false;
                }
                else if (c is QUATAVIOMultilineTextBox)
                {
                    (c as QUATAVIOMultilineTextBox).ReadOnly = true;
                }
                // Children are visited whether or not their parent was one of the listed types, so
                // controls nested inside containers are reached too.
                if (c.HasControls())
                {
                    MakeControlsReadOnly(c);
                }
            }
        }

        #region HEADER: Header Control 

        /// <summary>
        /// The steps run in a fixed order: query flags are copied into the session, then the method
        /// returns early if both parts are hidden, then the log-in page rules and configuration are
        /// applied, and only then are rows added. The caller's showHeaderOverrideFlag is honoured
        /// only on log-in and log-out pages; on other pages it is replaced by the configuration
        /// setting.
        /// </summary>
        public static void CreateHeader(Table tbHeader, bool showHeaderOverrideFlag, bool showCustomWebServiceAdminPagesOnlyFlag)
        {
            // The query flags are stored in the session, so once hidden, the title and menu stay
            // hidden on later pages. hh hides both, hht hides the title and hhm hides the menu.
            if (Renvivik.Extensions.ObjectX.IToString(PageManager.GetQueryStringValue("hh")) == "1")
            {
                SessionManager.Model.HideHeaderTitleFlag = true;
                SessionManager.Model.HideHeaderMenuFlag = true;
            }
            if (Renvivik.Extensions.ObjectX.IToString(PageManager.GetQueryStringValue("hht")) == "1")
            {
                SessionManager.Model.HideHeaderTitleFlag = true;
            }
            if (Renvivik.Extensions.ObjectX.IToString(PageManager.GetQueryStringValue("hhm")) == "1")
            {
                SessionManager.Model.HideHeaderMenuFlag = true;
            }

            // When both parts are hidden, the table is returned untouched, including its CSS class
            // and cell padding.
            if (SessionManager.Model.HideHeaderTitleFlag && SessionManager.Model.HideHeaderMenuFlag)
                return;

            bool showHeaderMenuFlag = true;

            // If we are currently running the log in or log out pages, ensure the Title bar with logos is always shown!
            if (PageManager.IsLogInOrOutPage)
            {
                // Clearing the title flag is written into the session. A title hidden by hh or hht
                // therefore shows again on later pages once a log-in or log-out page has been
                // visited.
                SessionManager.Model.HideHeaderTitleFlag = false; // SYN:10000373
                showHeaderMenuFlag = false;
            }
            else showHeaderOverrideFlag = !ConfigManager.GetPelnoVioHeaderHideTitleBarFlag();

            // The menu can be switched off by the session flag, by being on a log-in or log-out
            // page, or by the integration login below. Any one of these is enough.
            if (SessionManager.Model.HideHeaderMenuFlag) showHeaderMenuFlag = false;
            // Integration request logins never get the menu bar.
            if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == AuthenticationMethodEnum.IntegrationRequest) showHeaderMenuFlag = false;

            tbHeader.CssClass = "tbl_hdr";
            tbHeader.ID = "menuTable";

            TableRow tableRow;
            TableCell tableCell;

            // Both colours are read once here and reused by the title bar, the menu row, the main
            // menu and the logout menu.
            Color headerBackColour = GetHeaderBackColour();
            Color menuBackColour = GetMenuBackColour();

            string logoCellStyle = string.Empty;

            // Render Logo Title-bar
            if (!(SessionManager.Model.HideHeaderTitleFlag || !showHeaderOverrideFlag))
            {
                tableRow = new TableRow();
                tableCell = new TableCell
                {
                    CssClass = "menu_spacer_row",
                    ColumnSpan = __Header_ColumnSpan
                };
                tableRow.Cells.Add(tableCell);
                tbHeader.Rows.Add(tableRow);

                tableRow = new TableRow();
                tableCell = new TableCell();
                // The row class is added through Attributes with the name exactly as spelled here.
                // Stylesheets that target this row must use the same spelling.
                tableRow.Attributes.Add("class", "trHeadeBody");

                string titleImageLeftURL = VisualManager.GetTitleImageLeftURL();
                string titleImageRightURL = VisualManager.GetTitleImageRightURL();

                // Color.Empty means no valid colour was configured, so the inline style stays
                // empty and the stylesheet decides.
                if (headerBackColour != Color.Empty)
                {
                    logoCellStyle = StringX.IFormat("background-color: {0};", headerBackColour.Name.ToString());
                }

                // The build information HTML is placed into the middle cell of the title table as
                // given.
                string buildInfoHtml = SystemManager.RenderBuildInformationAsHTML();
                // The same style is placed on both the table and the left cell. The image URLs
                // fill both the alt and src of each image.
                tableCell.Text = StringX.IFormat(@"<table width='100%' style='{0}' cellspacing='0' cellpadding='0' border ='0'>
                                <tr>
                                    <td style='vertical-align: middle;background-color:{1};'>
                                        <img alt='{2}' src='{3}'/>
                                    </td>
                                    <td style='width:100%; vertical-align:middle;'>
                                         {4}
                                    </td>
                                    <td align='right' style='vertical-align: middle; padding-right:10px;'>
                                       
                                        <img alt='{5}' src='{6}'/>
                                    </td>
                                </tr>
                                </table>", logoCellStyle, logoCellStyle, titleImageLeftURL, titleImageLeftURL, buildInfoHtml, titleImageRightURL, titleImageRightURL);

                // The title row spans __Header_ColumnSpan (5) columns to cover the menu row's
                // cells: back, menu, calendar, action centre and logout. When tiles are absent the
                // menu row has fewer cells.
                tableCell.ColumnSpan = __Header_ColumnSpan;
                tableRow.Cells.Add(tableCell);
                tbHeader.Rows.Add(tableRow);

                tableRow = new TableRow();
                tableCell = new TableCell
                {
                    CssClass = "menu_spacer_row",
                    ColumnSpan = __Header_ColumnSpan
                };
                tableRow.Cells.Add(tableCell);
                tbHeader.Rows.Add(tableRow);
            }

            // Render Menu Bar
            if (showHeaderMenuFlag)
            {
                tableRow = new TableRow();

                // With a configured colour, the row's CSS class is cleared and the colour is set
                // inline on the row. Without one, the row keeps its default class styling.
                if (menuBackColour != Color.Empty)
                {
                    tableRow.CssClass = "";
                    tableRow.BackColor = menuBackColour;
                }

                // back control
                var backArrowLabel = new LiteralControl();
                // The back arrow is shown disabled when going back would land on login, or when
                // the page was opened with nw=1 as a new window.
                if (PageManager.GetBackButtonURL().ToLower().Contains("login.aspx") || PageManager.GetQueryStringValue("nw") == "1")
                {
                    backArrowLabel.Text = StringX.IFormat("<div class='Icons/backDisabled.gif'></div>");
                }
                else
                {
                    backArrowLabel.Text = StringX.IFormat("<div class='Icons/back.gif' style='cursor: pointer;' onclick='javascript:history.back(1)'></div>");
                }

                var backIconContainer = new TableCell {
                    CssClass = "backIconContainer" 
                };

                backIconContainer.Controls.Add(backArrowLabel);
                tableRow.Cells.Add(backIconContainer);

                // navigation control
                ASPxMenu aspxMenu = BuildMainAspxMenu(showCustomWebServiceAdminPagesOnlyFlag);
                // The client Init event calls _Syn.UI.Header.OnInt, so every page that renders
                // this header needs that function loaded.
                aspxMenu.ClientSideEvents.Init = "function(s,e){_Syn.UI.Header.OnInt()}";
                // Multi-tenant sites leave menu colours to the theme. GetNewAspxMenu applies the
                // same rule to item colours.
                if (menuBackColour != Color.Empty && !SessionManager.Model.MultiTenantApplicationFlag)
                {
                    aspxMenu.BackColor = menuBackColour;
                }
                tableCell = new TableCell
                {
                    HorizontalAlign = HorizontalAlign.Left
                };
                tableCell.Controls.Add(aspxMenu);
                // The trMenuContainer class is set through Attributes, separately from CssClass.
                // The action centre init script finds its placeholder with the selector
                // ".trMenuContainer .ActionCentreTilePlaceholder", so this class is needed for
                // that lookup.
                tableRow.Attributes.Add("class","trMenuContainer");
                tableRow.Cells.Add(tableCell);

                // calendar control
                tableCell = BuildCalendarTilePlaceholder();
                // Each tile builder returns null when its feature is off for the user, so no empty
                // cell is added.
                if(tableCell != null) tableRow.Cells.Add(tableCell);

                // action centre control
                tableCell = BuildActionCentreTilePlaceholder();
                if (tableCell != null) tableRow.Cells.Add(tableCell);

                // logout control
                tableCell = new TableCell
                {
                    Width = Unit.Pixel(20),
                    CssClass = "tdLogout",
                    HorizontalAlign = HorizontalAlign.Right
                };
                // The aspxMenu variable is reused for the logout menu after the main menu has
                // already been placed in its cell.
                aspxMenu = BuildLogoutAspxMenu();

                if (menuBackColour != Color.Empty && !SessionManager.Model.MultiTenantApplicationFlag)
                {
                    aspxMenu.BackColor = menuBackColour;
                }

                tableCell.Controls.Add(aspxMenu);
                tableRow.Cells.Add(tableCell);

                // add the table row
                tbHeader.Rows.Add(tableRow);

                // add a spacer row
                tableRow = new TableRow();
                tableCell = new TableCell
                {
                    CssClass = "menu_spacer_row",
                    ColumnSpan = __Header_ColumnSpan
                };
                tableRow.Cells.Add(tableCell);
                tbHeader.Rows.Add(tableRow);
            }

            // Padding and spacing are reset only when the method reaches the end. The early return
            // when both parts are hidden leaves them as the table already had them.
            tbHeader.CellPadding = 0;
            tbHeader.CellSpacing = 0;
        }

        /// <summary>
        /// This returns a 24-pixel cell holding the action centre tile, or null when the action
        /// centre is off for the user. The same test controls the Action Centre item in the System
        /// menu.
        /// </summary>
        private static TableCell BuildActionCentreTilePlaceholder()
        {
            if (!ActionCentreManager.IsActionCentreEnabledForUserFlag()) return null;
            var tempTC = new TableCell { Width = 24 };

            // first load our control
            var page = HttpContext.Current.Handler as Page;
            var actionCenter = page.LoadControl("~/UserControl/UCtrlActionMessageTile.ascx");

            // then create our init script (Doc ready)
            var initScript = new StringBuilder();
            // The action centre init call is given a jQuery expression, which the client evaluates
            // to find the placeholder element's ID.
            string uxId = "$(\".trMenuContainer .ActionCentreTilePlaceholder\").attr(\"id\")";
            // The resulting client statement is _Syn.ActionCentre.Init(0, $(".trMenuContainer
            // .ActionCentreTilePlaceholder").attr("id")), wrapped in a document-ready handler so
            // that it runs after the header row exists.
            initScript.Append(StringX.IFormat("_Syn.ActionCentre.Init(0, {0});", uxId));

            // add the doc ready init script to the page
            var docReadyClientScript = RenvivikStringUtils.CreateDocumentOnReadyScript(initScript.ToString());
            // The key is fixed, so the init script is registered at most once per page.
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "uxActionCentreTile", docReadyClientScript, true);

            // add our control to the table cell
            tempTC.Controls.Add(actionCenter);

            return tempTC;
        }

        /// <summary>
        /// The tile appears only when the calendar is enabled in configuration and the user holds
        /// the calendar permission. The System menu's Calendar item uses the same two checks.
        /// </summary>
        private static TableCell BuildCalendarTilePlaceholder()
        {
            if (!ConfigManager.GetCalendarEnabled() || !SecurityManager.CanSelect("SEC_CALENDAR")) return null;

            var tempTC = new TableCell
            {
                Width = 24
            };

            var page = HttpContext.Current.Handler as Page;
            var calendarTile = page.LoadControl("~/UserControl/UCtrlCalendarTile.ascx");
            tempTC.Controls.Add(calendarTile);

            return tempTC;
        }

        public static DataTable GetSystemMessages(bool refreshCache)
        {
            // The key is an application key, so a single cached table is shared by all users and
            // sessions.
            string cacheKey = CacheManager.GenerateApplicationKey("VisualManager", "GetSystemMessages");

            if (refreshCache)
            {
                CacheManager.Remove(cacheKey);
            }

            // System messages are cached application-wide. Passing refreshCache removes the entry
            // first, so the next read reloads from the database.
            DataTable ds = (DataTable)CacheManager.Get(cacheKey, true);

            if (ds == null)
            {
                ds = DataAccessManager.GetSystemMessages();
                CacheManager.Add(cacheKey, ds, CacheScope.Application);
            }

            return ds;
        }
        #endregion

        #region LAUNCH INTO MAINT/REPORTS
        public static string GetLaunchIntoAnchor(string aDesc, string aUrlAndQueryString)
        {
            // The URL is passed through RenvivikStringUtils.SQLSurroundSingleQuotes and placed
            // after href=. The description is appended unchanged and followed by "...".
            return @"<a href=" + RenvivikStringUtils.SQLSurroundSingleQuotes(aUrlAndQueryString) + ">" + aDesc + "...</a>";
        }

        public static string GetAnchor(string aDesc, string aUrlAndQueryString)
        {
            // This is the same as GetLaunchIntoAnchor except that no ellipsis is added after the
            // description.
            return @"<a href=" + RenvivikStringUtils.SQLSurroundSingleQuotes(aUrlAndQueryString) + ">" + aDesc + "</a>";
        }

        public static void SetHeadingAnchor(QUATAVIOLabel aQUATAVIOLabel, string aText, string aUrlAndQueryString)
        {
            // This builds the same markup as GetLaunchIntoAnchor and writes it into the label's
            // Text.
            aQUATAVIOLabel.Text = @"<a href=" + RenvivikStringUtils.SQLSurroundSingleQuotes(aUrlAndQueryString) + ">" + aText + "...</a>";
        }
        #endregion

        public static void SetSpellCheckProperties(ref UltimateSpell aUltimateSpell)
        {
            // These settings fix the button caption, a 150 wait period, the en-AU dictionary and a
            // custom dictionary, and they turn on the add and options buttons for every spell
            // checker set up through here.
            aUltimateSpell.SpellButton.Text = "Spell";
            aUltimateSpell.SpellWaitPeriod = 150;
            aUltimateSpell.Dictionary = "en-AU";
            aUltimateSpell.CustomDictionary = "CustomEnglish";
            aUltimateSpell.ShowAddButton = true;
            aUltimateSpell.ShowOptions = true;
        }

        public static string GetFileYearAndSemesterDescription()
        {
            // The short semester description is preferred, then the long one, and "Sem" is used
            // when both are empty. For example, a short description of "Term" gives "Year &
            // Term:", and with no configuration the result is "Year & Sem:".
            string rtnValue = "Sem";

            if (!string.IsNullOrEmpty(ConfigManager.GetFileSemesterShortDesc()))
            {
                rtnValue = ConfigManager.GetFileSemesterShortDesc();
            }
            else if (!string.IsNullOrEmpty(ConfigManager.GetFileSemesterDesc()))
            {
                rtnValue = ConfigManager.GetFileSemesterDesc();
            }

            return StringX.IFormat("Year & {0}:", rtnValue);
        }

        public static void SetEmailVisibleFlagAndEventHandler(QUATAVIOGridView gridView)
        {
            // Email appears only when the grid is not forced to hide it and the user holds the
            // grid-email permission.
            gridView.EmailVisibleFlag = (gridView.ForceEmailRALBETOInvisible == false && SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_GRIDEMAIL")));
            if (gridView.EmailVisibleFlag)
            {
                // The handler is attached with +=, so each call that finds the flag set attaches
                // one more subscription to the grid's email event.
                gridView.EmailEvent += new QUATAVIOGridView.EmailEventHandler(LocalGrid_EmailEvent);
            }
        }

        public static void SetRALBETOVisibleFlagAndEventHandler(QUATAVIOGridView gridView)
        {
            // RALBETO needs three things: the feature enabled in configuration, the grid not
            // forced to hide it, and the grid-SMS permission.
            gridView.RALBETOVisibleFlag = (ConfigManager.GetRalbetoEnabledFlag() && gridView.ForceEmailRALBETOInvisible == false && SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_SYS_GRIDSMS")));
            if (gridView.RALBETOVisibleFlag)
            {
                // The RALBETO event is wired to the same handler as email. Both store the grid args in
                // the session and redirect to the email page.
                gridView.RALBETOEvent += new QUATAVIOGridView.EmailEventHandler(LocalGrid_EmailEvent);
            }
        }

        /// <summary>
        /// This walks the whole control tree and sets up each QUATAVIOGridView it finds: email and
        /// RALBETO visibility and handlers, the query/proc flag and the tag handler. Grids nested
        /// inside other grids' child controls are reached as well.
        /// </summary>
        public static void LoopBasePageControls(Control aCtrl)
        {
            QUATAVIOGridView myQUATAVIOGridView;

            foreach (Control c in aCtrl.Controls)
            {
                if (c is QUATAVIOGridView)
                {
                    myQUATAVIOGridView = c as QUATAVIOGridView;
                    VisualManager.SetEmailVisibleFlagAndEventHandler(myQUATAVIOGridView);
                    VisualManager.SetRALBETOVisibleFlagAndEventHandler(myQUATAVIOGridView);

                    // The query/proc option is shown only for the login named "sa", compared
                    // without regard to case.
                    myQUATAVIOGridView.ShowQueryOrProcVisibleFlag = SessionManager.Model.UserName.ToLower() == "sa";

                    // The tag option can only be switched off here, never on. It stays visible
                    // only if it was already visible and not forced invisible.
                    myQUATAVIOGridView.TagVisibleFlag = myQUATAVIOGridView.TagVisibleFlag && myQUATAVIOGridView.ForceTagInvisible == false;
                    if (myQUATAVIOGridView.TagVisibleFlag)
                    {
                        myQUATAVIOGridView.TagEvent += new QUATAVIOGridView.TagEventHandler(quatavioGrdView_TagEvent);
                    }

                }
                if (c.HasControls())
                {
                    VisualManager.LoopBasePageControls(c);
                }
            }
        }

        /// <summary>
        /// Handles grid tag events. It returns the new tag count, or null when the event is not a
        /// tag mode, the table is empty, the selected row is out of range or no ID column is found.
        /// </summary>
        private static object quatavioGrdView_TagEvent(object sender, QUATAVIOGridViewArgs e)
        {
            int? rtnTagCount = null;

            if (e == null) return rtnTagCount;
            // Only the four tag and untag modes are handled here. Any other event mode returns
            // null before the table is looked at.
            if (e.Mode != QUATAVIOGridViewArgs.EventMode.TagAll && e.Mode != QUATAVIOGridViewArgs.EventMode.TagRecord && e.Mode != QUATAVIOGridViewArgs.EventMode.UnTagAll && e.Mode != QUATAVIOGridViewArgs.EventMode.UnTagRecord) return rtnTagCount;
            if (e.BoundDataTable == null) return rtnTagCount;
            if (e.BoundDataTable.Rows.Count <= 0) return rtnTagCount;

            if (e.Mode == QUATAVIOGridViewArgs.EventMode.TagRecord || e.Mode == QUATAVIOGridViewArgs.EventMode.UnTagRecord)
            {
                // Row modes need SelectedRowNumber inside the table. For example, with three rows
                // the valid numbers are 0 to 2, so 3 returns null.
                if (e.SelectedRowNumber < 0 || e.BoundDataTable.Rows.Count - 1 < e.SelectedRowNumber) return rtnTagCount;
            }

            // The first matching column from this ordered list is used as the tag key. LinkedID
            // wins over StudentID when both exist.
            string cid = TagListManager.FindGridField(e.BoundDataTable, new string[] { "LinkedID", "RelatedID", "DebtorID", "StaffID", "StudentID", "ID", "SchoolStaffCode" });
            if (cid == "") return rtnTagCount;

            int input = -1;
            if (e.Mode == QUATAVIOGridViewArgs.EventMode.TagRecord || e.Mode == QUATAVIOGridViewArgs.EventMode.UnTagRecord)
            {
                // Row modes need an integer key. A non-numeric value in the key column cancels the
                // action and returns null.
                if (!int.TryParse(e.BoundDataTable.Rows[e.SelectedRowNumber][cid].ToString(), out input)) return rtnTagCount;
            }

            switch (e.Mode)
            {
                case QUATAVIOGridViewArgs.EventMode.TagRecord:
                    // A single tag is added by integer ID with true as the second argument. The
                    // all-rows modes instead pass the key column name and the whole bound table.
                    TagListManager.AddTag(input, true);
                    break;
                case QUATAVIOGridViewArgs.EventMode.TagAll:
                    TagListManager.AddTag(cid, e.BoundDataTable);
                    break;
                case QUATAVIOGridViewArgs.EventMode.UnTagRecord:
                    TagListManager.DeleteTag(input);
                    break;
                case QUATAVIOGridViewArgs.EventMode.UnTagAll:
                    TagListManager.DeleteTag(cid, e.BoundDataTable);
                    break;
            }

            // The count is read again after the change, so the grid receives the new total. For
            // example, tagging one record when there were 4 returns 5.
            rtnTagCount = TagListManager.GetTagListCount();

            return rtnTagCount;
        }
        private static void LocalGrid_EmailEvent(object sender, QUATAVIOGridViewArgs e)
        {
            // The grid arguments are stored in the session before the redirect, so they are still
            // available on the next request to the email page.
            SessionManager.Model.EmailEventArgs = e;
            PageManager.Redirect("~/sysemail.aspx");
        }


        #region Cascading Dropdown JS...
        public static void RegisterFileSemesterByFileTypeJS(string comboBoxSportsCriteriaFileTypeClientInstanceName, string comboBoxFileSemesterClientInstanceName)
        {
            Page page = (Page)HttpContext.Current.Handler;
            string cascadingFileSemesterByFileTypeJS = "empty";

            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "CascadingFileSemesterByFileTypeJS", cascadingFileSemesterByFileTypeJS);
        }


        #endregion

        #region QUATAVIO.WebControl functions...
        public static void SetActiveItem(DropDownList ddl, string Value)
        {
            // The value is trimmed before it is matched. If no item has that value, the current
            // selection is left unchanged.
            if (ddl.Items.FindByValue(Value.Trim()) != null)
            {
                ddl.SelectedValue = Value.Trim();
            }
        }

        public static void SetActiveItem(DropDownList ddl, string value, bool removeAnchorTagFlag)
        {
            if (removeAnchorTagFlag)
            {
                // This expects an anchor such as "<a href='x'>Text</a>" and keeps only "Text".
                // With no "</a>" the end index is -1 and Substring throws.
                int startIndex = value.IndexOf(">") + 1;
                int endIndex = value.IndexOf("</a>");
                value = value.Substring(startIndex, endIndex - startIndex);
            }

            SetActiveItem(ddl, value);
        }

        public static void SetActiveItem(DevExpress.Web.ASPxComboBox ddl, string Value)
        {
            // This is the DevExpress combo box version. It matches on the trimmed value, and when
            // nothing matches the current selection is kept.
            ListEditItem item = ddl.Items.FindByValue(Value.Trim());
            if (item != null)
            {
                ddl.SelectedItem = item;
            }
        }

        public static string GetControlValue(TableCell ConCol, string ControlName)
        {
            // This defaults to value mode. Pass true to the three-argument overload to get the ID
            // suffix instead.
            return GetControlValue(ConCol, ControlName, false);
        }

        /// <summary>
        /// This returns either the ID suffix (ID mode) or a value read according to the control's
        /// type. The branches are tried in order, so QUATAVIOTextBox is tested before plain TextBox
        /// and a control that is both is read by the first of the two.
        /// </summary>
        private static string GetControlValueFromID(Control aControl, bool aGetIDFlag)
        {
            if (aGetIDFlag)
            {
                // ID mode returns the part of the ID after the first underscore. For example,
                // "chk_123" gives "123". An ID without an underscore is returned whole.
                return aControl.ID.Remove(0, aControl.ID.IndexOf("_") + 1);
            }
            else
            {
                if (aControl is CheckBox)
                {
                    // A check box is returned as "1" when checked and "0" when not, never as true
                    // or false.
                    if ((aControl as CheckBox).Checked) return "1";
                    else return "0";
                }
                else if (aControl is QUATAVIOButton)
                {
                    // Button IDs are assumed to start with a 4-character prefix, which is removed.
                    // An ID shorter than 4 characters throws.
                    return (aControl as QUATAVIOButton).ID.Remove(0, 4);
                }
                else if (aControl is LinkButton)
                {
                    return (aControl as LinkButton).ID.Remove(0, 4);
                }
                else if (aControl is QUATAVIOTimeCheckBox)
                {
                    QUATAVIOTimeCheckBox myTime = (QUATAVIOTimeCheckBox)aControl;
                    // A midnight time of "12:00am" is treated as no time and returns empty.
                    if (myTime.TimeText == "12:00am" || myTime.TimeText == "") return "";
                    else return myTime.TimeText;
                }
                else if (aControl is QUATAVIODropDownList)
                {
                    // A drop-down returns its selected value, not its displayed text.
                    return (aControl as QUATAVIODropDownList).SelectedValue;
                }
                else if (aControl is QUATAVIODateTimeEdit)
                {
                    return (aControl as QUATAVIODateTimeEdit).Text;
                }
                else if (aControl is QUATAVIOTextBox)
                {
                    return (aControl as QUATAVIOTextBox).Text;
                }
                else if (aControl is TextBox)
                {
                    return (aControl as TextBox).Text;
                }
                else
                {
                    // Null means the control type is unsupported. Callers cannot tell this apart
                    // from not found, and TableRow lookups continue to the next cell.
                    return null;
                }
            }
        }

        private static bool LoopControlsLookingForControlValueBasedOnID(Control aControl, string aPrefixToFind, bool aGetIDFlag, out string aControlValue)
        {
            // The match is a case-insensitive prefix test, and the first control found in
            // depth-first order wins. For example, "txtName" matches the search "txt".
            if (!string.IsNullOrEmpty(aControl.ID) && aControl.ID.ToLower().StartsWith(aPrefixToFind.ToLower()))
            {
                aControlValue = VisualManager.GetControlValueFromID(aControl, aGetIDFlag);
                return true;
            }
            else
            {
                for (int i = 0; i < aControl.Controls.Count; i++)
                {
                    if (!string.IsNullOrEmpty(aControl.Controls[i].ID) && aControl.Controls[i].ID.ToLower().StartsWith(aPrefixToFind.ToLower()))
                    {
                        aControlValue = VisualManager.GetControlValueFromID(aControl.Controls[i], aGetIDFlag);
                        return true;
                    }
                    else if (aControl.Controls[i].HasControls())
                    {
                        if (LoopControlsLookingForControlValueBasedOnID(aControl.Controls[i], aPrefixToFind, aGetIDFlag, out aControlValue)) return true;
                    }
                }
            }

            aControlValue = null;
            return false;
        }

        /// <summary>
        /// Each top-level control in the cell is searched in turn, together with its descendants.
        /// The first prefix match wins, and null means nothing matched.
        /// </summary>
        public static string GetControlValue(TableCell aTableCell, string aControlName, bool aGetIDFlag)
        {
            string rtnControlValue;

            for (int i = 0; i < aTableCell.Controls.Count; i++)
            {
                if (LoopControlsLookingForControlValueBasedOnID(aTableCell.Controls[i], aControlName, aGetIDFlag, out rtnControlValue)) return rtnControlValue;
            }
            return null;
        }

        public static string GetControlValue(TableRow ConCol, string ControlName)
        {
            return GetControlValue(ConCol, ControlName, false);
        }

        /// <summary>
        /// In ID mode a matched control always yields a string, so the first cell that holds a
        /// match decides the result. In value mode, a match of an unsupported type returns null and
        /// the search moves on to the next cell.
        /// </summary>
        public static string GetControlValue(TableRow ConCol, string ControlName, bool GetID)
        {
            string rtnCtrVal = null;

            for (int icol = 0; icol < ConCol.Cells.Count; icol++)
            {
                rtnCtrVal = GetControlValue(ConCol.Cells[icol], ControlName, GetID);
                if (rtnCtrVal != null)
                {
                    return rtnCtrVal;
                }
            }
            return null;
        }

        /// <summary>
        /// The width is a count of characters in the longest item text, not pixels. For example,
        /// items "Yes" and "Unknown" give 7, and an empty list gives 0.
        /// </summary>
        public static int GetMaxWidth(ListItemCollection lic)
        {
            int rtnWidth = 0;
            for (int i = 0; i < lic.Count; i++)
            {
                if (lic[i].Text.Length > rtnWidth)
                {
                    rtnWidth = lic[i].Text.Length;
                }
            }
            return rtnWidth;
        }

        /// <summary>
        /// This is the same character count as the ListItemCollection version, but for DevExpress
        /// list items.
        /// </summary>
        public static int GetMaxWidth(ListEditItemCollection lic)
        {
            int rtnWidth = 0;
            for (int i = 0; i < lic.Count; i++)
            {
                if (lic[i].Text.Length > rtnWidth)
                {
                    rtnWidth = lic[i].Text.Length;
                }
            }
            return rtnWidth;
        }

        public static bool CheckDateBox(QUATAVIODateTimeEdit dbox, QUATAVIOLabel ErrorLab)
        {
            return CheckDateBox(dbox, ErrorLab, false);
        }

        /// <summary>
        /// A passing check leaves CssClass and the error label as they were, so any earlier error
        /// styling is not cleared here.
        /// </summary>
        public static bool CheckDateBox(QUATAVIODateTimeEdit dbox, QUATAVIOLabel ErrorLab, bool Mandatory)
        {
            // For a blank mandatory date, the box text is set to "!" as a visible marker. That
            // leaves the field non-empty on the next check.
            if (dbox.Text == "")
            {
                if (Mandatory)
                {
                    dbox.CssClass = "err_con";
                    dbox.Text = "!";
                    if (ErrorLab != null)
                    {
                        ErrorLab.Text = RenvivikXMLUtils.ReadXMLString("ErrMandaField");
                        ErrorLab.Visible = true;
                    }
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // A non-empty text that does not parse leaves Date at MinValue, which is treated
                // as invalid.
                if (dbox.Date == DateTime.MinValue)
                {
                    dbox.CssClass = "err_con";
                    if (ErrorLab != null)
                    {
                        ErrorLab.Text = RenvivikXMLUtils.ReadXMLString("ErrWrongDate");
                        ErrorLab.Visible = true;
                    }
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public static bool CheckTextBoxInt(QUATAVIOTextBox tbox, QUATAVIOLabel ErrorLab)
        {
            return CheckTextBoxInt(tbox, ErrorLab, false);
        }

        /// <summary>
        /// This marks the box with err_con and fills the error label on failure. Like CheckDateBox,
        /// a valid value does not reset earlier error styling.
        /// </summary>
        public static bool CheckTextBoxInt(QUATAVIOTextBox tbox, QUATAVIOLabel ErrorLab, bool Mandatory)
        {
            if (tbox.Text == "")
            {
                if (Mandatory)
                {
                    tbox.CssClass = "err_con";
                    tbox.Text = "!";
                    // Unlike CheckDateBox, this assumes ErrorLab is not null. The same applies to
                    // CheckTextBoxReal.
                    ErrorLab.Text = RenvivikXMLUtils.ReadXMLString("ErrMandaField");
                    ErrorLab.Visible = true;
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                try
                {
                    // Convert.ToInt32 uses the current culture and rejects values outside the
                    // Int32 range. For example, "3000000000" fails.
                    Convert.ToInt32(tbox.Text);
                    return true;
                }
                catch
                {
                    tbox.CssClass = "err_con";
                    ErrorLab.Text = RenvivikXMLUtils.ReadXMLString("ErrWrongInt");
                    ErrorLab.Visible = true;
                    return false;
                }
            }
        }

        public static bool CheckTextBoxReal(QUATAVIOTextBox tbox, QUATAVIOLabel ErrorLab)
        {
            return CheckTextBoxReal(tbox, ErrorLab, false);
        }

        public static bool CheckTextBoxReal(QUATAVIOTextBox tbox, QUATAVIOLabel ErrorLab, bool Mandatory)
        {
            if (tbox.Text == "")
            {
                if (Mandatory)
                {
                    tbox.CssClass = "err_con";
                    tbox.Text = "!";
                    ErrorLab.Text = RenvivikXMLUtils.ReadXMLString("ErrMandaField");
                    ErrorLab.Visible = true;
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                try
                {
                    Convert.ToDouble(tbox.Text);
                    return true;
                }
                catch
                {
                    tbox.CssClass = "err_con";
                    ErrorLab.Text = RenvivikXMLUtils.ReadXMLString("ErrWrongReal");
                    ErrorLab.Visible = true;
                    return false;
                }
            }
        }

        public static bool CheckDateTimeValue(string value)
        {
            // An empty string counts as a valid, optional date.
            if (value == "") return true;
            try
            {
                // A null string is not caught by the empty check above, but Convert.ToDateTime
                // returns DateTime.MinValue for null, so it also counts as valid.
                Convert.ToDateTime(value);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static Literal GetLineBreakControl()
        {
            return new Literal();
        }
        #endregion QUATAVIODropDownList,QUATAVIOCheckBox,QUATAVIOTextBox functions

        #region Search and Menu Controls
        public static void SetActiveStudentDropDown(QUATAVIODropDownList aActiveStudentQUATAVIODropDownList)
        {
            // The three entries are appended on every call, with the display text first and the
            // value second. The blank entry carries the value "Ignore".
            aActiveStudentQUATAVIODropDownList.AddLine(" ", "Ignore");
            aActiveStudentQUATAVIODropDownList.AddLine("Yes", "Y");
            aActiveStudentQUATAVIODropDownList.AddLine("No", "N");

            DataTable myConfigUser = LoginManager.GetConfigUser(LoginManager.GetUserID());
            if (myConfigUser.Rows.Count > 0)
            {
                // "Yes" is preselected only when the user's config row has the active-search
                // default set. With no config row, the blank Ignore entry stays selected.
                if (Convert.ToBoolean(myConfigUser.Rows[0]["StudentSearchDefaultActiveFlag"]))
                {
                    aActiveStudentQUATAVIODropDownList.SelectedValue = "Y";
                }
            }
        }
        #endregion

        /// <summary>
        /// Keys are lower-case tab captions. BuildTabControl lower-cases each caption before the
        /// lookup, so entries added here replace the automatic spacing for those tabs.
        /// </summary>
        public static Dictionary<string, string> Captions = new Dictionary<string, string>() { { "updateofdetails", "Update of Details" } };

        public static DataTable GetCustomiseTabsDataTable(string baseResource)
        {
            return GetCustomiseTabsDataTable(baseResource, false);
        }

        /// <summary>
        /// This uses the same data call as GetTabs but takes a resource string and does not cache.
        /// Each call goes to the database.
        /// </summary>
        public static DataTable GetCustomiseTabsDataTable(string baseResource, bool showInvisibleTabs)
        {
            return DataAccessManager.GetConfigUserTabsDataTable(
                baseResource,
                showInvisibleTabs,
                SessionManager.Model.MultiTenantApplicationFlag);
        }

        public static DataTable GetTabs(MaintPageTypeEnum maintPage, bool rtnHiddenFlag)
        {
            string prefix = "visible";
            if (rtnHiddenFlag)
            {
                prefix = "hidden";
            }

            // The cache key includes the page type, whether the tabs are visible or hidden, and
            // the user ID. The result is stored in session scope, so different users and the two
            // tab lists never share an entry.
            string cacheKey = CacheManager.GenerateApplicationKey(__MaintPageResources, ObjectX.IToString(maintPage, ""), new string[] { "TABS", prefix, ObjectX.IToString(SessionManager.Model.UserID) });
            DataTable ds = (DataTable)CacheManager.Get(cacheKey, true);

            if (ds == null)
            {
                // maintPage.ToString() passes the enum member's name, for example "StudentMaint",
                // as the resource the data layer reads.
                ds = DataAccessManager.GetConfigUserTabsDataTable(maintPage.ToString(), rtnHiddenFlag, SessionManager.Model.MultiTenantApplicationFlag);
                CacheManager.Add(cacheKey, ds, CacheScope.Session);
            }

            return ds;
        }

        public static void ClearTabsCache(MaintPageTypeEnum maintPage, bool rtnHiddenFlag)
        {
            string prefix = "visible";
            if (rtnHiddenFlag)
            {
                prefix = "hidden";
            }
            // This key must be built exactly as in GetTabs, or the cached tab list will not be
            // cleared.
            CacheManager.Remove(CacheManager.GenerateApplicationKey(__MaintPageResources, maintPage.IToString(""), new string[] { "TABS", prefix, ObjectX.IToString(SessionManager.Model.UserID) }));
        }

        public static DataTable GetCustomAlertIcons(int idValue)
        {
            // The alert icon tables are cached per session for each ID. Changes made elsewhere are
            // not seen until the session cache entry is gone.
            string cacheKey = CacheManager.GenerateSessionKey("VisualManager", "GetCustomAlertIcons", new string[] { idValue.ToString() });
            DataTable ds = CacheManager.Get<DataTable>(cacheKey, true);

            if (ds == null)
            {
                ds = DataAccessManager.GetCustomAlertIcons(idValue);
                CacheManager.Add(cacheKey, ds, CacheScope.Session);
            }

            return ds;
        }

        public static DataTable GetCustomAlertIconsFromCsv(string csvValue)
        {
            return DataAccessManager.GetCustomAlertIcons(csvValue);
        }

        #region BuildTabControl...
        /// <summary>
        /// This rebuilds the navbar from the user's visible tabs. Each group gets its caption, CSS
        /// hooks, a header template and a content template. The maintenance record ID is stored on
        /// every group, so the content templates can load data for that record.
        /// </summary>
        public static void BuildTabControl(MaintPageTypeEnum maintArea, int id, QUATAVIONavBar navBar)
        {
            DataTable tabs = GetTabs(maintArea, false);

            //Clear all navbar groups
            navBar.Groups.Clear();

            navBar.ID = "ASPxNavBarRuntime";
            navBar.ClientInstanceName = "ASPxNavBarRuntime";

            // Client maintenance pages keep callbacks enabled and an empty EndCallback handler.
            // Other pages turn off view state for the navbar instead.
            if (IsClientMaint())
            {
                navBar.ImageFolder = "~/App_Themes/Glass/{0}/";
                navBar.Width = Unit.Percentage(100);
                navBar.GroupSpacing = Unit.Pixel(0);
                navBar.EnableAnimation = true;
                navBar.SaveStateToCookies = true;
                // The cookie ID is built per maintenance area, so each page type remembers its own
                // expanded groups.
                navBar.SaveStateToCookiesID = "ASPxNavBarRuntime_" + maintArea.IToString("");
                navBar.EnableCallBacks = true;
                // AutoPostBack is kept off so expand and collapse stay client-side and the state
                // persists in cookies.
                navBar.AutoPostBack = false; //Keeps client side expand collapse state!
                navBar.ClientSideEvents.EndCallback = "function(s,e){}";
            }
            else
            {
                navBar.Width = Unit.Percentage(100);
                navBar.GroupSpacing = Unit.Pixel(0);
                navBar.SaveStateToCookies = true;
                navBar.SaveStateToCookiesID = "ASPxNavBarRuntime_" + maintArea;
                navBar.EnableAnimation = true;
                navBar.EnableViewState = false;
            }

            // Build navigation headers
            foreach (QUATAVIONavBarGroup tab in tabs.IGetRows<QUATAVIONavBarGroup>())
            {
                try
                {
                    string caption = tab.TabCaption;
                    // "docman" is left exactly as stored. Other captions go through the Captions
                    // lookup, or else have proper spacing inserted.
                    if (caption.ToLower() != "docman")
                    {
                        if (Captions.ContainsKey(caption.ToLower()))
                        {
                            caption = Captions[caption.ToLower()];
                        }
                        else
                        {
                            caption = caption.IInsertProperSpace();
                        }
                    }

                    // The display caption is written back into the tab row, so later uses of
                    // TabCaption see the transformed text. For example, "updateofdetails" becomes
                    // "Update of Details".
                    string groupName = (tab.TabCaption = caption);

                    // Enforce lack of resource id help icon
                    if (StringX.IIsNullOrEmpty(tab.PelnoVioHelpUrl, true)) tab.ConfigResourcesSeq = 0;

                    // navbar
                    tab.Name = tab.Text = groupName;

                    tab.HeaderStyle.CssClass += " maintTabHeader";
                    // This adds a CSS hook made from the lower-cased caption with spaces and
                    // slashes removed. For example, "Medical / Notes" becomes
                    // "tabRefmedicalnotes".
                    tab.HeaderStyle.CssClass += StringX.IFormat(" tabRef{0}", caption.ToLower().Replace(" ", "").Replace("/", ""));


                    // On client maintenance pages every tab starts expanded, which makes its
                    // content template load. Elsewhere tabs start collapsed, and their content is
                    // skipped until expanded, except user forms.
                    if (IsClientMaint())
                    {
                        tab.Expanded = true;
                        tab.HeaderTemplate = new NavBarGroupHeaderTemplate(navBar, tab.TabCaption, tab.ConfigResourcesSeq, true);
                    }
                    else
                    {
                        tab.Expanded = false;
                        tab.HeaderTemplate = new NavBarGroupHeaderTemplate(navBar, tab.TabCaption, tab.ConfigResourcesSeq);
                    }

                    // The record ID is stored on the group first, because SetGroupContentTemplate
                    // reads tab.ID when it builds the resource-driven template.
                    tab.ID = id;
                    SetGroupContentTemplate(tab, maintArea);
                    navBar.Groups.Add(tab);


                }
                catch (Exception ex)
                {
                    // A failure in one tab goes to ExceptionManager.ConstructErrorPage with the
                    // message, the stack trace and the session's error redirect URL, and the loop
                    // then goes on to the next tab.
                    ExceptionManager.ConstructErrorPage("", "", ex.Message + "\n" + ex.StackTrace,
                        SessionManager.Model.ErrorRedirectUrl, true);
                }

            }
        }

        /// <summary>
        /// Groups flagged to render from maintenance records get the resource-driven template,
        /// which carries the record ID and grid flag. All other groups load the control named in
        /// PelnovioMaintPageLink for the given page type.
        /// </summary>
        public static void SetGroupContentTemplate(QUATAVIONavBarGroup tab, VisualManager.MaintPageTypeEnum maintArea)
        {
            if (tab.RenderUsingSpsMaintenanceRecordFlag)
            {
                tab.ContentTemplate = new MaintenancePageContentTemplate(tab.FullResource, tab.ID, tab.RenderGridViewFlag, tab.ConfigResourcesSeq);
            }
            else
            {
                tab.ContentTemplate = new MaintenancePageContentTemplate(tab.PelnovioMaintPageLink, maintArea);

            }
        }

        /// <summary>
        /// This draws each tab header: the caption, two named anchors, and an icon bar holding an
        /// optional help link. In client mode it also adds lock, reload, save and error icons with
        /// static, lower-cased IDs.
        /// </summary>
        public class NavBarGroupHeaderTemplate : ITemplate
        {
            private QUATAVIONavBar m_QUATAVIONavBar;
            private string m_Caption;
            private int m_ConfigResourcesSeq;
            private bool _clientFlag;

            /// <summary>
            /// This constructor leaves the client flag false, so the header replaces the default
            /// content and shows no toolbar icons.
            /// </summary>
            public NavBarGroupHeaderTemplate(QUATAVIONavBar aQUATAVIONavBar, string aCaption, int aConfigResourcesSeq)
            {
                m_QUATAVIONavBar = aQUATAVIONavBar;
                m_Caption = aCaption;

                m_ConfigResourcesSeq = aConfigResourcesSeq;

            }

            public NavBarGroupHeaderTemplate(QUATAVIONavBar aQUATAVIONavBar, string aCaption, int aConfigResourcesSeq, bool ClientFlag)
            {
                m_QUATAVIONavBar = aQUATAVIONavBar;
                m_Caption = aCaption;

                m_ConfigResourcesSeq = aConfigResourcesSeq;

                _clientFlag = ClientFlag;

            }

            public void InstantiateIn(Control container)
            {
                // Nothing is rendered unless the container is a navbar group container and a
                // navbar was supplied.
                if (container != null && m_QUATAVIONavBar != null && container is NavBarGroupTemplateContainer)
                {
                    // In non-client mode the default header content is cleared first. In client
                    // mode the new controls are added alongside it.
                    if (!_clientFlag) container.Controls.Clear();

                    // render the label (bold - black text)
                    HtmlGenericControl textLabel = new HtmlGenericControl("span")
                    {
                        InnerText = m_Caption
                    };
                    textLabel.Style.Value = "color:black;text-decoration:none;float:left;";
                    container.Controls.Add(textLabel);

                    // Named Anchors
                    HtmlGenericControl aName1 = new HtmlGenericControl("a");
                    // Two named anchors allow linking to a tab either by resource sequence or by
                    // its stripped caption. For example, "tab_42" or "tab_MedicalNotes".
                    aName1.Attributes["Name"] = string.Format("tab_{0}", this.m_ConfigResourcesSeq);
                    container.Controls.Add(aName1);

                    HtmlGenericControl aName2 = new HtmlGenericControl("a");
                    aName2.Attributes["Name"] = string.Format("tab_{0}",
                        this.m_Caption.Replace(" ", string.Empty).Replace("/", ""));
                    container.Controls.Add(aName2);

                    // render help icon
                    HtmlGenericControl helpControl = new HtmlGenericControl("div")
                    {
                        ID = StringX.IFormat("divTabIconBar_{0}", m_Caption.Replace(" ", string.Empty).Replace("/", "")).ToLower()
                    };
                    helpControl.Attributes.Add("class", "divTabIconBar");

                    // The help link opens the Help page for the tab's resource sequence in the
                    // window named "help", the same target as the Help menu's content item.
                    if(m_ConfigResourcesSeq > 0)
                    {
                        WebControl iconLink = new HyperLink
                        {
                            NavigateUrl = StringX.IFormat($"~/Help.aspx?configResourcesSeq={m_ConfigResourcesSeq}"),
                            Target = "help",
                            ImageUrl = "~/Images/16x16help.png",
                            ToolTip = "Help",
                            ClientIDMode = ClientIDMode.Static,
                            CssClass = "helpIconLink"
                        };
                        helpControl.Controls.Add(iconLink);
                    }

                    // Tool Bar icons
                    if (_clientFlag)
                    {
                        // Permissions / Locked
                        WebControl lockControl = new HyperLink
                        {
                            ID = StringX.IFormat("alockedTab_{0}", m_Caption.Replace(" ", string.Empty).Replace("/", "")).ToLower(),
                            ImageUrl = "~/images/lock.gif",
                            ToolTip = StringX.IFormat("You do not have permissions to the change values within this tab.", m_Caption),
                            ClientIDMode = ClientIDMode.Static,
                            CssClass = "aComMaintlockedTab"
                        };
                        helpControl.Controls.Add(lockControl);


                        // Reload Icon
                        WebControl aReloadControl = new HyperLink
                        {
                            ID = StringX.IFormat("aReloadTab_{0}", m_Caption.Replace(" ", string.Empty).Replace("/", "")).ToLower(),
                            ImageUrl = "~/images/Recurrence.png",
                            ToolTip = StringX.IFormat("Reload data for {0}", m_Caption),
                            ClientIDMode = ClientIDMode.Static,
                            CssClass = "aComMaintReloadTab"
                        };
                        // The reload link calls a panel named from the caption with spaces and
                        // slashes removed. That name must match the panel object registered for
                        // the tab.
                        aReloadControl.Attributes.Add("onClick", StringX.IFormat("javascript:_Syn.CommunityMaintenance.Panels.{0}.Load(_Syn.CommunityMaintenance.CommunityID());", m_Caption.Replace(" ", string.Empty).Replace("/", "")));


                        helpControl.Controls.Add(aReloadControl);
                        // Save icon
                        WebControl saveControl = new HyperLink
                        {
                            ID = StringX.IFormat("aSaveTab_{0}", m_Caption.Replace(" ", string.Empty).Replace("/", "")).ToLower(),
                            ImageUrl = "~/images/16x16SaveTransparent.gif",
                            ToolTip = StringX.IFormat("Saves changes in {0}", m_Caption),
                            ClientIDMode = ClientIDMode.Static,
                            CssClass = "aComMaintSaveTab"
                        };
                        helpControl.Controls.Add(saveControl);


                        // Error icon
                        WebControl errIconControl = new HyperLink
                        {
                            ID = StringX.IFormat("aTabError_{0}", m_Caption.Replace(" ", string.Empty).Replace("/", "")).ToLower(),
                            ImageUrl = "~/images/16x16RedAttention.gif",
                            ToolTip = StringX.IFormat("{0} tab has encountered an error", m_Caption),
                            ClientIDMode = ClientIDMode.Static,
                            CssClass = "aComMaintTabError"
                        };
                        helpControl.Controls.Add(errIconControl);


                    }

                    // The icon bar is added last, after the caption span and the two anchors.
                    container.Controls.Add(helpControl);
                }
            }
        }

        #region CommunityInCommonMenu
        class CommunitySubMenu : ITemplate
        {
            public void InstantiateIn(Control container)
            {
                // Build control
                HtmlGenericControl menu = new HtmlGenericControl("div");
                menu.InnerHtml = "{0} {1} {2}";

                string searchLabel = "<h4>Community</h4>";
                string searchTextBoxList = string.Empty;
                string searchButtons = "<input id='textboxCommunitySearch' type='text' /> <input id='buttonCommunitySearch' type='button' value='Search' />";

                menu.InnerHtml = StringX.IFormat(menu.InnerHtml, searchLabel, searchTextBoxList, searchButtons);
                container.Controls.Add(menu);
            }
        }
       
        #endregion

        /// <summary>
        /// This content template has two modes chosen by its constructor: resource-driven content
        /// for a record ID, or a user control loaded from a URL. Errors are turned into an inline
        /// label instead of being thrown.
        /// </summary>
        public class MaintenancePageContentTemplate : ITemplate
        {


            public string FullResource { get; set; }
            public int ID { get; set; }
            public string UserCtrlUrl { get; set; }
            public bool RenderGridViewFlag { get; set; }
            public int ConfigResourcesSeq { get; set; }

            public MaintPageTypeEnum CurrentMaintenancePage { get; set; }

            public MaintenancePageContentTemplate(string userCtrlUrl, MaintPageTypeEnum maintArea)
            {
                this.UserCtrlUrl = userCtrlUrl;
                this.CurrentMaintenancePage = maintArea;
            }

            /// <summary>
            /// This constructor leaves UserCtrlUrl null. If ID is 0 or the resource is empty,
            /// neither branch in InstantiateIn applies and the tab renders empty.
            /// </summary>
            public MaintenancePageContentTemplate(string fullResource, int id, bool renderGridViewFlag, int configResourcesSeq)
            {
                this.FullResource = fullResource;
                this.ID = id;
                this.RenderGridViewFlag = renderGridViewFlag;
                this.ConfigResourcesSeq = configResourcesSeq;
            }

            public void InstantiateIn(Control container)
            {

                #region Renders the Maintenance Tab Page Contents
                Page page = (Page)HttpContext.Current.Handler;

                // Need to StopLoadingRefs to avoid errors when Tabs are expanded and loaded on the fly
                NavBarGroupTemplateContainer navbarGroupTemplateContainer = ((NavBarGroupTemplateContainer)container);
                // Collapsed tabs skip content loading unless they are site user forms under
                // ~/Site/. User forms must always render so their client panel script and callback
                // panel exist.
                if (navbarGroupTemplateContainer.Group.Expanded == false && !(ObjectX.IToString(this.UserCtrlUrl, string.Empty).Contains(@"~/Site/")))
                {
                    return;

                }

                if (page != null)
                {
                    try
                    {
                        // Tab header contents build on the fly from XML
                        if (ID > 0 && !string.IsNullOrEmpty(this.FullResource))
                        {
                            container.Controls.Add(PageMaintenanceManager.GetMaintenancePageControls(FullResource, ID, RenderGridViewFlag, true, ConfigResourcesSeq));
                        }
                        // Conventional tab ASCX based content loading
                        else if (this.UserCtrlUrl != null)
                        {
                            Control myControl;

                            // USER FORMS just now utilise a PlaceHolder ID wrap -so no control ID conflicts occur
                            if (UserCtrlUrl.Contains("~/Site/") && IsClientMaint())
                            {
                                myControl = VisualManager.HandleUserForms(ref page, navbarGroupTemplateContainer, CurrentMaintenancePage, UserCtrlUrl);
                            }
                            else
                            {
                                myControl = VisualManager.ReturnControlsWithCommonCheck(CurrentMaintenancePage, UserCtrlUrl);
                            }

                            if (myControl != null)
                            {
                                try
                                {
                                    // Each loaded control is wrapped in its own PlaceHolder before
                                    // it is added to the group container.
                                    PlaceHolder uxPlaceHolder = new PlaceHolder();
                                    uxPlaceHolder.Controls.Add(myControl);
                                    container.Controls.Add(uxPlaceHolder);
                                }
                                catch (Exception ie)
                                {
                                    throw ie;
                                }
                            }
                        }


                    }
                    catch (Exception ex)
                    {


                        // Any failure while building a tab is logged and shown inline as an error
                        // label. One broken tab therefore does not stop the rest of the page from
                        // rendering.
                        ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.ToString(), ex,
                            SessionManager.Model.UserID, HttpContext.Current.Request.UserAgent,
                            ((System.Web.UI.Page)HttpContext.Current.CurrentHandler).IsCallback);

                        StringBuilder sb = new StringBuilder();
                        sb.Append(ex.Message);
                        sb.Append("<br />");
                        // The stack trace is shown only when the debug configuration enables it.
                        // Otherwise only the message is shown.
                        if (SessionManager.Model.ConfigFileDebug.ShowExceptionStackTraceFlag)
                        {
                            sb.Append(ex.StackTrace);
                            sb.Append("<br />");
                        }

                        QUATAVIOLabel errLabel = new QUATAVIOLabel
                        {
                            CssClass = "error",
                            Text = sb.ToString().Replace(Environment.NewLine, "<br />")
                        };

                        container.Controls.Add(errLabel);
                    }





                }
                #endregion
            }
        }
        #endregion

        private class TagListTemplate : ITemplate
        {
            public void InstantiateIn(Control container)
            {
                if (container == null) return;
                if (container.Controls == null) return;
                Page page = HttpContext.Current.Handler as Page;
                if (page == null) return;
                container.Controls.Add(page.LoadControl("~/UserControlTag/UCtrlTagList.ascx"));
            }
        }



        #region Source: http://www.devexpress.com/Support/Center/Example/Details/E1343
        /// <summary>
        /// This merges vertically adjacent grid cells that hold equal values. It hooks two grid
        /// events in its constructor and keeps the run state in two dictionaries for the whole
        /// render, so it should be constructed before the grid renders its rows.
        /// </summary>
        public class ASPxGridViewCellMerger
        {
            ASPxGridView grid;
            /// <summary>
            /// When this is left null, every data column is considered for merging. When it is set,
            /// a column whose field name returns false is skipped.
            /// </summary>
            public Func<string, bool> OnCheckMergeColumn;
            /// <summary>
            /// This holds the anchor cell of the current run for each column, from the first row of
            /// a run until the run ends.
            /// </summary>
            Dictionary<GridViewDataColumn, TableCell> mergedCells = new Dictionary<GridViewDataColumn, TableCell>();
            /// <summary>
            /// This holds the row span gathered for each anchor cell. It is applied when that cell
            /// is prepared.
            /// </summary>
            Dictionary<TableCell, int> cellRowSpans = new Dictionary<TableCell, int>();


            public ASPxGridViewCellMerger(ASPxGridView grid)
            {
                this.grid = grid;
                Grid.HtmlRowCreated += new ASPxGridViewTableRowEventHandler(grid_HtmlRowCreated);
                Grid.HtmlDataCellPrepared += new ASPxGridViewTableDataCellEventHandler(grid_HtmlDataCellPrepared);
            }
            private void grid_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
            {
                // The "ci" attribute records the column's visible index. Once merged cells are
                // removed, position in the row no longer matches the column.
                e.Cell.Attributes.Add("ci", e.DataColumn.VisibleIndex.ToString());
                if (cellRowSpans.ContainsKey(e.Cell))
                {
                    // The row span is applied while the cell is prepared, using the count
                    // collected for that anchor cell.
                    e.Cell.RowSpan = cellRowSpans[e.Cell];
                }
            }
            private void grid_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
            {
                // Only data rows at the deepest level are merged. Group rows are skipped.
                if (Grid.GetRowLevel(e.VisibleIndex) != Grid.GroupCount) return;
                // Cells are walked from last to first because merging can remove a cell from the
                // row. Going backwards keeps the remaining indexes valid.
                for (int i = e.Row.Cells.Count - 1; i >= 0; i--)
                {
                    GridViewTableDataCell cell = e.Row.Cells[i] as GridViewTableDataCell;
                    if (cell != null)
                        MergeCells(cell.DataColumn, e.VisibleIndex, cell);
                }
            }
            void MergeCells(GridViewDataColumn column, int visibleIndex, TableCell cell)
            {
                if (OnCheckMergeColumn != null && !OnCheckMergeColumn(column.FieldName)) return;
                bool isNextRowHasSameData = IsNextRowHasSameData(column, visibleIndex);
                // The first cell of a run of equal values is kept as the anchor for that column.
                if (isNextRowHasSameData && !mergedCells.ContainsKey(column))
                    mergedCells[column] = cell;

                // A cell equal to the one above it is removed, and the anchor's row span grows.
                // For three equal rows the span goes 1, then 2, then 3.
                if (IsPrevRowHasSameData(column, visibleIndex))
                {
                    ((TableRow)cell.Parent).Cells.Remove(cell);

                    if (mergedCells.ContainsKey(column))
                    {
                        TableCell mergedCell = mergedCells[column];
                        if (!cellRowSpans.ContainsKey(mergedCell))
                        {
                            cellRowSpans[mergedCell] = 1;
                        }
                        cellRowSpans[mergedCell] = cellRowSpans[mergedCell] + 1;
                    }
                }

                // The run ends when the next row differs, so the next equal value starts a new
                // anchor.
                if (!isNextRowHasSameData) mergedCells.Remove(column);
            }
            /// <summary>
            /// The last visible row has no next row, so it never starts a merge downward.
            /// </summary>
            bool IsNextRowHasSameData(GridViewDataColumn column, int visibleIndex)
            {
                if (visibleIndex >= Grid.VisibleRowCount - 1)
                    return false;
                return IsSameData(column.FieldName, visibleIndex, visibleIndex + 1);
            }
            bool IsPrevRowHasSameData(GridViewDataColumn column, int visibleIndex)
            {
                // Merging stops at the page's first visible row. The first row on a page never
                // merges upward.
                if (visibleIndex <= Grid.VisibleStartIndex)
                    return false;
                return IsSameData(column.FieldName, visibleIndex, visibleIndex - 1);
            }
            /// <summary>
            /// Values are compared with object.Equals. For example, two rows holding "Maths" merge,
            /// while "Maths" and "maths" do not, and two null values count as equal. A group row at
            /// the other index blocks the merge.
            /// </summary>
            bool IsSameData(string fieldName, int visibleIndex1, int visibleIndex2)
            {
                if (Grid.GetRowLevel(visibleIndex2) != Grid.GroupCount) return false;
                return object.Equals(Grid.GetRowValues(visibleIndex1, fieldName)
                    , Grid.GetRowValues(visibleIndex2, fieldName));
            }
            public ASPxGridView Grid
            {
                get { return grid; }
            }
        }
        #endregion

        /// <summary>
        /// This reads the maintenance postback setting from configuration and returns false when
        /// the setting is absent.
        /// </summary>
        public static bool EnforcePostbackFlag()
        {
            return ConfigManager.GetConfigValue("PelnoVio|Maint|EnforcePostbackFlag", false);

        }

        /// <summary>
        /// Only these six page types use the client-side panel model: expanded tabs, toolbar icons
        /// and user-form callback panels. Class and learning area maintenance are excluded.
        /// </summary>
        public static bool IsClientMaint()
        {
            return CurrentMaintPageEnum()
                .IIsIn(new MaintPageTypeEnum[] {
                    MaintPageTypeEnum.StudentMaint,
                    MaintPageTypeEnum.CommunityMaint,
                    MaintPageTypeEnum.StaffMaint,
                    MaintPageTypeEnum.EventsMaint,
                    MaintPageTypeEnum.SportsCoCurricularMaint,
                    MaintPageTypeEnum.ExcursionMaint
                });
        }

        /// <summary>
        /// NotMaintenace is pinned to -1, so StudentMaint is 0 and the rest count up from there.
        /// Inserting a member in the middle shifts every later value.
        /// </summary>
        public enum MaintPageTypeEnum
        {
            NotMaintenace = -1,
            StudentMaint,
            ClassMaint,
            StaffMaint,
            CourseMaint,
            LearningAreaMaint,
            SubjectAssessmentAreaMaint,
            GeneralLedgerMaint,
            ExternalTestsMaint,
            CommunityMaint,
            ExternalTestsResults,
            SportsCoCurricularMaint,
            EventsMaint,
            ExcursionMaint,
            /// <summary>
            /// StaffKiosk is mapped from kiosk.aspx but is not among the client maintenance types.
            /// </summary>
            StaffKiosk
        }
    }
}
