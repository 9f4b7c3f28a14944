using System.Data;
using Renvivik.Common;
using Renvivik.Common.PelnoVio;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Utilities;
using log4net;

namespace Renvivik.Manager
{
	/// <summary> 
	/// DebtorManager referenced by the Business Logic to allow the UI to call relevant methods. 
	/// DebtorManager should NOT be referenced by the business logic, this could cause cross 
	/// referencing problems and is bad design anyways. Only referenced by Business Logic.   
	/// </summary> 
	public static class DebtorManager
	{
		#region Public Methods
		public static DataRow GetDebtor(int debtorId, int debtorStudentId, ConnectionProperties conn)
		{
			return DataAccessManager.GetDebtor(debtorId, debtorStudentId, conn);
		}

		public static string GetBPayReference(int debtorId ,int debtorStudentId, ConnectionProperties aConn)
		{
			var row = GetDebtor(debtorId, debtorStudentId, aConn);
			// Null means no debtor row matched debtorId and debtorStudentId; otherwise the value
			// comes from the row's BPAYReference column.
			return row == null ? null : row["BPAYReference"].IToString("");
		}
		#endregion
	}
}
