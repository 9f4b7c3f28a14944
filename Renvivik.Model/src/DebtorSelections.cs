using System;
using System.Collections.Generic;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    /// <summary>
    /// One debtor's payment selection cart; it stays unconfirmed until the user moves on to payment
    /// or saves for later.
    /// </summary>
    public class DebtorSelections
    {
        /// <summary>
        /// True if the debtor is the person who is self administering.
        /// </summary>
        public bool SelfAdministerFlag { get; set; }

        /// <summary>
        /// False if this is only a selection cart, True if user has confirmed the selections, and has moved on to Payment, or Saving for Later.
        /// </summary>
        public bool ConfirmedFlag { get; set; }
        /// <summary>
        /// Balance, discount and instalment figures are kept as strings captured at selection time,
        /// not recalculated.
        /// </summary>
        public string BalanceAtSelection { get; set; }
        public string DiscountAtSelection { get; set; }
        public string DiscountPercentageAtSelection { get; set; }

        /// <summary>
        /// Code from LuPaymentFrequency lookup
        /// </summary>
        public string FrequencyCode { get; set; }
        public string InsertMessage { get; set; }

        /// <summary>
        /// String returned from collecting a payment via Eway function.
        /// </summary>
        public string PaymentResultMessage { get; set; }

        /// <summary>
        /// Used to determine what selections were made, as the person can view that selection at any time.
        /// </summary>
        public int SavedSelectionSeq { get; set; }


        public string InstalmentFigure { get; set; }
        public string InstalmentFigureBeforeDiscount { get; set; }


        /// <summary>
        /// A boolean which flags whether the calculated discount figure should be used to determine the payment amount for the selection.
        /// </summary>
        public bool UseDiscountedPaymentAmountFlag { get; set; }

        /// <summary>
        /// Determines the actual amount of payment plans being paid off
        /// </summary>
        public int PaymentPlanNumberAtSelection { get; set; }

        /// <summary>
        /// -1 means no payment plan is associated yet, so zero is not the unset marker here.
        /// </summary>
        private int _PaymentPlanSeq = -1;
        /// <summary>
        /// Determines what payment plan this selection is associated with.
        /// </summary>
        public int PaymentPlanSeq
        {
            get { return _PaymentPlanSeq; }
            set { _PaymentPlanSeq = value; }
        }

        /// <summary>
        /// UNIQUE ID for each string doesn't have patent
        /// </summary>
        public int DebtorID { get; set; }

        /// <summary>
        /// This is the student ID of the student who is doing the actual payment. Not for parents
        /// </summary>
        public int DebtorStudentID { get; set; }

        /// <summary>
        /// Zero until instalments are chosen.
        /// </summary>
        private int _numberOfInstalments = 0;

        public int NumberOfInstalments
        {
            get { return _numberOfInstalments; }
            set { _numberOfInstalments = value; }
        }

        /// <summary>
        /// a list of donations selected and how much each installment will pay off
        /// </summary>
        private Dictionary<int, Dictionary<int, decimal>> _donationSelectionInstalments =
            new Dictionary<int, Dictionary<int, decimal>>();

        /// <summary>
        /// Keyed by donation, then by instalment number, giving the amount that instalment pays;
        /// e.g. donation 5, instalment 2, amount 50.00.
        /// </summary>
        public Dictionary<int, Dictionary<int, decimal>> DonationSelectionInstalments
        {
            get { return _donationSelectionInstalments; }
            set { _donationSelectionInstalments = value; }
        }
    }
}
