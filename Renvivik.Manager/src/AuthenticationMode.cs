/*
 * Lists three authentication modes: Windows, AAD and a default option.
 */
namespace Renvivik.Manager
{
    public enum AuthenticationMode
    {
        Windows,
        AAD,
        Default,
    }
}
