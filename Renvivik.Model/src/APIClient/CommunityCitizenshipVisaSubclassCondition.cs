/*
 * Holds one visa condition code with an optional issued date.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityCitizenshipVisaSubclassCondition
    {
        public string ConditionCode { get; set; }
        
        public DateTime? IssuedDate { get; set; }
       
    }
}
