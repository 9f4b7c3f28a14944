/*
 * Carries out a non-interactive create-config run for the application whose bin folder sits under
 * the parent of the working directory. Run first resolves the config file path from a user.config
 * pointer, the registry or a per-application default, and optionally renames it for a Service
 * Suite CFG. If the registry knows a directory and the file exists, Run rewrites that file with
 * database credentials only when overwriteCFG is set. Otherwise it builds a new config, converting
 * an old Service Suite file when needed, saves it and records its directory in the registry. Run
 * returns 0 or -1, errors are appended to Error.txt, and failures while reading user.config end
 * the process with exit code 1. The fields _cm, userConfigFilePath and dsm carry state between Run
 * and the private helpers, so those helpers must be called in the order Run uses.
 */
#region Using
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using Renvivik.Configuration.Manager;
using Renvivik.Configuration.Manager.Helpers;
using Renvivik.Configuration.Manager.Models;
using Renvivik.Extensions;
using Renvivik.Manager;
using Renvivik.Manager.WinReg;

#endregion

namespace Renvivik.Configuration.Manager
{
	public class CreateConfigRunnerManager
	{

		#region properties


		/// <summary>
		/// Only initialised to an empty string here; nothing shown in this class assigns it
		/// afterwards.
		/// </summary>
		public string LastErrorMessage { get { return _errorMessage; } }

		private ConfigManager _cm;
		private RenvivikApplication m_ApplicationName;
		/// <summary>
		/// Written by GetDatabaseConnectionDetails and read later by the Service Suite branch of
		/// Run, so that call must come first.
		/// </summary>
		DatabaseSelectionModel dsm;
		private string _errorMessage = "";
		private string userConfigFilePath = "";
		private RenvivikApplication ApplicationName
		{
			get { return m_ApplicationName; }
			set { m_ApplicationName = value; }
		}
		#endregion


