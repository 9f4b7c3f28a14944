using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using Renvivik.Common;
using Renvivik.Common.Database;
using Renvivik.Common.PelnoVio;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Interface.Database.Connect;
using Renvivik.Model;
using Renvivik.Utilities;

namespace Renvivik.Database
{
	public static partial class DataAccessManager
	{
		public static string DecryptByPassphrase(string password)
		{
			const string SERVER_KNOWLEDGE_OBJECTS_SCHEMA = "dbo";
			const string PASS_PHRASE = "<PASS_PHRASE_PLACEHOLDER>";

			// The schema name is formatted into the text as a constant. The passphrase and the
			// encrypted value are passed only as parameters. The base64 text is turned into binary
			// before decryption, and the result is cast back to text.
			string sql = "SELECT CONVERT(VARCHAR(MAX), DecryptByPassphrase(@PassPhrase, {0}.fnBase64ToBin(@EncryptedPassword))) AS Password".IFormat(SERVER_KNOWLEDGE_OBJECTS_SCHEMA);

			IEnumerable<KeyValuePair<string, object>> aParams = new Dictionary<string, object>
				{
					{ "@PassPhrase", PASS_PHRASE },
					{ "@EncryptedPassword", password }
				};

			// The single field is returned as text.
			return ReturnSingleField(sql, aParams).ToString();
		}

		#region Methods Private

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="aDefaultValueStr">The a default value string.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>Object.</returns>
		private static object IntGetConfigValue(string fullKey, object aDefaultValueStr, IConnectionPropertiesReadOnly conn = null)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigValue", conn);

