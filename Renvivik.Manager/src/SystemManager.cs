/*
 * Gathers application-wide helpers for the web portal: connection and process creation forwarded
 * to the data layer, lookup tables, cached semester lists, and version and deployment details for
 * the running site. Version data is read from the portal assembly loaded from the site's bin
 * folder, that file's last write time gives the build age, and a JSON file at the site root gives
 * the deployment time. RenderBuildInformationAsHTML combines these into a small HTML table shown
 * only when a query string value, a session flag or a marker file asks for it. The version and
 * deployment members depend on HttpContext.Current and the server's file system.
 */
using log4net;
using Newtonsoft.Json;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using Renvivik.Utilities;

namespace Renvivik.Manager {
  public static class SystemManager {
    #region Private Constants
    /// <summary>
    /// Name of the deployment JSON file, resolved against the site root by GetOctopusInformation.
    /// </summary>
    private const string _octopusFileName = "Octopus.json";
    #endregion

    #region System

    /// <summary>
    /// approleCookie is an out value filled by the data layer, and OnGotSqlParameter is handed on
    /// as a callback.
    /// </summary>
    public static SqlConnection GetSqlConnection(IConnectionPropertiesReadOnly conn, out byte[] approleCookie, Action<RenvivikSqlParametersPelnoVio> OnGotSqlParameter) {
      return DataAccessManager.GetSqlConnection(conn, out approleCookie, OnGotSqlParameter);
    }

    public static int CreateSystemProcess(string systemCode, DateTime? processDate, string processDescription, string systemSubCode, bool? completeFlag, IConnectionPropertiesReadOnly conn) {
      return DataAccessManager.CreateSystemProcess(systemCode, processDate, processDescription, systemSubCode, completeFlag, conn);
    }

    public static void InsertMessage(IEnumerable<KeyValuePair<string, object>> inputParams) {
      DataAccessManager.InsertMessage(inputParams);
    }

    #endregion

    #region Lookup Values

    /// <summary>
    /// Returns contents of dbo.LookupCampus
    /// </summary>
    /// <returns></returns>
    public static DataTable GetLookupCampus() {
      // Each lookup table here is read through LookupTableManager with false as the second
      // argument.
      return Renvivik.Manager.LookupTableManager.GetDataTable("dbo.LookupCampus", false);
    }

    /// <summary>
    /// Returns contents of dbo.LookupYearLevel
    /// </summary>
    /// <returns></returns>
    public static DataTable GetLookupYearLevel() {
      return Renvivik.Manager.LookupTableManager.GetDataTable("dbo.LookupYearLevel", false);
    }

    /// <summary>
    /// Returns contents of dbo.LookupSubSchool
    /// </summary>
    /// <returns></returns>
    public static DataTable GetLookupSubSchool() {
      return Renvivik.Manager.LookupTableManager.GetDataTable("dbo.LookupSubSchool", false);
    }

    /// <summary>
    /// Returns contents of dbo.LookupHouse
    /// </summary>
    /// <returns></returns>
    public static DataTable GetLookupHouse() {
      return Renvivik.Manager.LookupTableManager.GetDataTable("dbo.LookupHouse", false);
    }

    /// <summary>
    /// Returns contents of dbo.LookupForm
    /// </summary>
    /// <returns></returns>
    public static DataTable GetLookupForm() {
      return Renvivik.Manager.LookupTableManager.GetDataTable("dbo.LookupForm", false);
    }

    /// <summary>
    /// Returns contents of dbo.LookupTutor
    /// </summary>
    /// <returns></returns>
    public static DataTable GetLookupTutor() {
      return Renvivik.Manager.LookupTableManager.GetDataTable("dbo.LookupTutor", false);
    }

    #endregion

    #region Version

    public static string GetPelnoVioVersionNumber() {
      // Any failure, such as no current HTTP request or a missing or unloadable portal DLL,
      // returns the string 0 instead of throwing.
      try {
        return GetPortalAssembly().GetName().Version.ToString();
      }
      catch (Exception) {
        return "0";
      }
    }

    #endregion

    #region Semester

