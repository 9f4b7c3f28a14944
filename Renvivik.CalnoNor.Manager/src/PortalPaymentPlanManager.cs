/*
 * Serves the community portal's payment-plan pages. It holds a string comparer and a static facade
 * that reads page text, headings and flags from configuration and passes data queries and updates
 * to SynComPortDataAccessManager. Two per-debtor flags are cached for the session, keyed by debtor
 * and student id. Saving selections records either the session's admin id or the debtor's own id,
 * then clears the debtor's cached community details. Self-administration is read from the
 * session's selection model when it matches the requested debtor, and otherwise from the debtor's
 * auto-deduct method.
 */
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Collections;
using System.Data;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// Non-generic IComparer that orders strings by their raw character codes; both arguments must
    /// be strings or null.
    /// </summary>
    public class VPCStringComparer : IComparer
    {
        public int Compare(object a, object b)
        {
            // On object operands this is reference equality, so the same instance or two nulls
            // give 0 at once; equal strings held in separate instances fall through to the ordinal
            // compare, which also gives 0.
            if (a == b)
            {
                return 0;
            }

            // Null sorts before any string: Compare(null, "x") is -1 and Compare("x", null) is 1.
            if (a == null)
            {
                return -1;
            }

            if (b == null)
            {
                return 1;
            }

            var aString = a as string;
            var bString = b as string;

            // With CompareOptions.Ordinal the culture has no effect on the result, so "B" sorts
            // before "a" because 66 is less than 97.
            var compareInfo = System.Globalization.CompareInfo.GetCompareInfo("en-US");

            if (aString != null && bString != null)
            {
                return compareInfo.Compare(aString, bString, System.Globalization.CompareOptions.Ordinal);
            }

            // Any non-null argument that is not a string (boxed numbers included) ends up here
            // rather than being compared.
            throw new ArgumentException("a and b should be strings.");
        }
    }

    public static class PortalPaymentPlanManager
    {
        #region Properties


        #region Message Replaceables

        /// <summary>
        /// Gets the overdue text.
        /// </summary>
        /// <returns></returns>
        public static string OverdueText => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|OverdueText", "This amount is presently overdue");

        /// <summary>
        /// Gets the total owing prior years text.
        /// </summary>
        /// <returns></returns>
        public static string TotalOwingPriorYearsText => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|TotalOwingPriorYearsText", "Total owing from prior year’s");

        /// <summary>
        /// Gets the available payment plans text.
        /// </summary>
        /// <returns></returns>
        public static string AvailablePaymentPlansText => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|AvailablePaymentPlansText", "Available payment plans.");

        /// <summary>
        /// Gets the date that the date that customer is to be charged from.
        /// </summary>
        /// <returns></returns>
        public static DateTime ChargesBeginDate => ConfigManager.GetConfigValue<DateTime>("CommunityPortal|Pages|PaymentPlans|ChargesBeginDate", "25/05/1978");

        /// <summary>
        /// Gets the payment plans submit text.
        /// </summary>
        /// <returns></returns>
        public static string PaymentPlansSubmitText => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|PaymentPlansSubmitText", "");


        /// <summary>
        /// Each of these properties asks ConfigManager again on every read; this class keeps no
        /// copy. Several defaults hold HTML, so whoever shows these values renders them as markup.
        /// </summary>
        public static string PaymentMethodsText => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|PaymentMethodsText", "<p>Would you like us to administer payments on your behalf?</p>");


        /// <summary>
        /// The configuration key here is ConfirmPopupText, which differs from the property name, so
        /// edit that key when changing this text.
        /// </summary>
        public static string PopupConfirmSelectionHTML => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|ConfirmPopupText", "Please confirm your selection by clicking the <strong style='color:navy'>continue</strong> button.");


        public static string PaymentResultsPageUpperText => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|PaymentResultsPageUpperText", "<p>Thank you, your payment plan selections have been received and will be processed accordingly.</p>");


        public static string ChargingHasBegunMessage => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|ChargingHasBegunMessage", "Charging on your account has begun, you cannot reselect at this time.");

        #endregion

        #region Discount Related

        /// <summary>
        /// Read as a bool from configuration, with "false" as the fallback.
        /// </summary>
        public static bool GetNoDiscountForDebtorOwingFlag => ConfigManager.GetConfigValue<bool>("CommunityPortal|Pages|PaymentPlans|NoDiscountForDebtorOwingFlag", "false");


        public static string NoDiscountForFeeCodeFlagMessage => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|NoDiscountForFeeCodeFlagMessage", "...");

        #endregion

        #region Misc Flags

        /// <summary>
        /// Read as a bool from configuration, with "false" as the fallback.
        /// </summary>
        public static bool HideOptionsWhenChargedFlag => ConfigManager.GetConfigValue<bool>("CommunityPortal|Pages|PaymentPlans|HideOptionsWhenChargedFlag", "false");

        #endregion

        #region Headings

        public static string HeadingAvailablePaymentPlans => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|HeadingAvailablePaymentPlans", "Available Payment Plans");

        public static string HeadingBalanceSummary => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|HeadingBalanceSummary", "Your Account Balance Summary");

        /// <summary>
        /// The default already has its ampersand written as an HTML entity, so the text must not be
        /// encoded a second time when it is shown.
        /// </summary>
        public static string HeadingSubmitAndTerms => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|HeadingSubmitAndTerms", "Submit Selection / Terms &amp; Conditions");


        public static string AvailablePaymentMethods => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|AvailablePaymentMethods", "Available Payment Methods");

        public static string HeadingCurrentPlanNotSelectable => ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|HeadingCurrentPlanNotSelectable", "You currently have a plan that is no longer selectable");

        #endregion

        #endregion


        #region Enums

        /// <summary>
        /// DiscountAvailable comes first and so has value 0; an unset NoDiscountReason reads as
        /// DiscountAvailable.
        /// </summary>
        public enum NoDiscountReason
        {
            DiscountAvailable,
            AllowPaymentDiscountFlag,
            OutStandingBalance,
            FeeCodeFlag,
            PaymentPlanOnlyFlag
        };

        #endregion

        #region Public Methods & Functions

        /// <summary>
        /// The return value is whatever the data layer reports, and reason is passed by ref so that
        /// the data layer's explanation reaches the caller.
        /// </summary>
        public static bool PaymentPlanGetsDiscountsFlag(int debtorID, int debtorStudentID, ref string reason)
        {
            var result = SynComPortDataAccessManager.PaymentPlanGetsDiscountsFlag(debtorID, debtorStudentID, ref reason);

            if (result == false)
            {
                return false;
            }

            return result;
        }

        public static DataTable GetPortalPaymentPlans()
        {
            return SynComPortDataAccessManager.GetPortalPaymentPlans();
        }

        public static DataTable GetPortalPaymentPlans(int debtorID)
        {
            return SynComPortDataAccessManager.GetPortalPaymentPlans(debtorID);
        }

        /// <summary>
        /// Unlike the other two overloads, the debtor-and-student overload returns a DataSet, which
        /// can hold more than one table.
        /// </summary>
        public static DataSet GetPortalPaymentPlans(int debtorID, int debtorStudentID)
        {
            return SynComPortDataAccessManager.GetPortalPaymentPlans(debtorID, debtorStudentID);
        }

        /// <summary>
        /// Gets the get balance owing for payment plans.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDebtorBalanceSummary(int debtorID, int debtorStudentID)
        {
            // GetDebtorBalanceSummaryLineItemsOnly calls the same data-layer method with an extra
            // true; this version leaves that argument out.
            return SynComPortDataAccessManager.GetGetBalanceOwingForPaymentPlans(debtorID, debtorStudentID);
        }

        /// <summary>
        /// Gets the debtor voluntary contribution plans.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDebtorVoluntaryContributionPlans(int debtorID, int debtorStudentID)
        {
            return SynComPortDataAccessManager.GetDebtorVoluntaryContributionPlans(debtorID, debtorStudentID);
        }

        /// <summary>
        /// Gets the debtor voluntray contribution plans.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDebtorVoluntaryContributionPlans(bool? activeFlag)
        {
            // The nullable activeFlag is handed to the data layer unchanged, so null is a third
            // case alongside true and false.
            return SynComPortDataAccessManager.GetDebtorVoluntaryContributionPlan(activeFlag);
        }

        public static DataTable GetDebtorVoluntaryContributionPlanOptions(bool? activeFlag, int debtorID, int debtorStudentID)
        {
            return SynComPortDataAccessManager.GetDebtorVoluntaryContributionPlanOptions(activeFlag, debtorID, debtorStudentID);
        }

        /// <summary>
        /// Gets the debtor balance summary in itemised form.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDebtorBalanceSummaryLineItemsOnly(int debtorID, int debtorStudentID)
        {
            // Same query as GetDebtorBalanceSummary, with the extra argument set to true to get
            // the itemised form.
            return SynComPortDataAccessManager.GetGetBalanceOwingForPaymentPlans(debtorID, debtorStudentID, true);
        }

        public static bool GetChargingBegun(int debtorID, int debtorStudentID)
        {
            // No caching here, so every call reaches the data layer, unlike the two flags below.
            return SynComPortDataAccessManager.GetChargingBegun(debtorID, debtorStudentID);
        }

        public static bool GetDebtorPaymentPlanOnlyFlag(int debtorID, int debtorStudentID)
        {
            // The cache key is built from debtor id, student id, class name and method name, so
            // each debtor and student pair has its own entry. Later calls in the same session with
            // that pair can be answered without a query.
            return CacheManager.CacheMethodResult(() => SynComPortDataAccessManager.GetDebtorPaymentPlanOnlyFlag(debtorID, debtorStudentID), CacheScope.Session, false, debtorID.IToString(), debtorStudentID.IToString(), "PortalPaymentPlanManager", "GetDebtorPaymentPlanOnlyFlag");
        }

        public static bool GetAllowPortalPaymentPlansFlag(int debtorID, int debtorStudentID)
        {
            // Cached in the same way as GetDebtorPaymentPlanOnlyFlag, with this method's own name
            // in the key.
            return CacheManager.CacheMethodResult(() => SynComPortDataAccessManager.GetAllowPortalPaymentPlansFlag(debtorID, debtorStudentID), CacheScope.Session, false, debtorID.IToString(), debtorStudentID.IToString(), "PortalPaymentPlanManager", "GetAllowPortalPaymentPlansFlag");
        }

        public static string UpdatePortalPaymentPlansSelections(DebtorSelections m)
        {
            // An admin acting for a debtor saves with the persisted admin id as the second
            // argument; a debtor saves with their own DebtorID.
            if (SynComPortSessionManager.Model.IsCurrentUserAnAdmin)
            {
                m = SynComPortDataAccessManager.UpdatePortalPaymentPlansSelections(m, SynComPortSessionManager.Model.PersistantAdminID);
            }
            else
            {
                m = SynComPortDataAccessManager.UpdatePortalPaymentPlansSelections(m, m.DebtorID);
            }
            
			// This runs after the update, using the ids on the returned model, so later reads of
			// community details are built again and reflect the new selections.
			CommunityManager.ClearDebtorCommunityDetails(m.DebtorID, m.DebtorStudentID);

            // The caller gets the data layer's InsertMessage from the returned model, not a status
            // code.
            return m.InsertMessage;
        }

        /// <summary>
        /// Replaces the confirmation email body.
        /// </summary>
        /// <param name="emailTemplate">The email template.</param>
        /// <returns></returns>
        public static string ReplaceConfirmationEmailBody(string emailTemplate, int selectionSeq = 0, int debtorID = 0, int debtorStudentID = 0, string paymentOptionType = "", string instalmentFigure = "0")
        {
            // The logged-in user's id is passed as the communityID. With the defaults, debtorID,
            // debtorStudentID and selectionSeq are 0, paymentOptionType is "" and instalmentFigure
            // is "0".
            return ReplaceEmailTemplate(emailTemplate, LoginManager.GetUserID(), debtorID, debtorStudentID, selectionSeq, paymentOptionType, instalmentFigure);
        }

        public static string ReplaceEmailTemplate(string emailTemplate, int communityID, int debtorID, int debtorStudentID, int selectionSeq, string paymentOptionType, string instalmentFigure = "0")
        {
            // All placeholder replacement in the template is done by the data layer; this method
            // only passes the values through.
            return SynComPortDataAccessManager.GenerateFormattedPaymentPlansEmail(emailTemplate, communityID, debtorID, debtorStudentID, selectionSeq, paymentOptionType, instalmentFigure);
        }


        public static string GetNotAvailableMessage()
        {
            // This key sits under CustomHTML rather than Pages, and falls back to an empty string
            // when it is not set.
            return ConfigManager.GetConfigValue<string>("CommunityPortal|CustomHTML|PaymentPlans|NotAvailableMessage", string.Empty);
        }

        /// <summary>
        /// Determines whether [is payment plan self administer] [the specified debtor ID].
        /// </summary>
        /// <param name="debtorID">The debtor ID.</param>
        /// <param name="debtorStudentID">The debtor student ID.</param>
        /// <returns></returns>
        public static bool IsPaymentPlanSelfAdminister(int debtorID, int debtorStudentID)
        {
            // is the model set
            var m = SynComPortSessionManager.Model.InstallmentSelections;

            // A selection already held in the session is used first, but only once it carries a
            // debtor (DebtorID above zero) matching the requested debtor and student; a zero id, as
            // ManageStoredCards passes for the session's debtor, matches any. An empty or
            // different model falls through to the database lookup.
            if (m != null)
            {
                if (m.DebtorID > 0 && (debtorID == 0 || m.DebtorID == debtorID) && (debtorStudentID == 0 || m.DebtorStudentID == debtorStudentID))
                {
                    return m.SelfAdministerFlag;
                }
            }

            // load from sql when session hasn't loaded it

            var type = DebtorManager.GetPaymentAutoDeductMethod(debtorID, debtorStudentID);

            // Code "N", or a null or empty code, counts as self-administered and returns true; any
            // other code returns false, meaning payments are administered on the debtor's behalf.
            if (type == "N" || type.IIsNullOrEmpty(true))
            {
                return true;
            }

            return false;
        }

        public static DataTable GetVoluntaryDonationOptions(int planSeq, int debtorID, int debtorStudentID)
        {
            // planSeq picks the voluntary plan whose donation options are returned for this debtor
            // and student.
            return SynComPortDataAccessManager.GetVoluntaryDonationOptions(planSeq, debtorID, debtorStudentID);
        }

        #endregion

    }
}
