/*
 * Three communication kinds with implicit values 0, 1 and 2, so Comm is the default.
 */
namespace Renvivik.Model.Communication
{
    public enum CommType
    {
        Comm,
        CommCurrent,
        CommMedia
    }
}
