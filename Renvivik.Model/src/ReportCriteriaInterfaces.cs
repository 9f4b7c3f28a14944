using System;

namespace Renvivik.Model
{
    /// <summary>
    /// A control whose value can serve as a report criterion.
    /// </summary>
    public interface IQueryableForReportCriteria
    {
    }

    /// <summary>
    /// One criterion of an SSRS report's where clause: join, field, operator and value.
    /// </summary>
    public interface IConstructibleCriteriaForSSRS
    {
        string FieldName { get; }
        string FieldType { get; }
        string FieldSelectJoin { get; }
        string FieldSelectOperator { get; }
        Func<string> GetCriteriaValue { get; }
    }

    /// <summary>
    /// What the report API needs of a report model beyond its public members.
    /// </summary>
    public interface IRenvivikAPISSRS
    {
        bool IsUnitTestFlag { get; set; }
        string SynApproleCookie { get; set; }
    }

    /// <summary>
    /// A request to add students to a class in bulk.
    /// </summary>
    public interface IBulkAddStudent
    {
    }
}