    /// <summary>
    /// Cached for the whole application. The key is built from the serialized parameter values
    /// and the connection's server and database, so each parameter set and database has its own cache entry.
    /// </summary>
    public static IEnumerable<ISpsFileSemester> GetFileSemesters(IEnumerable<KeyValuePair<string, object>> inputParams = null, ConnectionProperties conn = null) {
      // With no parameters and no connection the variable part of the key is just |; with a
      // connection it becomes |server|database, so identical parameters against two databases
      // never share an entry.
      Func<string> GetKey = () =>
      {
        return CacheManager.GenerateApplicationKey("SystemManager", "GetFileSemesters"
                        , (inputParams == null ? "" : JsonConvert.SerializeObject(inputParams))
                          + "|" + (conn == null ? "" : conn.DatabaseServer + "|" + conn.DatabaseName));
      };

      // The stored procedure call is wrapped in a delegate and handed to the cache together with
      // the key delegate.
      Func<IEnumerable<ISpsFileSemester>> GetData = () =>
      {
        return DataAccessManager.Query<SpsFileSemester>("spsFileSemester", conn, inputParams);
      };

      return CacheManager.GetOrAddExisting(GetKey, GetData, CacheScope.Application);
    }

    public static ISpsFileSemester GetFileSemestersCurrent(ConnectionProperties conn = null) {
      // Picks the first semester flagged SystemCurrentFlag from the parameterless cached list, or
      // null when none is flagged.
      return System.Linq.Enumerable.FirstOrDefault(GetFileSemesters(null, conn), fs => fs.SystemCurrentFlag);
    }

    #endregion



    #region version information
    public static Renvivik.Model.IApplicationVersionInfo GetPelnoVioVersionInformation() {
      Assembly pelnoVio = GetPortalAssembly();


      // The indexing below expects the text to split into four dot-separated parts, major through
      // revision.
      string version = pelnoVio.GetName().Version.IToString();
      var versions = version.Split('.');



      // Build time is taken as the DLL file's last write time on this server.
      var lastWrite = System.IO.File.GetLastWriteTime(pelnoVio.Location);
      var ts = DateTime.Now.Subtract(lastWrite);
      var daysSinceBuild = $"{ts.Days} days, {ts.Hours} hours and {ts.Minutes} minutes ago";
      var stalA = RenvivikCommon.VerionStaleLevels.Danger;
      var stl = ts;
      // A build written before 08:00 today has eight hours taken off its age before grading.
      // Example: written at 07:00 and viewed at 16:30 gives 9h30m, reduced to 1h30m, Hours = 1, so
      // Ok; viewed at 07:30 instead gives -7h30m, whose Hours of -7 also grades as Ok.
      if (lastWrite < DateTime.Today.AddHours(8)) {
        stl = stl.Subtract(TimeSpan.FromHours(8));
      }
      // Only the Hours component (0 to 23, or negative) is compared, not TotalHours, so whole days
      // are ignored: a build 1 day 10 hours old, written before 08:00 today, reduces to 1 day 2
      // hours and grades as Warning. Hours above 5 leave it at Danger.
      if (stl.Hours <= 1) {
        stalA = RenvivikCommon.VerionStaleLevels.Ok;
      }
      else if (stl.Hours <= 3) {
        stalA = RenvivikCommon.VerionStaleLevels.Warning;
      }
      else if (stl.Hours <= 5) {
        stalA = RenvivikCommon.VerionStaleLevels.Stale;
      }

      // Deployment age comes from the JSON file's CompletedTime; when the file is missing or
      // unreadable that time is the default's early fixed value, giving a very large age.
      var iO = GetOctopusInformation();
      TimeSpan tsO = DateTime.Now.Subtract(iO.CompletedTime);
      var daysSinceDeployment = $"{tsO.Days} days, {tsO.Hours} hours and {tsO.Minutes} minutes ago";

      pelnoVio = null;
      return new PelnoVioVersionInfo() {
        Version = version,
        VersionMajor = versions[0],
        VersionMinor = versions[1],
        BuildNumber = versions[2],
        Revision = versions[3],
        BuildDate = lastWrite.IToString(),
        DaysSinceBuild = daysSinceBuild,
        DeploymentDate = iO.CompletedTime.ToString(),
        DaysSinceDeyployment = daysSinceDeployment,
        StaleLevel = stalA
      };
    }

