/*
 * EventAttribute identifies an attribute by sequence. EventAttributeDet adds a decimal unit price,
 * and EventAttributeMasterDet holds a subtype and a description.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class EventAttributeMasterDet
    {
        public string AttributeSubType { get; set; }

        public string AttributeDescription { get; set; }
    }
    public class EventAttribute
    {
        public int EventAttributesSeq { get; set; }
    }

    public class EventAttributeDet:EventAttribute
    {
        public decimal AttributeUnitPrice { get; set; }
    }
}
