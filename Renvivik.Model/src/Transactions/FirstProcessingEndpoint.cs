/*
 * The values 1, 2 and 4 are powers of two, but with no Flags attribute and no zero member,
 * default(FirstProcessingEndpoint) is an unnamed 0.
 */
namespace Renvivik.Model.Transactions
{
    public enum FirstProcessingEndpoint
    {
        ApplicationPortal = 1,
        CommunityPortal = 2,
        CallbackURL = 4
    }
}
