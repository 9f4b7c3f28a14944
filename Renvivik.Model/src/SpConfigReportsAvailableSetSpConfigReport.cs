/*
 * Row of an available-reports listing: module and resource identity, descriptions, a favourite
 * flag, and the SSRSFlag and CrystalFlag flags.
 */
using Renvivik.Interface;
using Renvivik.Extensions;
namespace Renvivik.Model
{
    public class SpConfigReportsAvailableSetSpConfigReport
    {
        public string Module { get; set; }
        public string Resource1 { get; set; }
        public string ModuleSort { get; set; }
        public string ResourceType { get; set; }
        public string ResourceSourceDesc { get; set; }
        public string Description { get; set; }
        public string SQLObjectName { get; set; }
        public bool FavouriteFlag { get; set; }
        /// <summary>
        /// ConfigResourcesSeq is a string here, unlike the int Seq properties elsewhere in the
        /// model.
        /// </summary>
        public string  ConfigResourcesSeq { get; set; }
        public bool SSRSFlag { get; set; }
        public bool CrystalFlag { get; set; }
    }
}
