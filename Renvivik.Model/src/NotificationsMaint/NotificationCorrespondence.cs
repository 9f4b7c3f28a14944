/*
 * Carries one notification record for a recipient: the substituted subject and body, delivery
 * method and addresses, sent and verification state, creation and processing times, and links to
 * the rule, absence event or subject class behind it.
 */
using System;

namespace Renvivik.Model.NotificationsMaint
{
	public class NotificationCorrespondence
	{
		public int NotificationCorrespondenceRecipientsSeq { get; set; }
		public int NotificationCorrespondenceSeq { get; set; }
		public int NotificationRulesSeq { get; set; }
		/// <summary>
		/// AbsenceEventsSeq and SubjectClassesSeq are nullable, so a record can carry neither link.
		/// </summary>
		public int? AbsenceEventsSeq { get; set; }
		public int? SubjectClassesSeq { get; set; }
		public int ID { get; set; }
		public string SubjectSubstituted { get; set; }
		public string ContentSubstituted { get; set; }
		public string PhoneNumber { get; set; }
		public string Email { get; set; }
		public bool SentFlag { get; set; }
		public string NotificationMethod { get; set; }
		public string Format { get; set; }
		public string BCC { get; set; }
		public DateTime? ProcessedDateTime { get; set; }
		public bool VerificationRequiredFlag { get; set; }
		public DateTime CreatedDateTime { get; set; }
		public string NotificationType { get; set; }
		public string RecipientNameInternal { get; set; }
		public string RecipientPhoneNumber { get; set; }
		public string RecipientEmail { get; set; }
		public int? StudentID { get; set; }
		public string StudentNameInternal { get; set; }
		/// <summary>
		/// The Str properties hold display text beside the typed values; nothing here keeps them in
		/// step, so setting ProcessedDateTime leaves ProcessedDateTimeStr unchanged.
		/// </summary>
		public string ProcessedDateTimeStr { get; set; }
		public string CreatedDateTimeStr { get; set; }
		public string SentStr { get; set; }
		public string NotificationTo { get; set; }
		public int? SystemProcessNumber { get; set; }
		public string ReplyStr { get; set; }
		public int? RALBETOProviderDetailsSeq { get; set; }
		public string ParentReplyText { get; set; }

		/// <summary>
		/// The empty constructor leaves references null, numbers zero and flags false until a
		/// caller fills them.
		/// </summary>
		public NotificationCorrespondence()
		{

		}
	}
	
}
