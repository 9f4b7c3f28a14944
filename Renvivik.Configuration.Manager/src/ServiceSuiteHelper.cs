/*
 * Converts a Service Suite configuration from the old layout to a flat CustomSettings document
 * with one element per setting. In the old layout, settings sit in appSettings and Renvivik
 * sections as add elements with key and value attributes. IsServiceSuiteConfigOld decides whether
 * conversion is needed. ConvertOldServiceSuiteConfig then points seven log4net file appenders at
 * log4net properties, walks the mapping table from GetNodesToReplace, and pulls each value through
 * one of the two GetKeyValue overloads, encrypting those flagged as passwords. It finally saves
 * the old document, minus both settings sections, beside the working directory, and returns the
 * new one. UpdateConnectionProperties later edits the database credentials in an already converted
 * file.
 */
using Renvivik.Configuration.Manager.Models;
using Renvivik.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Renvivik.Configuration.Manager
{
    /// <summary>
    /// Holds no state; each method works only on the documents and paths passed in, apart from the
    /// fixed save location inside ConvertOldServiceSuiteConfig.
    /// </summary>
    public static class ServiceSuiteHelper
    {
        /// <summary>
        /// This method checks the Service Suite Config and returns whether the Service Suite is configured to use the old config.
        /// </summary>
        /// <param name="loadedConfigFile"></param>
        /// <returns></returns>
        public static bool IsServiceSuiteConfigOld(XmlDocument loadedConfigFile)
        {
            // Both an appSettings and an Renvivik section must be present; a document with only one
            // of them counts as already converted.
            if (loadedConfigFile.SelectNodes("//appSettings").Count > 0 && loadedConfigFile.SelectNodes("//Renvivik").Count > 0)
                return true;
            // SelectNodes with a leading // searches at any depth, so sections named appSettings
            // or Renvivik nested anywhere in the document also count.
            return false;
        }

        /// <summary>
        /// This method converts the Service Suite Config from the old Framework Defined Configuration Manager to the Custom based Configuration Manager.
        /// </summary>
        /// <param name="oldXMLDocConfig"></param>
        /// <returns></returns>
        public static XDocument ConvertOldServiceSuiteConfig(XmlDocument oldXMLDocConfig)
        {
            // The remainder is written to Service.Suite.exe.config in the parent of the process's
            // current working directory, not the executable's folder; with a working directory of
            // C:\App\Manager the target is C:\App\Service.Suite.exe.config, and the Save below
            // overwrites any file already there.
            string serviceSuiteConfigFilePath = Directory.GetParent(Directory.GetCurrentDirectory()).ToString() + "\\Service.Suite.exe.config";
            // Re-parsing the InnerXml gives a separate LINQ to XML tree, so the log4net edits and
            // section removals below do not change the XmlDocument the caller passed in.
            XDocument oldConfigDocument = XDocument.Parse(oldXMLDocConfig.InnerXml.ToString());
            XDocument newConfigDocument = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement("CustomSettings"));

            #region Update the log4net path attributes.

            // Each of the seven blocks finds an appender by its name attribute and takes its first
            // file descendant; the appender, that file element and its value attribute must all
            // exist, otherwise FirstOrDefault yields null and the chained call throws
            // NullReferenceException before anything is saved.
            XElement log4netAppenderTextLogSuite = oldConfigDocument.Descendants("appender").Where(x => (string)x.Attribute("name") == "TextLogSuite").FirstOrDefault().Descendants("file").FirstOrDefault();
            // SetAttributeValue adds the type attribute or replaces an existing one; with
            // log4net.Util.PatternString, log4net evaluates the file value as a pattern instead of
            // using it as a literal path.
            log4netAppenderTextLogSuite.SetAttributeValue("type", "log4net.Util.PatternString");
            // %property{LogName} makes the log file path come from the log4net property LogName
            // when this configuration is applied, replacing whatever path the old file held.
            log4netAppenderTextLogSuite.Attribute("value").Value = "%property{LogName}";
            //
            XElement log4netAppenderTextLogAbsenceNotify = oldConfigDocument.Descendants("appender").Where(x => (string)x.Attribute("name") == "TextLogAbsenceNotify").FirstOrDefault().Descendants("file").FirstOrDefault();
            log4netAppenderTextLogAbsenceNotify.SetAttributeValue("type", "log4net.Util.PatternString");
            log4netAppenderTextLogAbsenceNotify.Attribute("value").Value = "%property{AbsenceLogName}";
            //
            XElement log4netAppenderTextLogCrystal = oldConfigDocument.Descendants("appender").Where(x => (string)x.Attribute("name") == "TextLogCrystal").FirstOrDefault().Descendants("file").FirstOrDefault();
            log4netAppenderTextLogCrystal.SetAttributeValue("type", "log4net.Util.PatternString");
            log4netAppenderTextLogCrystal.Attribute("value").Value = "%property{CrystalLogName}";
            //
            XElement log4netAppenderTextLogDocMan = oldConfigDocument.Descendants("appender").Where(x => (string)x.Attribute("name") == "TextLogDocMan").FirstOrDefault().Descendants("file").FirstOrDefault();
            log4netAppenderTextLogDocMan.SetAttributeValue("type", "log4net.Util.PatternString");
            log4netAppenderTextLogDocMan.Attribute("value").Value = "%property{DocManLogName}";
            //
            XElement log4netAppenderTextLogSIF = oldConfigDocument.Descendants("appender").Where(x => (string)x.Attribute("name") == "TextLogSIF").FirstOrDefault().Descendants("file").FirstOrDefault();
            log4netAppenderTextLogSIF.SetAttributeValue("type", "log4net.Util.PatternString");
            log4netAppenderTextLogSIF.Attribute("value").Value = "%property{SIFLogName}";
            //
            XElement log4netAppenderTextLogVSN = oldConfigDocument.Descendants("appender").Where(x => (string)x.Attribute("name") == "TextLogVSN").FirstOrDefault().Descendants("file").FirstOrDefault();
            log4netAppenderTextLogVSN.SetAttributeValue("type", "log4net.Util.PatternString");
            log4netAppenderTextLogVSN.Attribute("value").Value = "%property{VSNLogName}";
            //
            XElement log4netAppenderTextLogMessageMediaPull = oldConfigDocument.Descendants("appender").Where(x => (string)x.Attribute("name") == "TextLogMessageMediaPull").FirstOrDefault().Descendants("file").FirstOrDefault();
            // The property names are fixed per appender and do not always echo the appender name:
            // TextLogMessageMediaPull reads MessageLogName.
            log4netAppenderTextLogMessageMediaPull.SetAttributeValue("type", "log4net.Util.PatternString");
            log4netAppenderTextLogMessageMediaPull.Attribute("value").Value = "%property{MessageLogName}";

            #endregion Update the log4net path attributes.

            #region Convert the appSettings values to the new settings based document.
            // Each table entry appends exactly one element to the root, so the table order decides
            // the order of settings in the new document.
            var nodesToReplaceList = GetNodesToReplace();

            foreach (NodeReplaceModel nodeReplace in nodesToReplaceList)
            {
                // Contains is case-sensitive and matches anywhere in the key, so an entry such as
                // SynServiceCrystalOverrideUserCredentials_Comment is never looked up and yields
                // an empty element of that name; any key containing "Comment" is handled the same
                // way.
                if (!nodeReplace.KeyName.Contains("Comment"))
                {
                    // An empty ParentNode selects the overload that searches every add element in
                    // the document; otherwise the parent name and key go to the nested overload,
                    // which looks only under elements with that name. A missing key stops the
                    // whole conversion with the exception GetKeyValue throws, so no file is saved.
                    if (nodeReplace.ParentNode == "")
                        newConfigDocument.Root.Add(new XElement(nodeReplace.NewKeyName, GetKeyValue(oldConfigDocument, nodeReplace.KeyName, nodeReplace.IsPassword)));
                    else
                        newConfigDocument.Root.Add(new XElement(nodeReplace.NewKeyName, GetKeyValue(oldConfigDocument, nodeReplace.ParentNode, nodeReplace.KeyName, nodeReplace.IsPassword)));
                }

                else

                {
                    // Empty element kept so the new document carries a slot for every table entry,
                    // including the comment entries.
                    newConfigDocument.Root.Add(new XElement(nodeReplace.NewKeyName, ""));
                }
            }

            #endregion Convert the appSettings values to the new settings based document.

            // Removing both sections is what makes IsServiceSuiteConfigOld return false for the
            // saved file, since it needs both to be present; everything else, including the
            // rewritten appenders, stays.
            oldConfigDocument.Descendants("appSettings").Remove();
            oldConfigDocument.Descendants("Renvivik").Remove();
            // Saving comes only after every value has been read, so a failed lookup leaves the
            // existing file untouched; the converted settings are returned rather than written
            // here, and the caller decides where they go.
            oldConfigDocument.Save(serviceSuiteConfigFilePath);
            return newConfigDocument;
        }

        /// <summary>
        /// This method is required since the settings names are all getting changed based on best practices.
        /// This method returns a list that has the mappings from the old key name, to the new key name that should be used.
        /// </summary>
        /// <returns></returns>
        private static List<NodeReplaceModel> GetNodesToReplace()
        {
            // Each entry maps one old setting to one new element name. The same KeyName can occur
            // under different ParentNode values, as EnabledFlag does, and gets distinct NewKeyName
            // values such as SynServiceSIFEnabledFlag. NewKeyName values must stay unique if the
            // result is read through XmlFileManager, whose ToDictionary throws on a repeated
            // element name.
            return new List<NodeReplaceModel>
            {
                //Generic Short Name = Long Name
                new NodeReplaceModel
                {
                    // Entries with an empty ParentNode match any add element in the document.
                    // ThreadSleepSeconds, for example, also occurs under SynScheduler and
                    // SynMessageMediaPull, so it takes whichever matching add comes first in
                    // document order.
                    ParentNode="",
                    KeyName="DBUserName",
                    NewKeyName="DatabaseUserName",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="DBPassword",
                    NewKeyName="DatabasePassword",
                    IsPassword=true
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="DBServer",
                    NewKeyName="DatabaseServer",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="DBName",
                    NewKeyName="DatabaseName",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="WindowsAuthenticationFlag",
                    NewKeyName="WindowAuthenticationFlag",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="DBCommandTimeoutSeconds",
                    NewKeyName="DBCommandTimeoutSeconds",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="MultiTenantApplicationFlag",
                    NewKeyName="MultiTenantApplicationFlag",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="AuthenticationMode",
                    NewKeyName="AuthenticationMode",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="SingleDatabaseFlag",
                    NewKeyName="SingleDatabaseFlag",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="ProxyUsername",
                    NewKeyName="ProxyUserName",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="ProxyPassword",
                    NewKeyName="ProxyPassword",
                    IsPassword=true
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="ProxyURL",
                    NewKeyName="ProxyURL",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="log4net.Internal.Debug",
                    NewKeyName="log4net.Internal.Debug",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="ThreadSleepSeconds",
                    NewKeyName="ThreadSleepSeconds",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="ThreadWaitTimeoutSeconds",
                    NewKeyName="ThreadWaitTimeoutSeconds",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="",
                    KeyName="PoolerThreadName",
                    NewKeyName="PoolerThreadName",
                    IsPassword=false
                },



                //Service Crystal Reports = SynServiceCrystal
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="WorkFolder",
                    NewKeyName= "SynServiceCrystalWorkFolder",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="WorkFolderClearWhenDone",
                    NewKeyName= "SynServiceCrystalWorkFolderClearWhenDone",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="ReportsPath",
                    NewKeyName= "SynServiceCrystalReportsPath",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="OverrideUserCredentials",
                    NewKeyName= "SynServiceCrystalOverrideUserCredentials",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="SynServiceCrystalOverrideUserCredentials_Comment",
                    NewKeyName= "SynServiceCrystalOverrideUserCredentials_Comment",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="ReportUserName",
                    NewKeyName= "SynServiceCrystalReportUserName",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="ReportPassword",
                    NewKeyName= "SynServiceCrystalReportPassword",
                    IsPassword=true
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="EmailAnonymous",
                    NewKeyName= "SynServiceCrystalEmailAnonymous",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="EmailUserName",
                    NewKeyName= "SynServiceCrystalEmailUserName",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="EmailPassword",
                    NewKeyName= "SynServiceCrystalEmailPassword",
                    IsPassword=true
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="EmailUserAddress",
                    NewKeyName= "SynServiceCrystalEmailUserAddress",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="EmailUserFrom",
                    NewKeyName= "SynServiceCrystalEmailUserFrom",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceCrystal",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynServiceCrystalEnabledFlag",
                    IsPassword=false
                },


                //Service Notifications = SynServiceNotifications
                new NodeReplaceModel
                {
                    ParentNode="SynServiceNotifications",
                    KeyName="NotificationsResourceType",
                    NewKeyName= "SynServiceNotificationsResourceType",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceNotifications",
                    KeyName="NotificationsModule",
                    NewKeyName= "SynServiceNotificationsModule",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceNotifications",
                    KeyName="NotificationsResource1",
                    NewKeyName= "SynServiceNotificationsResource1",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceNotifications",
                    KeyName="NotificationsServiceDebugFlag",
                    NewKeyName= "SynServiceNotificationsServiceDebugFlag",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceNotifications",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynServiceNotificationsEnabledFlag",
                    IsPassword=false
                },

                //Scheduler = SynScheduler
                new NodeReplaceModel
                {
                    ParentNode="SynScheduler",
                    KeyName="ThreadSleepSeconds",
                    NewKeyName= "SynSchedulerThreadSleepSeconds",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynScheduler",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynSchedulerEnabledFlag",
                    IsPassword=false
                },

                //SIF = SynServiceSIF
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIF",
                    KeyName="AgentID",
                    NewKeyName= "SynServiceSIFAgentID",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIF",
                    KeyName="SDOLibraryType",
                    NewKeyName= "SynServiceSIFSDOLibraryType",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIF",
                    KeyName="AgentConfigFile",
                    NewKeyName= "SynServiceSIFAgentConfigFile",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIF",
                    KeyName="CountryCodeMaxLength",
                    NewKeyName= "SynServiceSIFCountryCodeMaxLength",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIF",
                    KeyName="SIFRegion",
                    NewKeyName= "SynServiceSIFRegion",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIF",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynServiceSIFEnabledFlag",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIF",
                    KeyName="ConnectToZISFlag",
                    NewKeyName= "SynServiceSIFConnectToZISFlag",
                    IsPassword=false
                },

                //SIF Rest = SynServiceSIFRest
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIFRest",
                    KeyName="BindingInformation",
                    NewKeyName= "SynServiceSIFRestBindingInformation",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceSIFRest",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynServiceSIFRestEnabledFlag",
                    IsPassword=false
                },
                //DocMan = SynServiceDocMan
                new NodeReplaceModel
                {
                    ParentNode="SynServiceDocMan",
                    KeyName="FOLDERTOWATCH",
                    NewKeyName= "SynServiceDocManFOLDERTOWATCH",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceDocMan",
                    KeyName="PROCESSEDFOLDER",
                    NewKeyName= "SynServiceDocManPROCESSEDFOLDER",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceDocMan",
                    KeyName="IgnoreFileCSV",
                    NewKeyName= "SynServiceDocManIgnoreFileCSV",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceDocMan",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynServiceDocManEnabledFlag",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceDocMan",
                    KeyName="RefreshDocumentClassificationOnEveryExecuteFlag",
                    NewKeyName= "SynServiceDocManRefreshDocumentClassificationOnEveryExecuteFlag",
                    IsPassword=false
                },


                //VSN = SynServiceVSN
                new NodeReplaceModel
                {
                    ParentNode="SynServiceVSN",
                    KeyName="IgnoreCertificateError",
                    NewKeyName= "SynServiceVSNIgnoreCertificateError",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceVSN",
                    KeyName="XMLFolder",
                    NewKeyName= "SynServiceVSNXMLFolder",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceVSN",
                    KeyName="SaveNULLResolutionXML",
                    NewKeyName= "SynServiceVSNSaveNULLResolutionXML",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceVSN",
                    KeyName="MaximumXMLTotalSize",
                    NewKeyName= "SynServiceVSNMaximumXMLTotalSize",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynServiceVSN",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynServiceVSNEnabledFlag",
                    IsPassword=false
                },


                //Message Media Pull = SynMessageMediaPull
                new NodeReplaceModel
                {
                    ParentNode="SynMessageMediaPull",
                    KeyName="ThreadSleepSeconds",
                    NewKeyName= "SynMessageMediaPullThreadSleepSeconds",
                    IsPassword=false
                },
                new NodeReplaceModel
                {
                    ParentNode="SynMessageMediaPull",
                    KeyName="EnabledFlag",
                    NewKeyName= "SynMessageMediaPullEnabledFlag",
                    IsPassword=false
                }
            };
        }

        /// <summary>
        /// This method returns a string containing the value for a key.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string GetKeyValue(XDocument doc, string key, bool isPassword)
        {
            string valueResult = "";
            // Any failure inside is caught and replaced by a new Exception whose message is only
            // the key, e.g. "DBPassword". This includes the NullReferenceException raised when no
            // add has this key or the match lacks a value attribute. The original exception is not
            // attached.
            try
            {
                // Descendants("add") searches the whole document at any depth, not only
                // appSettings, and FirstOrDefault keeps the first match in document order.
                valueResult = doc.Descendants("add").FirstOrDefault(x => (string)x.Attribute("key") == key).Attribute("value").Value;
                // Flagged values pass through RenvivikEncryptUtils.SynEncrypt with a fixed key, so
                // the new document holds them encrypted rather than as the plain text read from
                // the old file.
                if (isPassword)
                    return RenvivikEncryptUtils.SynEncrypt(valueResult, "ENCRYPTION_KEY_PLACEHOLDER");
                else
                    return valueResult;
            }

            catch (Exception ex)
            {
                throw new Exception(key);
            }
        }

        /// <summary>
        /// As called from ConvertOldServiceSuiteConfig, key receives the parent element name and
        /// nodeName the key attribute to match. Example: ("SynServiceCrystal", "ReportPassword",
        /// true) finds &lt;add key="ReportPassword" value="..."/&gt; under a SynServiceCrystal
        /// element and encrypts the value, which the caller stores as
        /// SynServiceCrystalReportPassword.
        /// </summary>
        private static string GetKeyValue(XDocument doc, string key, string nodeName, bool isPassword)
        {
            try
            {
                // Every element named by key is searched, so several sections with that name act
                // as one and the first matching add wins.
                string valueResult = doc.Descendants(key).Descendants("add").Where(x => (string)x.Attribute("key") == nodeName).FirstOrDefault().Attribute("value").Value;
                if (isPassword)
                    return RenvivikEncryptUtils.SynEncrypt(valueResult, "ENCRYPTION_KEY_PLACEHOLDER");
                else
                    return valueResult;
            }
            catch (Exception ex)
            {
                // The message here is the parent element name, e.g. "SynServiceCrystal", not the
                // missing key, so it points only to the section.
                throw new Exception(key);
            }
        }

        /// <summary>
        /// Rewrites the first DatabaseUserName and DatabasePassword elements of a converted file in
        /// place. Both must exist, or FirstOrDefault returns null and the assignment throws
        /// NullReferenceException before the save. The password is stored exactly as supplied in
        /// dsm.ServiceSuitePassword; unlike the conversion, this method calls no encryption itself.
        /// </summary>
        public static void UpdateConnectionProperties(string userConfigFilePath, DatabaseSelectionModel dsm)
        {
            var doc = XDocument.Load(userConfigFilePath);
            doc.Descendants("DatabaseUserName").FirstOrDefault().Value = dsm.ServiceSuiteUserName;
            doc.Descendants("DatabasePassword").FirstOrDefault().Value = dsm.ServiceSuitePassword;
            // Saving to the same path replaces the file; no backup is taken here.
            doc.Save(userConfigFilePath);
        }
    }

    /// <summary>
    /// One row of the conversion table built by GetNodesToReplace and consumed by
    /// ConvertOldServiceSuiteConfig.
    /// </summary>
    public class NodeReplaceModel
    {
        /// <summary>
        /// An empty string means the key is looked up anywhere in the document; any other value
        /// names the element whose add children are searched.
        /// </summary>
        public string ParentNode { get; set; }

        /// <summary>
        /// Compared with the key attribute of add elements; a value containing "Comment" skips the
        /// lookup and produces an empty element.
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// Becomes the element name in the CustomSettings document, so it must be a valid XML name;
        /// XElement throws XmlException otherwise.
        /// </summary>
        public string NewKeyName { get; set; }

        /// <summary>
        /// When true, the value read is encrypted with SynEncrypt before it is written.
        /// </summary>
        public bool IsPassword { get; set; }
    }
}