		/// <summary>
		/// Patch Create Config
		/// </summary>
		/// <param name="patchCCParams"></param>
		/// <returns></returns>
		public int Run(CreateConfigPatchParameterModel patchCCParams)
		{
			// Every path here is built from the parent of the working directory; a working
			// directory of C:\App\Setup gives C:\App\bin and C:\App\Service.Suite.exe.config.
			DirectoryInfo d = Directory.GetParent(Directory.GetCurrentDirectory());
			string BinPath = StringX.IFormat(@"{0}\bin", d);
			string SynergyPath = Directory.GetParent(Directory.GetCurrentDirectory()).ToString();
			string ServiceSuitePath = Directory.GetParent(Directory.GetCurrentDirectory()).ToString() + "\\Service.Suite.exe.config";
			ApplicationName = CreateConfigHelper.GetCurrentApplication(BinPath);
			// This first manager, built on the default path, supplies FileName and the registry
			// key name that the path lookup below relies on.
			_cm = new ConfigManager(ApplicationName);

			//if log to file flag is true, log to file
			if (!StringX.IIsNullOrEmpty(patchCCParams.LogFilePath, true))
			{
				// The password is logged as asterisks of the same length, so LoginPassword must be
				// non-null when a log file is given.
				string password = new string('*', patchCCParams.LoginPassword.Length);
				Log($"Silent Create Config Param - ServerName: {patchCCParams.ServerName} DBName: {patchCCParams.DBName} UserName: {patchCCParams.LoginUserName} Password: {password} WinAuth: {patchCCParams.LoginTrustedAuthFlag} CFG: {patchCCParams.CFG} overwriteCFG: {patchCCParams.overwriteCFG} ConsoleLog: {patchCCParams.LogToConsoleFlag}", patchCCParams.LogFilePath);
			}

			//get default path
			userConfigFilePath = _cm.FileName;

			//detemine user config file
			string userXMLFilePath = "";
			// Holds the XML to write; it is only assigned in the branches that save a file.
			XDocument doc = null;
			//get the user config file path either default or from registry
			if (UserConfigExist(ref userXMLFilePath))
			{
				userConfigFilePath = userXMLFilePath;
			}
			else
			{
				// When user.config names a file that does not exist yet, userXMLFilePath already
				// holds that computed path and is returned unchanged; it is empty only when
				// user.config or its key is missing.
				userConfigFilePath = GetInitialConfigFileNameAndDir(userXMLFilePath);
			}

			//if log to file flag is true, log to file
			if (!StringX.IIsNullOrEmpty(patchCCParams.LogFilePath, true))
			{
				Log($"Application: {ApplicationName} ConfigFile: {userConfigFilePath}", patchCCParams.LogFilePath);
			}

			//If CFG is provided then overwite the user config file path
			if (!StringX.IIsNullOrEmpty(patchCCParams.CFG, true))
			{
				if (ApplicationName == RenvivikApplication.SynServiceSuite)
				{
					// Replace changes every occurrence, so a path like
					// ...\Site\Default\Config\X.xml becomes ...\Site\Tenant1\Config\X.xml for CFG
					// "Tenant1".
					userConfigFilePath = userConfigFilePath.Replace("Default", patchCCParams.CFG);
					userConfigFilePath = userConfigFilePath.Replace("RenvivikServiceSuite", patchCCParams.CFG);
				}
			}

			//Renvivik XML path exists
			if (RenvivikXMLExists())
			{
				// Rebuilt on the resolved path so the existing file's values are loaded before any
				// merge.
				_cm = new ConfigManager(ApplicationName, userConfigFilePath);

				// Without overwriteCFG an existing config is left untouched and Run returns 0.
				if (patchCCParams.overwriteCFG)
				{
					DatabaseSelectionModel selection;
					try
					{
						// A failed credential lookup is logged and ends the run before the file is
						// backed up or written.
						selection = GetDatabaseConnectionDetails(patchCCParams);
					}
					catch (Exception ex)
					{
						LogException(ex.Message);
						return -1;
					}
					_cm.UpdateValuesWithSelectionModel(_cm, selection, patchCCParams.overwriteCFG);

					//backup file
					if (File.Exists(userConfigFilePath))
					{
						new XmlFileManager(userConfigFilePath).Backup();
					}

					// The file is written straight from the model's XML, so in this branch the
					// registry entry is not refreshed.
					doc = _cm.ToXmlDocument();
					doc.Save(userConfigFilePath);
				}
			}
			//Renvivik XML path does not exists
			else
			{
				_cm = new ConfigManager(ApplicationName, userConfigFilePath);

				try
				{
					// This call also fills the dsm field that UpdateConnectionProperties reads
					// below.
					DatabaseSelectionModel selection = GetDatabaseConnectionDetails(patchCCParams);
					if (ApplicationName == RenvivikApplication.SynServiceSuite)
					{
						XmlDocument doc2 = new XmlDocument();
						// A missing or malformed Service.Suite.exe.config throws here and is
						// caught below, returning -1.
						doc2.Load(ServiceSuitePath);
						bool isServiceSuiteOld = ServiceSuiteHelper.IsServiceSuiteConfigOld(doc2);
						if (isServiceSuiteOld)
						{
							//backup file
							string backupFileName = SynergyPath + "\\" + "Service.Suite.exe.config.backup" + DateTime.Now.ToString("yyyyMMddHHmmss");
							File.Copy(ServiceSuitePath, backupFileName, true);
							XDocument doc1 = null;
							try
							{
								doc1 = ServiceSuiteHelper.ConvertOldServiceSuiteConfig(doc2);
							}
							catch (Exception ex)
							{
								// The conversion's exception text is written into the message; Run
								// then stops with -1.
								LogException($"Unable to convert the Service.Suite.exe.config file. Make sure you have the key {ex} in the file.");
								return -1;
							}
							// The converted XML becomes a dictionary for the model, which is
							// passed as config so the constructor loads nothing from disk.
							var configElementModel = new ConfigElementsSynServiceSuite(XmlFileManager.Load(doc1));
							_cm = new ConfigManager(RenvivikApplication.SynServiceSuite, userConfigFilePath, configElementModel);
						}
						else
						{
							_cm = new ConfigManager(ApplicationName, userConfigFilePath);
							ServiceSuiteHelper.UpdateConnectionProperties(userConfigFilePath, dsm);
						}
					}

					// Credentials from the database are merged for every application, not only
					// Service Suite.
					_cm.UpdateValuesWithSelectionModel(_cm, selection, patchCCParams.overwriteCFG);

					doc = _cm.ToXmlDocument();
				}
				catch (Exception ex)
				{
					LogException(ex.Message);
					return -1;
				}

				//if dir doesn't exist, create one
				if (!Directory.Exists(userConfigFilePath))
				{
					try
					{
						// The directory part of the config path is created; CreateDirectory does
						// nothing when it already exists.
						Directory.CreateDirectory(new XmlFileManager(userConfigFilePath).GetDirectory());
					}
					catch
					{
						LogException($"Unable to create directory at {userConfigFilePath}");
						return -1;
					}

				}
				// Kept in step with the file about to be written.
				_cm.FilePath = userConfigFilePath;
				//save file
				try
				{
					doc.Save(userConfigFilePath);
				}
				catch
				{
					LogException($"Unable to save the file at {userConfigFilePath}");
					return -1;
				}

				//create registry if new config is created
				try
				{
					// The registry records the directory only after the file is confirmed on disk;
					// a registry failure is logged but Run still returns 0.
					if (File.Exists(userConfigFilePath))
					{
						System.Collections.Generic.Dictionary<string, string> attr = new System.Collections.Generic.Dictionary<string, string>();
						attr.Add("Config File Directory", Path.GetDirectoryName(userConfigFilePath));
						new RegistryKeyManager(_cm.GetRegKeyName()).Save(attr);
					}
				}
				catch (Exception ex)
				{
					LogException(ex.Message);
				}

			}

			return 0;
		}

