/*
 * Holds the options for copying an event. It names the source code, the new code and the new
 * description. Each bool is a separate copy option and defaults to false, so an unset option reads
 * as off. Nothing here checks that the codes are present or differ.
 */
using System.ComponentModel.DataAnnotations;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    public class ExcursionCopyModel
    {
        public string CopyFromEventCode { get; set; }
        public string NewEventCode { get; set; }
        public string NewEventDescription { get; set; }
        public bool DetailsFlag { get; set; }
        public bool DetailsDatesFlag { get; set; }
        public bool ExcursionStatusFlag { get; set; }
        public bool LocationFlag { get; set; }
        public bool AttributesFlag { get; set; }
        public bool OrganisersFlag { get; set; }
        public bool AttendeesFlag { get; set; }
        public bool AttendeesStaffFlag { get; set; }
        public bool AttendeesAssistantFlag { get; set; }
        public bool UpdateOfDetailsFlag { get; set; }
        public bool ConsentFlag { get; set; }
        public bool RequiredResourcesFlag { get; set; }
        public bool WebFlag { get; set; }
        public bool WebDatesFlag { get; set; }
        public bool NotificationsFlag { get; set; }
        public bool RisksFlag { get; set; }
        public bool GroupFlag { get; set; }
        public bool DocmanFlag { get; set; }
    }
}
