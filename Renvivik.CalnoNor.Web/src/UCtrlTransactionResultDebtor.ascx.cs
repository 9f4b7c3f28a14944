/*
 * Result control for debtor payments that adds nothing to the base class beyond holding a debtor
 * transaction and showing its display panel. Finalise runs only the base payment-live update, and
 * the stored transaction is not read here.
 */
namespace Renvivik.CalnoNor.Web
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;

	using Renvivik.Extensions;
    using SynComPort = Renvivik.CalnoNor;
	using Renvivik.Common;
    using Renvivik.Model;
    using Renvivik.CalnoNor.Manager;

	public class UCtrlTransactionResultDebtor : UCtrlTransactionResultBase
	{
        #region FIELDS

        public DebtorTransactionModel Transaction;

        protected PlaceHolder placeholderDisplay;

        #endregion


		#region PAGE EVENTS

		protected override void Page_Load(object sender, EventArgs e)
		{
			base.Page_Load(sender, e);
		}

		#endregion


        #region METHODS

        /// <summary>
        /// Only makes the panel visible; no transaction details are bound.
        /// </summary>
        public override void Display()
        {
            // Make the display visible
            placeholderDisplay.Visible = true;
        }

        public override void Finalise()
        {
            base.Finalise();
        }

        public void SetTransaction(DebtorTransactionModel transaction)
        {
            Transaction = transaction;
        }

        #endregion
	}
}
