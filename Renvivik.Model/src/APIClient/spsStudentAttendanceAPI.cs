/*
 * Attendance request and read models. spiStudentAttendanceRequest keys a class session by file
 * type, year, semester, campus, class code, staff, date, period, day number and timetable group.
 * It holds one student's attendance fields at top level and also a Students list of
 * TSpiAttendancesAPI with the same per-student fields. spsStudentAttendanceAPI_Response and
 * spsStudentAttendanceAPI declare identical members, each a flat row joining session, student,
 * staff and absence data. The request uses int and bool where the read types use byte?, short? and
 * bool?.
 */
using System;
using System.Collections.Generic;

namespace Renvivik.Model.APIClient
{
    public class spiStudentAttendanceRequest
    {
        public string FileType { get; set; }

        public int FileYear { get; set; }

        public int FileSemester { get; set; }

        public string ClassCampus { get; set; }

        public string ClassCode { get; set; }

        public int StaffID { get; set; }

        /// <summary>
        /// AttendanceDate is a non-nullable DateTime, so an unset date is DateTime.MinValue rather
        /// than null; FileYear, FileSemester and StaffID likewise default to 0.
        /// </summary>
        public DateTime AttendanceDate { get; set; }

        /// <summary>
        /// Period is an int here but a byte? in the read types, so only values 0 to 255 fit both; a
        /// request period of 300 has no matching read value.
        /// </summary>
        public int AttendancePeriod { get; set; }

        /// <summary>
        /// The day number is an int here and a short? in the read types.
        /// </summary>
        public int AttendanceDayNumber { get; set; }

        public string TimetableGroup { get; set; }

        /// <summary>
        /// Nullable, unlike the other session keys, so the request can be sent without it.
        /// </summary>
        public int? AttendanceMasterSeq { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// AttendedFlag, LateArrivalFlag and EarlyDepartureFlag are plain bools, so an omitted
        /// value reads as false and cannot be told apart from an explicit false.
        /// </summary>
        public bool AttendedFlag { get; set; }

        public string PossibleAbsenceCode { get; set; }

        public string PossibleReasonCode { get; set; }

        public string PossibleDescription { get; set; }

        public bool LateArrivalFlag { get; set; }

        /// <summary>
        /// The class does not tie LateArrivalTime to LateArrivalFlag; each is set on its own, and
        /// the same holds for the early departure pair.
        /// </summary>
        public DateTime? LateArrivalTime { get; set; }

        public bool EarlyDepartureFlag { get; set; }

        public DateTime? EarlyDepartureTime { get; set; }

        public int? AttendanceSeq { get; set; }

        /// <summary>
        /// ClassCancelledFlag is the only nullable flag in the request, so it can be left unset.
        /// </summary>
        public bool? ClassCancelledFlag { get; set; }

        /// <summary>
        /// Students stays null unless set; if it is assigned a deferred query, each enumeration
        /// runs that query again.
        /// </summary>
        public IEnumerable<TSpiAttendancesAPI> Students { get; set; }
    }

    /// <summary>
    /// Per-student attendance entry whose ten members repeat the request's student fields with the
    /// same names and types.
    /// </summary>
    public class TSpiAttendancesAPI
    {
        public int ID { get; set; }

        public bool AttendedFlag { get; set; }

        public string PossibleAbsenceCode { get; set; }

        public string PossibleReasonCode { get; set; }

        public string PossibleDescription { get; set; }

        public bool LateArrivalFlag { get; set; }

        public DateTime? LateArrivalTime { get; set; }

        public bool EarlyDepartureFlag { get; set; }

        public DateTime? EarlyDepartureTime { get; set; }

        public int? AttendanceSeq { get; set; }
    }

    public class spsStudentAttendanceAPI_Response
    {
        public bool? StaffScheduleFlag { get; set; }

        public int? AttendanceSeq { get; set; }

        public int? AttendanceMasterSeq { get; set; }

        public int? AbsenceEventsSeq { get; set; }

        public int? StaffScheduleStudentClassesSeq { get; set; }

        public int? StaffScheduleSeq { get; set; }

        public int? SubjectClassesSeq { get; set; }

        public string FileType { get; set; }

        public string FileTypeDescription { get; set; }

        public int FileYear { get; set; }

        public int FileSemester { get; set; }

        public string ClassCampus { get; set; }

        public string ClassCampusDescription { get; set; }

        public string ClassCode { get; set; }

        public string ClassDescription { get; set; }

        public DateTime AttendanceDate { get; set; }

        public byte? AttendancePeriod { get; set; }

        public string EventComment { get; set; }

        public bool? AttendedFlag { get; set; }

        public bool? LateArrivalFlag { get; set; }

        public DateTime? LateArrivalTime { get; set; }

        public bool? EarlyDepartureFlag { get; set; }

