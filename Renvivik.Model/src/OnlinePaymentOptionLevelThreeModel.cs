/*
 * Plain record for a third-level online payment option.
 */
using System;

namespace Renvivik.Model
{
    public class OnlinePaymentOptionLevelThreeModel
    {
        public int OnlinePaymentOptionLevelThreeSeq { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
        public string GLCode { get; set; }
        public string GLSubAllocationCode { get; set; }
        public string Fundcode { get; set; }
        public string AppealCode { get; set; }
        /// <summary>
        /// Both publish dates are non-nullable and default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime StartPublishDate { get; set; }
        public DateTime EndPublishDate { get; set; }
        public int OnlinePaymentOptionLevelTwoSeq { get; set; }
        /// <summary>
        /// Amount is a plain decimal. Nothing in this class uses this flag to control it.
        /// </summary>
        public bool AllowUserToChangeAmountFlag { get; set; }
        public int NotifyStaffID { get; set; }
        public string NotifyEmailAddress { get; set; }
    }
}
