using System;
using System.Web.UI.WebControls;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.Model;

namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Summary description for UCtrlTransactionResultGL.
	/// </summary>
	public class UCtrlTransactionResultGL : UCtrlTransactionResultBase
	{
		/// <summary>
		/// Public field, also set through SetTransaction.
		/// </summary>
		public GLTransactionModel Transaction;
		protected PlaceHolder placeholderDisplay;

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
		/// Finalises this instance.
		/// </summary>
		public override void Finalise()
		{
			base.Finalise();
		}

		/// <summary>
		/// Displays this instance.
		/// </summary>
		public override void Display()
		{
			// A general payment receipt has no fund-based notice. Display only makes it visible.
			this.placeholderDisplay.Visible = true;
		}

		/// <summary>
		/// Sets the transaction.
		/// </summary>
		/// <param name="transaction">The transaction.</param>
		public void SetTransaction(GLTransactionModel transaction) 
		{
			this.Transaction = transaction;
		}
	}
}
