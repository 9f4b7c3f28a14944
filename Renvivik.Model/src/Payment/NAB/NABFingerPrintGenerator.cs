/*
 * Field sets for a hosted payment exchange whose names all start with EPS_. Amounts, timestamps
 * and IDs are held as strings. The fingerprint request also carries a password, the payment
 * request adds card details, and both response and payment types carry redirect and callback
 * switches.
 */
using System;
using Renvivik.Interface.Payment.NAB;

namespace Renvivik.Model.Payment.NAB
{
    public class TNABFingerPrintRenvivikStaticResponse : IStaticRequest, IOptionalRedirect
    {
        public string EPS_MERCHANT { get; set; }
        public string EPS_REFERENCEID { get; set; }
        public string EPS_AMOUNT { get; set; }
        public string EPS_TIMESTAMP { get; set; }
        public string EPS_FINGERPRINT { get; set; }
        public string EPS_RESULTURL { get; set; }
        public bool EPS_REDIRECT { get; set; }
        public bool EPS_RESULTPARAMS { get; set; }
        public string EPS_CALLBACKURL { get; set; }
        public bool EPS_CALLBACKPARAMS { get; set; }
    }

    public class TNABFingerPrintRequest : IFingerPrintRequest
    {
        /// <summary>
        /// Every new instance starts with fixed sample values, so real callers must overwrite all
        /// five fields.
        /// </summary>
        public TNABFingerPrintRequest()
        {
            // Fake Test Data.
            EPS_MERCHANT = "XYZ0010";
            EPS_PASSWORD = "abcd1234";
            EPS_REFERENCEID = "04B4E090-2348-4D6F-8ECF-35E20FED3F40";
            EPS_AMOUNT = "123.08";
            // Taken in UTC as 14 digits in 24-hour form, with a four-digit year down to seconds.
            EPS_TIMESTAMP = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
        }

        public string EPS_MERCHANT { get; set; }
        public string EPS_PASSWORD { get; set; }
        public string EPS_REFERENCEID { get; set; }
        public string EPS_AMOUNT { get; set; }
        public string EPS_TIMESTAMP { get; set; }

    }

    /// <summary>
    /// Shares the merchant, reference, amount, timestamp and fingerprint fields with the static
    /// response and adds the card number, expiry, CCV and card type.
    /// </summary>
    public class TNABPaymentRequest : IPaymentRequest, IStaticRequest, IOptionalRedirect, INeedToGetFromUser
    {
        public string EPS_MERCHANT { get; set; }
        public string EPS_REFERENCEID { get; set; }
        public string EPS_AMOUNT { get; set; }
        public string EPS_TIMESTAMP { get; set; }
        public string EPS_FINGERPRINT { get; set; }
        public string EPS_RESULTURL { get; set; }

        public string EPS_CARDNUMBER { get; set; }
        public string EPS_EXPIRYMONTH { get; set; }
        public string EPS_EXPIRYYEAR { get; set; }
        public string EPS_CCV { get; set; }
        public string EPS_CARDTYPE { get; set; }
        public bool EPS_REDIRECT { get; set; }
        public bool EPS_CALLBACKPARAMS { get; set; }
        public bool EPS_RESULTPARAMS { get; set; }
        public string EPS_CALLBACKURL { get; set; }
    }
}
