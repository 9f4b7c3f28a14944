/*
 * Turns user forms stored in the database into ASP.NET user controls on disk: form rows are read
 * through SynComPortDataAccessManager, and each row's interface markup and process code are
 * written as a .ascx file and its .ascx.cs partner under a shared or per-tenant folder, after any
 * existing files are copied to timestamped backups. Queries, stored procedures and connection
 * strings pass straight through to the data access layer. All disk work needs a current
 * HttpContext, since paths are resolved with Server.MapPath.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Renvivik.Database;
using System.Data;
using Renvivik.Manager;
using System.IO;
using Renvivik.Common;


namespace Renvivik.CalnoNor.Manager
{
    public class UserFormsManager
    {
        /// <summary>
        /// With MultiTenantFlag set and a tenant code of "ABC", the result is
        /// "~/Site/ABC/UserForm/"; otherwise all forms share "~/Site/UserForm/". It is re-read from
        /// the session model on each access.
        /// </summary>
        public static string WebUserFormDirectory
        {
            get
            {
                string webUserFormDirectory = @"~/Site/UserForm/";

                // if we're multi tenant then we need a break out Site/Tenant/
                if (SynComPortSessionManager.Model.MultiTenantFlag)
                {
                    webUserFormDirectory = $"~/Site/{SynComPortSessionManager.Model.TenantCode}/UserForm/";

                }
                return webUserFormDirectory;
            }
        }

        #region UserForms
        public static DataTable ReturnUserFormDataRow(int configResourcesSeq)
        {
            return SynComPortDataAccessManager.GetUserFormDataTable(configResourcesSeq, "", "ComPortuserForm");
        }

        public static DataTable ReturnUserFormDataTable()
        {
            return SynComPortDataAccessManager.GetCommunityPortalUserForms();
        }

        /// <summary>
        /// Code and sequence are joined with no separator, so code "Enrol" and sequence 12 give
        /// "Enrol12.ascx" in the form directory.
        /// </summary>
        public static string GenerateUserControlFilePath(int configResourcesSeq, string code)
        {
            return $"{WebUserFormDirectory}{code + configResourcesSeq}.ascx";
        }

        /// <summary>
        /// Regenerates every form the portal query returns; the three string columns must hold
        /// text, or the casts throw and the loop stops part way.
        /// </summary>
        public static void SaveUserControl()
        {
            DataTable dataTable = SynComPortDataAccessManager.GetCommunityPortalUserForms();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                string code = WebUserFormManager.GenerateControlName((int)dataRow["ConfigResourcesSeq"]
                                                                    , (string)dataRow["Resource1"]);

                SaveUserControl(code, (string)dataRow["UserFormSourceCodeInterface"], (string)dataRow["UserFormSourceCodeProcess"]);
            }
        }

        /// <summary>
        /// Only the first returned row is used; with no rows nothing is written.
        /// </summary>
        public static void SaveUserControl(int configResourcesSeq)
        {

            DataTable dataTable = SynComPortDataAccessManager.GetUserFormDataTable(configResourcesSeq, "", "ComPortuserForm");
            if (dataTable.Rows.Count > 0)
            {
                string code = WebUserFormManager.GenerateControlName(configResourcesSeq
                                                                     , (string)dataTable.Rows[0]["Resource1"]);
                SaveUserControl(code, (string)dataTable.Rows[0]["UserFormSourceCodeInterface"], (string)dataTable.Rows[0]["UserFormSourceCodeProcess"]);
            }
        }

        public static string ConnectionString
        {
            get
            {
                return SynComPortDataAccessManager.UserFromsReturnConnectionString;
            }
        }

        public static string ReturnUserFromsConnectionString(RenvivikCommon.DatabaseType dbType)
        {
            return SynComPortDataAccessManager.ReturnUserFromsConnectionString(dbType);
        }

        #endregion
        #region RUN Queries
        public static DataTable RunGeneralQuery(string aSQLQuery, System.Collections.Generic.Dictionary<string, object> paramInputValuePairs)
        {
            return SynComPortDataAccessManager.RunGeneralQuery(aSQLQuery, paramInputValuePairs);
        }
        #endregion

        #region RUN Procedures

        public static DataTable RunStoredProc(string aProcName, System.Collections.Generic.Dictionary<string, object> aParamInputValuePairs, bool aReturnDataTable)
        {
            return SynComPortDataAccessManager.RunStoredProc(aProcName, aParamInputValuePairs, aReturnDataTable);
        }
        #endregion

        #region private methods

        public static void SaveUserControl(String controlName, String markup, String codeBehind)
        {
            String path = UserFormsManager.WebUserFormDirectory + $"{@controlName}.ascx";
            string pathMarkup = HttpContext.Current.Server.MapPath(path);
            string pathCodeBehind = HttpContext.Current.Server.MapPath(path + ".cs");

            
            // Backup old versions
            if (File.Exists(pathMarkup))
            {
                FileInfo fi = new FileInfo(pathMarkup);
                // Spaces and colons in the stamp become dots, so at 02:05 the suffix is
                // "_backup.<yyyyMMdd>.02.05.bak", and "Form.ascx" is copied to
                // "Form_backup.<yyyyMMdd>.02.05.bak".
                string newExtension = $"_backup.{DateTime.Now.ToString("yyyyMMdd hh:mm")}.bak".Replace("/", ".").Replace(":", ".").Replace(" ", ".");
                string newFileName = pathMarkup.Replace(fi.Extension, newExtension);
                // Overwrite is allowed, so a second save within the same minute replaces that
                // minute's backup.
                fi.CopyTo(newFileName, true);
                fi = null;
            }

            if (File.Exists(pathCodeBehind))
            {
                FileInfo fi = new FileInfo(pathCodeBehind);
                string newExtension = $"_backup.{DateTime.Now.ToString("yyyyMMdd hh:mm")}.bak".Replace("/", ".").Replace(":", ".").Replace(" ", ".");
                // Here the replaced extension is ".cs", so "Form.ascx.cs" is backed up as
                // "Form.ascx_backup.<stamp>.bak", distinct from the markup backup.
                string newFileName = pathCodeBehind.Replace(fi.Extension, newExtension);
                fi.CopyTo(newFileName, true);
                fi = null;
            }


            // Write new file versions
            StreamWriter streamWriter = null;
            // The folder is created before writing because StreamWriter does not create missing
            // directories; the backup steps above need no folder, since File.Exists is false when
            // it is absent.
            if (!Directory.Exists(HttpContext.Current.Server.MapPath(UserFormsManager.WebUserFormDirectory)))
            {
                Directory.CreateDirectory(HttpContext.Current.Server.MapPath(UserFormsManager.WebUserFormDirectory));
            }
            try
            {
                // Opening a StreamWriter on a path truncates any existing file, so the new markup
                // fully replaces the old; the finally blocks close each writer even if Write
                // throws.
                streamWriter = new StreamWriter(pathMarkup);
                streamWriter.Write(markup);
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }

            streamWriter = null;
            try
            {
                // Written after the markup, so a failure here leaves the markup already replaced
                // while the code-behind may be old or partly written; the backups hold the
                // previous pair.
                streamWriter = new StreamWriter(pathCodeBehind);
                streamWriter.Write(codeBehind);
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }

        }
        public static string RunUserProcWithParams(
            string userPocName, 
            Dictionary<string, object> ParamInputValuePairs)
        {
			return SynComPortDataAccessManager.RunUserProcWithParams(userPocName,ParamInputValuePairs);

		}
		#endregion


		#region user form maintenance
		public static string GetUserFromControlPath(string userFormPath) {
            return HttpContext.Current.Server.MapPath(userFormPath);
        }

        /// <summary>
        /// controlName is set to the mapped physical path whether or not the file exists, so
        /// callers get the path either way.
        /// </summary>
        public static bool UserFromExists(string userFormName, ref string controlName) {
            controlName = HttpContext.Current.Server.MapPath(userFormName);
            return File.Exists(controlName);
        }
        #endregion

    }
}
