/*
 * Wraps a single CommunityAddress, which stays null until it is assigned.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class Address
    {
        public CommunityAddress CommunityAddress { get; set; }
       
    }
}
