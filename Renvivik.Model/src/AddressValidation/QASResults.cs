namespace Renvivik.Model.AddressValidation
{
    /// <summary>
    /// An address laid out in lines by the address service.
    /// </summary>
    public class FormattedAddress
    {
        public string[] AddressLines { get; set; }
    }

    /// <summary>
    /// The candidates an address search found.
    /// </summary>
    public class SearchResult
    {
        public string[] Picklist { get; set; }
    }
}
