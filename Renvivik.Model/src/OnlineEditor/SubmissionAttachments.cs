/*
 * Describes one submission attachment: key, file name, description and upload date kept as text.
 */
namespace Renvivik.Model.OnlineEditor
{
	public class SubmissionAttachments
	{
		public int	seq { get; set; }
		public string	fileName { get; set; }
		public string	description { get; set; }
		public string	uploadDate { get; set; }
	}
}
