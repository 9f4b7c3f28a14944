/*
 * Holds the parts of a plain email message.
 */
using System.Collections.Generic;

namespace Renvivik.Model
{
    public class SimpleEmailMessage
    {
        public string Subject { get; set; }

        /// <summary>
        /// Not initialised, so To is null until a list is assigned.
        /// </summary>
        public List<string> To { get; set; }

        public string Body { get; set; }

        public string FromName { get; set; }

        public string FromEmail { get; set; }
    }
}
