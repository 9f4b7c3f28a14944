/*
 * Plain settings record for a notification rule, with no behaviour.
 */
namespace Renvivik.Model
{
    public class NotificationRulesModel
    {
        public string Name { get; set; }
        public int? NotificationRulesSeq { get; set; }
        /// <summary>
        /// NotificationMethod and NotificationRecipients are non-nullable ints that default to 0.
        /// </summary>
        public int NotificationMethod { get; set; }
        public string NotificationSource { get; set; }
        public int NotificationRecipients { get; set; }
        /// <summary>
        /// The count and limit settings here are nullable, so an unset threshold stays null instead
        /// of 0.
        /// </summary>
        public int? AfterNoOfDays { get; set; }
        public int? AfterNoOfIncidents { get; set; }
        public string Campus { get; set; }
        public int? YearLevels { get; set; }
        public string TimetableGroup { get; set; }
        public string AbsenceTypes { get; set; }
        public string AbsenceReasons { get; set; }
        public string AbsencePeriod { get; set; }
        public int? MaximumNotificationsPerDay { get; set; }
        /// <summary>
        /// These boolean flags all default to false when the object is created without values.
        /// </summary>
        public bool DoNotSendIfContactReceivedFlag { get; set; }
        public bool DoNotSendIfNoteReceivedFlag { get; set; }
        public string NotificationText { get; set; }
        public string NotificationSubject { get; set; }
        public string NotificationMailProfileName { get; set; }
        public string NotificationMailBCC { get; set; }
        public string NotificationMailFormat { get; set; }
        public int? StudentAttendanceNotificationsThresholdMinutes { get; set; }
        public bool SendNotificationsAutomaticallyFlag { get; set; }
        public bool DeletedFlag { get; set; }
        /// <summary>
        /// A required link stored as a non-nullable int that defaults to 0.
        /// </summary>
        public int RALBETOProviderDetailsSeq { get; set; }
        public bool ConfirmMessageMediaAutomaticallyFlag { get; set; }
    }
}
