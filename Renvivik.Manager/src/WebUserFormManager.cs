/*
 * Manages user forms stored as database rows that hold markup and code-behind source, and writes
 * them out as .ascx and .ascx.cs files under a web folder. Query, add, update and delete calls are
 * forwarded to DataAccessManager, while template text and feature flags come from ConfigManager.
 * File paths are built from a control name (resource code followed by sequence number) inside a
 * directory that includes the tenant code when the session model is multi-tenant, so the file
 * methods need SessionManager.Model and a current HTTP request. SaveUserControl loads rows, builds
 * control names and writes both files; DeleteUserControl removes them by name.
 */
using Renvivik.Database;
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Renvivik.Manager
{
    public static class WebUserFormManager
    {

        /// <summary>
        /// Return the Directory where the controls will be stored.
        /// </summary>
        public static string WebUserFormDirectory
        {
            // Evaluated on every access from the current session model, so the result can differ
            // between sessions; with tenant code ABC it yields ~/Site/ABC/UserForm/.
            // GetMarkupFileName builds the same prefix separately, so both must change together.
            get
            {
                if (SessionManager.Model.MultiTenantApplicationFlag)
                {
                    return string.Format(@"~/Site/{0}/UserForm/", SessionManager.Model.TenantCode);
                }
                return @"~/Site/UserForm/";
            }
        }

        public static DataTable GetMasterConfigResourceDataTable()
        {
            // Shorthand for no module filter (empty string) with the blank row included.
            return GetMasterConfigResourceDataTable("", true);
        }

        public static DataTable GetMasterConfigResourceDataTable(bool includeBlankRow)
        {
            return GetMasterConfigResourceDataTable("", includeBlankRow);
        }

        public static DataTable GetMasterConfigResourceDataTable(string moduleFilter, bool includeBlankRow)
        {
            return DataAccessManager.GetMasterConfigResourceDataTable(moduleFilter, includeBlankRow);
        }

        public static DataTable GetUserFormDataTableByMasterResource1(string aMasterResource1)
        {
            return GetUserFormDataTable(null, null, aMasterResource1);
        }

        public static DataTable GetUserFormDataTable()
        {
            return GetUserFormDataTable(null, null, null);
        }

        public static DataTable GetUserFormDataTable(int aConfigResourcesSeq)
        {
            // Looks up a single form by sequence number but also passes the fixed master resource
            // value ComPortuserForm, so a form stored under another master resource is not
            // returned here; SaveUserControl(int) depends on this overload.
            return GetUserFormDataTable(aConfigResourcesSeq, null, "ComPortuserForm");
        }

        public static DataTable GetUserFormDataTable(string aResource1, string aMasterResource1)
        {
            // Calls the data layer directly with a null sequence, matching what the private
            // overload would do.
            return DataAccessManager.GetUserFormDataTable(null, aResource1, aMasterResource1);
        }

        /// <summary>
        /// Central overload; null arguments are passed on unchanged to DataAccessManager.
        /// </summary>
        private static DataTable GetUserFormDataTable(int? aConfigResourcesSeq, string aResource1, string aMasterResource1)
        {
            return DataAccessManager.GetUserFormDataTable(aConfigResourcesSeq, aResource1, aMasterResource1);
        }

        public static DataTable GetCommunityPortalTopLevelMenuItems()
        {
            return DataAccessManager.GetCommunityPortalTopLevelMenuItems();
        }



        #region Helper Methods

        /// <summary>
        /// Despite the name, returns a DataTable with one row per member of
        /// ApplicationUserFromResource, TextValue and DataValue both set to the member name, e.g.
        /// PelnoVio/PelnoVio then CommunityPortal/CommunityPortal, in underlying-value order.
        /// </summary>
        public static DataTable ApplicationUserFromResourceEnumAsDataSet()
        {
            DataTable retVal = new DataTable("ApplicationUserFromResource");
            DataRow drNew;

            DataColumn dcTextValue = new DataColumn("TextValue");
            DataColumn dcDataValue = new DataColumn("DataValue");

            retVal.Columns.Add(dcTextValue);
            retVal.Columns.Add(dcDataValue);

            foreach (ApplicationUserFromResource item in Enum.GetValues(typeof(ApplicationUserFromResource)))
            {
                drNew = retVal.NewRow();
                drNew["TextValue"] = item.ToString();
                drNew["DataValue"] = item.ToString();
                retVal.Rows.Add(drNew);
            }

            return retVal;
        }

        /// <summary>
        /// Matches the enum name ignoring case by lowering both sides with the current culture:
        /// communityportal gives CommunityPortal, while an unmatched string such as Mobile falls
        /// back to PelnoVio. A null appString throws NullReferenceException at the ToLower call.
        /// </summary>
        public static ApplicationUserFromResource AppStringToAppFromResource(string appString)
        {
            foreach (ApplicationUserFromResource item in Enum.GetValues(typeof(ApplicationUserFromResource)))
            {
                if (item.ToString().ToLower() == appString.ToLower())
                {
                    return item;
                }
            }

            return ApplicationUserFromResource.PelnoVio;
        }


        /// <summary>
        /// Each of these three flags passes false as the fallback, so the feature stays off unless
        /// its key is configured.
        /// </summary>
        public static bool CommunityPortalUserFormsEnabled()
        {
            return ConfigManager.GetConfigValue<bool>("CommunityPortal|UserForms|Enabled", false);
        }

        public static bool CommunityPortalUserFormsAsMenuItemsEnabled()
        {
            return ConfigManager.GetConfigValue<bool>("CommunityPortal|UserForms|AsMenuItems|Enabled", false);
        }

        public static bool CommunityPortalUserFormsAEnbeddedhtmlEnabled()
        {
            return ConfigManager.GetConfigValue<bool>("CommunityPortal|UserForms|Embedded|Enabled", false);
        }


        #endregion

        public static int AddUserForm(string aResource1, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
        {
            return DataAccessManager.AddUserForm(aResource1, aDescription, aUserFormSourceCodeInterface, aUserFormSourceCodeProcess, aMasterResource1);
        }

        /// <summary>
        /// Takes three resource values instead of one; like the other add, update and delete
        /// methods it only forwards to DataAccessManager and never touches files, so
        /// SaveUserControl or DeleteUserControl must be called separately to keep disk in sync.
        /// </summary>
        public static int AddPortalUserForm(string resource1, string resource2, string resource3, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
        {
            return DataAccessManager.AddPortalUserForm(resource1, resource2, resource3, aDescription, aUserFormSourceCodeInterface, aUserFormSourceCodeProcess, aMasterResource1);
        }

        public static void UpdatePortalUserForm(int aConfigResourcesSeq, string Resource1, string Resource2, string Resource3, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
        {
            DataAccessManager.UpdatePortalUserForm(aConfigResourcesSeq, Resource1, Resource2, Resource3, aDescription, aUserFormSourceCodeInterface, aUserFormSourceCodeProcess, aMasterResource1);
        }

        public static void UpdateUserForm(int aConfigResourcesSeq, string aResource1, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
        {
            DataAccessManager.UpdateUserForm(aConfigResourcesSeq, aResource1, aDescription, aUserFormSourceCodeInterface, aUserFormSourceCodeProcess, aMasterResource1);
        }

        public static void DeleteUserForm(int aConfigResourcesSeq)
        {
            DataAccessManager.DeleteUserForm(aConfigResourcesSeq);
        }

        public static string GetDefaultMarkup()
        {
            // Uses the non-generic GetConfigValue and converts its result with ToString; a missing
            // key gives an empty template.
            return ConfigManager.GetConfigValue("PelnoVio|WebUserForm|Template|InterfaceCode", "").ToString();
        }

        public static string GetDefaultCodeBehind()
        {
            return ConfigManager.GetConfigValue("PelnoVio|WebUserForm|Template|CodeBehind", "").ToString();
        }


        public static string GetCommunityPortalDefaultMarkup()
        {
            StringBuilder sb = new StringBuilder();
            // Two separate config keys are concatenated, each followed by a line break; when a key
            // is missing, its fallback error text ends up inside the returned markup instead of
            // raising an exception.
            string interfaceCode01 = ConfigManager.GetConfigValue("CommunityPortal|UserForms|Template|InterfaceCode01", "Error could not locate InterfaceCode.").ToString();
            sb.AppendLine(interfaceCode01);
            string interfaceCode02 = ConfigManager.GetConfigValue("CommunityPortal|UserForms|Template|InterfaceCode02", "Error could not locate InterfaceCode.").ToString();
            sb.AppendLine(interfaceCode02);
            return sb.ToString();
        }

        public static string GetCommunityPortalDefaultCodeBehind()
        {
            // Falls back to an error text rather than an empty string, unlike
            // GetDefaultCodeBehind.
            return ConfigManager.GetConfigValue("CommunityPortal|UserForms|Template|CodeBehind", "Error could not locate CodeBehind.").ToString();
        }


        public static string GenerateControlName(int configResourcesSeq, string code)
        {
            // Resource code followed by sequence with no separator: code Survey and sequence 42
            // give Survey42; a null code yields just 42.
            return string.Format("{0}{1}", code, configResourcesSeq.ToString());
        }


        public static string GetMarkupFileName(int configResourcesSeq, string code)
        {
            // Repeats the tenant rule of WebUserFormDirectory; for Survey42 without tenancy the
            // result is ~/Site/UserForm/Survey42.ascx.
            if (SessionManager.Model.MultiTenantApplicationFlag)
            {
                return string.Format(@"~/Site/{0}/UserForm/{1}.ascx", SessionManager.Model.TenantCode, GenerateControlName(configResourcesSeq, code));
            }
            return string.Format(@"~/Site/UserForm/{0}.ascx", GenerateControlName(configResourcesSeq, code));
        }

        public static string GetCodeBehindFileName(int configResourcesSeq, string code)
        {
            // Appends .cs to the whole markup path, giving Survey42.ascx.cs, the same name
            // SaveUserControl and DeleteUserControl use for the code-behind.
            return string.Format("{0}.cs", GetMarkupFileName(configResourcesSeq, code));
        }

        /// <summary>
        /// This is specialised method whereby a sql statement can be submitted external from the pelnovio product and execute. This should only be used to 
        /// update the database from a component from external such as a user form or other third party software.
        /// Basically if third party application has t update anything it will call this method.
        /// 
        /// An example of valid call would be: update Config set cSetting = 'new value' where cKey = 'IP|EmergencyConsent'
        /// </summary>
        /// <param name="sql"></param>
        public static void ExecuteNonQuery(string sql)
        {
            // Runs the given text as a non-query through the data layer; nothing is returned, so
            // callers get no affected-row count from here.
            DataAccessManager.RunGeneralNonQuery(sql, true);
        }


        /// <summary>
        /// This is specialised method whereby a sql statement can be submitted external from the pelnovio product and execute. This should only be used to 
        /// query the database from a component from external such as a user form or other third party software.
        /// 
        /// Basically if third party application has to query any data it will call this method.
        /// 
        /// Returns the ConfigResourcesSeq column of the first row, or 0 when no row is returned.
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static int ExecuteQuery(string sql)
        {
            // Only the first row's ConfigResourcesSeq is read; other rows and columns are ignored.
            // A missing column throws ArgumentException, and a DBNull or non-int value throws
            // InvalidCastException at the cast.
            DataTable dt = DataAccessManager.RunGeneralQuery(sql, true);
            int result = 0;
            if (dt.Rows.Count > 0)
            {
                result = (int)dt.Rows[0]["ConfigResourcesSeq"];
            }
            return result;
        }


        /// <summary>
        /// save All controls to the file system
        /// </summary>
        public static void SaveUserControl()
        {
            // Regenerates files for every form row returned with no filters. Each cast needs a
            // non-null value, so a DBNull in any of these columns stops the loop with an
            // InvalidCastException, leaving files already written for earlier rows.
            DataTable dt = GetUserFormDataTable();
            foreach (DataRow dr in dt.Rows)
            {
                SaveUserControl(GenerateControlName((int)dr["ConfigResourcesSeq"], (string)dr["Resource1"]), (string)dr["UserFormSourceCodeInterface"],
                    (string)dr["UserFormSourceCodeProcess"]);
            }
        }

        /// <summary>
        /// Save a specific User Control to the file system.
        /// </summary>
        /// <param name="aConfigResourceSeq"></param>
        public static void SaveUserControl(int aConfigResourceSeq)
        {
            DataTable dt = GetUserFormDataTable(aConfigResourceSeq);
            // When the sequence matches no row (including the fixed master resource filter),
            // nothing is written and no error is raised.
            if (dt.Rows.Count > 0)
            {
                SaveUserControl(GenerateControlName(aConfigResourceSeq, (string)dt.Rows[0]["Resource1"]),
                    (string)dt.Rows[0]["UserFormSourceCodeInterface"], (string)dt.Rows[0]["UserFormSourceCodeProcess"]);
            }
        }

        public static void SaveUserControl(string controlName, string markup, string codeBehind)
        {
            // Virtual ~ paths are resolved to physical paths via the current request, so this only
            // works while HttpContext.Current is set; outside a request it throws
            // NullReferenceException.
            string directoryPath = WebUserFormDirectory;
            string markupFilePath = string.Format("{0}{1}.ascx", WebUserFormDirectory, controlName);

            string file = System.Web.HttpContext.Current.Server.MapPath(markupFilePath);
            string fileCodeBehind = System.Web.HttpContext.Current.Server.MapPath(string.Format("{0}.cs", markupFilePath));

            StreamWriter streamFileWriter = null;
            // StreamWriter does not create missing folders, so the directory is created first;
            // CreateDirectory also builds any missing parent folders.
            if (!Directory.Exists(System.Web.HttpContext.Current.Server.MapPath(directoryPath)))
            {
                Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath(directoryPath));
            }
            try
            {
                // Overwrites any existing file of the same name; the finally block closes the
                // writer even if Write fails, releasing the file handle.
                streamFileWriter = new System.IO.StreamWriter(file);
                streamFileWriter.Write(markup);
            }
            finally
            {
                if (streamFileWriter != null)
                {
                    streamFileWriter.Close();
                }
            }
            // The code-behind is written only after the markup succeeds; if this part fails, the
            // new markup file is left on disk beside an old or absent code-behind.
            StreamWriter streamFileWriterCodeBehind = null;
            try
            {
                streamFileWriterCodeBehind = new System.IO.StreamWriter(fileCodeBehind);
                streamFileWriterCodeBehind.Write(codeBehind);
            }
            finally
            {
                if (streamFileWriterCodeBehind != null)
                {
                    streamFileWriterCodeBehind.Close();
                }
            }
        }

        public static void DeleteUserControl(string controlName)
        {
            //remove control markup
            string markupFilePath = string.Format("{0}{1}.ascx", WebUserFormDirectory, controlName);
            // Each file is deleted only if present, so removing a control never written to disk
            // does nothing. These paths must match the ones built in SaveUserControl.
            string file = System.Web.HttpContext.Current.Server.MapPath(markupFilePath);
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }
            //remove control code behind 
            string fileCodeBehind = System.Web.HttpContext.Current.Server.MapPath(string.Format("{0}.cs", markupFilePath));
            if (System.IO.File.Exists(fileCodeBehind))
            {
                System.IO.File.Delete(fileCodeBehind);
            }
        }

        public static void RemovePortalUserFormConfigKeyMenuValues(string KeyFiveSeqID)
        {
            DataAccessManager.RemovePortalUserFormConfigKeyMenuValues(KeyFiveSeqID);
        }


        #region Enum

        /// <summary>
        /// Nested in the static class, so outside code names it
        /// WebUserFormManager.ApplicationUserFromResource. PelnoVio is the fallback in
        /// AppStringToAppFromResource, and any new member becomes a row of
        /// ApplicationUserFromResourceEnumAsDataSet.
        /// </summary>
        public enum ApplicationUserFromResource
        {
            PelnoVio,
            CommunityPortal
        }

        #endregion


    }

}
