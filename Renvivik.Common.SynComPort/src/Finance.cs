namespace Renvivik.Common.SynComPort
{
	/// <summary>
	/// Holds finance-related definitions; only the nested enum below is declared here.
	/// </summary>
	public class Finance
	{
	
		/// <summary>
		/// ED and D share the description "Default", so a lookup by description text cannot tell
		/// them apart. Persist or compare the numeric value or the member name instead.
		/// </summary>
		public enum DebtorEmailCode 
		{
			[System.ComponentModel.Description("Default")] ED = 0,   // Default email for family - maintained in Renvivik Community Management module.
			[System.ComponentModel.Description("Home")] EH = 1,      // Family Home email. (=[Email] in Community Member records)
			[System.ComponentModel.Description("Occupation")] EO = 2, // Family Occupation email. (=[BusinessEmail] in Community Member records)
			[System.ComponentModel.Description("Default")] D = 3     // The Email address associated with the Debtor Access Level. 
		};

	}
}
