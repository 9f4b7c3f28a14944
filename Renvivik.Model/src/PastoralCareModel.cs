/*
 * Holds the data for a pastoral care item and its related lists: the item itself, its contacts,
 * actions and comments, per-tab permission flags, and the column names for tutor, form, house and
 * year level. All are plain holders with no logic. The child lists share IndexOrder and
 * RemoveFlag, which nothing here reads, so ordering and removal are left to their users.
 */
using System;

namespace Renvivik.Model
{
    public class PastoralCareModel
    {
        public int PastoralCareSeq { get; set; }

        public int ID { get; set; }

        public string ClassCode { get; set; }

        public DateTime ItemDate { get; set; }

        public string MethodCode { get; set; }

        public string Details { get; set; }

        public string PrivateDetails { get; set; }

        public string InitiatorCode { get; set; }

        public string TypeCode { get; set; }

        public string CategoryCode { get; set; }

        public string ClassificationCode { get; set; }

        public bool IsFollowUpFlag { get; set; }

        /// <summary>
        /// This date is nullable and separate from IsFollowUpFlag, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public DateTime? FollowUpDate { get; set; }

        public bool ConfidentialFlag { get; set; }

        public DateTime? CreatedDate { get; set; }

        public int CreatedByID { get; set; }

        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Nullable here while CreatedByID is a plain int; in PastoralCareCommentsModel both are
        /// plain ints and default to 0.
        /// </summary>
        public int? ModifiedByID { get; set; }

        public DateTime? EmailSentDate { get; set; }

        public string EmailSentByID { get; set; }

        public bool NewItemFlag { get; set; }

        public int? SubjectClassesSeq { get; set; }

    }

    public class PastoralCareContactsModel
    {
        public int IndexOrder { get; set; }

        public bool EmailFlag { get; set; }

        public string EmailTo { get; set; }

        public bool AttendedFlag { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Code { get; set; }

        public bool RemoveFlag { get; set; }

        public int ID { get; set; }

        public string ContactType { get; set; }

        public string Relationship { get; set; }
    }

    public class PastoralCareActionsModel
    {
        public int IndexOrder { get; set; }

        public string ActionCode { get; set; }

        public string OptionCode { get; set; }

        public bool RemoveFlag { get; set; }

        public string CustomValue { get; set; }

        public string PastoralCareTypeCode { get; set; }

        public string PastoralCareCategoryCode { get; set; }
    }

    public class PastoralCareCommentsModel
    {
        public int PastoralCareCommentsSeq { get; set; }

        public int IndexOrder { get; set; }

        public string Comment { get; set; }

        public DateTime? CreatedDate { get; set; }

        public int CreatedByID { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public int ModifiedByID { get; set; }

        public bool RemoveFlag { get; set; }
    }

    public class PastoralCarePermissionModel
    {
        /// <summary>
        /// These are public fields, not properties, and each instance holds the four flags for the
        /// tab named here.
        /// </summary>
        public string TabName;

        public bool SelectFlag;

        public bool UpdateFlag;

        public bool InsertFlag;

        public bool DeleteFlag;
    }

    public class PastoralCareCustomColumnNamesModel
    {
        /// <summary>
        /// The constants only supply starting values: each instance gets its own public fields,
        /// which can be changed per instance without touching the constants.
        /// </summary>
        private const string _tutor = "TUTOR", _form = "FORM", _house = "HOUSE", _yearLevel = "YLC";
        public string Tutor = _tutor;
        public string Form = _form;
        public string House = _house;
        public string YearLevel = _yearLevel;
    }
}
