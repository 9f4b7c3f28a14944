/*
 * Chooses an application-specific helper and configuration model from a RenvivikApplication value,
 * loads the matching XML configuration into that model, and exposes it as a DataTable, XDocument
 * or dictionary. The helper supplies the default file name, the registry key name and the mapping
 * from a database selection to config values. The model holds the element list that all the
 * conversion, merge and save methods read and write. Save backs up the current file, writes the
 * edited table back through the model, and records the file's directory in the registry. The
 * remaining methods run fixed stored procedures or queries against SQL Server to list databases
 * and read connection and tenant data.
 */
namespace Renvivik.Configuration.Manager
{
	using Renvivik.Configuration.Manager.Helpers;
	using Renvivik.Configuration.Manager.Interfaces;
	using Renvivik.Configuration.Manager.Models;
	using Renvivik.Extensions;
	using System.Data;
	using System.Xml.Linq;

	public class ConfigManager
	{
		/// <summary>
		/// Element list shared by every conversion, merge and save method; set once in the
		/// constructor, either from the switch or from the caller.
		/// </summary>
		private IConfig configuration;
		/// <summary>
		/// Supplies the default file name, the registry key name and the selection mapping; it
		/// stays null when the constructor receives a ready config.
		/// </summary>
		private IAppHelper helper;
		private RenvivikApplication appType;

		public RenvivikApplication ApplicationType => appType;

		public string FilePath { get; set; }

		/// <summary>
		/// Builds a fresh XmlFileManager on each read, so the name always follows the current
		/// FilePath.
		/// </summary>
		public string FileName => new XmlFileManager(FilePath).GetFileName();

		/// <summary>
		/// Each case sets helper before calling GetDefaultOrProvidedPath, which reads helper to
		/// pick the path, so the order of the two assignments in each case matters.
		/// </summary>
		public ConfigManager(RenvivikApplication application, string path = null, IConfig config = null)
		{
			appType = application;

			if (config == null)
			{
				switch (appType)
				{
					case RenvivikApplication.PelnoVio:
						helper = new PelnoVioHelper(RenvivikApplication.PelnoVio);
						configuration = new Models.ConfigElementsPelnoVio(GetDefaultOrProvidedPath(path));

						break;
					case RenvivikApplication.SynCommPortal:
						helper = new SynPortalHelper(RenvivikApplication.SynCommPortal);
						configuration = new Models.ConfigElementsCommunityPortal(GetDefaultOrProvidedPath(path));
						break;
					case RenvivikApplication.RenvivikArrivalDepartureTerminal:
						helper = new SynSADTHelper(RenvivikApplication.RenvivikArrivalDepartureTerminal);
						configuration = new Models.ConfigElementsSADT(GetDefaultOrProvidedPath(path));
						break;
					case RenvivikApplication.SynCoreAPI:
						helper = new SynCoreApiHelper(RenvivikApplication.SynCoreAPI);
						configuration = new Models.ConfigElementsCoreAPI(GetDefaultOrProvidedPath(path));
						break;
					case RenvivikApplication.WebService:
						helper = new PelnoVioServiceHelper(RenvivikApplication.WebService);
						configuration = new Models.ConfigElementsWebService(GetDefaultOrProvidedPath(path));
						break;
					case RenvivikApplication.SynAPI:
						helper = new SynApiHelper(RenvivikApplication.SynAPI);
						configuration = new ConfigElementsSynAPI(GetDefaultOrProvidedPath(path));
						break;
					case RenvivikApplication.PelnoVioStudyPeriod:
						helper = new SynStudyPeriodHelper(RenvivikApplication.PelnoVioStudyPeriod);
						configuration = new ConfigElementsPelnoVioStudyPeriod(GetDefaultOrProvidedPath(path));
						break;
					case RenvivikApplication.SynSIF:
						helper = new SynSIFHelper(RenvivikApplication.SynSIF);
						configuration = new ConfigElementSIF(GetDefaultOrProvidedPath(path));
						break;
					case RenvivikApplication.SynServiceSuite:
						helper = new SynServiceSuiteHelper(RenvivikApplication.SynServiceSuite);
						configuration = new ConfigElementsSynServiceSuite(GetDefaultOrProvidedPath(path));
						break;
					// An application not listed here leaves both helper and configuration null.
					default:
						break;
				}
			}
			else
			{
				// A supplied config is used as is: no file is loaded, and FilePath keeps whatever
				// value the caller gives it.
				configuration = config;
			}
		}

