/*
 * Shared constants; the timestamp format yields fourteen digits on a 24-hour clock.
 */
namespace Renvivik.Model.Payment.NAB
{
    public static class Common
    {
        public const string __Format_NAB_Timestamp = "yyyyMMddHHmmss";
        public const string __GUID_NABFingerPrintRenvivikStaticResponse = "NABPaymentRequest";
    }
}
