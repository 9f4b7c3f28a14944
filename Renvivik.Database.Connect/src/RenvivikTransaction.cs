/*
 * Holds a SQL Server transaction together with its connection, which is taken from the transaction
 * when one is assigned.
 */
using System.Data.SqlClient;

using Renvivik.Interface.Database.Connect;

namespace Renvivik.Database.Connect
{
    public class RenvivikTransaction : ISynTransaction
    {
        private SqlTransaction m_Transaction;

        public SqlConnection Connection
        {
            get { return m_Connection; }
        }

        private SqlConnection m_Connection;
        
        public SqlTransaction Transaction
        {
            get { return m_Transaction; }
            set
            {
                m_Transaction = value;
                // Assigning null clears the transaction but leaves the previously captured
                // connection in place.
                if (value != null)
                {
                    m_Connection = value.Connection;
                }
            }
        }
    }
}
