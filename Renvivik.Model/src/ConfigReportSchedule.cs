/*
 * Holds the stored settings for scheduled report runs. An abstract base carries start, end, next
 * and last times, repeat frequency and intra-day repeats, weekday and monthly options, daily time
 * windows, email delivery fields and the resource being run. A second, standalone model carries
 * the same kind of timing for absence event notifications, with its resource fixed in code. Both
 * are marked Serializable.
 */
using Renvivik.Interface;
using System;
using System.Web.UI.WebControls;

namespace Renvivik.Model
{
    [Serializable()]
    public abstract class ConfigReportSchedule : IConfigReportSchedule, IConfigReportDeliverableByEmail
    {
		public int ConfigReportScheduleSeq { get; set; }

		/// <summary>
		/// The nullable fields here can hold no value, so readers must check HasValue rather than
		/// assume zero.
		/// </summary>
		public Int16? ScheduleSeq { get; set; }

		public string DeliveryMode { get; set; }

		public DateTime? StartDateTime { get; set; }

		public string RepeatFrequency { get; set; }

		public Int16? RepeatInterval { get; set; }

		public Int16? RepeatIntraDayMinutes { get; set; }

		public Int16? RepeatIntraDayCount { get; set; }

		public DateTime? EndDateTime { get; set; }

		public DateTime? NextDateTime { get; set; }

		public DateTime? LastDateTime { get; set; }

		public int? EmailFromID { get; set; }

		public int? EmailToID { get; set; }

		public string EmailSubject { get; set; }

		public string ScheduleType { get; set; }

		public bool EnabledFlag { get; set; }

		public DateTime? OneTimeOccurence { get; set; }	//if schedule type is one time, this will be set

		/// <summary>
		/// There is one flag per weekday, each independent, so any combination of days can be set.
		/// </summary>
		public bool DWFlagMonday { get; set; }
		public bool DWFlagTuesday { get; set; }
		public bool DWFlagWednesday { get; set; }
		public bool DWFlagThursday { get; set; }
		public bool DWFlagFriday { get; set; }
		public bool DWFlagSaturday { get; set; }
		public bool DWFlagSunday { get; set; }

		public byte? MonthlyFrequencyDay { get; set; }

		public byte? MonthlyNthWeek { get; set; }

		//	Daily-Frequency(once a day), this is the day time
		public DateTime? DailyOccurOnceAt { get; set; }

		//	Daily-Frequency(multiple runs), this is the time that daliy runs starts to run
		public DateTime? DailyStartAt { get; set; }

		//	Daily-Frequency(multiple runs), this is the time that daliy runs ends
		public DateTime? DailyEndAt { get; set; }

		/// <summary>
		/// EmailToAddresses and EmailToAddress below are separate properties, and nothing in this
		/// class copies one into the other.
		/// </summary>
		public string EmailToAddresses { get; set; }

		public string ResourceType { get; set; }

		public string Module { get; set; }

		public string Resource1 { get; set; }

		public string Resource2 { get; set; }

		public string Resource3 { get; set; }

		#region - Properties for Interface -
		public string EmailToAddress { get; set; }
		#endregion

		public string EmailFromName { get; set; }

        public string EmailFromAddress { get; set; }
    }


    /// <summary>
    /// This is a flat, standalone schedule model and does not derive from ConfigReportSchedule, so
    /// changes to that base do not reach it.
    /// </summary>
    [Serializable()]
    public class AbsenceEventNotificationsScheduleModel
    {
        public int ConfigReportScheduleSeq { get; set; }

        public string RepeatFrequency { get; set; }

        /// <summary>
        /// This is a non-nullable int, unlike the Int16? in ConfigReportSchedule, so an unset value
        /// reads as 0.
        /// </summary>
        public int RepeatInterval { get; set; }

        public int? RepeatIntraDayMinutes { get; set; }

        public int? RepeatIntraDayCount { get; set; }

        public DateTime? LastDateTime { get; set; }
        public string ScheduleType { get; set; }

        public bool DWFlagMonday { get; set; }
        public bool DWFlagTuesday { get; set; }
        public bool DWFlagWednesday { get; set; }
        public bool DWFlagThursday { get; set; }
        public bool DWFlagFriday { get; set; }
        public bool DWFlagSaturday { get; set; }
        public bool DWFlagSunday { get; set; }

        public int? MonthlyFrequencyDay { get; set; }

        public int? MonthlyNthWeek { get; set; }

        public DateTime? DailyOccurOnceAt { get; set; }

        public DateTime? DailyStartAt { get; set; }

        public DateTime? DailyEndAt { get; set; }
        public DateTime? StartDateTime { get; set; }

        public DateTime? EndDateTime { get; set; }

        /// <summary>
        /// ResourceType, Module and Resource1 are fixed get-only values, so every instance reports
        /// the same resource and they cannot be assigned; only Resource2 and Resource3 vary.
        /// </summary>
        public string ResourceType { get { return "PZ"; } }

        public string Module { get { return "ATT"; } }

        public string Resource1 { get { return "spxAbsenceEventNotifications"; } }

        public string Resource2 { get; set; }

        public string Resource3 { get; set; }
    }
}
