using System;
using System.Data.SqlClient;
using System.Web;
using Renvivik.Common;
using Renvivik.Interface;

namespace Renvivik.Model
{
    /// <summary>
    /// User Security Properties
    /// </summary>
    public class ConnectionProperties : IConnectionProperties
    {
        /// <summary>
        /// Login User Name
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Login User Password
        /// </summary>
        public string UserPassword { get; set; }
        /// <summary>
        /// Is Authentication mode Windows or SQL
        /// </summary>
        public bool WindowsAuthenticationFlag { get; set; }
		
		#region swap DatabaseServer to common FinanceDatabaseServer
		/// <summary>
		/// Backing field shared by DatabaseServer and FinanceDatabaseServer, so setting either one
		/// changes both.
		/// </summary>
		private string _DatabaseServer = "";
        /// <summary>
        /// Named Server
        /// </summary>
		public string DatabaseServer
        {
            get { return _DatabaseServer; }
            set { _DatabaseServer = value; }
        }
		#endregion
		
		/// <summary>
		/// Backing field shared by DatabaseName and FinanceDatabaseName; writing the finance name
		/// also changes the main database name and SingleDatabaseFlag.
		/// </summary>
		private string _DatabaseName = "";
        /// <summary>
        /// Named Database eg "Renvivik350" "RenvivikV4" "Renvivik350_QA" etc.
        /// </summary>
        public string DatabaseName { get { return _DatabaseName; } set { _DatabaseName = value; } }
        /// <summary>
        /// Numerical representation of UserID
        /// </summary>
        public int UserID { get; set; }
        /// <summary>
        /// Login Name 
        /// </summary>
        public string LoginName { get; set; }
        /// <summary>
        /// The default Command Timeout Length in Seconds set in Renvivik.Config
        /// </summary>
        public int CommandTimeoutSeconds { get; set; }
        /// <summary>
        /// Named Media Database Server
        /// </summary>
        public string MediaDatabaseServer { get; set; }
        /// <summary>
        /// Named Database eg. "Renvivik_Media"
        /// </summary>
        public string MediaDatabaseName { get; set; }

        /// <summary>
        /// From <see cref="RenvivikApplicationModel"/>
        /// </summary>
        public string AuthenticationMode { get; set; }
        /// <summary>
        /// From <see cref="RenvivikApplicationModel"/>
        /// </summary>
        public RenvivikCommon.QUATAVIOApplication QUATAVIOApplication { get; set; }

         
         /// <summary>
        /// eg:@"renvivik" => single database else false
        /// </summary>
        public bool SingleDatabaseFlag
        {
            get
            {
                // Case-insensitive prefix test, so "Renvivik350" and "RENVIVIK_QA" both give true;
                // null, empty or whitespace names give false without calling StartsWith.
                return !string.IsNullOrWhiteSpace(DatabaseName) && DatabaseName.StartsWith("renvivik", StringComparison.OrdinalIgnoreCase);
            }
        }

        #region  Multi-Tenancy/Finance authentication parameter s

        /// <summary>
        /// Database owner/schema for Finance schema
        /// </summary>
        public string DatabaseSchemaFinance { get; set; }
        /// <summary>
        /// Required if and only if  when <see cref="MultiTenantApplicationFlag"/> is true
        /// </summary>
        public bool MultiTenantApplicationFlag { get; set; }
        /// <summary>
        /// Multi-Tenant Code
        /// A multi-tenant application is one where each customer (or tenant) has separate access to its own subset of 
        /// the data that the application can read and write. As part of every request made by any given customer, 
        /// it is important to restrict that customer's access to only the subset of the database which they 
        /// are entitled to see. To do that, it must be possible to reliably identify the customer that is 
        /// making the request such that it can be securely authenticated against. So, in Renvivik if you are using a 
        /// Multi-Tenancy database then the <see cref="sp_Get_..."/> stored procedures that require a <see cref="TenantCode"/>
        /// generally used the <see cref="UserID"/> and/or <see cref="LoginName"/> to search the database set the User's Logged
        /// contexted information for each Tenant.
        /// For example a Sharepoint/Cloud App that is using a User table remotely to the Account Database of Renvivik and therefore 
        /// when the app logs in the standard Renvivik way. Then, authentication for the TenantCode is accomplished server side automatically.
        /// </summary>
        /// <remarks>
        /// <example>
        /// Renvivik only checks Tenants when the <see cref="MultiTenantApplicationFlag"/> is true and the <see cref="DatabaseServer"/> is accessible
        /// via the TenantCode
        /// </example>
        /// </remarks>
        public string TenantCode { get; set; }
        #endregion



        /// <summary>
        /// Only populated for Finance read only, when it is known that the data is only being sent to the FinanceInterface
        /// </summary>
        public string FinanceDatabaseServer { get { return _DatabaseServer; } set { _DatabaseServer = value; } }
        /// <summary>
        /// Only populated for Finance read only, when it is known that the data is only being sent to the FinanceInterface
        /// </summary>
        public string FinanceDatabaseName { get { return _DatabaseName; } set { _DatabaseName = value; } }
        /// <summary>
        ///construct from <see cref="QUATAVIOApplication"/> and <see cref="UserName"/>WorkstationId
        /// </summary>
        public string WorkStationID { get { return RenvivikCommon.ConstructWorkstationId(QUATAVIOApplication.ToString(),UserName); } }
        /// <summary>
        /// Same as Memberwise Clone
        /// </summary>
        /// <returns>Makes a copy of the ConnectionProperties class</returns>
        public ConnectionProperties Clone()
        {
            // Shallow copy: strings and value fields are duplicated, and changing a property on
            // the clone does not affect the original; any reference-type members would still be
            // shared.
            return (ConnectionProperties)MemberwiseClone();
        }
    }
}
