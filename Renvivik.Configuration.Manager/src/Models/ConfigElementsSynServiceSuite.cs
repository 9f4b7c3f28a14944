/*
 * Declares the service suite settings: database and proxy credentials, thread timing, and groups
 * of settings by prefix for Crystal, notifications, scheduler, SIF, DocMan, VSN, message media and
 * payroll. The constructor builds the list in InitElements. LoadConfiguration then copies loaded
 * values onto elements by name, or sets each Value to its Default when it takes its empty-input
 * branch. The four Password elements are SynEncrypted when ElementListToDictionary produces its
 * output and decrypted for the table by ElementListToDataTable.
 */
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Models
{
    public class ConfigElementsSynServiceSuite : ConfigElementsWebBase
    {
        /// <summary>
        /// Elements must be added before LoadConfiguration runs, since loading only assigns values
        /// to elements already in the list. Loaded keys with no element here are dropped.
        /// </summary>
        public ConfigElementsSynServiceSuite(Dictionary<string, string> loadedElements) : base(loadedElements)
        {
            InitElements();
            LoadConfiguration(loadedElements);
        }

        /// <summary>
        /// Call order fixes the row order in the table and the child order in the XML. Names must
        /// stay unique because ElementListToDictionary keys by name.
        /// </summary>
        private void InitElements()
        {
            configElements.Add(new ConfigModel("DatabaseUserName", "zRenvivikServiceSuite_E1002", ConfigType.String));
            // Empty by default, so ElementListToDictionary leaves it empty instead of encrypting
            // it, and the table shows an empty string without calling Decrypt.
            configElements.Add(new ConfigModel("DatabasePassword", "", ConfigType.Password));
            configElements.Add(new ConfigModel("WindowAuthenticationFlag", "false", ConfigType.Boolean));
            configElements.Add(new ConfigModel("DBCommandTimeoutSeconds", "300", ConfigType.String));
            // This flag and SingleDatabaseFlag default to "true" here. In ConfigElementBase,
            // Boolean typing only sets the Type column, and the value stays text.
            configElements.Add(new ConfigModel("MultiTenantApplicationFlag", "true", ConfigType.Boolean));
            configElements.Add(new ConfigModel("AuthenticationMode", "B", ConfigType.String));
            configElements.Add(new ConfigModel("SingleDatabaseFlag", "true", ConfigType.Boolean));
            configElements.Add(new ConfigModel("ProxyUserName", @"", ConfigType.String));
            configElements.Add(new ConfigModel("ProxyPassword", @"", ConfigType.Password));
            configElements.Add(new ConfigModel("ProxyURL", @"", ConfigType.String));
            // The dots are legal in an XML element name, so ElementListToXmlDocument can write
            // this key as a child element like the others.
            configElements.Add(new ConfigModel("log4net.Internal.Debug", "false", ConfigType.Boolean));
            configElements.Add(new ConfigModel("ThreadSleepSeconds", "15", ConfigType.String));
            configElements.Add(new ConfigModel("ThreadWaitTimeoutSeconds", "15", ConfigType.String));
            configElements.Add(new ConfigModel("PoolerThreadName", "Syn.Suite", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceCrystalWorkFolder", "c:\\temp\\work", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceCrystalWorkFolderClearWhenDone", "true", ConfigType.Boolean));
            configElements.Add(new ConfigModel("SynServiceCrystalReportsPath", "C:\\Renvivik\\Reports", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceCrystalOverrideUserCredentials", "false", ConfigType.Boolean));
            // A Comment row: the table shows this text through Default, and it sits right after
            // the flag it explains because list order is display order.
            configElements.Add(new ConfigModel("SynServiceCrystalOverrideUserCredentials_Comment", "When True, service will use ReportUserName and ReportPassword, otherwise, it will use DatabaseUserName and DatabasePassword", ConfigType.Comment));
            configElements.Add(new ConfigModel("SynServiceCrystalReportUserName", "sa", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceCrystalReportPassword", "", ConfigType.Password));
            configElements.Add(new ConfigModel("SynServiceCrystalEmailAnonymous", "true", ConfigType.Boolean));
            configElements.Add(new ConfigModel("SynServiceCrystalEmailUserName", "jblogg", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceCrystalEmailPassword", "", ConfigType.Password));
            configElements.Add(new ConfigModel("SynServiceCrystalEmailUserAddress", "jblogg@acme", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceCrystalEmailUserFrom", "JB", ConfigType.String));
            // Flags like this one are String-typed with "0" or "1" defaults, unlike the Boolean
            // flags above. ConvertDataTableToConfigModelList reads the type name back from the
            // table, parsed case-insensitively.
            configElements.Add(new ConfigModel("SynServiceCrystalEnabledFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceCrystalEnabledTLS13", "false", ConfigType.Boolean));
            configElements.Add(new ConfigModel("SynServiceCrystalEnabledTLS13_Comment", "When true the Crystal Reports engine uses TLS 1.3 (requires the MSOLEDBSQL19 driver).", ConfigType.Comment));
            configElements.Add(new ConfigModel("SynServiceNotificationsResourceType", "PZ", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceNotificationsModule", "ATT", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceNotificationsResource1", "spxAbsenceEventNotifications", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceNotificationsServiceDebugFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceNotificationsEnabledFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynSchedulerThreadSleepSeconds", "3600", ConfigType.String));
            configElements.Add(new ConfigModel("SynSchedulerEnabledFlag", "1", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFAgentID", "SYNTesting", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFSDOLibraryType", "All", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFAgentConfigFile", "agent.cfg", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFCountryCodeMaxLength", "4", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFRegion", "AU", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFEnabledFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFConnectToZISFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFRestBindingInformation", "http://localhost:9898", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceSIFRestEnabledFlag", "0", ConfigType.String));
            // The verbatim string keeps both leading backslashes of this path exactly as written.
            configElements.Add(new ConfigModel("SynServiceDocManFOLDERTOWATCH", @"\\machine\folder", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceDocManPROCESSEDFOLDER", "processed", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceDocManIgnoreFileCSV", "Thumbs.db", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceDocManEnabledFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceDocManRefreshDocumentClassificationOnEveryExecuteFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceVSNIgnoreCertificateError", "false", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceVSNXMLFolder", "c:\\temp\\xml\\", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceVSNSaveNULLResolutionXML", "false", ConfigType.String));
            // "10MB" carries its unit inside the text; nothing here parses it.
            configElements.Add(new ConfigModel("SynServiceVSNMaximumXMLTotalSize", "10MB", ConfigType.String));
            configElements.Add(new ConfigModel("SynServiceVSNEnabledFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("SynMessageMediaPullThreadSleepSeconds", "300", ConfigType.String));
            configElements.Add(new ConfigModel("SynMessageMediaPullEnabledFlag", "0", ConfigType.String));
            // The last element, so it ends the table and the XML root. Its Boolean "false" differs
            // from the "0" defaults of the String flags above.
            configElements.Add(new ConfigModel("SynPayrollGatewayMessageProcesserEnabledFlag", "false", ConfigType.Boolean)); 

        }
    }
}