    /// <summary>
    /// Returns the version table as HTML, or an empty string when display is not requested.
    /// </summary>
    public static string RenderBuildInformationAsHTML() {
      //add a flag that sets client to show build info
      //to create a dev.xml file that will make the build text appear
      if ((!PageManager.GetQueryStringValue("ShowVersionInfo").IIsNullOrEmpty()) || (SessionManager.Model.ShowVersionInfoFlag) ||
          File.Exists(HttpContext.Current.Server.MapPath(@"~/site/") + "dev.xml")) {
        //lets us persist the on state, a query string is overkill for this indication
        if (!PageManager.GetQueryStringValue("ShowVersionInfo").IIsNullOrEmpty() || SessionManager.Model.ShowVersionInfoFlag) {
          // Only the query string or the session flag turn the session flag on; dev.xml alone
          // shows the table without storing anything in session.
          if (!SessionManager.Model.ShowVersionInfoFlag) {
            SessionManager.Model.ShowVersionInfoFlag = true;
          }
        }
        string loginFlag = string.Empty;
        // The file name check is a substring match, so both login.asp and login.aspx set the
        // isLogin class on the table and both rows.
        if (System.IO.Path.GetFileName((HttpContext.Current.Request.Url).AbsolutePath).Contains("login.asp")) {
          loginFlag = "isLogin";
        }
        var versionInformation = Renvivik.Manager.SystemManager.GetPelnoVioVersionInformation();


        // The stale level's enum name becomes a CSS class on the Built row, so styles can colour
        // it as Ok, Warning, Stale or Danger.
        return $@"<div class='versionInfo'>
                                        <table class='{loginFlag}'>
                                             <tr  class='{loginFlag}'>
                                                <td>
                                                    <label>Version:</label>
                                                </td>
                                                <td>
                                                    {versionInformation.Version}
                                                </td>
                                                
                                                <td>
                                                   
                                                </td>
                                                <td>
                                                </td>   
                                          </tr>
                                          <tr class='{versionInformation.StaleLevel.ToString()} {loginFlag}'   >
                                                <td>
                                                    <label>Built:</label>
                                                </td>
                                                <td>
                                                    {versionInformation.BuildDate}  &#32;&#32;&#150;&#32;&#32;  {versionInformation.DaysSinceBuild}
                                                </td>
                                                <td>
                                                    <label>Deployed:</label>
                                                </td>
                                                <td class='deployed'>
                                                    {versionInformation.DeploymentDate}  &#32;&#32;&#150;&#32;&#32;  {versionInformation.DaysSinceDeyployment}
                                                </td>   
                                            </tr>
                                        </table>
                                    </div>";
      }
      return string.Empty;
    }

    #endregion

    #region Test Helpers

    /// <summary>
    /// gets pelnovio dll for identification is in version number dll is last build date on a given server
    /// </summary>
    /// <returns></returns>
    private static Assembly GetPortalAssembly() {
      // LoadFrom reads the portal DLL from the site's bin folder by physical path; callers use it
      // for its version and its file location.
      return Assembly.LoadFrom(HttpContext.Current.Server.MapPath(@"~/bin/Renvivik.PelnoVio.Web.dll"));
    }


    /// <summary>
    /// Gets the Octopus release notes file.
    /// </summary>
    /// <returns></returns>
    private static OctopusInfoModel GetOctopusInformation() {
      //get the data of the file.
      string octopusDataFilePath = HttpContext.Current.Server.MapPath(@"~/" + _octopusFileName);

      string octopusData = string.Empty;
      // Builds the default result with the given release text and a fixed CompletedTime, used when
      // the file is missing or cannot be parsed.
      Func<string, OctopusInfoModel> GetDefaultReleaseNotes = (string defaultValue) =>
      {
        return new OctopusInfoModel()
        {
          ReleaseVersion = defaultValue,
          CompletedTime = DateTime.Parse("01-01-1900")
        };
      };

      OctopusInfoModel octopusData2;
      // A missing file returns the default straight away without logging anything.
      if (File.Exists(octopusDataFilePath)) {
        using (StreamReader sr = new StreamReader(octopusDataFilePath)) {
          octopusData = sr.ReadToEnd();
          sr.Close();
        }

        try {
          // Empty content is turned into an exception so it follows the same logging path as
          // invalid JSON.
          if (octopusData.IIsNullOrEmpty())
            throw new Exception(String.Format("{0} is not formated correctly.", _octopusFileName));

          // Numbers and dates in the JSON are parsed with the server's current culture.
          octopusData2 = JsonConvert.DeserializeObject<OctopusInfoModel>(octopusData, new JsonSerializerSettings {
            Culture = CultureInfo.CurrentCulture
          });
        }
        catch (Exception exception) {
          Exception ex = new Exception(String.Format("{0} is not formated correctly. Thrown exception: {1}", _octopusFileName, exception.Message));

          // The parse error is logged with the request URL and user agent, and the default is
          // returned so the version panel still renders.
          ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, ex, 0, HttpContext.Current.Request.UserAgent, false);

          octopusData2 = GetDefaultReleaseNotes("");
        }
      } else {
        return GetDefaultReleaseNotes("");
      }

      return octopusData2;
    }
    #endregion
  }
}
