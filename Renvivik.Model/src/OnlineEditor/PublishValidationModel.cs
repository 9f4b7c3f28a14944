/*
 * Result of a publish check: a validity flag plus an existing form's name and key.
 */
namespace Renvivik.Model.OnlineEditor
{
	public class PublishValidationModel
	{
		public bool IsValid;
		public string ExistingFormName;
		public int ExistingFormSeq;
	}
}