		/// <summary>
		/// Uses providedPath unless it is null or empty, in which case the helper's default file
		/// name is used; it also stores the choice in FilePath as a side effect and returns the
		/// file's contents loaded as a key/value dictionary.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, string> GetDefaultOrProvidedPath(string providedPath)
		{
			string path = string.Empty;
			if (helper != null)
			{
				//if string is empty return default file name else return the provided file name
				if (string.IsNullOrEmpty(providedPath))
				{
					path = helper.GetDefaultFileName();
				}
				else
				{
					path = providedPath;
				}
			}
			else
			{
				throw new System.NotImplementedException();
			}

			FilePath = path;

			return new XmlFileManager(path).Load();
		}

		public void UpdateValuesWithSelectionModel(ConfigManager cm, DatabaseSelectionModel selection, bool overrideCfg)
		{
			// The helper turns the selection into ConfigModel replacements, passing cm so it can
			// read the manager's current state; the model then merges them into its element list.
			System.Collections.Generic.List<Models.ConfigModel> replacements = helper.MapDatabaseSelectionToConfiguration(cm, selection);

			configuration.MergeConfigElements(replacements);
		}

		public System.Data.DataTable ToDataTable()
		{
			return configuration.ElementListToDataTable();
		}

		public XDocument ToXmlDocument()
		{
			return configuration.ElementListToXmlDocument();
		}

		public string GetRegKeyName()
		{
			return helper.GetRegistryKeyName();
		}

		public void Save(DataTable source)
		{
			// The old file is backed up before anything is written, so its previous content
			// survives the save below.
			if (System.IO.File.Exists(FilePath))
			{
				new XmlFileManager(FilePath).Backup();
			}

			// The edited table goes into the element list first, so the dictionary written next
			// reflects the edits.
			configuration.SaveDataTableToList(source);

			new XmlFileManager(FilePath).Save(configuration.ElementListToDictionary());

			// The directory is recorded under the value name "Config File Directory" only when the
			// save actually produced a file.
			if (System.IO.File.Exists(FilePath))
			{
				System.Collections.Generic.Dictionary<string, string> attr = new System.Collections.Generic.Dictionary<string, string>();
				attr.Add("Config File Directory", System.IO.Path.GetDirectoryName(FilePath));
				new Renvivik.Manager.WinReg.RegistryKeyManager(helper.GetRegistryKeyName()).Save(attr);
			}
		}

		/// <summary>
		/// Returns true only when a DatabaseName entry exists and equals "synergyone" ignoring
		/// case; for example "SynergyOne" gives true, while a missing key or any other name gives
		/// false.
		/// </summary>
		public bool RequireUpgrade()
		{
			bool upgrade = false;
			System.Collections.Generic.Dictionary<string, string> dict = configuration.ElementListToDictionary();

			if (dict.ContainsKey("DatabaseName"))
			{
				if (dict["DatabaseName"].IToString().ToLower() == "synergyone")
				{
					upgrade = true;
				}
			}

			return upgrade;
		}

		/// <summary>
		/// Returns an empty string when the attribute is absent; the dictionary is rebuilt for both
		/// the lookup and the read.
		/// </summary>
		public string GetAttribute(string attributeName)
		{
			return configuration.ElementListToDictionary().ContainsKey(attributeName)
				? configuration.ElementListToDictionary()[attributeName].IToString()
				: "";
		}

		/// <summary>
		/// Connects to the master database with the given credentials; timeout, 30 by default, is
		/// passed as the command timeout.
		/// </summary>
		public bool TestConnection(DatabaseConnectionModel model, int timeout = 30)
		{
#pragma warning disable CS0618 // Type or member is obsolete
			return Renvivik.Database.Connect.RenvivikSqlServerConnect.TestConnection(new Model.RenvivikSqlParameters("master"
				, model.Server
				, model.WindowsAuth
				, model.UserName
				, model.Password)
			{
				IgnoreApproleFlag = true,
				CommandTimeout = timeout
			});
#pragma warning restore CS0618 // Type or member is obsolete
		}

