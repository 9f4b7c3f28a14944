/*
 * Declares internal contracts for EziDebit customer and payment calls keyed by a debtor id,
 * debtor-student id pair and a ConnectionProperties, plus a per-connection school identifier
 * lookup.
 */
using Renvivik.Manager;
using Renvivik.Model;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Payment.EziDebit.WebServices;

namespace Renvivik.Payment
{
	internal interface IEziDebit
	{
		CustomerDetails EziGetCustomerDetails(int debtorId, int debtorStudentId, ConnectionProperties aConn);
		string EziAddCustomer(int debtorId, int debtorStudentId, ConnectionProperties aConn);
		/// <summary>
		/// Fully qualified because a bare Payment here would bind to the Renvivik.Payment namespace
		/// rather than the web-service type.
		/// </summary>
		Renvivik.Payment.EziDebit.WebServices.Payment[] EziGetPayments(ConnectionProperties aConn);
		void EziAddPayment (int debtorId, int debtorStudentId, long paymentAmountInCents, ConnectionProperties aConn);
	}

	internal interface IPayment {
		string GetSchoolUniqueIdentifier (ConnectionProperties aConn);
	}
}
