using System;
using System.Data;
using System.Web.UI.WebControls;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.Model;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Summary description for UCtrlTransactionResultDonation.
	/// </summary>
	public class UCtrlTransactionResultDonation : UCtrlTransactionResultBase
	{
		public DonationTransactionModel Transaction;
		protected PlaceHolder placeholderDisplay;
		protected Label labelTaxDeductible;

		/// <summary>
		/// Handles the Load event of the Page control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected override void Page_Load(object sender, EventArgs e)
		{
			base.Page_Load(sender, e);
		}

		/// <summary>
		/// Displays this instance.
		/// </summary>
		public override void Display()
		{
			// The message must be set before the placeholder is made visible, so the receipt shows
			// with its notice.
			this.DisplayTaxDeductibleMessage();
			this.placeholderDisplay.Visible = true;
		}

		/// <summary>
		/// Finalises this instance.
		/// </summary>
		public override void Finalise()
		{
			base.Finalise();
		}

		/// <summary>
		/// Sets the transaction.
		/// </summary>
		/// <param name="transaction">The transaction.</param>
		public void SetTransaction(DonationTransactionModel transaction) 
		{
			this.Transaction = transaction;
		}

		/// <summary>
		/// Displays the tax deductible message.
		/// </summary>
		private void DisplayTaxDeductibleMessage()
		{
			// The fund code comes from the base transaction model, cast to the donation model.
			// This is not the Transaction field.
			DataTable dataTable = LookupTableManager.GetLookupFund(((DonationTransactionModel)this.GetTransactionModel()).FundCode);

			// The notice is shown only when the fund lookup returns a row with the flag set.
			// Otherwise the label keeps its markup text.
			if (dataTable.IGotRows() && dataTable.Rows[0]["TaxDeductableFlag"].IToBool())
			{
				labelTaxDeductible.Text = ConfigManager.GetPaymentReceiptTaxDeductibleMessage();
			}
		}
	}
}
