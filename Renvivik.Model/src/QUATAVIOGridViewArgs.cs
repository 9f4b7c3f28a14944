/*
 * Event arguments for a grid view action, carrying the bound DataTable, the selected row number
 * and which action was requested.
 */
using System;
using System.Data;

namespace Renvivik.Model
{
    public class QUATAVIOGridViewArgs : EventArgs
    {
        private DataTable m_BoundDataTable;
        public DataTable BoundDataTable { set { m_BoundDataTable = value; } get { return m_BoundDataTable; } }

        /// <summary>
        /// Starts at -1 until set, so readers should check for that value before indexing
        /// BoundDataTable rows.
        /// </summary>
        private int m_SelectedRowNumber = -1;
        public int SelectedRowNumber { set { m_SelectedRowNumber = value; } get { return m_SelectedRowNumber; } }

        #region EventMode
        /// <summary>
        /// Defaults to Email, the first enum member, until set.
        /// </summary>
        private QUATAVIOGridViewArgs.EventMode m_Mode;
        public QUATAVIOGridViewArgs.EventMode Mode { set { m_Mode = value; } get { return m_Mode; } }

        public enum EventMode
        {
            Email,
            EmailParent,
            EmailAll,
            EmailAllParent,
            RALBETO,
            RALBETOParent,
            RALBETOAll,
            RALBETOAllParent,
            TagRecord,
            TagAll,
            UnTagRecord,
            UnTagAll
        }
        #endregion

    }
}
