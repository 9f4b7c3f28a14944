/*
 * Groups settings for a suite of services: database connection and authentication, proxy
 * credentials, thread timing, and options for Crystal reporting, notifications, the scheduler,
 * SIF, document management, VSN, message media pulling and payroll gateway processing. Nearly
 * every member is a plain property. The only computed one is UserPasswordDecrypted, which derives
 * the plain password from UserPassword each time it is read. The class ends with the location of
 * the configuration file.
 */
using Renvivik.Utilities;
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model.ServiceSuite
{

	public class ServiceSettingsModel
	{

		public string DatabaseServer { get; set; }

		public string DatabaseName { get; set; }


		public string UserName { get; set; }


		/// <summary>
		/// UserPassword holds the encrypted form; read UserPasswordDecrypted for the plain value.
		/// </summary>
		public string UserPassword { get; set; }

		/// <summary>
		/// The plain value is never stored. Each read calls RenvivikEncryptUtils.SynDecrypt on the
		/// current UserPassword with a fixed key, so a new UserPassword changes the next result.
		/// </summary>
		public string UserPasswordDecrypted { get { return RenvivikEncryptUtils.SynDecrypt(UserPassword, "{ENCRYPTION-KEY-PLACEHOLDER}"); } }

		public bool WindowsAuthenticationFlag { get; set; }


		public int CommandTimeoutSeconds { get; set; }


		public bool MultiTenantApplicationFlag { get; set; }

		public string AuthenticationMode { get; set; }

		public bool SingleDatabaseFlag { get; set; }


		public string ProxyUserName { get; set; }


		public string ProxyPassword { get; set; }


		public string ProxyURL { get; set; }


		public int ThreadSleepSeconds { get; set; }


		public int ThreadWaitTimeoutSeconds { get; set; }


		public string PoolerThreadName { get; set; }


		public string SynServiceCrystalWorkFolder { get; set; }



		public bool SynServiceCrystalWorkFolderClearWhenDone { get; set; }



		public string SynServiceCrystalReportsPath { get; set; }



		public bool SynServiceCrystalOverrideUserCredentials { get; set; }


		public string SynServiceCrystalReportUserName { get; set; }


		public string SynServiceCrystalReportPassword { get; set; }


		public bool SynServiceCrystalEmailAnonymous { get; set; }


		public string SynServiceCrystalEmailUserName { get; set; }


		public string SynServiceCrystalEmailPassword { get; set; }


		public string SynServiceCrystalEmailUserAddress { get; set; }


		public string SynServiceCrystalEmailUserFrom { get; set; }


		/// <summary>
		/// This and the other module enable flags are ints, while settings such as
		/// SynServiceCrystalEnabledTLS13 are bool. A caller must compare them with a number, not
		/// test them as booleans.
		/// </summary>
		public int SynServiceCrystalEnabledFlag { get; set; }


		public bool SynServiceCrystalEnabledTLS13 { get; set; }


		public string SynServiceNotificationsResourceType { get; set; }


		public string SynServiceNotificationsModule { get; set; }


		public string SynServiceNotificationsResource1 { get; set; }


		public int SynServiceNotificationsServiceDebugFlag { get; set; }


		public int SynServiceNotificationsEnabledFlag { get; set; }


		public int SynSchedulerThreadSleepSeconds { get; set; }


		public int SynSchedulerEnabledFlag { get; set; }


		public string SynServiceSIFAgentID { get; set; }


		public string SynServiceSIFSDOLibraryType { get; set; }


		public string SynServiceSIFAgentConfigFile { get; set; }


		public int SynServiceSIFCountryCodeMaxLength { get; set; }


		public string SynServiceSIFRegion { get; set; }


		public int SynServiceSIFEnabledFlag { get; set; }


		public int SynServiceSIFConnectToZISFlag { get; set; }


		public string SynServiceSIFRestBindingInformation { get; set; }


		public int SynServiceSIFRestEnabledFlag { get; set; }


		public string SynServiceDocManFOLDERTOWATCH { get; set; }


		public string SynServiceDocManPROCESSEDFOLDER { get; set; }


		public string SynServiceDocManIgnoreFileCSV { get; set; }


		public int SynServiceDocManEnabledFlag { get; set; }


		public int SynServiceDocManRefreshDocumentClassificationOnEveryExecuteFlag { get; set; }

		public bool SynServiceVSNIgnoreCertificateError { get; set; }

		public string SynServiceVSNXMLFolder { get; set; }

		public bool SynServiceVSNSaveNULLResolutionXML { get; set; }

		/// <summary>
		/// The maximum size is text, not a number, so whoever reads it must parse it.
		/// </summary>
		public string SynServiceVSNMaximumXMLTotalSize { get; set; }

		public int SynServiceVSNEnabledFlag { get; set; }


		public int SynMessageMediaPullThreadSleepSeconds { get; set; }


		public int SynMessageMediaPullEnabledFlag { get; set; }

		public bool SynPayrollGatewayMessageProcesserEnabledFlag { get; set; }

		/// <summary>
		/// Path and file name are kept apart; a full location needs both joined.
		/// </summary>
		public string ConfigFilePath { get; set; }

		public string ConfigFileName { get; set; }
	}

}
