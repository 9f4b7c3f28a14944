using System;
using System.Runtime.Serialization;

namespace Renvivik.Common.PelnoVio
{
    /// <summary>
    /// Derives straight from Exception, so a catch block for another Pelnovio exception type does not
    /// catch this one.
    /// </summary>
    public class PelnovioSessionTimeOutException : Exception
    {
        #region Constructors

        public PelnovioSessionTimeOutException() : base() { }

        public PelnovioSessionTimeOutException(string aMessage) : base(aMessage) { }

        public PelnovioSessionTimeOutException(string aMessage, Exception aInnerException) : base (aMessage, aInnerException) { }

        protected PelnovioSessionTimeOutException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }

        #endregion
    }
}