		#region Private Methods


		/// <summary>
		/// True only when the registry holds a non-blank "Config File Directory" and the current
		/// userConfigFilePath exists; the registry value itself is not used to build the path.
		/// </summary>
		private bool RenvivikXMLExists()
		{
			bool fFileExists = false;

			if (!StringX.IIsNullOrEmpty(new RegistryKeyManager(_cm.GetRegKeyName()).Get("Config File Directory", "").IToString(""), true))
				fFileExists = File.Exists(userConfigFilePath);

			return fFileExists;
		}

		/// <summary>
		/// Terminal and Service Suite use fixed subfolders under the parent directory, for example
		/// C:\App\Site\Config. Other applications use the registry directory or, when that is
		/// blank, inetpub\wwwroot\RenvivikCfg on the working directory's drive.
		/// </summary>
		private string GetInitialConfigDirectory()
		{
			DirectoryInfo d = Directory.GetParent(Directory.GetCurrentDirectory());
			string dir = d.IToString("");
			string defaultSubDir = string.Empty;
			string defaultRenvivikConfigFilepath = "";

			switch (ApplicationName)
			{
				case RenvivikApplication.RenvivikArrivalDepartureTerminal:
					defaultSubDir = "Site\\Config";
					// The EndsWith test avoids a doubled backslash when the parent is a drive root
					// such as C:\.
					defaultRenvivikConfigFilepath = dir.ToString() + (dir.ToString().EndsWith("\\") ? defaultSubDir : "\\" + defaultSubDir);
					break;
				case RenvivikApplication.SynServiceSuite:
					defaultSubDir = "Site\\Default\\Config";
					defaultRenvivikConfigFilepath = dir.ToString() + (dir.ToString().EndsWith("\\") ? defaultSubDir : "\\" + defaultSubDir);
					break;
				default:
					// The registry is read twice: once to test for a value and once to take it.
					if (!StringX.IIsNullOrEmpty(new RegistryKeyManager(_cm.GetRegKeyName()).Get("Config File Directory", "").IToString(""), true))
						defaultRenvivikConfigFilepath = new RegistryKeyManager(_cm.GetRegKeyName()).Get("Config File Directory", "").IToString("");
					else
					{
						defaultSubDir = "RenvivikCfg";
						// For a working directory on C:, this gives C:\inetpub\wwwroot\RenvivikCfg.
						defaultRenvivikConfigFilepath = $@"{Directory.GetDirectoryRoot(Directory.GetCurrentDirectory())}inetpub\wwwroot\{defaultSubDir}";
					}

					break;
			}

			return defaultRenvivikConfigFilepath;
		}

