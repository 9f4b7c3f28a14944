namespace Renvivik.Model
{	
   /// <summary>
    /// Class to represent the result status of a send messages request.
    /// </summary>
   public class SendMessagesResult
    {
        public int Sent { get; set; }
        public int Failed { get; set; }
        public int CreditLimit { get; set; }
        public int CreditRemaining { get; set; }
        public string CreditType { get; set; }
        public string ErrorMessage { get; set; } = "";
        public string LogMessage { get; set; }

        /// <summary>
        /// Only Sent and Failed are accumulated; credit and message fields keep this instance's
        /// values. Returns this so calls can chain, e.g. 3 sent plus 2 sent gives 5.
        /// </summary>
        public SendMessagesResult Add(SendMessagesResult b)
		{
            Sent += b.Sent;
            Failed += b.Failed;
            return this;
        }
    }
}
