using System;
using System.Runtime.Serialization;

namespace Renvivik.Common.PelnoVio
{
    /// <summary>
    /// Shares no base type with the other Pelnovio exceptions, so callers must catch it by its own
    /// type.
    /// </summary>
    public class PelnovioAuthenticationFailException : Exception
    {
        #region Constructors

        public PelnovioAuthenticationFailException() : base() { }

        public PelnovioAuthenticationFailException(string aMessage) : base(aMessage) { }

        public PelnovioAuthenticationFailException(string aMessage, Exception aInnerException) : base (aMessage, aInnerException) { }

        protected PelnovioAuthenticationFailException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }

        #endregion
    }
}
