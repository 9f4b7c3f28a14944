/*
 * The HTTP verbs GET, POST, PUT and DELETE, numbered implicitly 0 to 3.
 */
namespace Renvivik.Model.Settings.APIClient
{
    public enum MethodType
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
