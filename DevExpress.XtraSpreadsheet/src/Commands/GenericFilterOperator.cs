/*
 * None is 0, so a default value means no operator. Each text test is paired with its negation.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public enum GenericFilterOperator {
        None,
        Equals,
        DoesNotEqual,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual,
        BeginsWith,
        DoesNotBeginWith,
        EndsWith,
        DoesNotEndWith,
        Contains,
        DoesNotContain
    }
}
