namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// Values of the config key CommunityPortal|Email|StaffEmailMode (ConfigManager.GetEmailMode):
    /// how a staff member's name links to email. Modes 1 and 3 go through the portal's email page
    /// (3 sends from the portal's own address with the user as Reply-To), 2 is a mailto link.
    /// </summary>
    public enum ConfigEmailMode
    {
        portalMailOff = 0,
        portalMailOn = 1,
        directEmailOn = 2,
        portalMailAndDirectEmail = 3
    }
}
