/*
 * Serves admin-only AJAX actions. The "action" request value is parsed into the private TAction
 * enum and the current user must be an admin. A switch then runs the chosen change, which is
 * mostly writing configuration keys or side-menu data through the manager classes and then
 * clearing the affected cache scopes. Menu config actions go through ProcessMenuConfiguration, and
 * its result becomes the response data. Every outcome, failures included, ends in the finally
 * block, which writes the AjaxResponse as JSON with its status code and ends the response.
 */
using System;
using System.Web;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Newtonsoft.Json;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using Renvivik.Common;
using Renvivik.Common.Database;
using Renvivik.Model;

namespace Renvivik.CalnoNor.Web
{
    public class Admin_ajax : SynHttpHandler
    {
        /// <summary>
        /// Handles the ajax request/responce at a server base for this page. all actions are passed via Request parameters.
        /// </summary>
        /// <param name="context"></param>
        protected override void DoProcessRequest(HttpContext context)
        {
            // Base processing runs before anything below reads Request.
            base.DoProcessRequest(context);

            AjaxResponse oAjaxResponce = new AjaxResponse();
            try
            {
                // A missing or blank action is rejected before parsing. Because no status has been
                // set yet, the catch reports it as 500.
                if (StringX.IIsNullOrEmpty(ObjectX.IToString(Request["action"], ""), true))
                    throw new Exception("No action was present in the request.");

                // Enum.Parse is case-sensitive here and also accepts numeric strings, so
                // "reloadConfig" or "0" selects the first member, while "ReloadConfig" throws and
                // is reported as 500. Parsing comes before the admin check, so a bad action name
                // fails the same way for any user.
                TAction action = (TAction)Enum.Parse(typeof(TAction), Request["action"]);

                // The status is set to 400 before throwing, so the catch keeps it instead of
                // replacing it with 500.
                if (!SynComPortSessionManager.Model.IsCurrentUserAnAdmin)
                {
                    oAjaxResponce.StatusCode = 400;
                    throw new Exception("You have no privileges to perform such an action.");
                }

                switch (action)
                {
                    // Drops the general cache, then the application and session scopes, resets the
                    // payment session variables and refreshes the user's session values, so
                    // freshly loaded configuration is used from the next request on.
                    case TAction.reloadConfig:
                        CacheManager.Clear();
                        CacheManager.ClearCacheScope(CacheScope.Application);
                        CacheManager.ClearCacheScope(CacheScope.Session);
                        PaymentManager.ResetPaymentSessionVariables();

                        //update user session
                        CommunityManager.UpdateSessionValues();
                        break;

                    case TAction.runProc:
                        bool returnData = ObjectX.IToBool(Request["returnData"], false);
                        string procName = ObjectX.IToString(Request["proc"], "");

                        // A blank procedure name is answered with 400 rather than 500.
                        if (StringX.IIsNullOrEmpty(procName, true))
                        {
                            oAjaxResponce.StatusCode = 400;
                            throw new Exception("Run Proc Error, No Stored Procedure name passed!");
                        }
                        // This one procedure name is routed to the menu manager with the raw
                        // procParams string. Any other name has procParams deserialised as a JSON
                        // object into a name-to-value dictionary; for example {"Seq":5} gives one
                        // entry named Seq with value 5.
                        if (procName == "spuWebItemAttributeFilter")
                        {
                            MenuManager.UpdateYearLevelFiltering(Request["procParams"], false);
                        }
                        else
                        {
                            Dictionary<string, object> procParams = JsonConvert.DeserializeObject<Dictionary<string, object>>(ObjectX.IToString(Request["procParams"], ""));
                            SystemManager.RunStoredProc(procName, procParams, returnData);
                        }
                        break;

                    case TAction.AdminDisableCache:
                        // A missing enabled value counts as true. The cache is cleared afterwards
                        // so the new setting takes effect at once.
                        SynComPortSessionManager.Model.AdminCacheEnabled = ObjectX.IToBool(Request["enabled"], true);
                        CacheManager.Clear();
                        break;

                    // These three actions share one path. Only MenuRefresh returns data; the other
                    // two leave Data null.
                    case TAction.MenuUpdateHideUnusedItems:
                    case TAction.MenuUpdateStudentFilterEnabled:
                    case TAction.MenuRefresh:
                        oAjaxResponce.Data = ProcessMenuConfiguration(action, Request["params"]);
                        break;

                    case TAction.SideMenuSetCurrentPageSideMenuConfig:
                        string PageName = Request["PageName"].ToString();
                        string CSValue = Request["CSValue"];

                        // A blank page name ends as a 500 because no status was set. Whitespace is
                        // then stripped from the name before the update, so "Home Page" is stored
                        // under "HomePage".
                        if (StringX.IIsNullOrEmpty(PageName, true))
                            throw new Exception("invalid request, Page Name was not supplied.");

                        //Update DB field
                        SideMenuManager.UpdateSideMenuCSV(Regex.Replace(PageName, @"\s", ""), CSValue);

                        // Both cache scopes are cleared so that menus built from the old CSV are
                        // not served again.
                        CacheManager.ClearCacheScope(CacheScope.Application);
                        CacheManager.ClearCacheScope(CacheScope.Session);
                        break;

                    case TAction.SideMenuGetCommunityType:
                        oAjaxResponce.Data = SideMenuManager.GetCommunityTypesAndUrls();
                        break;

                    case TAction.RemoveMenuItem:

                        // A missing or non-numeric item value becomes 0 before it is passed to the
                        // delete.
                        MenuManager.DeleteCustomWebItem(ObjectX.IToInt(Request["webttemseq"], 0));

                        break;

                    case TAction.UpdateYearLevel:
                        // The page name is mapped to its page enum and then to its URL, and that
                        // URL identifies the page for the visibility update. A missing enabled
                        // value defaults to false.
                        string webPageUrl = PageManager.GetPageUrl(PageManager.GetPageEnum(ObjectX.IToString(Request["PageName"])));
                        string yearLevel = ObjectX.IToString(Request["CSValue"]);
                        bool IsShow = ObjectX.IToBool(Request["enabled"], false);
                        SideMenuManager.UpdateYearLevelVisibility(webPageUrl, yearLevel, IsShow);
                        CacheManager.ClearCacheScope(CacheScope.Application);
                        CacheManager.ClearCacheScope(CacheScope.Session);
                        break;

                    case TAction.YearLevelVisibility:
                        oAjaxResponce.Data = SideMenuManager.GetYearLevelVisibility();
                        break;

                    case TAction.SetCrystalReportKeyValue:
                        // IToBool without a default yields a nullable bool. A null result aborts
                        // before any configuration is written and is reported as 500.
                        bool? EnableCrystalReport = ObjectX.IToBool(Request["params"]);

                        if (EnableCrystalReport == null)
                        {
                            throw new Exception("Error, EnableCrystalReport field value was passed by client code. ");
                        }

                        // The value is stored as text with the BOOLEAN data type. The whole cache
                        // is then cleared so readers pick up the new key.
                        ConfigManager.UpdateConfigKey("CommunityPortal|Styles|EnableCrystalReport", ObjectX.IToString(EnableCrystalReport), DatabaseEnums.ConfigDataType.BOOLEAN);
                        CacheManager.Clear();
                        break;

                    case TAction.SetMaintenanceModeKeyValue:
                        bool? EnableMaintenanceMode = ObjectX.IToBool(Request["params"]);

                        if (EnableMaintenanceMode == null)
                        {
                            throw new Exception("Error, EnableMaintenanceMode field value was passed by client code. ");
                        }

                        // Same pattern as the Crystal Report key, applied to the maintenance-mode
                        // override key.
                        ConfigManager.UpdateConfigKey("CommunityPortal|MaintenanceMode|MaintenanceModeOverride", ObjectX.IToString(EnableMaintenanceMode), DatabaseEnums.ConfigDataType.BOOLEAN);
                        CacheManager.Clear();
                        break;

                    case TAction.SetMaintenanceModeUserLogoutMode:
                        bool? EnableUserLogoutMode = ObjectX.IToBool(Request["params"]);

                        if (EnableUserLogoutMode == null)
                        {
                            throw new Exception("Error, Enable maintenance logout user mode field value was passed by client code. ");
                        }

                        // Any failure in the update or the cache clear is replaced with a fixed
                        // message. The new exception has no inner exception, so no inner text is
                        // returned for it.
                        try
                        {
                            ConfigManager.UpdateConfigKey("CommunityPortal|MaintenanceMode|LogoutUserMode", ObjectX.IToString(EnableUserLogoutMode), DatabaseEnums.ConfigDataType.BOOLEAN);

                            CacheManager.Clear();
                        }
                        catch (Exception)
                        {

                            throw new Exception("Error, issue updating configuration key in database");
                        }

                        break;


                }
            }
            catch (Exception ex)
            {
                oAjaxResponce.ServerMessage = ex.Message;

                // A 400 set before the throw survives. A status still at 200 becomes 500.
                if (oAjaxResponce.StatusCode == 200)
                    oAjaxResponce.StatusCode = 500;
                if (ex.InnerException != null)
                    oAjaxResponce.InnerExcpetionMessage = ex.InnerException.Message;
                // The log entry is tagged with the full request URL, the current user id and the
                // browser's user agent.
                ExceptionManager.AddExceptionLog(StringX.IFormat("SynHttpHandler({0})", HttpContext.Current.Request.Url.AbsoluteUri), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, HttpContext.Current.Request.UserAgent);
            }
            finally
            {
                // Expires -1 marks the response as already expired so it is not cached. This block
                // runs on success and failure alike, so every parsed request gets a JSON body with
                // the chosen status.
                Response.Expires = -1;
                Response.ContentType = "application/json";
                Response.StatusCode = oAjaxResponce.StatusCode;
                Response.Write(ObjectX.IToJSON(oAjaxResponce));
                Response.End();
            }

        }


