using System.ComponentModel;

namespace Renvivik.Common.Database
{
    /// <summary>
    /// Names the product's database objects go by: config value types, functions, schemas and
    /// lookup tables. Names are sent to the database as they are written here.
    /// </summary>
    public static class DatabaseEnums
    {
        /// <summary>
        /// The type a config value is stored with (configSystem's Type column, sent by name).
        /// </summary>
        public enum ConfigDataType
        {
            STR,
            INT,
            BIT,
            BOOLEAN,
            Boolean,
            String,
            Character,
            Value,
            Yorn,
            TypeString,
            TypeInt,
            TypeBool,
        }

        /// <summary>
        /// Table-valued and scalar functions called by name.
        /// </summary>
        public enum dbFunctions
        {
            GetCurrentCalendar,
            GetSynergyJOBDBType,
            fnrPORTAL_DebtorStudentValidDebtorIds,
            fnrPORTAL_DebtorStudentValidStatementKeys,
        }

        /// <summary>
        /// Schemas; the description is the schema's name in SQL. The numbers of renvivik, finance
        /// and media are the database indexes the portal's config keys use.
        /// </summary>
        public enum dbSchemas
        {
            [Description("dbo")] dbo = 0,
            [Description("dbo")] renvivik = 1,
            [Description("finance")] finance = 2,
            [Description("media")] media = 3,
            [Description("frjs")] frjs = 4,
            [Description("finance")] Finance = finance,
        }

        /// <summary>
        /// Lookup tables read by name (dbo.&lt;name&gt;).
        /// </summary>
        public enum LookUp
        {
        }
    }
}
