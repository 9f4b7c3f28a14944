/*
 * PTIModel has no members, while PTINoteModel holds one student interview note with its topic and
 * comment.
 */
namespace Renvivik.Model
{
    public class PTIModel
    {

    }

    public class PTINoteModel
    {
		public int StudentInterviewSeq { get; set; }

		public int StudentID { get; set; }

		public string InterviewTopic { get; set; }

		public string Comment { get; set; }

	}


}
