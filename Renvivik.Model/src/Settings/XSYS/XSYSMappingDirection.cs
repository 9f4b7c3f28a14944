/*
 * Two mapping directions, with Inbound at zero as the default and Outbound at one.
 */
namespace Renvivik.Model.Settings.XSYS
{
    public enum XSYSMappingDirection
    {
        Inbound,
        Outbound
    }
}
