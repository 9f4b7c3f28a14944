/*
 * Derives directly from Exception with no added members; all four constructors forward their
 * arguments unchanged to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Renvivik.Common.PelnoVio
{
    public class PelnovioInvalidCredentialsException : Exception
    {
        #region Constructors

        public PelnovioInvalidCredentialsException() : base() { }

        public PelnovioInvalidCredentialsException(string aMessage) : base(aMessage) { }

        /// <summary>
        /// Keeps the original failure reachable through InnerException when a lower-level error is
        /// wrapped.
        /// </summary>
        public PelnovioInvalidCredentialsException(string aMessage, Exception aInnerException) : base (aMessage, aInnerException) { }

        protected PelnovioInvalidCredentialsException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }

        #endregion
    }
}
