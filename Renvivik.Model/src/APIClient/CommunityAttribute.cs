/*
 * Pairs an integer attribute code with its string value.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityAttribute
    {
        public int AttributeCode { get; set; }

        public string AttributeValue { get; set; }

      
    }
}
