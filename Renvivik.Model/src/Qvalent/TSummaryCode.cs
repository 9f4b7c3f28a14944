/*
 * Four summary outcomes numbered implicitly 0 to 3, so Approved is the default.
 */
namespace Renvivik.Model.Qvalent
{
    public enum TSummaryCode
    {
        Approved,
        Declined,
        Erred,
        Rejected,
    }
}