        public DateTime? EarlyDepartureTime { get; set; }

        /// <summary>
        /// Five nullable user flags whose meaning this class does not define.
        /// </summary>
        public bool? UserFlag1 { get; set; }

        public bool? UserFlag2 { get; set; }

        public bool? UserFlag3 { get; set; }

        public bool? UserFlag4 { get; set; }

        public bool? UserFlag5 { get; set; }

        /// <summary>
        /// ID and StaffID are non-nullable, so a row always carries both, reading 0 when no value
        /// was supplied.
        /// </summary>
        public int ID { get; set; }

        public string Surname { get; set; }

        public string Preferred { get; set; }

        public short? YearLevel { get; set; }

        public int StaffID { get; set; }

        public string SchoolStaffCode { get; set; }

        public string StaffSurname { get; set; }

        public string StaffPreferred { get; set; }

        public bool? NonAttendCreatedAbsenceEventsFlag { get; set; }

        /// <summary>
        /// The session's start and end times are nullable here, though AttendanceDate is not.
        /// </summary>
        public DateTime? AttendanceDateTimeFrom { get; set; }

        public DateTime? AttendanceDateTimeTo { get; set; }

        public short? AttendanceDayNumber { get; set; }

        public bool? ClassCancelledFlag { get; set; }

        /// <summary>
        /// The row keeps both the possible absence and reason codes and the AbsenceType and
        /// AbsenceReason codes with their descriptions; the class does not relate one pair to the
        /// other.
        /// </summary>
        public string PossibleAbsenceCode { get; set; }

        public string PossibleDescription { get; set; }

        public string AbsenceTypeCode { get; set; }

        public string AbsenceTypeDescription { get; set; }

        public bool? CountAsAbsenceFlag { get; set; }

        public string PossibleReasonCode { get; set; }

        public string AbsenceReasonCode { get; set; }

        public string AbsenceReasonDescription { get; set; }

        public bool? ApprovedFlag { get; set; }

        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// The modifier comes as both a nullable numeric ID and a string.
        /// </summary>
        public int? ModifiedByID { get; set; }

        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Same members, types and order as spsStudentAttendanceAPI_Response; being a separate class,
    /// an instance of one does not convert to the other without copying each property.
    /// </summary>
    public class spsStudentAttendanceAPI
    {
        public bool? StaffScheduleFlag { get; set; }

        public int? AttendanceSeq { get; set; }

        public int? AttendanceMasterSeq { get; set; }

        public int? AbsenceEventsSeq { get; set; }

        public int? StaffScheduleStudentClassesSeq { get; set; }

        public int? StaffScheduleSeq { get; set; }

        public int? SubjectClassesSeq { get; set; }

        public string FileType { get; set; }

        public string FileTypeDescription { get; set; }

        public int FileYear { get; set; }

        public int FileSemester { get; set; }

        public string ClassCampus { get; set; }

        public string ClassCampusDescription { get; set; }

        public string ClassCode { get; set; }

        public string ClassDescription { get; set; }

        public DateTime AttendanceDate { get; set; }

        public byte? AttendancePeriod { get; set; }

        public string EventComment { get; set; }

        public bool? AttendedFlag { get; set; }

        public bool? LateArrivalFlag { get; set; }

        public DateTime? LateArrivalTime { get; set; }

        public bool? EarlyDepartureFlag { get; set; }

        public DateTime? EarlyDepartureTime { get; set; }

        public bool? UserFlag1 { get; set; }

        public bool? UserFlag2 { get; set; }

        public bool? UserFlag3 { get; set; }

        public bool? UserFlag4 { get; set; }

        public bool? UserFlag5 { get; set; }

        public int ID { get; set; }

        public string Surname { get; set; }

        public string Preferred { get; set; }

        public short? YearLevel { get; set; }

        public int StaffID { get; set; }

        public string SchoolStaffCode { get; set; }

        public string StaffSurname { get; set; }

        public string StaffPreferred { get; set; }

        public bool? NonAttendCreatedAbsenceEventsFlag { get; set; }

        public DateTime? AttendanceDateTimeFrom { get; set; }

        public DateTime? AttendanceDateTimeTo { get; set; }

        public short? AttendanceDayNumber { get; set; }

        public bool? ClassCancelledFlag { get; set; }

        public string PossibleAbsenceCode { get; set; }

        public string PossibleDescription { get; set; }

        public string AbsenceTypeCode { get; set; }

        public string AbsenceTypeDescription { get; set; }

        public bool? CountAsAbsenceFlag { get; set; }

        public string PossibleReasonCode { get; set; }

        public string AbsenceReasonCode { get; set; }

        public string AbsenceReasonDescription { get; set; }

        public bool? ApprovedFlag { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public int? ModifiedByID { get; set; }

        public string ModifiedBy { get; set; }
    }
}
