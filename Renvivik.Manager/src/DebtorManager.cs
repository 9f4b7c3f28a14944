using Renvivik.Common;
using Renvivik.Common.LOG;
using Renvivik.Common.PelnoVio;
using Renvivik.Common.WF;
using Renvivik.Database;
using log4net;
using System.Data;
using Renvivik.Financials.Fees;
using Renvivik.Model;
using Renvivik.Manager.Business_Logic;
using Renvivik.Utilities;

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
        /// <summary>
        /// Thin pass-through to the data access layer with no checks or caching here, so a bad id
        /// or a missing row gets whatever DataAccessManager.GetDebtor returns.
        /// </summary>
        public static System.Data.DataRow GetDebtor(int debtorId, int debtorStudentId, ConnectionProperties conn)
        {
            return DataAccessManager.GetDebtor(debtorId, debtorStudentId, conn);
        }
        #endregion
    }
}
