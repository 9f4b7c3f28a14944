/*
 * An event transaction whose constructor presets its transaction type to excursion.
 */
using Renvivik.Common.SynComPort;
using Renvivik.Interface;

namespace Renvivik.Model
{
	public class ExcursionTransactionModel : EventTransactionModel
	{
		public ExcursionTransactionModel()
		{
			TransactionType = PortalGlobal.TransactionType.Excursion;
		}
	}
}
