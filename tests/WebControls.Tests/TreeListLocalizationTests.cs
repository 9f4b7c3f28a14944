/*
 * Checks that the tree list localizer returns the default English captions, Apply and Clear, for
 * the filter's apply and clear commands.
 */
using DevExpress.Web.ASPxTreeList.Localization;
using Xunit;

namespace WebControls.Tests
{
	/// <summary>The tree list's default (English) texts.</summary>
	public class TreeListLocalizationTests
	{
		[Fact]
		public void FilterApplyAndClearButtonsHaveDefaultCaptions()
		{
			Assert.Equal("Apply", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandApplyFilter));
			Assert.Equal("Clear", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandClearFilter));
		}
	}
}
