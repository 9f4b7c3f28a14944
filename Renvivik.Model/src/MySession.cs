/*
 * Per-session state reached through SessionInfo<MySession>.Current. It holds a replaceable
 * SessionModel and a map of lookup tables keyed by database type.
 */
using System.Collections.Generic;
using System.Collections;
using System.Web;
using Renvivik.Common;

namespace Renvivik.Model
{
    public class MySession:SessionInfo<MySession>
    {
        private SessionModel _model = new SessionModel();

        public SessionModel Model
        {
            get { return _model; }
            set { _model = value; }
        }
        /// <summary>
        /// The map is created once and cannot be replaced, but callers can add or change entries
        /// through the IDictionary.
        /// </summary>
        private readonly Dictionary<RenvivikCommon.DatabaseType, IEnumerable<SpsLookupTables>> _lookupTables = new Dictionary<RenvivikCommon.DatabaseType,IEnumerable<SpsLookupTables>>();
        public IDictionary<RenvivikCommon.DatabaseType, IEnumerable<SpsLookupTables>> LookupTables { get { return _lookupTables; } }
    }
}
