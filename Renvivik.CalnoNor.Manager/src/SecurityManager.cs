/*
 * Decides what the current user, or an admin impersonating them, may do with a secured resource. A
 * security string "type|module|resource" is resolved to a permission string by looking up the
 * user's login name and asking the data layer, optionally against the finance database. Results
 * are cached application-wide per user and resource. The characters at positions 0 to 3 of the
 * permission string are the select, update, insert and delete flags, and '1' means granted. The
 * impersonation checks test the persisted admin's own rights rather than the impersonated user's.
 */
using System.Data;

namespace Renvivik.CalnoNor.Manager
{
    using System;
    using Database;
    using Renvivik.Manager;
    using Common.SynComPort;
    using Extensions;
    using Utilities;

    public static class SecurityManager
    {
        /// <summary>
        /// Returns -1 for an empty table. Otherwise it returns userID if any row's DebtorID matches
        /// it, else the first row's DebtorID. With rows 5 and 7, userID 7 gives 7 and userID 9
        /// gives 5.
        /// </summary>
        public static int ValidateDebtorID(DataTable dtStudentDebtorIdTable, int userID)
        {
            if (dtStudentDebtorIdTable.Rows.Count == 0)
            {
                return -1;
            }

            // Check the passed ID is in the returned table
            foreach (DataRow dr in dtStudentDebtorIdTable.Rows)
            {
                // Rows with a null DebtorID are skipped and never match.
                if ((dr["DebtorID"] != DBNull.Value) && Convert.ToInt32(dr["DebtorID"]) == userID)
                {
                    return userID;
                }
            }

            // If it isn't, return the debtor ID of the first row

            return Convert.ToInt32(dtStudentDebtorIdTable.Rows[0]["DebtorID"]);
        }

        public static bool IsAdminImpersonateForceShowAllPagesEnabled()
        {
            // Both the user's admin flag and the configuration flag must be set.
            return LoginManager.GetUserAdminFlag() && ConfigManager.GetAdminImpersonateShowDisabledPagesFlag();
        }

        public static bool IsAdminImpersonateAllowFinancePage()
        {
            // This method and the five similar ones below use the same test: select rights on
            // DEB_DEBTORMAINT, checked against the finance database.
            return IsAdminImpersonate(PortalGlobal.Permission.Select, "DEB_DEBTORMAINT", true);
        }

        public static bool IsAdminImpersonateAllowEventsPayment()
        {
            return IsAdminImpersonate(PortalGlobal.Permission.Select, "DEB_DEBTORMAINT", true);
        }

        public static bool IsAdminImpersonateAllowManageStoredCardPage()
        {
            return IsAdminImpersonate(PortalGlobal.Permission.Select, "DEB_DEBTORMAINT", true);
        }

        public static bool IsAdminImpersonateAllowPaymentsPage()
        {
            return IsAdminImpersonate(PortalGlobal.Permission.Select, "DEB_DEBTORMAINT", true);
        }

        public static bool IsAdminImpersonateAllowPaymentPlansPage()
        {
            return IsAdminImpersonate(PortalGlobal.Permission.Select, "DEB_DEBTORMAINT", true);
        }

        public static bool IsAdminImpersonateAllowMakePaymentPage()
        {
            return IsAdminImpersonate(PortalGlobal.Permission.Select, "DEB_DEBTORMAINT", true);
        }