		/// <summary>
		/// Runs spSynGetDatabaseList in master with ShowRenvivikShared set to 1 and returns its
		/// rows.
		/// </summary>
		public DataTable GetRenvivikDatabases(DatabaseConnectionModel model)
		{
#pragma warning disable CS0618 // Type or member is obsolete
			var parameters = new Model.RenvivikSqlParameters("master"
				, model.Server
				, model.WindowsAuth
				, model.UserName
				, model.Password)
			{
				IgnoreApproleFlag = true,
				StoredProcName = "spSynGetDatabaseList"
			};
#pragma warning restore CS0618 // Type or member is obsolete

			parameters.AddParamItem("ShowRenvivikShared", 1);

#pragma warning disable CS0618 // Type or member is obsolete
			return Renvivik.Database.Connect.RenvivikSqlServerConnect.GetSqlDataTable(parameters);
#pragma warning restore CS0618 // Type or member is obsolete
		}

		/// <summary>
		/// Runs spsSynDatabases inside databaseName with ShowAllDatabasesFlag set to 1;
		/// CreateConfigRunnerManager reads its SchemaName and credential columns.
		/// </summary>
		public DataTable GetSynDatabase(DatabaseConnectionModel model, string databaseName)
		{
#pragma warning disable CS0618 // Type or member is obsolete
			var parameters = new Model.RenvivikSqlParameters(databaseName
				, model.Server
				, model.WindowsAuth
				, model.UserName
				, model.Password)
			{
				IgnoreApproleFlag = true,
				StoredProcName = "spsSynDatabases"
			};
#pragma warning restore CS0618 // Type or member is obsolete

			parameters.AddParamItem("ShowAllDatabasesFlag", 1);

#pragma warning disable CS0618 // Type or member is obsolete
			return Renvivik.Database.Connect.RenvivikSqlServerConnect.GetSqlDataTable(parameters);
#pragma warning restore CS0618 // Type or member is obsolete
		}

		/// <summary>
		/// Runs spsxreplSQLServers inside databaseName, filtered by the server name taken from the
		/// connection model.
		/// </summary>
		public DataTable GetXreplSQLServer(DatabaseConnectionModel model, string databaseName)
		{
#pragma warning disable CS0618 // Type or member is obsolete
			var parameters = new Model.RenvivikSqlParameters(databaseName
				, model.Server
				, model.WindowsAuth
				, model.UserName
				, model.Password)
			{
				IgnoreApproleFlag = true,
				StoredProcName = "spsxreplSQLServers"
			};
#pragma warning restore CS0618 // Type or member is obsolete

			parameters.AddParamItem("ServerName", model.Server);

#pragma warning disable CS0618 // Type or member is obsolete
			return Renvivik.Database.Connect.RenvivikSqlServerConnect.GetSqlDataTable(parameters);
#pragma warning restore CS0618 // Type or member is obsolete
		}

		public DataTable GetTenantCode(DatabaseConnectionModel model, string databaseName)
		{
#pragma warning disable CS0618 // Type or member is obsolete
			// The name is embedded as a SQL string literal with each single quote doubled and null
			// treated as empty; for example O'Brien becomes 'O''Brien'.
			var parameters = new Model.RenvivikSqlParameters(databaseName
				, model.Server
				, model.WindowsAuth
				, model.UserName
				, model.Password)
			{
				IgnoreApproleFlag = true,
				SQLText = $"SELECT dbo.fnTenantCode('{(databaseName ?? "").Replace("'", "''")}')"
			};
#pragma warning restore CS0618 // Type or member is obsolete

#pragma warning disable CS0618 // Type or member is obsolete
			return Renvivik.Database.Connect.RenvivikSqlServerConnect.GetSqlDataTableFromQuery(parameters);
#pragma warning restore CS0618 // Type or member is obsolete
		}
	}
}
