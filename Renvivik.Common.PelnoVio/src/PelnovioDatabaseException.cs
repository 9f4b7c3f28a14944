/*
 * Adds no state to Exception; each constructor passes its arguments unchanged to the matching base
 * constructor, so the type serves only to be caught by name.
 */
using System;
using System.Runtime.Serialization;

namespace Renvivik.Common.PelnoVio
{
    public class PelnovioDatabaseException : Exception
    {
        #region Constructors

        public PelnovioDatabaseException() : base() { }

        public PelnovioDatabaseException(string aMessage) : base(aMessage) { }

        public PelnovioDatabaseException(string aMessage, Exception aInnerException) : base (aMessage, aInnerException) { }

        protected PelnovioDatabaseException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }

        #endregion
    }
}