        /// <summary>
        /// Writes the params string as one of two boolean menu config keys, or for MenuRefresh
        /// loads the web item attributes. Only MenuRefresh returns a non-null value.
        /// </summary>
        private object ProcessMenuConfiguration(TAction action, string param)
        {
            string paramExisting = param;

            object retVal = null;

            switch (action)
            {
                case TAction.MenuUpdateHideUnusedItems:
                    ConfigManager.UpdateConfigKey("CommunityPortal|Styles|ShowMenu|HideUnusedItemsPerUser", paramExisting, DatabaseEnums.ConfigDataType.BOOLEAN);
                    break;

                case TAction.MenuUpdateStudentFilterEnabled:
                    ConfigManager.UpdateConfigKey("CommunityPortal|Styles|ShowMenu|StudentFilterEnabled", paramExisting, DatabaseEnums.ConfigDataType.BOOLEAN);
                    break;

                case TAction.MenuRefresh:
                    retVal = MenuManager.GetWebItemAttributes(false);
                    break;

            }

            return retVal;
        }

        /// <summary>
        /// Member names are the exact action strings clients send. Reordering the members changes
        /// which member a numeric action value maps to.
        /// </summary>
        private enum TAction
        {
            reloadConfig,
            runProc,
            AdminDisableCache,
            MenuUpdateHideUnusedItems,
            MenuUpdateStudentFilterEnabled,
            MenuRefresh,
            SideMenuSetCurrentPageSideMenuConfig,
            SideMenuGetCommunityType,
            RemoveMenuItem,
            SetCrystalReportKeyValue,
            SetMaintenanceModeKeyValue,
            SetMaintenanceModeUserLogoutMode,
            UpdateYearLevel,
            YearLevelVisibility
        }
    }
}
