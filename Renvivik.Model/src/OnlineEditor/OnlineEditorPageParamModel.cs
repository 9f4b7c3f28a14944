
/*
 * Parameters for an online editor page: count, user, internal name and form tab.
 */
namespace Renvivik.Model.OnlineEditor
{
	public class OnlineEditorPageParamModel
	{
		public int Count { get; set; }
		public string User { get; set; }
		public string InternalName { get; set; }
		public FormTab TabName { get; set; }
	}

}
