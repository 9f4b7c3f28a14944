/*
 * Pairs an event sequence with a confirmation-email flag.
 */
namespace Renvivik.Model
{
    public class EventConfirmationModel
    {
        public int EventsSeq { get; set; }

        public bool ConfirmationEmailFlag { get; set; }
    }
}
