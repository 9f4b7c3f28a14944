/*
 * Carries a record id and a sign-out time kept as text.
 */
namespace Renvivik.Model.IncidentSignOut
{
    public class IncidentSignOut
    {
        public string id { get; set; }
        public string timeOut { get; set; }
    }
}
