/*
 * INT is implicitly 0 and BOOL is 1, while STRING is explicitly 3, which leaves value 2 unnamed.
 */
namespace Renvivik.Model.CommunityPortal.Menu
{
    public enum ValueTypes
    {
        INT,
        BOOL,
        STRING = 3,
    }
}
