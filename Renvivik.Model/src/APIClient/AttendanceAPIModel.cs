/*
 * Request and response shapes for changing entities, built on ChangeEnityModel and
 * ResponseModel<T>. ChangeEntitySeqModel adds an optional EntitySeq. The immunisation and
 * attendance create models each carry a list of item models that inherit it. Each response pairs a
 * RowNum with a typed Result.
 */
using System.Collections.Generic;

namespace Renvivik.Model.APIClient
{
    public class ChangeEntitySeqModel: ChangeEnityModel
    {
        /// <summary>
        /// With NullValueHandling.Ignore, Newtonsoft.Json leaves EntitySeq out of the serialised
        /// JSON when it is null instead of writing a null value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? EntitySeq { get; set; }
    }
    public class ChangeEntitySeqRespModel : ResponseModel<ChangeEntitySeqModel>
    {
        public int RowNum { get; set; }
        public ChangeEntitySeqModel Result { get; set; }
    }
    public class _CreateMedicalImmunisationModel: ChangeEntitySeqModel
    {
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ComboDrugSeq { get; set; }
    }
    public class CreateMedicalImmunisationModel : ChangeEnityModel
    {
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<_CreateMedicalImmunisationModel> MedicalImmunisations { get; set; }
    }
    public class CreateMedicalImmunisationRespModel : ResponseModel<CreateMedicalImmunisationModel>
    {
        public int RowNum { get; set; }
        public CreateMedicalImmunisationModel Result { get; set; }
    }

    public class _CreateStudentAttendanceModel : ChangeEntitySeqModel
    {
        public int ID { get; set; }
    }
    /// <summary>
    /// Unlike CreateMedicalImmunisationModel, this container inherits EntitySeq itself, so both the
    /// request and each student item can carry a sequence.
    /// </summary>
    public class CreateStudentAttendanceModel : ChangeEntitySeqModel
    {
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<_CreateStudentAttendanceModel> Students { get; set; }
    }
    public class CreateStudentAttendanceRespModel : ResponseModel<CreateStudentAttendanceModel>
    {
        public int RowNum { get; set; }
        public CreateStudentAttendanceModel Result { get; set; }
    }
}
