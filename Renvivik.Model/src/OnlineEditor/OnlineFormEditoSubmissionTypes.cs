/*
 * Three submission kinds numbered implicitly 0 to 2; reordering them would change their numeric
 * values.
 */
namespace Renvivik.Model.OnlineEditor
{
    public enum OnlineFormEditoSubmissionTypes
    {
        RenvivikApplication,
        RenvivikEnquiry,
        Submit
    }
}
