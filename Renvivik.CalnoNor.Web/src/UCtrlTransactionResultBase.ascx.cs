namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using DevExpress.Web;
    using SynComPort = Renvivik.CalnoNor;
    using Renvivik.Common.SynComPort;
    using Renvivik.Extensions;
    using Renvivik.Model;
    using Renvivik.CalnoNor.Manager;

    /// <summary>
    /// Base for the transaction result controls. Subclasses override Display and extend Finalise.
    /// </summary>
    public class UCtrlTransactionResultBase : PaymentBaseUserControl
	{
        #region PAGE EVENTS

        protected virtual void Page_Load(object sender, EventArgs e)
		{
		}

		#endregion


        #region METHODS

        /// <summary>
        /// "new" hides the base class Display. Calls through a PaymentBaseUserControl reference do
        /// not reach these overrides.
        /// </summary>
        public virtual new void Display()
        {
        }

        /// <summary>
        /// Performs the payment live update only when it is enabled and the transaction is not free
        /// with no provider. A non-empty result is an error message and is thrown.
        /// </summary>
        public virtual void Finalise()
        {
            // Get the transaction model
            TransactionModel transactionModel = GetTransactionModel();

            // Update the payment live if configured so inside the payment live WebService 
            if ((ConfigManager.GetPaymentsLiveUpdateFlag()) && (!transactionModel.IsFreeAndNoPaymentProvider))
            {
                // Process the transaction within the payment live web service
                string result = PaymentManager.ProcessTransactionLive(transactionModel.Receipt.ReceiptsOnlineSeq, transactionModel.OnlinePaymentOptionLevelTwoSeq);

                // Raise any error when processing payment live that may have been returned
                if (!result.IIsNullOrEmpty(true))
                {
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.PaymentLiveUpdateFailure, result));
                }
            }
        }

        /// <summary>
        /// Finalise reads the model through this method, so an override changes which transaction
        /// is processed.
        /// </summary>
        public virtual TransactionModel GetTransactionModel()
        {
            return SynComPortSessionManager.Model.Transaction;
        }

        #endregion
	}
}
