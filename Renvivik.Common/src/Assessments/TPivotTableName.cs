namespace Renvivik.Common.Assessments
{
    /// <summary>
    /// Names of the tables of the student assessment results pivot, in the order the pivot
    /// procedure returns its result sets.
    /// </summary>
    public enum TPivotTableName
    {
        SubjectClassResult
    }
}
