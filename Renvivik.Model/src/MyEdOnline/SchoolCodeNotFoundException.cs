/*
 * Declares an exception type with no members of its own, offering the standard empty, message and
 * message-plus-inner constructors.
 */
using System;

namespace Renvivik.Model.MyEdOnline
{
    public class SchoolCodeNotFoundException : Exception
    {
        public SchoolCodeNotFoundException()
        {
        }

        public SchoolCodeNotFoundException(string message) : base(message)
        {
        }

        /// <summary>
        /// Passes inner to the base class so the wrapped cause stays available through
        /// InnerException.
        /// </summary>
        public SchoolCodeNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