			quatavioParams.AddParamItem("@FullKey", fullKey);
			quatavioParams.AddParamItem("@DefaultValue", aDefaultValueStr);
			quatavioParams.AddParamItem("@Value", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			return quatavioParams.OutputParamValue("@Value");
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="aDefaultValueStr">The a default value string.</param>
		/// <returns>System.Object.</returns>
		private static object IntGetConfigValue(string fullKey, string aDefaultValueStr)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigValue");

			quatavioParams.AddParamItem("@FullKey", fullKey);
			quatavioParams.AddParamItem("@DefaultValue", aDefaultValueStr);
			quatavioParams.AddParamItem("@Value", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			return quatavioParams.OutputParamValue("@Value");
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="aDefaultValueStr">The a default value string.</param>
		/// <param name="centrallyManagedFlag">if set to <c>true</c> [central AD flag].</param>
		/// <returns>System.Object.</returns>
		private static object IntGetConfigValue(string fullKey, string aDefaultValueStr, out bool centrallyManagedFlag)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigValue");

			quatavioParams.AddParamItem("@FullKey", fullKey);
			quatavioParams.AddParamItem("@DefaultValue", aDefaultValueStr);
			quatavioParams.AddParamItem("@Value", null, ParameterDirection.Output);
			quatavioParams.AddParamItem("@CentrallyManagedFlag", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			// The flag is read through its text form. Anything that does not parse as a boolean,
			// such as an empty value, leaves it false.
			if (!bool.TryParse(quatavioParams.OutputParamValue("@CentrallyManagedFlag").ToString(), out centrallyManagedFlag))
			{
				centrallyManagedFlag = false;
			}

			// The value is returned as the procedure gives it, so it may be DBNull.
			return quatavioParams.OutputParamValue("@Value");
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="aDefaultValueStr">The a default value string.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Boolean.</returns>
		private static bool IntGetConfigValue(string fullKey, bool aDefaultValueStr, IConnectionPropertiesReadOnly conn = null)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigValue", conn);
			quatavioParams.AddParamItem("@FullKey", fullKey);
			quatavioParams.AddParamItem("@DefaultValue", aDefaultValueStr);
			quatavioParams.AddParamItem("@Value", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			// The output value is converted after the call, so the type of the default does not
			// decide the return type.
			return Convert.ToBoolean(quatavioParams.OutputParamValue("@Value"));
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="aDefaultValueStr">The a default value string.</param>
		/// <returns>System.Int32.</returns>
		private static int IntGetConfigValue(string fullKey, int aDefaultValueStr)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigValue");

			quatavioParams.AddParamItem("@FullKey", fullKey);
			quatavioParams.AddParamItem("@DefaultValue", aDefaultValueStr);
			quatavioParams.AddParamItem("@Value", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			// The output is converted to Int32, so a non-numeric stored value fails here rather
			// than in the procedure.
			return Convert.ToInt32(quatavioParams.OutputParamValue("@Value"));
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="defaultValueStr">The a default value string.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Object.</returns>
		private static object IntGetConfigValue(string fullKey, string defaultValueStr, IConnectionPropertiesReadOnly conn)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigValue", conn);

			quatavioParams.AddParamItem("@FullKey", fullKey);
			quatavioParams.AddParamItem("@DefaultValue", defaultValueStr);
			quatavioParams.AddParamItem("@Value", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			return quatavioParams.OutputParamValue("@Value");
		}



		/// <summary>
		/// Executes SQL - pelnovio params
		/// </summary>
		/// <param name="aQuatavioParams">The parameters.</param>
		/// <exception cref="System.Exception"></exception>
		private static void ExecuteSQL(RenvivikSqlParameters aQuatavioParams)
		{
			ExecuteSQL(aQuatavioParams, null);
		}


		/// <summary>
		/// Executes SQL - pelnovio params
		/// </summary>
		/// <param name="aQuatavioParams">The parameters.</param>
		/// <param name="onAfterExecuteSql">The on after execute SQL.</param>
		/// <exception cref="System.Exception"></exception>
		private static void ExecuteSQL(RenvivikSqlParameters aQuatavioParams, OnAfterExecuteSQL onAfterExecuteSql)
		{
			// Every database call is routed through here so that failures can be turned into
			// application exceptions.
			try
			{
				RenvivikSqlServerConnect.ExecuteSql(aQuatavioParams, onAfterExecuteSql);
			}
			catch (Exception ex)
			{
				// Only PelnoVio-flagged parameters are converted. Others are rethrown with "throw;",
				// which keeps the original stack trace.
				if ((aQuatavioParams as RenvivikSqlParametersPelnoVio)?.IsPelnoVioFlag == true)
				{
					ThrowNewDBException(ex, aQuatavioParams);
				}
				else
				{
					throw;
				}
			}
		}

		private static DataTable GetSqlDataTableFromQuery(RenvivikSqlParameters aQuatavioParams)
		{
			try
			{
				return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(aQuatavioParams);
			}
			catch (Exception ex)
			{
				ThrowNewDBException(ex, aQuatavioParams);
				// ThrowNewDBException always throws. This return only satisfies the language rule
				// that every path returns a value.
				return null;
			}
		}

		/// <summary>
		/// Gets the SQL data table - pelnovio params.
		/// </summary>
		/// <param name="aQuatavioParams">The parameters.</param>
		/// <returns>System.Data.DataTable.</returns>
		private static DataTable GetSqlDataTable(RenvivikSqlParameters aQuatavioParams)
		{
			return GetSqlDataTable(aQuatavioParams, null);
		}

		/// <summary>
		/// Gets the SQL data table - pelnovio params.
		/// </summary>
		/// <param name="aQuatavioParams">The quatavio parameters.</param>
		/// <param name="aLog">Logging method.</param>
		/// <returns>System.Data.DataTable.</returns>
		private static DataTable GetSqlDataTable(RenvivikSqlParameters aQuatavioParams, Action<string> aLog)
		{
			try
			{
				return RenvivikSqlServerConnect.GetSqlDataTable(aQuatavioParams, aLog);
			}
			catch (Exception ex)
			{
				ThrowNewDBException(ex, aQuatavioParams);
				// ThrowNewDBException always throws; the return only satisfies the language.
				return null;
			}
		}

		/// <summary>
		/// Gets the SQL data set.
		/// </summary>
		/// <param name="quatavioParams">The parameters.</param>
		/// <returns>System.Data.DataSet.</returns>
		private static DataSet GetSqlDataSet(RenvivikSqlParameters quatavioParams)
		{
			try
			{
				return RenvivikSqlServerConnect.GetSqlDataSet(quatavioParams);
			}
			catch (Exception ex)
			{
				ThrowNewDBException(ex, quatavioParams);
				// ThrowNewDBException always throws; the return only satisfies the language.
				return null;
			}
		}

		/// <summary>
		/// Gets the SQLXML.
		/// </summary>
		/// <param name="quatavioParams">The parameters.</param>
		private static void GetSQLXML(RenvivikSqlParametersPelnoVio quatavioParams)
		{
			try
			{
				RenvivikSqlServerConnect.GetSqlXML(quatavioParams);
			}
			catch (Exception ex)
			{
				// Failures are converted just as in the other wrappers; nothing is returned.
				ThrowNewDBException(ex, quatavioParams);
			}
		}

		#endregion Methods Private

		#region Pelnovio specific code

		/// <summary>
		/// Gets the Pelnovio impersonated user.
		/// </summary>
		/// <returns></returns>
		public static IRenvivikImpersonatedWindowsUser GetSessionRenvivikImpersonatedWindowsUser()
		{
			// Outside a request, or when session state is off, there is no impersonated user and
			// the result is null.
			if (HttpContext.Current == null || HttpContext.Current.Session == null)
			{
				return null;
			}

			const string Renvivik_Impersonated_Windows_User = "9D1D0BEB-CF85-4D4E-B3EB-834E52D09507";
			// "as" gives null when the session entry is missing or of another type.
			return HttpContext.Current.Session[Renvivik_Impersonated_Windows_User] as IRenvivikImpersonatedWindowsUser;
		}

		/// <summary>
		/// Gets the session model.
		/// </summary>
		/// <returns></returns>
		private static SessionModel GetSessionModel()
		{
			return SessionInfo<MySession>.Current.Model;
		}

		/// <summary>
		/// Gets the client computer name.
		/// </summary>
		/// <returns></returns>
		private static string GetClientComputerName()
		{
			try
			{
				// In a request with a session, the client's machine name is used. Otherwise the
				// server's own name is used.
				if (HttpContext.Current != null && HttpContext.Current.Session != null)
				{
					return SessionInfo<MySession>.Current.Model.ClientMachineName;
				}

				return Environment.MachineName;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Throws the new database exception (PelnovioDatabaseException).
		/// </summary>
		/// <param name="ex">The exception.</param>
		/// <param name="quatavioParams">The QUATAVIO parameters.</param>
		/// <exception cref="PelnovioInvalidCredentialsException"></exception>
		/// <exception cref="PelnovioDatabaseException"></exception>
		private static void ThrowNewDBException(Exception ex, RenvivikSqlParameters quatavioParams)
		{
			// Without a positive user ID, Windows authentication or the "sa" login, any database
			// failure is reported as invalid credentials, before the session is looked at. The
			// check on "sa" ignores case.
			if (quatavioParams.UserID <= 0 && quatavioParams.UserName.ToLower() != "sa" && !quatavioParams.WindowsAuthenticationFlag)
			{
				throw new PelnovioInvalidCredentialsException(ex.Message);
			}

			// The "SQL Error: " prefix is needed by the pattern in the finally block, which strips
			// it again from wrapped messages.
			string errorMessage = "SQL Error: " + ex.Message;

			var session = GetSessionModel();

			// With no session model there is no debug setting to read, so the plain message is
			// thrown.
			if (session == null)
			{
				throw new PelnovioDatabaseException(errorMessage);
			}

			// The finally block means a PelnovioDatabaseException is still thrown even if reading
			// the debug settings fails.
			try
			{
				if (session.ConfigFileDebug.ShowDetailedDBErrorsFlag)
				{
					errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + "Pelnovio details:" + Environment.NewLine + quatavioParams.GetQUATAVIOParamsDetailsAsString();
				}
			}
			finally
			{
				// A message fully wrapped in << and >> is shown without the prefix and markers.
				// For example, "SQL Error: <<Record locked>>" becomes "Record locked". Singleline
				// lets the wrapped text span several lines. Once the details are appended, the
				// message usually no longer ends in ">>", so it keeps its prefix.
				if (errorMessage.IIsMatch("^SQL Error: <<.+>>$", System.Text.RegularExpressions.RegexOptions.Singleline))
				{
					errorMessage = errorMessage.IReplace("^SQL Error: <<", "").IReplace(">>$", "");
				}

				throw new PelnovioDatabaseException(errorMessage);
			}
		}

		#endregion Pelnovio specific code

		/// <summary>
		/// Gets the parameters for command.
		/// </summary>
		/// <param name="storedProcName">Name of the stored proc.</param>
		/// <returns>IEnumerable{SqlParameter}.</returns>
		private static IEnumerable<SqlParameter> GetParametersForCommand(String storedProcName)
		{
			// A parameter set is built for the procedure name so that its parameter list can be
			// read.
			return RenvivikSqlServerConnect.GetParametersForCommand(GetRenvivikSqlParams(storedProcName));
		}

		/// <summary>
		/// Gets the parameters for command.
		/// </summary>
		/// <param name="synParams">The syn params.</param>
		/// <returns>IEnumerable{SqlParameter}.</returns>
		private static IEnumerable<SqlParameter> GetParametersForCommand(RenvivikSqlParametersPelnoVio synParams)
		{
			return RenvivikSqlServerConnect.GetParametersForCommand(synParams);
		}

		/// <summary>
		/// Generates the initial login message.
		/// </summary>
		/// <returns>String.</returns>
		public static string GenerateInitialLoginMessage()
		{
			RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spgInitialLoginMessage");
			// The message is returned only through this output parameter.
			aParams.AddParamItem("@Message", null, ParameterDirection.Output);

			ExecuteSQL(aParams);

			return aParams.OutputParamValue("@Message").IToString("");
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="aFullKey">The full key.</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string aFullKey)
		{
			// An empty string is passed as the default for a missing key.
			return IntGetConfigValue(aFullKey, "");
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string fullKey, IConnectionPropertiesReadOnly conn)
		{
			// An empty string is passed as the default, and the given connection is used.
			return IntGetConfigValue(fullKey, "", conn);
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="aFullKey">A full key.</param>
		/// <param name="aDefaultValueStr">A default value string.</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string aFullKey, string aDefaultValueStr)
		{
			return IntGetConfigValue(aFullKey, aDefaultValueStr);
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="aFullKey">The full key.</param>
		/// <param name="aDefaultValueStr">The a default value string.</param>
		/// <param name="centrallyManagedFlag">if set to <c>true</c> [central ad flag].</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string aFullKey, string aDefaultValueStr, out bool centrallyManagedFlag)
		{
			return IntGetConfigValue(aFullKey, aDefaultValueStr, out centrallyManagedFlag);
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="defaultValueBool">A default value string.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Boolean.</returns>
		public static bool GetConfigValue(string fullKey, bool defaultValueBool, IConnectionPropertiesReadOnly conn = null)
		{
			return IntGetConfigValue(fullKey, defaultValueBool, conn);
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="defaultValue">The a default value string.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string fullKey, object defaultValue, IConnectionPropertiesReadOnly conn = null)
		{
			return IntGetConfigValue(fullKey, defaultValue, conn);
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="defaultValueStr">A default value string.</param>
		/// <returns>System.Int32.</returns>
		public static int GetConfigValue(string fullKey, int defaultValueStr)
		{
			return IntGetConfigValue(fullKey, defaultValueStr);
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="defaultValueStr">A default value string.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string fullKey, string defaultValueStr, IConnectionPropertiesReadOnly conn)
		{
			return IntGetConfigValue(fullKey, defaultValueStr, conn);
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="aKey1">A key1.</param>
		/// <param name="aKey2">A key2.</param>
		/// <param name="aKey3">A key3.</param>
		/// <param name="aKey4">A key4.</param>
		/// <param name="aKey5">A key5.</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5)
		{
			// The five keys are joined with '|' to form the full key. A null or empty key leaves
			// an empty segment. For example, ("A", "B", null, "", "") gives "A|B|||".
			return IntGetConfigValue(aKey1 + "|" + aKey2 + "|" + aKey3 + "|" + aKey4 + "|" + aKey5, "");
		}

		/// <summary>
		/// Gets the config value - dbo.spgConfigValue
		/// </summary>
		/// <param name="key1">A key1.</param>
		/// <param name="key2">A key2.</param>
		/// <param name="key3">A key3.</param>
		/// <param name="key4">A key4.</param>
		/// <param name="key5">A key5.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Object.</returns>
		public static object GetConfigValue(string key1, string key2, string key3, string key4, string key5, IConnectionPropertiesReadOnly conn)
		{
			return IntGetConfigValue(key1 + "|" + key2 + "|" + key3 + "|" + key4 + "|" + key5, "", conn);
		}
		/// <summary>
		/// Sets the config value - dbo.spuConfig 
		/// </summary>
		/// <param name="aKey1">A key1.</param>
		/// <param name="aKey2">A key2.</param>
		/// <param name="aKey3">A key3.</param>
		/// <param name="aKey4">A key4.</param>
		/// <param name="aKey5">A key5.</param>
		/// <param name="aValue">A value.</param>
		/// <param name="aType">A type.</param>
		public static void SetConfigValue(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5, string aValue, string aType)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfig");
			quatavioParams.AddParamItem("@Key1", aKey1);
			quatavioParams.AddParamItem("@Key2", aKey2);
			quatavioParams.AddParamItem("@Key3", aKey3);
			quatavioParams.AddParamItem("@Key4", aKey4);
			quatavioParams.AddParamItem("@Key5", aKey5);
			quatavioParams.AddParamItem("@Type", aType);
			quatavioParams.AddParamItem("@Value", aValue);

			ExecuteSQL(quatavioParams);
		}

		/// <summary>
		/// Sets the config value - dbo.spuConfig
		/// </summary>
		/// <param name="aFullKey">A full key.</param>
		/// <param name="aValue">A value.</param>
		/// <param name="aType">A type.</param>
		/// <param name="aQUATAVIOComment">A QUATAVIO comment.</param>
		public static void SetConfigValue(string aFullKey, string aValue, string aType, string aQUATAVIOComment)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfig");
			// Splitting stops at five parts, so anything after the fourth '|' stays in Key5. For
			// example, "A|B|C|D|E|F" gives Key5 = "E|F". A key with fewer parts adds fewer @KeyN
			// parameters.
			var fullKeys = aFullKey.Split(new[] { '|' }, 5);
			for (int i = 0; i <= fullKeys.Length - 1; i++)
			{
				quatavioParams.AddParamItem("@Key" + Convert.ToString(i + 1), fullKeys[i]);
			}

			quatavioParams.AddParamItem("@Type", aType);
			quatavioParams.AddParamItem("@Value", aValue);
			quatavioParams.AddParamItem("@QUATAVIOComment", aQUATAVIOComment);

			ExecuteSQL(quatavioParams);
		}
		/// <summary>
		/// Sets the config value - dbo.spuConfig
		/// </summary>
		/// <param name="aFullKey">A full key.</param>
		/// <param name="aValue">A value.</param>
		/// <param name="aType">A type.</param>
		/// <param name="aQUATAVIOComment">A QUATAVIO comment.</param>
		public static void SetConfigValue(string aFullKey, string aValue, DatabaseEnums.ConfigDataType aType, string aQUATAVIOComment)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfig");
			string[] fullKeys = aFullKey.Split(new[] { '|' }, 5);
			for (int i = 0; i <= fullKeys.Length - 1; i++)
			{
				quatavioParams.AddParamItem("@Key" + Convert.ToString(i + 1), fullKeys[i]);
			}
			// The enum is sent by its member name.
			quatavioParams.AddParamItem("@Type", aType.ToString());
			quatavioParams.AddParamItem("@Value", aValue);
			quatavioParams.AddParamItem("@QUATAVIOComment", aQUATAVIOComment);

			ExecuteSQL(quatavioParams);
		}
		/// <summary>
		/// Sets the config value - dbo.spuConfig
		/// </summary>
		/// <param name="aFullKey">A full key.</param>
		/// <param name="aValue">A value.</param>
		/// <param name="aType">A type.</param>
		/// <param name="aQUATAVIOComment">A QUATAVIO comment.</param>
		public static void SetConfigValue(
			string aFullKey,
			string aValue,
			string aType,
			string aQUATAVIOComment,
			ConnectionProperties aConn)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfig", aConn);

			string[] fullKeys = aFullKey.Split(new[] { '|' }, 5);
			for (int i = 0; i <= fullKeys.Length - 1; i++)
			{
				quatavioParams.AddParamItem("@Key" + Convert.ToString(i + 1), fullKeys[i]);
			}

			quatavioParams.AddParamItem("@Type", aType);
			quatavioParams.AddParamItem("@Value", aValue);
			quatavioParams.AddParamItem("@QUATAVIOComment", aQUATAVIOComment);

			ExecuteSQL(quatavioParams);
		}

		/// <summary>
		/// Sets the config value - dbo.spuConfig 
		/// </summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="value">The value (must appropriately cast to string).</param>
		/// <param name="aType">A type (data type).</param>
		/// <param name="conn">The conn.</param>
		public static void SetConfigValue(string fullKey, object value, string aType, ConnectionProperties conn = null)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfig", conn);
			quatavioParams.AddParamItem("@Type", aType);
			quatavioParams.AddParamItem("@Value", value);
			// This overload passes the key whole as @FullKey instead of splitting it into @Key1 to
			// @Key5.
			quatavioParams.AddParamItem("@FullKey", fullKey);

			ExecuteSQL(quatavioParams);
		}

		/// <summary>
		/// Determines whether [config value exists] [the specified a full key].
		/// </summary>
		/// <param name="aFullKey">A full key.</param>
		/// <returns><c>true</c> if [config value exists] [the specified a full key]; otherwise, <c>false</c>.</returns>
		public static bool ConfigValueExists(string aFullKey)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigValue");

			quatavioParams.AddParamItem("@FullKey", aFullKey);
			// Only the existence flag is requested. No default value is sent.
			quatavioParams.AddParamItem("@RecordExistsFlag", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			return Convert.ToBoolean((quatavioParams.OutputParamValue("@RecordExistsFlag")));
		}

		/// <summary>
		/// Gets the is user preferences match.
		/// </summary>
		/// <param name="aID">A ID.</param>
		/// <returns>System.String.</returns>
		public static string GetIsUserPreferencesMatch(int aID)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgIsUserPreferencesMatch");

			quatavioParams.AddParamItem("@UserID", aID);
			quatavioParams.AddParamItem("@Message", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			return quatavioParams.OutputParamValue("@Message").IToString("");
		}

		/// <summary>
		/// Gets the config resource.
		/// </summary>
		/// <param name="aConfigResourcesSeq">A QUATAVIO resources seq.</param>
		/// <param name="aResourceType">Type of the QUATAVIO resource.</param>
		/// <param name="aModule">A module.</param>
		/// <param name="aResource1">The QUATAVIO resource1.</param>
		/// <param name="aResource2">The QUATAVIO resource2.</param>
		/// <param name="aResource3">The QUATAVIO resource3.</param>
		/// <returns>System.String.</returns>
		public static string GetConfigResource(int? aConfigResourcesSeq, string aResourceType, string aModule, string aResource1, string aResource2, string aResource3)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigResource");

			quatavioParams.AddParamItem("@ConfigResourcesSeq", aConfigResourcesSeq);
			quatavioParams.AddParamItem("@ResourceType", aResourceType);
			quatavioParams.AddParamItem("@Module", aModule);
			quatavioParams.AddParamItem("@Resource1", aResource1);
			quatavioParams.AddParamItem("@Resource2", aResource2);
			quatavioParams.AddParamItem("@Resource3", aResource3);
			quatavioParams.AddParamItem("@PelnoVioHelpUrl", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			var helpUrlObj = quatavioParams.OutputParamValue("@PelnoVioHelpUrl");

			string helpUrl = "";
			// A missing help URL comes back as DBNull and is returned as an empty string.
			if (helpUrlObj != DBNull.Value)
			{
				helpUrl = (string)helpUrlObj;
			}

			return helpUrl;
		}

		/// <summary>
		/// Sets the config tabs.
		/// </summary>
		/// <param name="fullKeyWithValuesCSV">The full key with values CSV.</param>
		public static void SetConfigTabs(string fullKeyWithValuesCSV)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfigTabs");
			// The whole tab layout is passed in one CSV value of full keys and values.
			quatavioParams.AddParamItem("@FullKeyWithValuesCSV", fullKeyWithValuesCSV);

			ExecuteSQL(quatavioParams);
		}

		public static void SetConfigTabsToDefaults(string baseResources, string username)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfigTabs");
			// The defaults flag makes the same procedure reset the tabs for the user and base
			// resource instead of saving a CSV.
			quatavioParams.AddParamItem("@SetDefaultsFlag", 1);
			quatavioParams.AddParamItem("@BaseResource", baseResources);
			quatavioParams.AddParamItem("@username", username);

			ExecuteSQL(quatavioParams);
		}

		/// <summary>
		/// Gets the config user.
		/// </summary>
		/// <param name="inputParams">The input params.</param>
		/// <returns>System.Data.DataTable.</returns>
		public static DataTable GetConfigUser(Dictionary<string, object> inputParams)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgConfigUser");
			// The caller's dictionary supplies all the procedure parameters.
			quatavioParams.AddParams(inputParams, false);

			return GetSqlDataTable(quatavioParams);
		}

		/// <summary>
		/// Gets all config key values.
		/// </summary>
		/// <param name="isApplicationKeysOnly">Is Application Keys Only</param>
		/// <returns></returns>
		public static DataTable GetAllConfigKeyValues(bool isApplicationKeysOnly)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("spsConfigKeysAll");

			quatavioParams.AddParamItem("IsApplicationKeysOnlyFlag", isApplicationKeysOnly);

			return GetSqlDataTable(quatavioParams);
		}

		/// <summary>
		/// Gets is module installed.
		/// </summary>
		/// <param name="code">The code.</param>
		/// <param name="conn">The conn.</param>
		/// <returns>System.Boolean.</returns>
		public static bool GetIsModuleInstalled(string code, IConnectionPropertiesReadOnly conn = null)
		{
			const string SERVER_KNOWLEDGE_OBJ_SCHEMA = "dbo";

			// The module check runs as a scalar function through ReturnSingleField and may use
			// another connection.
			return (ReturnSingleField("SELECT {0}.fnIsModuleInstalled(@code)".IFormat(SERVER_KNOWLEDGE_OBJ_SCHEMA), new Dictionary<string, object>{ { "@code", code } }, conn)).IToBool();
		}

		/// <summary>
		/// Gets the permissions.
		/// </summary>
		/// <param name="resourceType">Type of the resource.</param>
		/// <param name="module">The module.</param>
		/// <param name="fullResource">The full resource.</param>
		/// <returns>System.String.</returns>
		public static string GetPermissions(string resourceType, string module, string fullResource)
		{
			return GetPermissions(resourceType, module, fullResource, string.Empty);
		}

		/// <summary>
		/// Gets the permissions.
		/// </summary>
		/// <param name="resourceType">Type of the resource.</param>
		/// <param name="module">The module.</param>
		/// <param name="fullResource">The full resource.</param>
		/// <param name="finaceDatabaseName">The finace database name.</param>
		/// <returns>System.String.</returns>
		public static string GetPermissions(string resourceType, string module, string fullResource, string finaceDatabaseName)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spgSecurityRight");

			// The login name comes from the current session model.
			quatavioParams.AddParamItem("@LoginName", GetSessionModel().LoginName);
			quatavioParams.AddParamItem("@ResourceType", resourceType);
			quatavioParams.AddParamItem("@Module", module);
			quatavioParams.AddParamItem("@FullResource", fullResource);
			quatavioParams.AddParamItem("@PelnoVioFlag", true);
			// The finance schema is sent only when a finance database name is given. Any other
			// value, including null, counts as given. An empty name sends an empty schema instead.
			if (finaceDatabaseName != string.Empty)
			{
				quatavioParams.AddParamItem("@FinanceDatabaseName", finaceDatabaseName);
				quatavioParams.AddParamItem("@SchemaName", GetSessionModel().DatabaseSchemaFinance);
			}
			else
			{
				quatavioParams.AddParamItem("@SchemaName", string.Empty);
			}

			quatavioParams.AddParamItem("@SelectFlag", null, ParameterDirection.Output);
			quatavioParams.AddParamItem("@UpdateFlag", null, ParameterDirection.Output);
			quatavioParams.AddParamItem("@InsertFlag", null, ParameterDirection.Output);
			quatavioParams.AddParamItem("@DeleteFlag", null, ParameterDirection.Output);

			ExecuteSQL(quatavioParams);

			// Each permission flag adds one decimal digit: select gives 1000, update 100, insert
			// 10 and delete 1. For example, select and insert give 1010.
			int result = 0;
			if (Convert.ToInt32(quatavioParams.OutputParamValue("@SelectFlag")) == 1)
			{
				result = result + 1000;
			}

			if (Convert.ToInt32(quatavioParams.OutputParamValue("@UpdateFlag")) == 1)
			{
				result = result + 100;
			}

			if (Convert.ToInt32(quatavioParams.OutputParamValue("@InsertFlag")) == 1)
			{
				result = result + 10;
			}

			if (Convert.ToInt32(quatavioParams.OutputParamValue("@DeleteFlag")) == 1)
			{
				result = result + 1;
			}

			//This code appends leading zeros to ensure 4 digits are passed through in result string name
			string paddedResult = result.ToString();
			// Padding keeps the result at exactly four characters. For example, delete only gives
			// 1, which becomes "0001", and no rights gives "0000".
			while (paddedResult.Length < 4)
			{
				paddedResult = "0" + paddedResult;
			}

			return paddedResult;
		}


		/// <summary>
		/// Gets the config user tabs data table.
		/// </summary>
		/// <param name="programResource">The program resource.</param>
		/// <returns>System.Data.DataTable.</returns>
		public static DataTable GetConfigUserTabsDataTable(string programResource)
		{
			return GetConfigUserTabsDataTable(programResource, false, false);
		}

        /// <summary>
        /// Gets the config user tabs data table.
        /// </summary>
        /// <param name="programResource">The program resource.</param>
        /// <param name="getInvisibleTabs">Get invisible tabs</param>
        /// <param name="multiTenantFlag">Multi Tenant Flag</param>
        /// <returns>System.Data.DataTable.</returns>
        public static DataTable GetConfigUserTabsDataTable(string programResource, bool getInvisibleTabs, bool multiTenantFlag = false)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spsConfigResourceUserTabs");

            quatavioParams.AddParamItem("@ProgramResource", programResource);
            // The PelnoVio flag is always set for this tab query.
            quatavioParams.AddParamItem("@PelnoVioFlag", 1);
            quatavioParams.AddParamItem("@PelnoVioGetInvisibleTabs", getInvisibleTabs);
            quatavioParams.AddParamItem("@MultiTenantFlag", multiTenantFlag);

            return GetSqlDataTable(quatavioParams);
        }

        /// <summary>
        /// Gets the customise tabs data table.
        /// </summary>
        /// <param name="baseResource">The base resource.</param>
        /// <param name="username">The username.</param>
        /// <param name="allTabsFlag">All tabs flag.</param>
        /// <returns>System.Data.DataSet.</returns>
        public static DataSet GetCustomiseTabsDataTable(string baseResource, string username, int allTabsFlag)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spsTabs");

			quatavioParams.AddParamItem("@UserName", username);
			quatavioParams.AddParamItem("@BaseResource", baseResource);
			// allTabsFlag is passed as an int, not a bool.
			quatavioParams.AddParamItem("@AllTabsFlag", allTabsFlag);

			// A DataSet is returned because the procedure may give more than one result set.
			return GetSqlDataSet(quatavioParams);
		}


