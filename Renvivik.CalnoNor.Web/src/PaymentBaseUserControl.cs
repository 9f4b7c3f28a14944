namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Text;
    using Renvivik.Common.SynComPort;
    using Renvivik.Extensions;
    using Renvivik.Manager.Saml;
    using Renvivik.CalnoNor.Manager;
    using Renvivik.Utilities;

    /// <summary>
    /// The PaymentBaseUserControl that should be inherited by all user controls that are part of the Make Payment process
    /// </summary>
    public class PaymentBaseUserControl : UserControl
    {
        public const string SELECTEDPAYMENTSEQ = "SelectedPaymentsSeq";

        /// <summary>
        /// Gets or sets the Result Page URL
        /// </summary>
        public virtual string ResultPageURL { get; set; }

        /// <summary>
        /// Gets the Debtor ID that is in context for Make Payment
        /// </summary>
        protected int DebtorID
        {
            // The candidate is taken from the query string, then the session debtor, then the
            // logged-in user. The value returned is ValidateDebtorId's output, or the logged-in
            // user's ID when validation fails.
            get
            {
                int loginResult = 0;
                int debtorID = PageManager.GetQueryStringValue("DebtorID").IToInt();
                if (debtorID == 0)
                {
                    debtorID = SynComPortSessionManager.Model.DebtorID;
                }

                if (debtorID == 0)
                {
                    debtorID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
                }

                if (!DebtorManager.ValidateDebtorId(debtorID, out loginResult))
                {
                    loginResult = SynComPortSessionManager.Model.CurrentLoggedInUserID;
                }

                return loginResult;
            }
        }

        /// <summary>
        /// Gets the Debtor Student ID that is in context for Make Payment
        /// </summary>
        public int DebtorStudentID
        {
            // The query string wins over the session. Zero means neither supplied an ID.
            get
            {
                int debtorStudentID = PageManager.GetQueryStringValue("DebtorStudentID").IToInt();
                if (debtorStudentID == 0)
                {
                    debtorStudentID = SynComPortSessionManager.Model.CurrentDebtorStudentID;
                }

                return debtorStudentID;
            }
        }

        /// <summary>
        /// Checks if user has no debtor (they might access the page directly from faq or they might need to wait while they are in context)
        /// </summary>
        /// <param name="debtorID">The Debtor ID</param>
        protected void CheckValidAuthorisation(int debtorID)
        {
            // A zero debtor ID sends the user to the configured home page.
            if (debtorID == 0)
            {
                PageManager.Redirect(ConfigManager.GetHomePage(), true);
            }
        }

        /// <summary>
        /// Generates a generic List of Integers representing Credit Card Expiry Years
        /// </summary>
        /// <returns>List of Integers</returns>
        protected List<int> GetExpiryYears()
        {
            // Builds two-digit years from the current year through fifteen years on, 16 entries in
            // all. A current year of 2025 yields 25 to 40.
            List<int> retVal = new List<int>();

            int theYearNow = DateTime.Now.Year;
            int theYearTill = theYearNow + 15;

            string theYearString = string.Empty;
            for (int i = theYearNow; i <= theYearTill; i++)
            {
                // Substring(2, 2) keeps the last two digits of the year. Converting to int drops a
                // leading zero, so 2005 gives 5.
                theYearString = i.ToString().Substring(2, 2);
                retVal.Add(theYearString.IToInt());
            }

            return retVal;
        }

        /// <summary>
        /// Generates a Timestamp 
        /// </summary>
        /// <param name="isXMLTimestamp">Flag to toggle between getting the XML timestamp</param>
        /// <returns>The XML Timestamp</returns>
        protected string GetTimestamp(bool isXMLTimestamp = false)
        {
            // The XML form uses local time, puts the day before the month and adds a fraction and
            // an offset. The other form is UTC as yyyyMMddHHmmss, so year 2024, month 3, day 5 at
            // 14:07:09 gives 20240305140709.
            DateTime dt = isXMLTimestamp ? DateTime.Now : DateTime.UtcNow;

            StringBuilder sb = new StringBuilder(dt.Year.ToString());
            if (isXMLTimestamp)
            {
                sb.Append($"{RenvivikStringUtils.ZeroFill(dt.Day, 2)}{RenvivikStringUtils.ZeroFill(dt.Month, 2)}");
            }
            else
            {
                sb.Append($"{RenvivikStringUtils.ZeroFill(dt.Month, 2)}{RenvivikStringUtils.ZeroFill(dt.Day, 2)}");
            }
            sb.Append($"{RenvivikStringUtils.ZeroFill(dt.Hour, 2)}{RenvivikStringUtils.ZeroFill(dt.Minute, 2)}{RenvivikStringUtils.ZeroFill(dt.Second, 2)}");
            if (isXMLTimestamp)
            {
                // Milliseconds are padded to three digits and followed by three literal zeros,
                // giving a six-digit fraction.
                sb.Append(RenvivikStringUtils.ZeroFill(dt.Millisecond, 3));
                sb.Append("000");
                TimeSpan currentUTCOffset = TimeZone.CurrentTimeZone.GetUtcOffset(dt);
                // The offset is written in whole minutes. "+" is added only when it is positive, a
                // negative offset carries its own "-", and zero appends just "0". A ten-hour
                // offset gives +600.
                sb.Append((currentUTCOffset.TotalMinutes > 0) ? "+" : string.Empty);
                sb.Append(currentUTCOffset.TotalMinutes.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the Submit Action URL
        /// </summary>
        /// <returns>A string</returns>
        public virtual string GetSubmitActionURL()
        {
            // Returns an empty string unless a derived control overrides it.
            return string.Empty;
        }
    }
}
