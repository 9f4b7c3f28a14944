/*
 * Defines an empty subclass of spiStudentAttendanceRequest.
 */
namespace Renvivik.Model.APIClient
{
    /// <summary>
    /// Declares no members of its own, so it can be used wherever the base type is expected.
    /// </summary>
    public class spuStudentAttendanceRequest : spiStudentAttendanceRequest
    {
    }
}
