namespace Renvivik.CalnoNor.Web
{
    using System;
    using Renvivik.Extensions;
    using Renvivik.Model;
    using Renvivik.CalnoNor.Manager;
    using Renvivik.Utilities;

    /// <summary>
    /// The receipt page the payment code sends the family to: MakePayment.aspx after the bank has approved a card
    /// (redirect, or TransferRequest for a stored card, with SynComPortSessionManager.Model.Transaction carrying the
    /// bank's code and text) and UctrlMakePaymentAmount when there is nothing to pay (a zero or refused amount).
    /// The transaction's model picks the result control that finalises and displays it.
    /// </summary>
    public partial class PaymentReceipt : PaymentBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            customHTMLTopLiteral.Text = ConfigManager.GetPaymentReceiptTopHTML();
            TransactionModel transaction = SynComPortSessionManager.Model.Transaction;

            if (transaction == null)
            {
                PageManager.Redirect(ConfigManager.GetHomePage(), true);
                return;
            }

            try
            {
                UCtrlTransactionResultBase result = GetResultControl(transaction);

                // Only a free transaction with no payment provider needs no bank; any other needs the bank's approval
                // (its code and text, set on an approval) or is refused with the bank's recorded answer, if any
                if (!transaction.IsFreeAndNoPaymentProvider)
                {
                    string bankStatus = transaction.Code.IIsNullOrEmpty(true) ? transaction.Receipt.OnlineProcessedBankStatus.IToString() : PaymentManager.FormatPaymentResponse(transaction.Code, transaction.Text);
                    if (transaction.Code.IIsNullOrEmpty(true) || !PaymentManager.IsPaymentGatewayProviderResponseSuccessful(transaction.OnlinePaymentOptionLevelTwoSeq, bankStatus))
                    {
                        throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.ProcessPaymentResponse, bankStatus));
                    }
                }

                result.Finalise();

                labelPaymentDescription.Text = transaction.LongDescription;
                labelAmount.Text = RenvivikStringUtils.ToAmountWithCommasAndDecimals(transaction.Amount);
                labelReceiptReference.Text = transaction.Receipt.TransactionReferenceID;
                labelComment.Text = transaction.Receipt.Comment;
                result.Display();
                placeHolderReceipt.Visible = true;

                PaymentManager.ResetPaymentSessionVariables();
            }
            catch (Exception ex)
            {
                placeHolderReceipt.Visible = false;
                ProcessSystemError(ex.Message);
            }
        }

        private UCtrlTransactionResultBase GetResultControl(TransactionModel transaction)
        {
            switch (transaction)
            {
                case EventTransactionModel eventTransaction:
                    uxResultEvent.SetTransaction(eventTransaction);
                    return uxResultEvent;
                case PledgeTransactionModel pledgeTransaction:
                    uxResultPledgeReceipt.SetTransaction(pledgeTransaction);
                    return uxResultPledgeReceipt;
                case DonationTransactionModel donationTransaction:
                    uxResultDonation.SetTransaction(donationTransaction);
                    return uxResultDonation;
                case GLTransactionModel glTransaction:
                    uxResultGL.SetTransaction(glTransaction);
                    return uxResultGL;
                case DebtorTransactionModel debtorTransaction:
                    uxResultDebtor.SetTransaction(debtorTransaction);
                    return uxResultDebtor;
                default:
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.ProviderNotSupported));
            }
        }
    }
}
