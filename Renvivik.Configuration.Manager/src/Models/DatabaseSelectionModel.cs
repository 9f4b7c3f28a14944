/*
 * Holds the chosen server, database and tenant code together with eleven user name and password
 * pairs, one per application or service account, as plain settable properties with no checks.
 * Three pairs name their password PasswordEncrypted; nothing in this class encrypts or decrypts.
 */
namespace Renvivik.Configuration.Manager.Models
{
    public class DatabaseSelectionModel
    {
        /// <summary>
        /// The three Selected… values describe the target; every other property belongs to a
        /// user-name/password pair, such as CoreAPIUserName with CoreAPIPassword.
        /// </summary>
        public string SelectedServerName { get; set; }
        public string SelectedDatabaseName { get; set; }
        public string SelectedTenantCode { get; set; }


        public string PortalUserName { get; set; }
        public string PortalPasswordEncrypted { get; set; }

        public string CoreAPIUserName { get; set; }
        public string CoreAPIPassword { get; set; }

        public string UserFormSimpleUserName { get; set; }
        public string UserFormSimplePassword { get; set; }

        public string WebServiceUserName { get; set; }
        public string WebServicePassword { get; set; }


        public string SynAPIUserName { get; set; }
        public string SynAPIPassword { get; set; }

        public string SADTDatabaseUserName { get; set; }
        public string SADTDatabasePassword { get; set; }


        public string SIFUsername { get; set; }
        public string SIFPassword { get; set; }

        public string StudyPeriodUserName { get; set; }
        public string StudyPeriodPassword { get; set; }

        public string OverrideUserName { get; set; }
        public string OverridePasswordEncrypted { get; set; }


        public string ServiceSuiteUserName { get; set; }
        public string ServiceSuitePassword { get; set; }

        public string RenvivikUserName { get; set; }
        public string RenvivikPasswordEncrypted { get; set; }
    }
}