		/// <summary>
		/// Updates the config users.
		/// </summary>
		/// <param name="aID">A ID.</param>
		/// <param name="aFileYear">A file year.</param>
		/// <param name="aFileSemester">A QUATAVIO file semester.</param>
		/// <param name="aFileType">Type of a QUATAVIO file.</param>
		/// <param name="aDefaultCampus">A default campus.</param>
		/// <param name="aStudentSearchDefaultActiveFlag">if set to <c>true</c> [student search default active flag].</param>
		/// <param name="aStartPage">A start page.</param>
		public static void UpdateConfigUsers(int aID, int aFileYear, int aFileSemester, string aFileType, string aDefaultCampus, bool aStudentSearchDefaultActiveFlag, string aStartPage)
		{
			RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("dbo.spuConfigUsersPreferences");

			quatavioParams.AddParamItem("@ID", aID);
			quatavioParams.AddParamItem("@FileYear", aFileYear);
			quatavioParams.AddParamItem("@FileSemester", aFileSemester);
			quatavioParams.AddParamItem("@FileType", aFileType);
			quatavioParams.AddParamItem("@DefaultCampus", aDefaultCampus);
			quatavioParams.AddParamItem("@StudentSearchDefaultActiveFlag", aStudentSearchDefaultActiveFlag);
			quatavioParams.AddParamItem("@StartPage", aStartPage);

			ExecuteSQL(quatavioParams);
		}

		/// <summary>
		/// Gets the connection string.
		/// </summary>
		/// <param name="conn">The conn.</param>
		/// <param name="onGotParameter">Occurs when got parameter.</param>
		/// <returns>System.String.</returns>
		public static string GetConnectionString(ConnectionProperties conn = null, Action<RenvivikSqlParametersPelnoVio> onGotParameter = null)
		{
			// No procedure name is given because only the connection settings are used to build
			// the string.
			var renvivikParameters = GetRenvivikSqlParams(string.Empty, conn);
			renvivikParameters.ClientMachineName = GetClientComputerName();

			// The callback runs after the client machine name is set and before the string is
			// built, so it can override any setting.
			if (onGotParameter != null)
			{
				onGotParameter(renvivikParameters);
			}

			// pelnovio version
			return RenvivikSqlServerConnect.ConstructConnectionString(renvivikParameters);
		}
	}
}
