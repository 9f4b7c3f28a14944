/*
 * Installed application kinds; CreateConfigHelper.GetCurrentApplication can return each one and
 * falls back to PelnoVio.
 */
namespace Renvivik.Configuration.Manager
{
    public enum RenvivikApplication
    {
        PelnoVio,
        SynCommPortal,
        RenvivikArrivalDepartureTerminal,
        SynCoreAPI,
        WebService,
        SynAPI,
        PelnoVioStudyPeriod,
        SynSIF,
        SynServiceSuite,
    }
}
