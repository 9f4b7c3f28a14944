/*
 * Carries one client-side JavaScript error report with its message, stack, URL, position, extra
 * JSON, user agent and user ID.
 */
namespace Renvivik.Model
{
	public class JSClientLogModel
	{
		public string Message { get; set; }
		public string StackTrace { get; set; }
		public string URL { get; set; }
		public int LineNubmer { get; set; }
		public int Column { get; set; }
		public string OtherJSON { get; set; }
		public string UserAgent { get; set; }
		public int UserID { get; set; }
	}
}
