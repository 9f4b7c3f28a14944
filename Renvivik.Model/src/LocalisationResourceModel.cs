/*
 * Holds one localised string as a code, value, culture and comment.
 */
namespace Renvivik.Model
{
    public class LocalisationResourceModel
    {
        public string Code { get; set; }
        public string Value { get; set; }
        public string Culture { get; set; }
        public string Comment { get; set; }
    }
}
