/*
 * Holds the stored procedure name and database type given at construction, which can't change
 * afterwards, plus two flags that callers set freely. The three shorter constructors all pass
 * through the two-argument one, so a missing name becomes an empty string and a missing type
 * becomes DatabaseType.UnknownDB.
 */
using Renvivik.Common;
using Renvivik.Interface.DataAccessManager;

namespace Renvivik.Model.DataAccessManager
{
    public class CreateParamInputClass : ICreateParamInput
    {
        private string _procName;
        private RenvivikCommon.DatabaseType _dbType;
        private bool _multiTenantApplicationFlag;

        public string ProcName 
        {
            get { return _procName; }
        }
        public RenvivikCommon.DatabaseType DBType
        {
            get { return _dbType; }
        }
        public bool MultiTenantApplicationFlag
        {
            get { return _multiTenantApplicationFlag; }
            set { _multiTenantApplicationFlag = value; }
        }

        /// <summary>
        /// Set only through the setter below; a new instance starts with false, like
        /// MultiTenantApplicationFlag.
        /// </summary>
        private bool m_SingleDatabaseFlag;
        public bool SingleDatabaseFlag
        {
            get { return m_SingleDatabaseFlag; }
            set { m_SingleDatabaseFlag = value; }
        }

        public CreateParamInputClass(string procName, RenvivikCommon.DatabaseType dbType)
        {
            _procName = procName;
            _dbType = dbType;
        }
        public CreateParamInputClass(string procName)
            : this(procName, RenvivikCommon.DatabaseType.UnknownDB)
        { }
        public CreateParamInputClass(RenvivikCommon.DatabaseType dbType)
            : this("", dbType)
        { }
        /// <summary>
        /// For example, new CreateParamInputClass() yields ProcName "" and DBType UnknownDB.
        /// </summary>
        public CreateParamInputClass()
            : this("", RenvivikCommon.DatabaseType.UnknownDB)
        { }
    }
}
