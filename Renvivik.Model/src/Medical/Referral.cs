/*
 * Referral lookup whose read-only id always returns code; active is settable.
 */
using System;

namespace Renvivik.Model.Medical
{
    public class Referral
    {
        public string id { get { return this.code; } }
        public int sortOrder { get; set; }
        public string description { get; set; }
        public string code { get; set; }
        public Boolean active { get; set; }
    }
}
