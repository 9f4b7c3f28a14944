/*
 * Guesses which application is installed by probing for marker files and returns the matching
 * RenvivikApplication value. Marker DLLs are looked for in the given folder. Marker executables
 * are looked for in the parent of the process's current directory, not the parent of that folder,
 * so the second stage depends on where the process was started.
 */
using Renvivik.Extensions;
using System.IO;

namespace Renvivik.Configuration.Manager.Helpers
{
    public static class CreateConfigHelper
    {
        /// <summary>
        /// Detects the installed app from marker DLLs in filePath. The first match wins, so
        /// StudyPeriod is tested before PelnoVio, and reordering changes the result for a folder that
        /// holds several markers.
        /// </summary>
        public static RenvivikApplication GetCurrentApplication(string filePath)
        {
            var folder = filePath;

            // Paths are joined with a backslash, so the probes assume Windows-style paths. For
            // example, folder C:\Site gives C:\Site\Renvivik.PelnoVio.Web.StudyPeriod.dll.
            if (File.Exists("{0}\\{1}".IFormat(folder, "Renvivik.PelnoVio.Web.StudyPeriod.dll")))
            {
                return RenvivikApplication.PelnoVioStudyPeriod;
            }
            else if (File.Exists("{0}\\{1}".IFormat(folder, "Renvivik.WebService.dll")))
            {
                return RenvivikApplication.WebService;
            }
            else if (File.Exists("{0}\\{1}".IFormat(folder, "Renvivik.CalnoNor.Web.dll")))
            {
                return RenvivikApplication.SynCommPortal;
            }
            else if (File.Exists("{0}\\{1}".IFormat(folder, "Renvivik.API.WebAPI.dll")))
            {
                return RenvivikApplication.SynCoreAPI;
            }
            else if (File.Exists("{0}\\{1}".IFormat(folder, "Renvivik.PelnoVio.Web.dll")))
            {
                return RenvivikApplication.PelnoVio;
            }
            else if (File.Exists("{0}\\{1}".IFormat(folder, "Renvivik.Database.WcfService.dll")))
            {
                return RenvivikApplication.SynAPI;
            }
            else if (File.Exists("{0}\\{1}".IFormat(folder, "Sif.EnvironmentProvider.dll")))
            {
                // Either of the two SIF markers yields SynSIF.
                return RenvivikApplication.SynSIF;
            }
            else if (File.Exists("{0}\\{1}".IFormat(folder, "Renvivik.SIF.ObjectProvider.dll")))
            {
                return RenvivikApplication.SynSIF;
            }

            // Only reached when no DLL marker matched. The DirectoryInfo is formatted into the
            // probe paths through its string form, so the executables are sought beside the
            // current directory, not inside it.
            var parentFolder = Directory.GetParent(Directory.GetCurrentDirectory());

            if (File.Exists("{0}\\{1}".IFormat(parentFolder, "RenvivikArrivalDepartureTerminal.exe")))
            {
                return RenvivikApplication.RenvivikArrivalDepartureTerminal;
            }
            else if (File.Exists("{0}\\{1}".IFormat(parentFolder, "Service.Suite.exe")))
            {
                return RenvivikApplication.SynServiceSuite;
            }
            else
            {
                // If no marker is found, PelnoVio is assumed.
                return RenvivikApplication.PelnoVio;
            }

        }
    }
}
