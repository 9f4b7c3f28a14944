/*
 * Staff-only row holding an optional ID, a staff code and a name.
 */
namespace Renvivik.Model
{
    public class TspsExternalTestsStaffOnly
    {
        public int? ID { get; set; }
        public string SchoolStaffCode { get; set; }
        public string MailNamePrimary { get; set; }
    }
}
