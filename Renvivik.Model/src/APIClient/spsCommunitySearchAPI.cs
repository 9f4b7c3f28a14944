/*
 * Community search types: a response wrapper holding CommunityDetails and AddressDetails objects,
 * and a flat person record with name, contact, occupation and address fields. ID, BirthDate,
 * SpouseID and AddressID are nullable, so a missing value stays null instead of becoming 0 or
 * DateTime.MinValue.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class spsCommunitySearchAPI_Response
    {
        public CommunityDetails CommunityDetails { get; set; }

        public AddressDetails Address { get; set; }
    }

    public class spsCommunitySearchAPI
    {
        public int? ID { get; set; }

        public string Title { get; set; }

        public string Surname { get; set; }

        public string Given1 { get; set; }

        public string Preferred { get; set; }

        public string Given2 { get; set; }

        public string Gender { get; set; }

        public DateTime? BirthDate { get; set; }

        public int? SpouseID { get; set; }

        public string ReligionCode { get; set; }

        public string ParishCode { get; set; }

        public string Email { get; set; }

        public string MobilePhoneActual { get; set; }

        public string OccupPhone { get; set; }

        public string OccupEmail { get; set; }

        public string OccupCode { get; set; }

        public string OccupDesc { get; set; }

        public string OccupCompany { get; set; }

        /// <summary>
        /// Here the address is flattened into AddressID, AddressLine, Suburb, State, PostCode and
        /// CountryCode, whereas the response wrapper keeps it in a separate object.
        /// </summary>
        public int? AddressID { get; set; }

        public string AddressLine { get; set; }

        public string Suburb { get; set; }

        public string State { get; set; }

        public string PostCode { get; set; }

        public string CountryCode { get; set; }

        public string PhoneActual { get; set; }
    }
}