        /// <summary>
        /// Returns true when no admin is impersonating, so ordinary users are never blocked here.
        /// An unrecognised permType returns false.
        /// </summary>
        private static bool IsAdminImpersonate(PortalGlobal.Permission permType, string securityStringKey, bool useFinancialDB = false)
        {
            if (!LoginManager.IsAdminImpersonatingUser())
            {
                return true;
            }

            // The persisted admin ID is used, so the admin's rights decide the result, not those
            // of the user being impersonated.
            var adminID = SynComPortSessionManager.Model.PersistantAdminID;
            switch (permType)
            {
                case PortalGlobal.Permission.Select:
                    return CanSelect(securityStringKey, useFinancialDB, false, adminID);

                case PortalGlobal.Permission.Update:
                    return CanUpdate(securityStringKey, useFinancialDB, adminID);
                case PortalGlobal.Permission.Insert:
                    return CanInsert(securityStringKey, useFinancialDB, adminID);

                case PortalGlobal.Permission.Delete:
                    return CanDelete(securityStringKey, useFinancialDB, adminID);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Forwards with finance and cache-bypass both off.
        /// </summary>
        private static string GetPermissions(string resourceType, string module, string fullRes, int adminID = 0)
        {
            return GetPermissions(resourceType, module, fullRes, false, false, adminID);
        }

        private static string GetPermissions(string aResourceType, string aModule, string aFullRes, bool aFinanceFlag, bool ignoreCacheFlag = false, int admin = 0)
        {
            int userID;
            // A non-zero admin ID replaces the logged-in user ID for the lookup and the cache key.
            if (admin != 0)
            {
                userID = admin;
            }
            else
            {
                userID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
            }
            var isAdmin = SynComPortSessionManager.Model.IsCurrentUserAnAdmin;
            // The key combines the user ID, all three resource parts, the finance flag and the
            // current admin flag, so each combination is cached separately.
            var key = CacheManager.GenerateKey("SecurityManager", "GetPermissions" + userID, aResourceType, aModule, aFullRes, aFinanceFlag.ToString(), isAdmin.ToString());
            var model = CacheManager.Get(key);
            // When ignoreCacheFlag is set the data layer is always queried, and the fresh result
            // overwrites the cache entry.
            if (model == null || ignoreCacheFlag)
            { // return the item from cache
                var userName = string.Empty;

                var securityTable = SynComPortDataAccessManager.GetConfigUsers(userID);

                if (securityTable.IGotRows())
                {
                    userName = securityTable.Rows[0]["LoginName"].IToString();
                }

                // With no login name found, an empty string is returned and nothing is cached, so
                // the next call queries again.
                if (userName.IIsNullOrEmpty())
                {
                    return string.Empty;
                }
                if (aFinanceFlag)
                {
                    // The finance flag chooses the finance database name for the permission query.
                    var db = ConfigManager.GetDatabaseNameFinance();
                    model = SynComPortDataAccessManager.GetPermissions(userName, aResourceType, aModule, aFullRes, db);
                }
                else
                {
                    model = SynComPortDataAccessManager.GetPermissions(userName, aResourceType, aModule, aFullRes);
                }
                CacheManager.Insert(key, model, CacheScope.Application);
            }
            return (string)model;
        }

        public static string GetPermissionsIgnoreCache(string aSecurityStr)
        {

            // Bypasses the cache but still checks the non-finance database.
            return GetPermissions(aSecurityStr, false, true);
        }

        public static string GetPermissions(string aSecurityStr)
        {

            return GetPermissions(aSecurityStr, false);
        }

        public static string GetPermissions(string aSecurityStr, bool financeFlag, bool ignoreCacheFlag = false, int adminID = 0)
        {
            // For an empty security string only the select flag is granted.
            if (aSecurityStr == "")
            {
                // an empty security string is treated as viewable by everyone
                return "1000";
            }

            // The split is limited to three parts, so "A|B|C|D" gives "A", "B" and "C|D".
            var secArr = aSecurityStr.Split(new[] { '|' }, 3);
            return GetPermissions(secArr[0], secArr[1], secArr[2], financeFlag, ignoreCacheFlag, adminID);
        }

        /// <summary>
        /// The argument is an XML key, and its security string is read with RenvivikXMLUtils before
        /// lookup. An empty permission string means no select rights.
        /// </summary>
        public static bool CanSelect(string aXMLKeyName, int adminID = 0)
        {
            string permissions = GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName));
            if (permissions.IIsNullOrEmpty())
            {
                return false;
            }

            return permissions[0] == '1';
        }

        public static bool CanSelect(string aXMLKeyName, bool financeFlag, bool ignoreCacheFlag = false, int adminID = 0)
        {
            // Unlike the overload above, this one passes the finance, cache and admin arguments
            // through to the lookup.
            var permissions = GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName), financeFlag, ignoreCacheFlag, adminID);
            if (permissions.Length == 0)
            {
                return false;
            }

            return permissions[0] == '1';
        }

        public static bool CanDelete(string aXMLKeyName, int adminID = 0)
        {
            // Position 3 of the permission string is the delete flag.
            return GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName))[3] == '1';
        }

        public static bool CanDelete(string aXMLKeyName, bool financeFlag, int adminID = 0)
        {
            return GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName), financeFlag)[3] == '1';
        }

        public static bool CanUpdate(string aXMLKeyName, int adminID = 0)
        {
            // Position 1 is the update flag.
            return GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName))[1] == '1';
        }

        public static bool CanUpdate(string aXMLKeyName, bool financeFlag, int adminID = 0)
        {
            return GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName), financeFlag)[1] == '1';
        }

        public static bool CanInsert(string aXMLKeyName, int adminID = 0)
        {
            // Position 2 is the insert flag.
            return GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName))[2] == '1';
        }

        public static bool CanInsert(string aXMLKeyName, bool financeFlag, int adminID = 0)
        {
            return GetPermissions(RenvivikXMLUtils.ReadXMLString(aXMLKeyName), financeFlag)[2] == '1';
        }


        /// <summary>
        /// Takes a raw security string rather than an XML key, and uses the non-finance database.
        /// </summary>
        public static bool UserCanSelect(string sec_string)
        {
            return UserCanSelect(sec_string, false);
        }

        public static bool UserCanSelect(string sec_string, bool financeFlag)
        {
			return GetPermissions(sec_string, financeFlag)[0] == '1';
        }
    }
}
