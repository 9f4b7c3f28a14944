namespace Renvivik.Common
{
	/// <summary>
	/// Names under which sticky controls (QUATAVIO.WebControls IStickyControl) keep their remembered value.
	/// </summary>
	public static class StickyConstants
	{
		public const string SessionKeyPrefix = "StickyControl|";

		/// <summary>The session key of the control with the given client ID.</summary>
		public static string GetSessionKey(string aClientID)
		{
			return SessionKeyPrefix + aClientID;
		}
	}
}
