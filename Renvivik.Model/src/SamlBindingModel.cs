/*
 * Pairs a SAML message with its relay state and message type.
 */
using Renvivik.Common;

namespace Renvivik.Model
{
    public class SamlBindingModel
    {
        /// <summary>
        /// This is the only constructor, so all three values are supplied at creation, though the
        /// setters allow later changes.
        /// </summary>
        public SamlBindingModel(string message, string relayState, RenvivikCommon.SamlMessageType samlType)
        {
            Message = message;
            RelayState = relayState;
            MessageType = samlType;
        }

        public RenvivikCommon.SamlMessageType MessageType { get; set; }

        public string Message { get; set; }

        public string RelayState { get; set; }
    }
}
