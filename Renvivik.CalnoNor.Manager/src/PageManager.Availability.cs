using System.Collections.Generic;
using System.Linq;
using Renvivik.Extensions;
using Renvivik.Model.CommunityPortal.Menu;
using static Renvivik.Common.SynComPort.PortalGlobal;

namespace Renvivik.CalnoNor.Manager {
	/// <summary>
	/// Which pages need a community member, which can be shown without one, and whether the
	/// current page's menu item is switched on.
	/// </summary>
	public static partial class PageManager {

		/// <summary>
		/// Pages that are not about a community member: sign-in and sign-out, errors, the admin
		/// pages, the handlers and the payment receipt and result pages (about the session's payment,
		/// reached only from the payment pages). They get no contacts check and no side menu.
		/// </summary>
		public static bool IsPageNonCommunityMemberPageFlag(PortalTabsEnum pageEnum) {
			return pageEnum.IIsIn(PortalTabsEnum.NoTab, PortalTabsEnum.Default, PortalTabsEnum.Login, PortalTabsEnum.Logout, PortalTabsEnum.LogoutPortal7,
				PortalTabsEnum.ErrorPage, PortalTabsEnum.ChangePassword, PortalTabsEnum.signon, PortalTabsEnum.Email, PortalTabsEnum.showpic,
				PortalTabsEnum.ReportDisplayPage, PortalTabsEnum.AdminConfiguration, PortalTabsEnum.AdminAbout, PortalTabsEnum.AdminUserManagement,
				PortalTabsEnum.AdminCacheList, PortalTabsEnum.AdminHandler, PortalTabsEnum.NSub, PortalTabsEnum.AuthenticationFail,
				PortalTabsEnum.PaymentReceipt, PortalTabsEnum.PaymentResult);
		}

		/// <summary>
		/// Pages a signed-in member may open even when none of their contacts applies to the page:
		/// the pages about the member themself and the school's general pages.
		/// </summary>
		public static bool GetIsPageAvailable(PortalTabsEnum pageEnum) {
			return IsPageNonCommunityMemberPageFlag(pageEnum)
				|| pageEnum.IIsIn(PortalTabsEnum.Introduction, PortalTabsEnum.MyAccount, PortalTabsEnum.ContactUs, PortalTabsEnum.Calendar,
					PortalTabsEnum.Events, PortalTabsEnum.UserForms, PortalTabsEnum.ActionCentre);
		}

		/// <summary>
		/// False when the current page's menu item is switched off, unless an impersonating admin
		/// may see disabled pages. Sign-in and sign-out pages, and pages with no menu item, are
		/// always enabled.
		/// </summary>
		public static bool IsPageEnabled {
			get {
				if (IsLoginOrLogOutPage || IsPageNonCommunityMemberPageFlag(CurrentPageEnum)) {
					return true;
				}

				var menuItems = (List<WebMenuItem>)CacheManager.Get(MenuManager.cacheKeyForMenuDataModel())
					?? MenuManager.GetMenuDataModel(MenuManager.GetMenuParamModel(false));
				string pageFileName = CurrentPageFileName.ToLower();
				var menuItem = menuItems.IFirstOrDefault(m => m.RawURL.IToString("").ToLower().Split('?')[0].TrimStart('~', '/') == pageFileName);
				if (menuItem == null) {
					return true;
				}

				return menuItem.IsWebItemEnabled || SecurityManager.IsAdminImpersonateForceShowAllPagesEnabled();
			}
		}
	}
}
