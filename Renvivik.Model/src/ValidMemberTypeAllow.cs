/*
 * Pairs an allow name with a boolean flag.
 */
using Renvivik.Attributes;

namespace Renvivik.Model
{
    public class ValidMemberTypeAllow
    {
        public string AllowName { get; set; }
        public bool AllowFlag { get; set; }
    }
}
