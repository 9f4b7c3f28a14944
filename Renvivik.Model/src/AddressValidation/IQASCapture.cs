/*
 * Declares two operations: Search takes the search text plus string and mostly nullable options
 * and returns a SearchResult, while GetAddress turns a moniker into a FormattedAddress.
 */
namespace Renvivik.Model.AddressValidation
{
    public interface IQASCapture
    {
        FormattedAddress GetAddress(string moniker, string layout, string requestTag, string localisation);

        SearchResult Search(string countryId, string engine, bool? flatten, string intensity, int? threshold, int? timeout, string layout, string searchText, bool? formattedAddressInPicklist, string requestTag, string localisation);
    }
}