		/// <summary>
		/// A non-blank path is returned unchanged; otherwise the initial directory, a trailing
		/// backslash and FileName are joined, for example C:\inetpub\wwwroot\RenvivikCfg\ plus the
		/// file name.
		/// </summary>
		private string GetInitialConfigFileNameAndDir(string userConfigPath = "")
		{

			if (StringX.IIsNullOrEmpty(userConfigPath, true))
			{
				string renvivikConfigFilepath = GetInitialConfigDirectory();

				if (!renvivikConfigFilepath.EndsWith(@"\"))
					renvivikConfigFilepath += @"\";

				renvivikConfigFilepath += _cm.FileName;

				return renvivikConfigFilepath;
			}
			else
			{
				return userConfigPath;
			}
		}

		private bool UserConfigExist(ref string userXMLFilePath)
		{
			string defaultSubDir = "Site\\Config";
			string fileName = "user.config";
			string XMLfileName = "";
			string initialDir = "";
			string filepath = "";
			string parameterXMLKey = "";
			string keyValue = "";
			// Cleared first so that the early false returns leave the caller an empty path.
			userXMLFilePath = "";

			DirectoryInfo d1 = Directory.GetParent(Directory.GetCurrentDirectory());
			string dir1 = d1.ToString();
			initialDir = dir1.ToString() + @"\" + defaultSubDir + @"\" + fileName;

			//checking user.config
			if (!File.Exists(initialDir))
				return false;

			try
			{
				//check application type and get key
				if (ApplicationName.IIsIn(RenvivikApplication.PelnoVio, RenvivikApplication.WebService, RenvivikApplication.SynAPI, RenvivikApplication.PelnoVioStudyPeriod, RenvivikApplication.SynServiceSuite))
				{
					parameterXMLKey = "RenvivikConfigFileName";
				}
				else if (ApplicationName == RenvivikApplication.SynCommPortal)
				{
					parameterXMLKey = "SynCommPortalConfigFileName";
				}
				else if (ApplicationName == RenvivikApplication.RenvivikArrivalDepartureTerminal)
				{
					parameterXMLKey = "RenvivikArrivalDepartureTerminalConfigFileName";
				}
				else if (ApplicationName == RenvivikApplication.SynCoreAPI)
				{
					parameterXMLKey = "RenvivikConfigFileName";
				}
				else if (ApplicationName.IIsIn(RenvivikApplication.SynSIF))
				{
					parameterXMLKey = "RenvivikConfigFileName";
				}

				//check if key from user.config exists
				GetXMLKeyValueIfExists(parameterXMLKey, ref keyValue, initialDir);
				// An empty or missing value means there is no user-chosen file.
				if (keyValue == "")
					return false;

				//set the filename
				XMLfileName = keyValue + ".xml";
			}
			catch (System.Exception ex)
			{
				LogException(ex.Message);
				// A failure here logs and terminates the whole process with exit code 1 instead of
				// returning.
				System.Environment.Exit(1);
			}

			//get filepath
			userXMLFilePath = GetInitialConfigDirectory();
			if (!userXMLFilePath.EndsWith(@"\"))
				userXMLFilePath = userXMLFilePath + @"\";
			userXMLFilePath = userXMLFilePath + XMLfileName;

			//checking the file based on filepath
			if (File.Exists(userXMLFilePath))
				return true; //file exists

			return false; // file does not exist
		}

		private void GetXMLKeyValueIfExists(string aNodeName, ref string aNodeValue, string filename)
		{
			try
			{
				// Every child of the root becomes a key/value pair; a duplicate or missing key
				// attribute makes ToDictionary throw, which is logged before the process exits
				// with code 1.
				System.Collections.Generic.Dictionary<string, string> dict = XDocument.Load(filename).Root.Elements()
					.ToDictionary(a => ((string)a.Attribute("key"))
				, a => ((string)a.Attribute("value")));

				foreach (var entry in dict)
				{
					// Keys match ignoring case and the first match wins; aNodeValue is left
					// unchanged when nothing matches.
					if (entry.Key.ToLower() == aNodeName.ToLower())
					{
						aNodeValue = entry.Value;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				LogException(ex.Message);
				System.Environment.Exit(1);
			}

		}

		private void LogException(string errorMessage)
		{
			// Appends one timestamped line to Error.txt in the parent of the working directory,
			// creating the file when it is absent.
			string errorFile = Directory.GetParent(Directory.GetCurrentDirectory()).ToString() + "\\Error.txt";
			using (StreamWriter s = new StreamWriter(errorFile, true))
			{
				s.WriteLine("Date: " + System.DateTime.Now.ToString() + " Message: " + errorMessage);
			}
		}
		/// <summary>
		/// For an ordinary database, runs spsSynDatabases and reads each application's credentials
		/// from the dbo row, plus SIF credentials from an optional sif row. For the shared
		/// database, copies the first xrepl server row's initial-connect login into every
		/// application slot. The filled model is both returned and stored in dsm.
		/// </summary>
		private DatabaseSelectionModel GetDatabaseConnectionDetails(CreateConfigPatchParameterModel patchCCParams)
		{
			dsm = new DatabaseSelectionModel();
			dsm.SelectedDatabaseName = patchCCParams.DBName;
			dsm.SelectedServerName = patchCCParams.ServerName;
			var dto = new DatabaseConnectionModel()
			{
				Server = patchCCParams.ServerName,
				WindowsAuth = patchCCParams.LoginTrustedAuthFlag,
				UserName = patchCCParams.LoginUserName,
				Password = patchCCParams.LoginPassword
			};

			// The shared database name is compared ignoring case.
			if (!StringX.IEquals(patchCCParams.DBName, Common.RenvivikCommon.RenvivikSharedDatabaseName, StringComparison.OrdinalIgnoreCase))
			{
				//get and update application passwords from database
				var table = _cm.GetSynDatabase(dto, patchCCParams.DBName);

				//get and update application passwords from database
				DataRow row = table.Select("SchemaName = 'dbo'").FirstOrDefault();
				if (row == null)
				{
					throw new InvalidOperationException($"No dbo account row was returned for database {patchCCParams.DBName}.");
				}
				dsm.RenvivikUserName = row["RenvivikUserName"].IToString("");
				dsm.RenvivikPasswordEncrypted = row["RenvivikPassword"].IToString("");
				dsm.CoreAPIUserName = row["CoreAPIUserName"].IToString("");
				dsm.CoreAPIPassword = row["CoreAPIPassword"].IToString("");
				dsm.PortalUserName = row["CommunityPortalUserName"].IToString("");
				dsm.PortalPasswordEncrypted = row["CommunityPortalPassword"].IToString("");
				dsm.SADTDatabaseUserName = row["ArrivalDepartureUserName"].IToString("");
				dsm.SADTDatabasePassword = row["ArrivalDeparturePassword"].IToString("");
				// Either column naming is accepted: ServiceSuiteUserName/ServiceSuitePassword or
				// UsernameServiceSuite/PasswordServiceSuite.
				dsm.ServiceSuiteUserName = row.Table.Columns.Contains("ServiceSuiteUserName") ? row["ServiceSuiteUserName"].IToString("") : row["UsernameServiceSuite"].IToString("");
				dsm.ServiceSuitePassword = row.Table.Columns.Contains("ServiceSuitePassword") ? row["ServiceSuitePassword"].IToString("") : row["PasswordServiceSuite"].IToString("");

				//webconfigvariables
				dsm.StudyPeriodUserName = row["StudyPeriodUserName"].IToString("");
				dsm.StudyPeriodPassword = row["StudyPeriodPassword"].IToString("");
				dsm.UserFormSimpleUserName = row["UserFormSimpleUserName"].IToString("");
				dsm.UserFormSimplePassword = row["UserFormSimplePassword"].IToString("");
				dsm.WebServiceUserName = row["WebServiceUserName"].IToString("");
				dsm.WebServicePassword = row["WebServicePassword"].IToString("");
				dsm.SynAPIUserName = row["SynAPIUserName"].IToString("");
				dsm.SynAPIPassword = row["SynAPIPassword"].IToString("");

				//get and update sifusername and sifpassword
				DataRow row2 = table.Select("SchemaName = 'sif'").FirstOrDefault();

				// The sif row is optional; without it the SIF fields keep their defaults.
				if (row2 != null)
				{
					dsm.SIFUsername = row2["SIFUsername"].IToString("");
					dsm.SIFPassword = row2["SIFPassword"].IToString("");
				}
			}
			else
			{
				DataTable table = _cm.GetXreplSQLServer(dto, patchCCParams.DBName);
				// Only the first returned row is used.
				DataRow row = table.Rows.Count > 0 ? table.Rows[0] : null;
				if (row == null)
				{
					// This returns an empty model, while the dsm field keeps the database and
					// server names set above.
					return new DatabaseSelectionModel();
				}
				dsm.OverrideUserName = row["InitialConnectUserName"].IToString("");
				dsm.OverridePasswordEncrypted = row["InitialConnectPassword"].IToString("");
				dsm.PortalUserName = row["InitialConnectUserName"].IToString("");
				dsm.PortalPasswordEncrypted = row["InitialConnectPassword"].IToString("");
				dsm.CoreAPIUserName = row["InitialConnectUserName"].IToString("");
				dsm.CoreAPIPassword = row["InitialConnectPassword"].IToString("");
				dsm.UserFormSimpleUserName = row["InitialConnectUserName"].IToString("");
				dsm.UserFormSimplePassword = row["InitialConnectPassword"].IToString("");
				dsm.WebServiceUserName = row["InitialConnectUserName"].IToString("");
				dsm.WebServicePassword = row["InitialConnectPassword"].IToString("");
				dsm.SynAPIUserName = row["InitialConnectUserName"].IToString("");
				dsm.SynAPIPassword = row["InitialConnectPassword"].IToString("");
				dsm.SADTDatabaseUserName = row["InitialConnectUserName"].IToString("");
				dsm.SADTDatabasePassword = row["InitialConnectPassword"].IToString("");
				dsm.StudyPeriodUserName = row["InitialConnectUserName"].IToString("");
				dsm.StudyPeriodPassword = row["InitialConnectPassword"].IToString("");
				dsm.SIFUsername = row["InitialConnectUserName"].IToString("");
				dsm.SIFPassword = row["InitialConnectPassword"].IToString("");
				dsm.ServiceSuiteUserName = row["InitialConnectUserName"].IToString("");
				dsm.ServiceSuitePassword = row["InitialConnectPassword"].IToString("");
			}

			return dsm;
		}


		/// <summary>
		/// Appends a Date line and a Message line to the given log file, creating the file when it
		/// does not exist.
		/// </summary>
		private static void Log(string logMessage, string logFilePath)
		{
			using (StreamWriter w = File.AppendText(logFilePath))
			{
				w.WriteLine($"Date: {DateTime.Now.ToString()}");
				w.WriteLine($"Message: {logMessage}");
			}
		}

		#endregion
	}
}
