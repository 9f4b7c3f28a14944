using System;

namespace Renvivik.Model
{
    /// <summary>
    /// Data type for attributes represented against a person
    /// </summary>
    public class EventCommunityAttributeBaseModel
    {
        /// <summary>
        /// The event's EventCode copy
        /// </summary>
        public string EventCode { get; set; }
        /// <summary>
        /// The Event's EventsSeq copy
        /// </summary>
        public int EventsSeq { get; set; }
        /// <summary>
        /// The person ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// The EventCommunityAttributesSeq
        /// </summary>
        public int EventAttributesSeq { get; set; }
        /// <summary>
        /// Any comment provided
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Quantity of items
        /// </summary>
        public int? Quantity { get; set; }
        /// <summary>
        /// Any additional quantity in the original attribute
        /// </summary>
        public int AdditionalQuantity { get; set; }
        /// <summary>
        /// Attribute flag
        /// </summary>
        public bool? Flag { get; set; }
        /// <summary>
        /// Extended cost from the extended cost calculator
        /// </summary>
        public decimal? ExtendedCost { get; set; }
        /// <summary>
        /// Override for the extended cost
        /// </summary>
        public bool? OverrideExtendedCostFlag { get; set; }
        /// <summary>
        /// Provided that the extended cost is being overridden
        /// </summary>
        public decimal? OverrideExtendedCost { get; set; }
    }
}
